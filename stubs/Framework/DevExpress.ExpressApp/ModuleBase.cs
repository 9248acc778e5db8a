// Stand-in for the application framework: DevExpress.ExpressApp.ModuleBase, only the members the module calls.
namespace DevExpress.ExpressApp {
	public abstract class ModuleBase {
		protected virtual ModuleTypeList GetRequiredModuleTypesCore() { throw new NotImplementedException(); }
		public virtual void AddGeneratorUpdaters(ModelNodesGeneratorUpdaters updaters) { }
		protected virtual void RegisterEditorDescriptors(EditorDescriptorsFactory editorDescriptorsFactory) { }
		protected virtual IEnumerable<Type> GetDeclaredControllerTypes() { throw new NotImplementedException(); }
		public virtual IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) { throw new NotImplementedException(); }
		protected virtual IEnumerable<Type> GetRegularTypes() { throw new NotImplementedException(); }
		public virtual void ExtendModelInterfaces(ModelInterfaceExtenders extenders) { }
		public virtual void Setup(XafApplication application) { }
		protected ModuleBase() { }
	}
}
