/*
 * Turns off view settings reset for mobile by setting a false MobileDisable Active item.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	using DevExpress.ExpressApp.SystemModule;

	public class MobileResetViewSettingsController : ResetViewSettingsController {
		public MobileResetViewSettingsController() {
			Active["MobileDisable"] = false;
		}
	}
}
