// Stand-in for the application framework: DevExpress.ExpressApp.WindowController, only the members the module calls.
namespace DevExpress.ExpressApp {
	// Active in a window of TargetWindowType (Any, Main or Child).
	public class WindowController : Controller {
		public Window Window { get { return Frame as Window; } }
		public WindowType TargetWindowType { get; set; }
		internal override void UpdateFrameConditions(Frame frame) {
			Window window = frame as Window;
			Active["TargetWindowType"] = TargetWindowType == WindowType.Any
				|| (window != null && window.IsMain == (TargetWindowType == WindowType.Main));
		}
		public WindowController() { }
	}
}
