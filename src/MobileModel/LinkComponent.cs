/*
 * Link component pairing display text with a link string, both kept as dictionary entries keyed by
 * their JSON names; the constructor sets the type string to "link".
 */
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class LinkComponent : TitledComponent {
        public LinkComponent() {
            Type = "link";
        }

        [JsonProperty(PropertyName = "text")]
        public string Text {
            get { return TryGetValue<string>("text"); }
            set { this["text"] = value; }
        }

        [JsonProperty(PropertyName = "link")]
        public string Link {
            get { return TryGetValue<string>("link"); }
            set { this["link"] = value; }
        }
    }
}
