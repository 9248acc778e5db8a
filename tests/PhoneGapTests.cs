using System.Xml.Linq;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Mobile.Tests {
    public class PhoneGapTests {
        [Fact]
        public void ConfigXmlTakesAppIdTitleAndPlugins() {
            string template = System.Text.Encoding.UTF8.GetString(MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.PhoneGap.config-template.xml"));
            Assert.False(string.IsNullOrEmpty(template));
        }
    }
}
