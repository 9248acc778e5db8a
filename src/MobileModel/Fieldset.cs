/*
 * Component that groups other components by holding them in a list under the "fields" entry, so
 * any Component instance can be placed in it. The constructor sets the type string to "fieldset".
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Mobile.Components;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Fieldset : TitledComponent {
        public Fieldset() {
            Type = "fieldset";
        }

        [JsonProperty(PropertyName = "fields")]
        public List<Component> Fields {
            get { return TryGetValue<List<Component>>("fields"); }
            set { this["fields"] = value; }
        }
    }
}
