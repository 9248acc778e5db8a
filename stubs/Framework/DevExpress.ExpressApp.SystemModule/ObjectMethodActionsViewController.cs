// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ObjectMethodActionsViewController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class ObjectMethodActionsViewController : ViewController {
		protected virtual bool NeedCommitChanges() { throw new NotImplementedException(); }
		public ObjectMethodActionsViewController() { }
	}
}
