/*
 * Holds a marker attribute with no members and a client module description serialized under the
 * JSON names name, src and createOnRun.
 */
using System;
using Newtonsoft.Json;
using Microsoft.Data.OData;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    [AttributeUsage(AttributeTargets.Class)]
    public class DisableDefaultStylesApplyingAttribute : Attribute {
    }
    public class MobileModule {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        string source = "";
        [JsonProperty(PropertyName = "src")]
        public string Source {
            // Null stays null, while the default empty value becomes "modules/" plus the
            // lowercased Name; for example Name "Charts" gives "modules/charts".
            get {
                if (source == null) {
                    return null;
                }
                if (string.IsNullOrEmpty(source)) {
                    return string.Format("modules/{0}", Name.ToLower());
                } else {
                    return source;
                }
            }
            set { source = value; }
        }
        [JsonProperty(PropertyName = "createOnRun")]
        public bool CreateOnRun { get; set; }
    }
}
