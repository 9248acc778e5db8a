// Stand-in for the application framework: DevExpress.ExpressApp.Window, only the members the module calls.
namespace DevExpress.ExpressApp {
	// A frame shown as a window of the application (the main window when isMain); it closes with its view.
	public class Window : Frame {
		public Window(XafApplication application, TemplateContext context, ICollection<Controller> controllers, bool isMain, bool activateControllersImmediately)
			: base(application, context, controllers) {
			IsMain = isMain;
			ActivateControllers();
		}
		// WindowController.TargetWindowType reads it.
		internal bool IsMain { get; }
		internal override void OnViewClosed() { Close(false); }
		// Nothing holds a window open here, so closing always succeeds; the view and template stay readable
		// until the window is disposed.
		public virtual bool Close(bool isForceRefresh) { return true; }
	}
}
