// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ShowNavigationItemController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class ShowNavigationItemController : Controller {
	}
}
