/*
 * Describes an action-sheet component and its choice items as dictionary-backed objects. Each
 * property reads and writes an entry whose key matches its JSON name, so a value set through the
 * property and one set through the indexer are the same data. The sheet keeps its item list under
 * "dataSource" and its click handler under "onItemClick". Each item carries an id, an id path,
 * display text and an arbitrary data value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class ActionSheet : TitledComponent {
        public ActionSheet() {
            // Fixes the component type string for this kind; the other component classes set their
            // own strings the same way.
            Type = "actionsheet";
        }

        [JsonProperty(PropertyName = "onItemClick")]
        public object OnItemClick {
            // Typed as object, so any kind of value can be stored for the click handler.
            get { return TryGetValue<object>("onItemClick"); }
            set { this["onItemClick"] = value; }
        }

        [JsonProperty(PropertyName = "dataSource")]
        public List<SingleChoiceActionParameter> DataSource {
            get { return TryGetValue<List<SingleChoiceActionParameter>>("dataSource"); }
            set { this["dataSource"] = value; }
        }
    }

    /// <summary>
    /// One entry of the action sheet's dataSource list, which also keeps each field as a dictionary
    /// entry keyed by its JSON name.
    /// </summary>
    public class SingleChoiceActionParameter: NullValueDictionary {
        [JsonProperty(PropertyName = "id")]
        public string Id {
            get {
                return TryGetValue<string>("id");
            }
            set {
                this["id"] = value;
            }
        }

        [JsonProperty(PropertyName = "idPath")]
        public string IdPath {
            get {
                return TryGetValue<string>("idPath");
            }
            set {
                this["idPath"] = value;
            }
        }

        [JsonProperty(PropertyName = "text")]
        public string Text {
            get {
                return TryGetValue<string>("text");
            }
            set {
                this["text"] = value;
            }
        }

        [JsonProperty(PropertyName = "data")]
        public object Data {
            get {
                return TryGetValue<object>("data");
            }
            set {
                this["data"] = value;
            }
        }
    }
}
