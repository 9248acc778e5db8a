// Stand-in for the application framework: DevExpress.ExpressApp.XafApplication, its setup part (modules, types info, application model).
namespace DevExpress.ExpressApp {
	public abstract partial class XafApplication {
		protected virtual bool IsCompatibilityChecked { get; set; }
		protected virtual void LoadUserDifferences() { }
		protected void InitializeLanguage() {
			OnCustomizeLanguage(new CustomizeLanguageEventArgs());
		}
		public string ApplicationName { get; set; }
		// A shared model is generated once and used by every application instance of the class.
		protected virtual bool IsSharedModel { get { return false; } }
		protected virtual bool CanLoadTypesInfo() { return true; }
		protected virtual ApplicationModelManager CreateModelManager(IEnumerable<Type> boModelTypes) { return new ApplicationModelManager(); }
		protected virtual void CheckCompatibilityCore() { }
		protected virtual void OnSetupComplete() { }
		protected virtual void OnCustomizeLanguage(CustomizeLanguageEventArgs args) {
			InternalCustomizeLanguage?.Invoke(this, args);
		}
		public event EventHandler<CustomizeLanguageEventArgs> InternalCustomizeLanguage;
		protected virtual ModelDifferenceStore CreateModelDifferenceStoreCore() { return null; }
		// Modules (each after the modules it requires), their business classes into the types info, their
		// editors and controller types, then the model (with the differences store's changes).
		public void Setup() {
			Modules.AddRequiredModules();
			foreach(ModuleBase module in Modules) {
				module.Setup(this);
			}
			EditorDescriptorsFactory = new EditorDescriptorsFactory();
			foreach(ModuleBase module in Modules) {
				module.RegisterEditors(EditorDescriptorsFactory);
			}
			ControllerTypes = Modules.SelectMany(m => m.DeclaredControllerTypes).Distinct().ToList();
			List<Type> boModelTypes = Modules.SelectMany(m => m.AdditionalExportedTypes).Distinct().ToList();
			if(CanLoadTypesInfo()) {
				foreach(Type type in boModelTypes) {
					((TypesInfo)XafTypesInfo.Instance).RegisterEntity(type);
				}
			}
			ApplicationModelManager modelManager = CreateModelManager(boModelTypes);
			modelManager.Load(ApplicationName ?? GetType().Name, Modules.ToList(), boModelTypes, EditorDescriptorsFactory, CreateModelDifferenceStoreCore);
			Model = modelManager.Model;
			LoadUserDifferences();
			OnSetupComplete();
		}
		public void CheckCompatibility() {
			if(!IsCompatibilityChecked) {
				CheckCompatibilityCore();
				IsCompatibilityChecked = true;
			}
		}
		public IModelApplication Model { get; private set; }
		public ModuleList Modules { get; } = new ModuleList();
		internal List<Type> ControllerTypes { get; private set; } = new List<Type>();
		internal EditorDescriptorsFactory EditorDescriptorsFactory { get; private set; }
		public CheckCompatibilityType CheckCompatibilityType { get; set; }
		public DatabaseUpdateMode DatabaseUpdateMode { get; set; }
	}
}
