/*
 * Command component whose properties are stored as dictionary entries keyed by their JSON names.
 * Besides an icon and an execute handler, it carries string-keyed maps for container, icon
 * visibility and text visibility, plus strings for menu placement and button type. The constructor
 * fixes the type string to "command".
 */
using System;
using System.CodeDom;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Command : TitledComponent {
        public Command() {
            Type = "command";
        }

        [JsonProperty(PropertyName = "icon")]
        public string Icon {
            get { return TryGetValue<string>("icon"); }
            set { this["icon"] = value; }
        }

        /// <summary>
        /// The execute handler is typed as a Method; ApplicationConfig.GlobalCommands holds a list
        /// of this type.
        /// </summary>
        [JsonProperty(PropertyName = "onExecute")]
        public Method OnExecute {
            get { return TryGetValue<Method>("onExecute"); }
            set { this["onExecute"] = value; }
        }

        /// <summary>
        /// Container, ShowIcon and ShowText are all string-keyed maps; ShowIcon allows only
        /// booleans, while ShowText accepts any value type.
        /// </summary>
        [JsonProperty(PropertyName = "container")]
        public Dictionary<string, string> Container {
            get { return TryGetValue<Dictionary<string, string>>("container"); }
            set { this["container"] = value; }
        }
        [JsonProperty(PropertyName = "showIcon")]
        public Dictionary<string, bool> ShowIcon {
            get { return TryGetValue<Dictionary<string, bool>>("showIcon"); }
            set { this["showIcon"] = value; }
        }
        [JsonProperty(PropertyName = "showText")]
        public Dictionary<string, object> ShowText {
            get { return TryGetValue<Dictionary<string, object>>("showText"); }
            set { this["showText"] = value; }
        }
        [JsonProperty(PropertyName = "locateInMenu")]
        public string LocateInMenu {
            get { return TryGetValue<string>("locateInMenu"); }
            set { this["locateInMenu"] = value; }
        }
        [JsonProperty(PropertyName = "buttonType")]
        public string ButtonType {
            get { return TryGetValue<string>("buttonType"); }
            set { this["buttonType"] = value; }
        }
    }
}
