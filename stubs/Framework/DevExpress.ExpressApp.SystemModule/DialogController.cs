// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.DialogController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// The accept and cancel actions of a popup window: accept runs the popup action with the window, then closes it;
	// cancel closes it. Controllers: more controllers the popup window gets.
	public class DialogController : WindowController {
		readonly List<Controller> controllers = new List<Controller>();
		public DialogController() : this("DialogOK", "DialogCancel") { }
		protected DialogController(string acceptActionId, string cancelActionId) {
			AcceptAction = new SimpleAction(this, acceptActionId, "PopupActions") { Caption = "OK" };
			AcceptAction.Execute += (s, e) => Accept(e);
			CancelAction = new SimpleAction(this, cancelActionId, "PopupActions") { Caption = "Cancel" };
			CancelAction.Execute += (s, e) => Cancel(e);
		}
		public SimpleAction AcceptAction { get; }
		public SimpleAction CancelAction { get; }
		public IEnumerable<Controller> Controllers { get { return controllers; } }
		internal void AddControllers(IEnumerable<Controller> more) { controllers.AddRange(more); }
		internal PopupWindowShowAction PopupAction { get; set; }
		protected virtual void Accept(SimpleActionExecuteEventArgs args) {
			PopupAction?.DoExecute(Window);
			Window.Close(false);
		}
		protected virtual void Cancel(SimpleActionExecuteEventArgs args) {
			Window.Close(false);
		}
	}
}
