/*
 * Date editor that extends Input and replaces its type string with "datebox". Format, display
 * format and picker type are strings stored as dictionary entries under their JSON names. The
 * attributes are written with their full Newtonsoft name instead of relying on a using directive.
 */
namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class DateBox : Input {
        /// <summary>
        /// Input's constructor runs first and sets "input"; this assignment then overwrites it.
        /// </summary>
        public DateBox() {
            Type = "datebox";
        }
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "format")]
        public string Format {
            get {
                return this.TryGetValue<string>("format");
            }
            set {
                this["format"] = value;
            }
        }
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "displayFormat")]
        public string DisplayFormat {
            get {
                return this.TryGetValue<string>("displayFormat");
            }
            set {
                this["displayFormat"] = value;
            }
        }
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "pickerType")]
        public string PickerType {
            get {
                return this.TryGetValue<string>("pickerType");
            }
            set {
                this["pickerType"] = value;
            }
        }
    }
}
