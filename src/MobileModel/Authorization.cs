/*
 * Describes login requirements for the client: the id of the login view, an application-wide
 * anonymous flag, and a list of per-view entries, each with its own anonymous flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public class Authorization {
        [JsonProperty(PropertyName = "loginView")]
        public string LoginView { get; set; }

        /// <summary>
        /// MobileModelBuilder sets this from the security settings and fills LoginView only when
        /// this flag is false.
        /// </summary>
        [JsonProperty(PropertyName = "allowAnonymous")]
        public bool AllowAnonymous { get; set; }

        [JsonProperty(PropertyName = "locations")]
        public List<AuthorizationLocation> Locations { get; set; }
    }

    public class AuthorizationLocation {
        [JsonProperty(PropertyName = "view")]
        public string View { get; set; }

        [JsonProperty(PropertyName = "allowAnonymous")]
        public bool AllowAnonymous { get; set; }
    }
}
