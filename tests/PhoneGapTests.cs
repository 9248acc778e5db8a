/*
 * Checks the PhoneGap build preparation. config.xml is filled from a JSON app description and a
 * plugin list. An icon given as a PNG data URL is written into the template zip along with resized
 * platform icons and splash screens. Both start from templates embedded as resources, read anew
 * for each case because preparation changes them in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Services;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Mobile.Tests {
    public class PhoneGapTests {
        /// <summary>
        /// XML namespaces of the widget elements and the phonegap plugin elements in the config
        /// template.
        /// </summary>
        static readonly XNamespace w = "http://www.w3.org/ns/widgets";
        static readonly XNamespace gap = "http://phonegap.com/ns/1.0";
        static XDocument ConfigTemplate() {
            return XDocument.Parse(System.Text.Encoding.UTF8.GetString(MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.PhoneGap.config-template.xml")));
        }
        /// <summary>
        /// Returns null when no plugin has the name, the value of its first param when there is
        /// one, otherwise "". The ?? binds tighter than ?:, so a plugin without params gives ""
        /// rather than null.
        /// </summary>
        static string Plugin(XDocument config, string name) {
            XElement plugin = config.Root.Elements(gap + "plugin").FirstOrDefault(e => (string)e.Attribute("name") == name);
            return plugin == null ? null : (string)plugin.Elements(w + "param").Select(e => e.Attribute("value")).FirstOrDefault() ?? "";
        }

        [Fact]
        public void ConfigXmlTakesAppIdTitleAndPlugins() {
            XDocument config = ConfigTemplate();
            // Json.NET accepts the relaxed JSON with unquoted names and single quotes. The listed
            // camera plugin is added without params, and the custom URL scheme plugin appears only
            // when appProtocol is given.
            PhoneGapUtils.PrepareConfigXml(config, JObject.Parse("{ id: 'com.devexpress.Contacts', title: 'Contacts', description: 'Contact list' }"), new List<string> { "cordova-plugin-camera" });
            Assert.Equal("com.devexpress.Contacts", (string)config.Root.Attribute("id"));
            Assert.Equal("Contacts", config.Root.Element(w + "name").Value);
            Assert.Equal("Contact list", config.Root.Element(w + "description").Value);
            Assert.Equal("", Plugin(config, "cordova-plugin-camera"));
            Assert.Null(Plugin(config, "cordova-plugin-customurlscheme"));

            config = ConfigTemplate();
            // An empty author name is replaced by a default text, while the email is kept as an
            // attribute.
            PhoneGapUtils.PrepareConfigXml(config, JObject.Parse("{ id: 'a.b', appProtocol: 'contacts', author: { name: '', email: 'me@example.com' } }"), new List<string>());
            Assert.Equal("contacts", Plugin(config, "cordova-plugin-customurlscheme"));
            XElement author = config.Root.Element(w + "author");
            Assert.Equal("Unknown Author", author.Value);
            Assert.Equal("me@example.com", (string)author.Attribute("email"));
        }

        [Fact]
        public void PngDataUrlIconIsResizedIntoTheZip() {
            string icon;
            // A 32x32 red PNG, encoded as a data URL, serves as the application icon.
            using(var bitmap = new Bitmap(32, 32))
            using(var stream = new MemoryStream()) {
                using(Graphics g = Graphics.FromImage(bitmap)) {
                    g.Clear(Color.Red);
                }
                bitmap.Save(stream, ImageFormat.Png);
                icon = "data:image/png;base64," + Convert.ToBase64String(stream.ToArray());
            }
            // The template is copied into an expandable MemoryStream because ZipFile rewrites the
            // archive in place. IsStreamOwner false keeps the stream open when the first ZipFile
            // is disposed, so it can be reopened for reading.
            var zipBytes = new MemoryStream();
            byte[] template = MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.PhoneGap.template.zip");
            zipBytes.Write(template, 0, template.Length);
            using(var zip = new ZipFile(zipBytes)) {
                zip.IsStreamOwner = false;
                zip.BeginUpdate();
                // Entries are staged between BeginUpdate and CommitUpdate, and the commit rewrites
                // the archive.
                PhoneGapUtils.PrepareIconsAndSplashes(ConfigTemplate(), zip, new JObject { ["icon"] = icon });
                zip.CommitUpdate();
            }
            using(var zip = new ZipFile(zipBytes)) {
                // The template's own files survive the update.
                Assert.NotNull(zip.GetEntry("www/index.html"));
                Func<string, Size> size = name => { using(var image = Image.FromStream(zip.GetInputStream(zip.GetEntry(name)))) return image.Size; };
                // The root icon keeps its 32x32 size, while platform icons and splashes are scaled
                // to fixed sizes, for example 96x96 for the xhdpi icon and 480x800 for the hdpi
                // portrait splash.
                Assert.Equal(new Size(32, 32), size("icon.png"));
                Assert.Equal(new Size(96, 96), size("res/icon/android/icon-96-xhdpi.png"));
                Assert.Equal(new Size(480, 800), size("res/screen/android/screen-hdpi-portrait.png"));
                using(var splash = new Bitmap(zip.GetInputStream(zip.GetEntry("res/screen/android/screen-hdpi-portrait.png")))) {
                    // The splash's corner pixel must match the icon's red.
                    Assert.Equal(Color.Red.ToArgb(), splash.GetPixel(0, 0).ToArgb());
                }
            }
        }
    }
}
