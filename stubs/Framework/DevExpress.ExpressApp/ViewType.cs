// Stand-in for the application framework: DevExpress.ExpressApp.ViewType, only the members the module calls.
namespace DevExpress.ExpressApp {
	public enum ViewType {
		Any,
		ListView,
		DetailView,
	}
}
