// Stand-in for the application framework: DevExpress.ExpressApp.TargetWindow, only the members the module calls.
namespace DevExpress.ExpressApp {
	public enum TargetWindow {
	}
}
