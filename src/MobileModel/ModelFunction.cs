/*
 * Pairs a function name with its Method body; MobileModelBuilder finds the entry named
 * "customizeRequestBeforeSend" and appends scripts to it.
 */
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class ModelFunction {
        [JsonProperty(PropertyName = "name")] public string Name { get; set; }

        [JsonProperty(PropertyName = "function")]
        public Method Function { get; set; }
    }
}
