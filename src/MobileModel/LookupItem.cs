/*
 * Describes one lookup choice that is serialized to JSON as a title and value pair, with the value
 * defaulting to -1.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class LookupItem {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [DefaultValue(-1)]
        [JsonProperty(PropertyName = "value")]
        public object Value { get; set; }
    }
}
