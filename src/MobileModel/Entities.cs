/*
 * Plain Json.NET data classes. Platform gives a platform's name, layout, default view and command
 * placement, with Device options. Device carries a device type, a platform name and a version.
 * RequestHeader is a name and value pair.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Platform {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "layout")]
        public string Layout { get; set; }
        [JsonProperty(PropertyName = "options")]
        public Device Options { get; set; }
		[JsonProperty(PropertyName = "defaultView")]
		public string DefaultView { get; set; }
		[JsonProperty(PropertyName = "defaultCommandContainer")]
		public string DefaultCommandContainer { get; set; }
		[JsonProperty(PropertyName = "defaultCommandLocation")]
		public string DefaultCommandLocation { get; set; }
	}

    public class Device {
        [JsonProperty(PropertyName = "deviceType")]
        public string DeviceType { get; set; }
        [JsonProperty(PropertyName = "platform")]
        public string Platform { get; set; }
        /// <summary>
        /// Version is a list of integer parts, for example [1, 2] in JSON, and stays null until
        /// assigned.
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public List<int> Version { get; set; }
    }
    public class RequestHeader{
    	[JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    	[JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
