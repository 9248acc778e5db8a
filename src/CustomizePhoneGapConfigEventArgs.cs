/*
 * Event data carrying an XML configuration document that handlers can edit in place or replace.
 */
using System;
using System.Xml.Linq;

namespace DevExpress.ExpressApp.Mobile {
    public class CustomizePhoneGapConfigEventArgs : EventArgs {
        public XDocument PhoneGapConfig { get; set; }
    }
}
