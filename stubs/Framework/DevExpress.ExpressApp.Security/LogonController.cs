// Stand-in for the application framework: DevExpress.ExpressApp.Security.LogonController, only the members the module calls.
namespace DevExpress.ExpressApp.Security {
	// The controller of the logon window: Logon logs on with the edited logon parameters (a failure ends in an
	// error), Cancel closes the window.
	public class LogonController : DialogController {
		public LogonController() : base("Logon", "Cancel") {
			AcceptAction.Caption = "Log In";
		}
		protected override void Accept(SimpleActionExecuteEventArgs args) {
			Application.Logon();
			Window.Close(false);
		}
	}
}
