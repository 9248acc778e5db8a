using System.IO;
using System.Web;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Mobile.Tests {
    public class ResourcesTests {
        class Handler : MobileResourcesHttpHandler<MobileApplication> {
            public readonly MobileApplication App = new MobileApplication();
            public override MobileApplication MobileApplication { get { return App; } }
            protected override void CompleteRequestInCaseOf404(HttpContext context) { }
        }
        static HttpResponse Get(Handler handler, string path, StringWriter body) {
            var context = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("/", "/tmp", path.Substring(1), "", body));
            handler.ProcessRequest(context);
            context.Response.Flush();
            return context.Response;
        }

        [Fact]
        public void StaticPathsRedirectToCurrentVersion() {
            var handler = new Handler();
            string redirect;
            Assert.True(handler.NeedRedirect("/Static", out redirect));
            Assert.Equal("/Static/17.2.4.0/Index.html", redirect);
            Assert.True(handler.NeedRedirect("/Static/16.1.5.0/js/app.js", out redirect));
            Assert.Equal("/Static/17.2.4.0/js/app.js", redirect);
            Assert.False(handler.NeedRedirect("/Static/17.2.4.0/Index.html", out redirect));
        }

        [Fact]
        public void HandlerServesEmbeddedFilesWithTheirContentType() {
            var body = new StringWriter();
            HttpResponse response = Get(new Handler(), "/Static/17.2.4.0/index.html", body);
            Assert.Equal(200, response.StatusCode);
            Assert.Equal("text/html", response.ContentType);
            Assert.Contains("main.config.js", body.ToString());
        }

        [Fact]
        public void ModuleJsonGetsVizFileOnlyWhenTheApplicationAsksForViz() {
            var handler = new Handler();
            new MobileResourcesPatcher(handler.App).Init();
            var body = new StringWriter();
            Get(handler, "/Static/17.2.4.0/modules/xafmobile/module.json", body);
            Assert.DoesNotContain("dx.viz.js", body.ToString());

            handler.App.AdditionalDevExtremeModules.Add(DevExtremeModule.Viz);
            body = new StringWriter();
            Get(handler, "/Static/17.2.4.0/modules/xafmobile/module.json", body);
            JArray files = (JArray)JObject.Parse(body.ToString())["files"];
            Assert.Equal(new[] { "xafmobile.js", "dx.viz.js" }, files.ToObject<string[]>());
        }

        [Fact]
        public void ThemeCssTakesTheThemeValuesOverTheTemplateDefaults() {
            var theme = (JObject)JObject.Parse(MobileModelBuilder.GetAppConfigTemplate())["theme"];
            theme["base-accent"] = "#123456";
            string css = ThemeBuilder.GetTheme(theme, false);
            Assert.Contains(".dx-toolbar { background-color: " + theme["toolbar-bg"] + ";", css);
            Assert.Contains(".dx-list-item-selected { background-color: #123456;", css);
            Assert.DoesNotContain("@", css);
            Assert.Contains("background-color: #337ab7;", ThemeBuilder.GetTheme(new JObject(), false));
        }
    }
}
