/*
 * Defines a switch editor that only fixes Type to "switch".
 */
using Newtonsoft.Json;
using System;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Switch : Editor {
        public Switch() {
            this.Type = "switch";
        }
    }
}
