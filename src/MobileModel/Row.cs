/*
 * Describes a row layout component that holds its columns, a total span count and a wrap map, all
 * stored in the inherited indexer under their JSON keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Row : TitledComponent {
        /// <summary>
        /// Writes columns as an empty list, totalSpanCount as 12 and type as "row". A new Row
        /// already holds those three keys.
        /// </summary>
        public Row() {
            this.Columns = new List<RowColumn>();
            this.TotalSpanCount = 12;
            this.Type = "row";
        }
        [JsonProperty(PropertyName = "columns")]
        public List<RowColumn> Columns {
            get { return this.TryGetValue<List<RowColumn>>("columns"); }
            set { this["columns"] = value; }
        }
        [JsonProperty(PropertyName = "totalSpanCount")]
        public int TotalSpanCount {
            get { return this.TryGetValue<int>("totalSpanCount"); }
            set { this["totalSpanCount"] = value; }
        }
        /// <summary>
        /// Wrap maps string keys to integers and stays unset until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "wrap")]
        public Dictionary<string, int> Wrap {
            get { return this.TryGetValue<Dictionary<string, int>>("wrap"); }
            set { this["wrap"] = value; }
        }
    }
}
