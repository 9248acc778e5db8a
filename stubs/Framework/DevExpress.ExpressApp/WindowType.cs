// Stand-in for the application framework: DevExpress.ExpressApp.WindowType, only the members the module calls.
namespace DevExpress.ExpressApp {
	public enum WindowType {
		Any,
		Main,
	}
}
