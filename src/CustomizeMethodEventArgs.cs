/*
 * Event data that pairs an action with the predefined method built for it; a handler can replace
 * PredefinedMethod, while Action stays fixed.
 */
using System;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.MobileModel;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Mobile {
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public class CustomizeMethodEventArgs : EventArgs {
        public ActionBase Action { get; private set; }
        public Method PredefinedMethod { get; set; }
        public CustomizeMethodEventArgs(Method method, ActionBase action) {
            PredefinedMethod = method;
            Action = action;
        }
    }
}
