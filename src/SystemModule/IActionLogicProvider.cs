/*
 * Supplies the client logic calls that run an action with a given parameter, plus a client-side
 * active string for that action.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Security;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public interface IActionLogicProvider {
        ICollection<LogicCall> GetClientExecuteLogic(ActionBase action, object actionParameter);
        string GetClientSideActive(ActionBase action);
    }
}
