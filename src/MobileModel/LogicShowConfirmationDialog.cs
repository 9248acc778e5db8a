/*
 * A logic step that shows a confirmation dialog with a title, a message and custom button
 * captions. It then runs one of two lists of follow-up logic steps.
 */
using System;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class LogicShowConfirmationDialog : LogicCall {
        public LogicShowConfirmationDialog() {
            // The converter maps "ShowConfirmDialog" back to this class, so the tag and the class
            // name differ on purpose.
            Type = "ShowConfirmDialog";
        }
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
        /// <summary>
        /// Each entry is deserialized through LogicCallsCreationConverter, so nested steps come
        /// back as their concrete types.
        /// </summary>
        [JsonProperty(PropertyName = "yesNext")]
        public LogicCall[] YesNext { get; set; }
        [JsonProperty(PropertyName = "noNext")]
        public LogicCall[] NoNext { get; set; }
        [JsonProperty(PropertyName = "yesText")]
        public string YesText { get; set; }
        [JsonProperty(PropertyName = "noText")]
        public string NoText { get; set; }    
    }
}
