// Stand-in for the application framework: DevExpress.ExpressApp.CheckCompatibilityType, only the members the module calls.
namespace DevExpress.ExpressApp {
	public enum CheckCompatibilityType {
		ModuleInfo,
	}
}
