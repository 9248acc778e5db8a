/*
 * Button component whose text, click handler, value, icon and kind are stored as dictionary
 * entries keyed by their JSON names rather than in fields. The constructor fixes the component
 * type string to "button".
 */
using System;
using Newtonsoft.Json;
using DevExpress.ExpressApp.Mobile.Components;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Button : TitledComponent {
        public Button() {
            Type = "button";
        }

        [JsonProperty(PropertyName = "text")]
        public string Text {
            get { return TryGetValue<string>("text"); }
            set { this["text"] = value; }
        }

        [JsonProperty(PropertyName = "onClick")]
        public Method OnClick {
            // Unlike ActionSheet.OnItemClick, this handler is typed as a Method rather than as an
            // untyped object.
            get { return TryGetValue<Method>("onClick"); }
            set { this["onClick"] = value; }
        }

        [JsonProperty(PropertyName = "value")]
        public string Value {
            get { return TryGetValue<string>("value"); }
            set { this["value"] = value; }
        }

        [JsonProperty(PropertyName = "icon")]
        public string Icon {
            get { return TryGetValue<string>("icon"); }
            set { this["icon"] = value; }
        }

        [JsonProperty(PropertyName = "kind")]
        public string Kind {
            get { return TryGetValue<string>("kind"); }
            set { this["kind"] = value; }
        }
    }
}
