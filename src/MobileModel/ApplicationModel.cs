/*
 * Declares two Json.NET data classes. Navigation holds a title, a default view and a list of
 * commands. Parameter is a ModelProperty with added expand paths, a shared flag and a refresh
 * setting. Each JsonProperty name fixes the JSON key, independent of the C# property name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Navigation {
        /// <summary>
        /// Items starts as an empty list, so commands can be added without a null check.
        /// </summary>
        public Navigation() {
            this.Items = new List<Command>();
        }
        [JsonProperty(PropertyName = "defaultView")]
        public string DefaultView { get; set; }
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
        [JsonProperty(PropertyName = "items")]
        public List<Command> Items { get; set; }
        [JsonProperty(PropertyName = "customSplitNavigation")]
		public bool CustomSplitNavigation { get; set; }
    }
    public class Parameter : ModelProperty {
        /// <summary>
        /// Expand starts empty, so paths can be appended directly.
        /// </summary>
        public Parameter() {
            this.Expand = new List<string>();
        }
        [JsonProperty(PropertyName = "expand")]
        public List<string> Expand { get; set; }
        [JsonProperty(PropertyName = "shared")]
        public bool Shared { get; set; }
        [JsonProperty(PropertyName = "refreshOnViewShown")]
        public string RefreshOnViewShown { get; set; }
    }
}
