/*
 * Keeps records navigation off in mobile applications by setting a false Active item, which leaves
 * the controller inactive.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
    using DevExpress.ExpressApp.SystemModule;

    public class MobileRecordsNavigationController : RecordsNavigationController {
        public MobileRecordsNavigationController() {
            Active.SetItemValue("IsSupportedMobileApplication", false);
        }
    }
}
