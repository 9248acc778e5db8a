/*
 * Editor components. Input is a text input with clear-button and mode options. NumberBox has spin
 * buttons and bounds. Passbox and TextArea are variants that reuse Input's options. Each
 * constructor runs after its base constructor, so the last Type assignment in the chain is the one
 * that remains.
 */
using System;
using DevExpress.ExpressApp.Mobile.Components;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Input : Editor {
        public Input() {
            Type = "input";
        }

        [JsonProperty(PropertyName = "showClearButton")]
        public bool ShowClearButton {
            get { return TryGetValue<bool>("showClearButton"); }
            set { this["showClearButton"] = value; }
        }

        [JsonProperty(PropertyName = "mode")]
        public string Mode {
            get { return TryGetValue<string>("mode"); }
            set { this["mode"] = value; }
        }
    }

    public class NumberBox : Editor {
        public NumberBox() {
            Type = "numberbox";
        }

        [JsonProperty(PropertyName = "showSpinButtons")]
        public bool ShowSpinButtons {
            get { return TryGetValue<bool>("showSpinButtons"); }
            set { this["showSpinButtons"] = value; }
        }

        /// <summary>
        /// Min and Max are untyped, so any value can be assigned, and no ordering between them is
        /// enforced here.
        /// </summary>
        [JsonProperty(PropertyName = "min")]
        public object Min {
            get { return TryGetValue<object>("min"); }
            set { this["min"] = value; }
        }

        [JsonProperty(PropertyName = "max")]
        public object Max {
            get { return TryGetValue<object>("max"); }
            set { this["max"] = value; }
        }
    }

    /// <summary>
    /// Passbox and TextArea add no properties; they differ from Input only by the type string that
    /// replaces "input".
    /// </summary>
    public class Passbox : Input {
        public Passbox() {
            Type = "passbox";
        }
    }
    public class TextArea : Input {
        public TextArea() {
            Type = "textarea";
        }
    }
}
