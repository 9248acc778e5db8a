// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ObjectMethodActionsViewController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class ObjectMethodActionsViewController : ViewController {
		// Whether running an object's method commits at once: in a list view, which has no Save.
		protected virtual bool NeedCommitChanges() { return View is ListView; }
		public ObjectMethodActionsViewController() { }
	}
}
