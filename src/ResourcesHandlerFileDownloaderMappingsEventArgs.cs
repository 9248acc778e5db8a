/*
 * Event data exposing a string-to-string dictionary of mappings, which handlers can add to or
 * replace.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile {
    public class ResourcesHandlerFileDownloaderMappingsEventArgs : EventArgs {
        public Dictionary<String, String> Mappings { get; set; }
    }
}
