// Stand-in for the application framework: DevExpress.ExpressApp.Security.LogonController, only the members the module calls.
namespace DevExpress.ExpressApp.Security {
	public class LogonController : WindowController {
		public LogonController() { }
	}
}
