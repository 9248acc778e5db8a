// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.LogoffController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class LogoffController : Controller {
		public SimpleAction LogoffAction { get; set; }
		public LogoffController() { }
	}
}
