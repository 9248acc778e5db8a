/*
 * Describes a scroll view whose children are stored under the "components" key. The constructor
 * fixes Type to "scrollview" and leaves components unset.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class ScrollView : Component, IComponentsHolder {
        public ScrollView() {
            this.Type = "scrollview";
        }
        [JsonProperty(PropertyName = "components")]
        public List<Component> Components {
            get { return TryGetValue<List<Component>>("components"); }
            set { this["components"] = value; }
        }
    }
}
