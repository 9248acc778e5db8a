/*
 * Describes a lookup editor of the client model. The constructor sets Type to "lookup". Every
 * property stores its value in the inherited indexer under its JSON key and reads it back with
 * TryGetValue, so the typed properties and direct keyed access share one store.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Lookup : Editor {
        public Lookup() {
            this.Type = "lookup";
        }
        [JsonProperty(PropertyName = "displayExpression")]
        public string DisplayExpression {
            get { return TryGetValue<string>("displayExpression"); }
            set { this["displayExpression"] = value; }
        }
        [JsonProperty(PropertyName = "valueExpression")]
        public string ValueExpression {
            get { return TryGetValue<string>("valueExpression"); }
            set { this["valueExpression"] = value; }
        }
        /// <summary>
        /// DataSource is typed object, unlike List.DataSource, which is a string. Any value can be
        /// stored here and is returned as stored.
        /// </summary>
        [JsonProperty(PropertyName = "dataSource")]
        public object DataSource {
            get { return TryGetValue<object>("dataSource"); }
            set { this["dataSource"] = value; }
        }
        /// <summary>
        /// The bool flags read through TryGetValue&lt;bool&gt;. The value an unset key gives comes
        /// from that inherited method.
        /// </summary>
        [JsonProperty(PropertyName = "fullScreen")]
        public bool FullScreen {
            get { return TryGetValue<bool>("fullScreen"); }
            set { this["fullScreen"] = value; }
        }
        [JsonProperty(PropertyName = "pullRefreshEnabled")]
        public bool PullRefreshEnabled {
            get { return TryGetValue<bool>("pullRefreshEnabled"); }
            set { this["pullRefreshEnabled"] = value; }
        }
        [JsonProperty(PropertyName = "closeOnOutsideClick")]
        public bool CloseOnOutsideClick {
            get { return TryGetValue<bool>("closeOnOutsideClick"); }
            set { this["closeOnOutsideClick"] = value; }
        }
        /// <summary>
        /// SearchEnabled is object rather than bool, so non-boolean values are kept exactly as
        /// given.
        /// </summary>
        [JsonProperty(PropertyName = "searchEnabled")]
        public object SearchEnabled {
            get { return TryGetValue<object>("searchEnabled"); }
            set { this["searchEnabled"] = value; }
        }
        [JsonProperty(PropertyName = "showClearButton")]
        public bool ShowClearButton {
            get { return TryGetValue<bool>("showClearButton"); }
            set { this["showClearButton"] = value; }
        }
    }
}
