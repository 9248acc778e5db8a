/*
 * Describes client components as string-keyed dictionaries: each property reads and writes one
 * fixed key that matches its JSON name, so the dictionary entries are the component's data.
 * Component always starts with an empty Style dictionary. TitledComponent adds title, validation
 * and disabled entries. CustomComponent also stores "$model" and "$global" under the
 * parentViewModel and globalViewModel keys.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Component : NullValueDictionary {
        /// <summary>
        /// Style is created here so callers can write Style entries at once, although the setter
        /// can still replace it with null.
        /// </summary>
        public Component() {
            Style = new Dictionary<string, string>();
        }

        [JsonProperty(PropertyName = "id")]
        public string Id {
            get {
                return TryGetValue<string>("id");
            }
            set {
                this["id"] = value;
            }
        }
        [JsonProperty(PropertyName = "type")]
        public string Type {
            get {
                return TryGetValue<string>("type");
            }
            set {
                this["type"] = value;
            }
        }

        /// <summary>
        /// Typed as object, so any value can be stored; an absent key reads as null.
        /// </summary>
        [JsonProperty(PropertyName = "visible")]
        public object Visible {
            get {
                return TryGetValue<object>("visible");
            }
            set {
                this["visible"] = value;
            }
        }
        
        [JsonProperty(PropertyName = "style")]
        public Dictionary<string, string> Style {
            get {
                return TryGetValue<Dictionary<string, string>>("style");
            }
            set {
                this["style"] = value;
            }
        }
        [JsonProperty(PropertyName = "encode")]
        public bool Encode {
            get {
                // An absent key reads as false through default(bool); a stored non-bool value
                // would fail the cast.
                return TryGetValue<bool>("encode");
            }
            set {
                this["encode"] = value;
            }
        }

        /// <summary>
        /// Only CustomComponent calls this, from its constructor, so other components get these two
        /// entries only if a subclass adds them.
        /// </summary>
        protected virtual void FillViewModels() {
            this["parentViewModel"] = "$model";
            this["globalViewModel"] = "$global";
        }
    }
    public class TitledComponent : Component {
        [JsonProperty(PropertyName = "title")]
        public string Title {
            get {
                return TryGetValue<string>("title");
            }
            set {
                this["title"] = value;
            }
        }

        [JsonProperty(PropertyName = "isValid")]
        public string IsValid {
            get {
                return TryGetValue<string>("isValid");
            }
            set {
                this["isValid"] = value;
            }
        }

        [JsonProperty(PropertyName = "validationError")]
        public string ValidationError {
            get {
                return TryGetValue<string>("validationError");
            }
            set {
                this["validationError"] = value;
            }
        }
        [JsonProperty(PropertyName = "disabled")]
        public object Disabled {
            get {
                return TryGetValue<object>("disabled");
            }
            set {
                this["disabled"] = value;
            }
        }
    }
    public class CustomComponent : TitledComponent {
        public CustomComponent() {
            FillViewModels();
        }
    }
}
