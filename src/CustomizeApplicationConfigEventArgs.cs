/*
 * Event data carrying the application configuration object, which handlers can read, change or
 * replace through the settable property.
 */
using System;

using DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile {
    public class CustomizeApplicationConfigEventArgs : EventArgs {
        public ApplicationConfig ApplicationConfig { get; set; }
    }
}
