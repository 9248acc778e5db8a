// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ResetViewSettingsController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class ResetViewSettingsController : Controller {
		public ResetViewSettingsController() { }
	}
}
