/*
 * A container component that lays out child components. It has orientation and vertical and
 * horizontal alignment settings, each kept as a string entry in the component's storage.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    /// <summary>
    /// Implementing IComponentsHolder exposes the "components" list to code that walks component
    /// trees through that interface.
    /// </summary>
    public class StackPanel : TitledComponent, IComponentsHolder {
        public StackPanel()
            : base() {
            Type = "stackPanel";
        }
        
        /// <summary>
        /// During deserialization, each child is created from its "type" by
        /// ComponentsCreationConverter.
        /// </summary>
        [JsonProperty(PropertyName = "components")]
        public List<Component> Components {
            get { return TryGetValue<List<Component>>("components"); }
            set { this["components"] = value; }
        }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation {
            get { return TryGetValue<string>("orientation"); }
            set { this["orientation"] = value; }
        }

        [JsonProperty(PropertyName = "verticalAlign")]
        public string VerticalAlign {
            get { return TryGetValue<string>("verticalAlign"); }
            set { this["verticalAlign"] = value; }
        }

        [JsonProperty(PropertyName = "horizontalAlign")]
        public string HorizontalAlign {
            get { return TryGetValue<string>("horizontalAlign"); }
            set { this["horizontalAlign"] = value; }
        }
    }
}
