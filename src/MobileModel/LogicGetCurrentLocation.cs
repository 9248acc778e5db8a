/*
 * A logic step that asks for the device location. It names the variables that will receive the
 * result or the error, and has a high-accuracy flag.
 */
using System;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class LogicGetCurrentLocation : LogicCall {
        /// <summary>
        /// This tag must match the case that LogicCallsCreationConverter uses to recreate this
        /// class.
        /// </summary>
        public LogicGetCurrentLocation() {
            Type = "GetCurrentLocation";
        }
        [JsonProperty(PropertyName = "enableHighAccuracy")]
        public bool EnableHighAccuracy;
        [JsonProperty(PropertyName = "resultVariableName")]
        public string ResultVariableName;
        [JsonProperty(PropertyName = "errorVariableName")]
        public string ErrorVariableName; 
    }
}
