/*
 * Adds extra DevExtreme script files to the client module manifest as it is served. Init fills the
 * module-to-file table and subscribes to the application's ModifyMobileResource event. The handler
 * then rewrites only resources whose name contains xafmobile/module.json: it deserializes the
 * bytes into ModuleConfig, appends file names and serializes the result back.
 */
namespace DevExpress.ExpressApp.Mobile {

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.ExpressApp.Mobile.Services;
    using Newtonsoft.Json;


    public class MobileResourcesPatcher {
        private MobileApplication mobileApplication;

        private Dictionary<DevExtremeModule, string> devExtremeModules;

        public MobileResourcesPatcher(MobileApplication mobileApplication) {
            this.mobileApplication = mobileApplication;
        }
        /// <summary>
        /// Must run before any resource is modified, because the handler reads devExtremeModules
        /// and only this method creates it. Each call adds one more event subscription.
        /// </summary>
        public virtual void Init() {
            devExtremeModules = new Dictionary<DevExtremeModule, string>();
            devExtremeModules.Add(DevExtremeModule.Viz, "dx.viz.js");
            mobileApplication.ModifyMobileResource += MobileApplication_ModifyMobileResource;
        }

        private void MobileApplication_ModifyMobileResource(object sender, ModifyMobileResourceEventArgs e) {
            if (e.Name.Contains(@"xafmobile/module.json")) {
                // When no additional modules are requested, the manifest bytes are left untouched.
                // Otherwise the file of each devExtremeModules entry is appended to Files; Init
                // fills only dx.viz.js.
                if (mobileApplication.AdditionalDevExtremeModules.Count > 0) {
                    JsonSerializationHelper jsonSerializationHelper = new JsonSerializationHelper();
                    ModuleConfig config = jsonSerializationHelper.DeserializeByteArray<ModuleConfig>(e.Contents);
                    foreach (var additionalModule in devExtremeModules.Keys) {
                        config.Files.Add(devExtremeModules[additionalModule]);
                    }
                    e.Contents = jsonSerializationHelper.SerializeToByteArray(config);
                }
            }
        }
    }

    public class ModuleConfig {
        /// <summary>
        /// DefaultValueHandling.Ignore drops the namespace key on serialization when Namespace is
        /// null.
        /// </summary>
        [JsonProperty("namespace", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Namespace { get; set; }
        [JsonProperty("main")]
        public string Main { get; set; }
        [JsonProperty("files")]
        public List<string> Files { get; set; }
    }
}
