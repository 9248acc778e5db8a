/*
 * Describes one column of a Row: a span and its child components, both kept in the inherited
 * indexer.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    /// <summary>
    /// This class sets neither Type nor Components itself; both keep whatever they hold until
    /// assigned.
    /// </summary>
    public class RowColumn : Component, IComponentsHolder {
        [JsonProperty(PropertyName = "span")]
        public int Span {
            get { return this.TryGetValue<int>("span"); }
            set { this["span"] = value; }
        }
        [JsonProperty(PropertyName = "components")]
        public List<Component> Components {
            get { return this.TryGetValue<List<Component>>("components"); }
            set { this["components"] = value; }
        }
    }
}
