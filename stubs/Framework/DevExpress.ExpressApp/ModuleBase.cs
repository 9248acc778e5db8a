// Stand-in for the application framework: DevExpress.ExpressApp.ModuleBase, a module: its business classes, required modules, controllers, editors and model extensions.
namespace DevExpress.ExpressApp {
	public abstract class ModuleBase {
		protected virtual ModuleTypeList GetRequiredModuleTypesCore() { return new ModuleTypeList(); }
		public virtual void AddGeneratorUpdaters(ModelNodesGeneratorUpdaters updaters) { }
		protected virtual void RegisterEditorDescriptors(EditorDescriptorsFactory editorDescriptorsFactory) { }
		protected virtual IEnumerable<Type> GetDeclaredControllerTypes() { return Type.EmptyTypes; }
		public virtual IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) { return ModuleUpdater.EmptyModuleUpdaters; }
		protected virtual IEnumerable<Type> GetRegularTypes() { return Type.EmptyTypes; }
		public virtual void ExtendModelInterfaces(ModelInterfaceExtenders extenders) { }
		public virtual void Setup(XafApplication application) { Application = application; }
		protected ModuleBase() { }
		// The business classes the module exports into the types info and the model.
		public IList<Type> AdditionalExportedTypes { get; } = new List<Type>();
		public XafApplication Application { get; private set; }
		internal IEnumerable<Type> RequiredModuleTypes { get { return GetRequiredModuleTypesCore(); } }
		internal IEnumerable<Type> DeclaredControllerTypes { get { return GetDeclaredControllerTypes(); } }
		internal IEnumerable<Type> RegularTypes { get { return GetRegularTypes(); } }
		internal void RegisterEditors(EditorDescriptorsFactory editorDescriptorsFactory) { RegisterEditorDescriptors(editorDescriptorsFactory); }
	}
}
