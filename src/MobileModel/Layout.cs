/*
 * Layout settings holding a single maximum-width string, serialized as "maxWidth".
 */
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Layout {
        [JsonProperty(PropertyName = "maxWidth")]
        public string MaxWidth { get;set; }
    }
}
