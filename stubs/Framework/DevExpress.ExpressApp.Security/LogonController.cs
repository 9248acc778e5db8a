// Stand-in for the application framework: DevExpress.ExpressApp.Security.LogonController, only the members the module calls.
namespace DevExpress.ExpressApp.Security {
	// The controller of the logon window (active while the window shows the logon parameters): Logon logs on with
	// the edited logon parameters (a failure ends in an error), Cancel closes the window.
	public class LogonController : DialogController {
		public LogonController() : base("Logon", "Cancel") {
			AcceptAction.Caption = "Log In";
			Active["LogonWindow"] = false;
		}
		internal override void SetView(View view) {
			Active["LogonWindow"] = view != null && view.CurrentObject != null && view.CurrentObject == SecuritySystem.LogonParameters;
		}
		protected override void Accept(SimpleActionExecuteEventArgs args) {
			Application.Logon();
			Window.Close(false);
		}
	}
}
