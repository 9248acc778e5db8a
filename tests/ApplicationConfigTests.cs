using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Mobile.Tests {
    // J1/J2/J10: the client application config built by MobileApplication.GetClientApplicationModel.
    public class ApplicationConfigTests {
        static IEnumerable<JObject> Components(JToken token) {
            return ((JContainer)token).DescendantsAndSelf().OfType<JObject>().Where(o => o["type"] != null);
        }
        static string Kind(JObject view, string id) {
            return (string)Components(view["components"]).First(c => (string)c["id"] == id)["type"];
        }

        [Fact]
        public void NoNavigationItemInTheDefaultGroupFails() {
            using(var application = new NoNavigationApplication()) {
                application.Setup();
                try {
                    application.GetClientApplicationModel("http://localhost/DataService.svc");
                    Assert.True(false, "No error without navigation items.");
                }
                catch(UserFriendlyException e) {
                    Assert.StartsWith("At least one navigation item", e.Message);
                }
            }
        }
    }
}
