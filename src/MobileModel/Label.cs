/*
 * Label component holding a text string and a color string as dictionary entries keyed by their
 * JSON names, with its type fixed to "label".
 */
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Label : TitledComponent {
        public Label()  {
            Type = "label";
        }

        [JsonProperty(PropertyName = "text")]
        public string Text {
            get { return TryGetValue<string>("text"); }
            set { this["text"] = value; }
        }

        [JsonProperty(PropertyName = "color")]
        public string Color {
            get { return TryGetValue<string>("color"); }
            set { this["color"] = value; }
        }
    }
}
