/*
 * Common editor settings are stored in the component's key/value storage under the same keys as
 * their JSON names, so each property reads and writes one named entry.
 */
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Editor : TitledComponent {
        [JsonProperty(PropertyName = "placeholder")]
        public string Placeholder
        {
            get { return TryGetValue<string>("placeholder"); }
            set { this["placeholder"] = value; }
        }
        [JsonProperty(PropertyName = "hint")]
        public string Hint {
            get { return TryGetValue<string>("hint"); }
            set { this["hint"] = value; }
        }
        /// <summary>
        /// Typed as object so the entry can hold either a literal value or a binding string, such
        /// as one produced by GlobalModelManager.BindToModel.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public object Value {
            get { return TryGetValue<object>("value"); }
            set { this["value"] = value; }
        }
        [JsonProperty(PropertyName = "maxLength")]
        public int MaxLength {
            get { return TryGetValue<int>("maxLength"); }
            set { this["maxLength"] = value; }
        }
        [JsonProperty(PropertyName = "readOnly")]
        public bool ReadOnly {
            get { return TryGetValue<bool>("readOnly"); }
            set { this["readOnly"] = value; }
        }
    }
}
