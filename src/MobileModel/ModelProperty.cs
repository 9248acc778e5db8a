/*
 * Extends CalculatedField with a property's type, default value, array flag, observables list and
 * persistence flags, all written out as JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DevExpress.ExpressApp.Mobile.Localization;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class ModelProperty : CalculatedField {
        public ModelProperty() {
            this.Observables = new List<string>();
        }
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        /// <summary>
        /// DefaultValueHandling.Include makes Json.NET write defaultValue even when it is null or a
        /// default value, whatever the serializer's setting.
        /// </summary>
        [JsonProperty(PropertyName = "defaultValue", DefaultValueHandling=DefaultValueHandling.Include)]
        public object DefaultValue { get; set; }
        [JsonProperty(PropertyName = "isArray")]
        public bool IsArray { get; set; }
        /// <summary>
        /// Observables has a private setter and starts empty, so callers add to the existing list
        /// rather than replacing it.
        /// </summary>
        [JsonProperty(PropertyName = "observables")]
        public List<string> Observables { get; private set; }
        [JsonProperty(PropertyName = "persistent")]
        public bool Persistent { get; set; }
        [JsonProperty(PropertyName = "isCalculatedDefaultValue")]
        public bool IsCalculatedDefaultValue { get; set; }
    }
}
