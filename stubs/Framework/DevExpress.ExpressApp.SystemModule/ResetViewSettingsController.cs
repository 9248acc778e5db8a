// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ResetViewSettingsController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// Resetting a view's customized settings; the mobile module turns it off.
	public class ResetViewSettingsController : ViewController {
		public ResetViewSettingsController() { }
	}
}
