/*
 * Base for script logic steps; the "_type" value picks the concrete class when deserializing.
 */
using System;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class LogicCall {
        [JsonProperty(PropertyName = "_type")]
        public string Type;
    }
}
