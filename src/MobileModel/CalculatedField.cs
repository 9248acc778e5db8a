/*
 * Names a computed data field and holds its getter and setter as untyped values, serialized under
 * name, getter and setter.
 */
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class CalculatedField {
        [JsonProperty(PropertyName = "name")] public string Name { get; set; }

        [JsonProperty(PropertyName = "getter")]
        public object Getter { get; set; }

        [JsonProperty(PropertyName = "setter")]
        public object Setter { get; set; }
    }
}
