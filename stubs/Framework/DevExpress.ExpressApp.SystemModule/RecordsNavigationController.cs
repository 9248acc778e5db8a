// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.RecordsNavigationController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class RecordsNavigationController : Controller {
		public RecordsNavigationController() { }
	}
}
