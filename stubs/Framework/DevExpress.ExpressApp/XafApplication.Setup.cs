// Stand-in for the application framework: DevExpress.ExpressApp.XafApplication, its setup part (modules, types info, application model).
namespace DevExpress.ExpressApp {
	public abstract partial class XafApplication {
		protected virtual bool IsCompatibilityChecked { get; set; }
		protected virtual void LoadUserDifferences() { }
		protected void InitializeLanguage() { }
		public string ApplicationName { get; set; }
		protected virtual bool IsSharedModel { get; set; }
		protected virtual bool CanLoadTypesInfo() { throw new NotImplementedException(); }
		protected virtual ApplicationModelManager CreateModelManager(IEnumerable<Type> boModelTypes) { throw new NotImplementedException(); }
		protected virtual void CheckCompatibilityCore() { }
		protected virtual void OnSetupComplete() { }
		protected virtual void OnCustomizeLanguage(CustomizeLanguageEventArgs args) { }
		public event EventHandler<CustomizeLanguageEventArgs> InternalCustomizeLanguage;
		protected virtual ModelDifferenceStore CreateModelDifferenceStoreCore() { throw new NotImplementedException(); }
		public void Setup() { }
		public void CheckCompatibility() { }
		public IModelApplication Model { get; set; }
		public ModuleList Modules { get; set; }
		public CheckCompatibilityType CheckCompatibilityType { get; set; }
		public DatabaseUpdateMode DatabaseUpdateMode { get; set; }
	}
}
