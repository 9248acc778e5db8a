// Stand-in for the application framework: DevExpress.ExpressApp.WindowController, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class WindowController : Controller {
		public Window Window { get; set; }
		public WindowType TargetWindowType { get; set; }
		public WindowController() { }
	}
}
