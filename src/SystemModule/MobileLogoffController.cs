/*
 * Makes the logoff action call the client's $global.logoff(), registered once in the constructor.
 */
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileLogoffController : LogoffController {
		public MobileLogoffController() {
			LogoffAction.RegisterClientScriptOnExecute("MakeLogoff", "$global.logoff();");
		}
	}
}
