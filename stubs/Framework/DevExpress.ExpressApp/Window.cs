// Stand-in for the application framework: DevExpress.ExpressApp.Window, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class Window : Frame {
		public Window(XafApplication application, TemplateContext context, ICollection<Controller> controllers, bool isMain, bool activateControllersImmediately) { IsMain = isMain; }
		// WindowController.TargetWindowType reads it.
		internal bool IsMain { get; }
		public virtual bool Close(bool isForceRefresh) { throw new NotImplementedException(); }
	}
}
