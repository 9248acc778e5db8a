/*
 * Describes a list component of the client model for JSON output. The constructor fixes Type to
 * "list". Every other property keeps its value in the inherited indexer, under the same key as its
 * JSON name, and reads it back with TryGetValue. A value set through a property and one written
 * with this[key] are therefore the same entry.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class List : Component {
        public List() {
            this.Type = "list";
        }
        [JsonProperty(PropertyName = "dataSource")]
        public string DataSource {
            get { return TryGetValue<string>("dataSource"); }
            set { this["dataSource"] = value; }
        }
        /// <summary>
        /// OnItemClick and OnItemHold hold a Method, which is a Logic block plus parameters, rather
        /// than a plain string.
        /// </summary>
        [JsonProperty(PropertyName = "onItemClick")]
        public Method OnItemClick {
            get { return TryGetValue<Method>("onItemClick"); }
            set { this["onItemClick"] = value; }
        }
        [JsonProperty(PropertyName = "onItemHold")]
        public Method OnItemHold {
            get { return TryGetValue<Method>("onItemHold"); }
            set { this["onItemHold"] = value; }
        }
        [JsonProperty(PropertyName = "itemComponents")]
        public List<Component> ItemComponents {
            get { return TryGetValue<List<Component>>("itemComponents"); }
            set { this["itemComponents"] = value; }
        }
        [JsonProperty(PropertyName = "groupComponents")]
        public List<Component> GroupComponents
        {
            get { return TryGetValue<List<Component>>("groupComponents"); }
            set { this["groupComponents"] = value; }
        }
        /// <summary>
        /// EditEnabled is typed object, as is ShowSelectionControls. Either can store any value,
        /// not only a bool, and the getter returns it exactly as it was stored.
        /// </summary>
        [JsonProperty(PropertyName = "editEnabled")]
        public object EditEnabled {
            get { return TryGetValue<object>("editEnabled"); }
            set { this["editEnabled"] = value; }
        }
        [JsonProperty(PropertyName = "selectedItems")]
        public string SelectedItems {
            get { return TryGetValue<string>("selectedItems"); }
            set { this["selectedItems"] =value; }
        }
        /// <summary>
        /// The bool properties read through TryGetValue&lt;bool&gt;. What an unset key yields is
        /// decided by that inherited method.
        /// </summary>
        [JsonProperty(PropertyName = "pullRefreshEnabled")]
        public bool PullRefreshEnabled {
            get { return TryGetValue<bool>("pullRefreshEnabled"); }
            set { this["pullRefreshEnabled"] = value; }
        }
        [JsonProperty(PropertyName = "selectionMode")]
        public string SelectionMode {
            get { return TryGetValue<string>("selectionMode"); }
            set { this["selectionMode"] = value; }
        }
        [JsonProperty(PropertyName = "showSelectionControls")]
        public object ShowSelectionControls {
            get { return TryGetValue<object>("showSelectionControls"); }
            set { this["showSelectionControls"] =value; }
        }
        [JsonProperty(PropertyName = "showDeleteControls")]
        public bool ShowDeleteControls {
            get { return TryGetValue<bool>("showDeleteControls"); }
            set { this["showDeleteControls"] =value; }
        }
        [JsonProperty(PropertyName = "deleteControlsMode")]
        public string DeleteControlsMode {
            get { return TryGetValue<string>("deleteControlsMode"); }
            set { this["deleteControlsMode"] = value; }
        }
        /// <summary>
        /// Grouped is a string, not a bool, and is stored exactly as given.
        /// </summary>
        [JsonProperty(PropertyName = "grouped")]
        public string Grouped {
            get { return TryGetValue<string>("grouped"); }
            set { this["grouped"] = value; }
        }
    }
}
