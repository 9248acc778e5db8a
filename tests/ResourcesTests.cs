/*
 * Exercises the handler that serves embedded static files. It covers redirects from unversioned or
 * older version paths to the current one, serving a file with its content type, and empty 404
 * answers. It also covers a module manifest that lists the chart script only when the application
 * adds that module, and a theme stylesheet built from theme values. Requests run through an
 * HttpContext over a worker request that writes the body into a StringWriter.
 */
using System.IO;
using System.Web;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Mobile.Tests {
    public class ResourcesTests {
        /// <summary>
        /// Replaces the base class's 404 completion with nothing; unknown paths are still answered
        /// with 404 and an empty body.
        /// </summary>
        class Handler<T> : MobileResourcesHttpHandler<T> where T : MobileApplication {
            protected override void CompleteRequestInCaseOf404(HttpContext context) { }
        }
        public class VizApplication : TestApplication {
            public VizApplication() { AdditionalDevExtremeModules.Add(DevExtremeModule.Viz); }
        }
        static HttpResponse Get<T>(Handler<T> handler, string path, StringWriter body) where T : MobileApplication {
            // The page is the path without its leading slash, in an application rooted at "/".
            var context = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("/", "/tmp", path.Substring(1), "", body));
            handler.ProcessRequest(context);
            // Flushing pushes the buffered body into the StringWriter before the caller reads it.
            context.Response.Flush();
            return context.Response;
        }

        [Fact]
        public void StaticPathsRedirectToCurrentVersion() {
            var handler = new Handler<TestApplication>();
            string redirect;
            // A bare /Static path goes to the current version's index page. An older version
            // segment is replaced while the rest of the path is kept.
            Assert.True(handler.NeedRedirect("/Static", out redirect));
            Assert.Equal("/Static/17.2.4.0/Index.html", redirect);
            Assert.True(handler.NeedRedirect("/Static/16.1.5.0/js/app.js", out redirect));
            Assert.Equal("/Static/17.2.4.0/js/app.js", redirect);
            // A path already on the current version needs no redirect.
            Assert.False(handler.NeedRedirect("/Static/17.2.4.0/Index.html", out redirect));
            // a path with no version at all is not sent back to itself
            Assert.False(handler.NeedRedirect("/Static/js/app.js", out redirect));
        }

        [Fact]
        public void HandlerServesEmbeddedFilesAndAnswers404ForUnknownPaths() {
            var handler = new Handler<TestApplication>();
            var body = new StringWriter();
            HttpResponse response = Get(handler, "/Static/17.2.4.0/index.html", body);
            Assert.Equal(200, response.StatusCode);
            Assert.Equal("text/html", response.ContentType);
            Assert.Contains("main.config.js", body.ToString());

            body = new StringWriter();
            response = Get(handler, "/Static/17.2.4.0/no/such/file.js", body);
            Assert.Equal(404, response.StatusCode);
            Assert.Equal("", body.ToString());
            // An unknown resource name reads as null rather than throwing.
            Assert.Null(MobileResourcesHttpHandlerHelper.ReadResourceStringFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.no.such.js"));
        }

        [Fact]
        public void ModuleJsonGetsVizFileOnlyWhenTheApplicationAsksForViz() {
            var body = new StringWriter();
            Get(new Handler<TestApplication>(), "/Static/17.2.4.0/modules/xafmobile/module.json", body);
            Assert.DoesNotContain("dx.viz.js", body.ToString());

            body = new StringWriter();
            Get(new Handler<VizApplication>(), "/Static/17.2.4.0/modules/xafmobile/module.json", body);
            JArray files = (JArray)JObject.Parse(body.ToString())["files"];
            // With the Viz module, the manifest lists its script after the base script.
            Assert.Equal(new[] { "xafmobile.js", "dx.viz.js" }, files.ToObject<string[]>());
        }

        [Fact]
        public void ThemeCssTakesTheThemeValuesOverTheTemplateDefaults() {
            // Starts from the theme defaults in the app config template and overrides a single
            // value.
            var theme = (JObject)JObject.Parse(MobileModelBuilder.GetAppConfigTemplate())["theme"];
            theme["base-accent"] = "#123456";
            string css = ThemeBuilder.GetTheme(theme, false);
            // Values are substituted into the CSS: the toolbar colour comes from the template and
            // the selected list item from base-accent. No @ variable is left in the output.
            Assert.Contains(".dx-toolbar { background-color: " + theme["toolbar-bg"] + ";", css);
            Assert.Contains(".dx-list-item-selected { background-color: #123456;", css);
            Assert.DoesNotContain("@", css);
            // An empty theme still yields concrete colours from the defaults.
            Assert.Contains("background-color: #337ab7;", ThemeBuilder.GetTheme(new JObject(), false));
        }
    }
}
