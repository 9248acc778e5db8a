/*
 * Prepares a mobile app package from a JSON description. PrepareConfigXml fills the config.xml
 * document, PrepareIconsAndSplashes renders icon and splash images into the zip archive, and
 * PrepareJson strips debug-only data store settings. Images arrive as PNG or JPEG data URLs, which
 * BytesFromDataUrl decodes into PNG bytes, and ResizeImage scales them to each declared size. Save
 * serialises an XDocument with a utf-8 declaration, and JExtensions.RemoveAll deletes properties
 * through nested objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ICSharpCode.SharpZipLib.Zip;

namespace DevExpress.ExpressApp.Mobile.Services {
    public static class PhoneGapUtils {
        /// <summary>
        /// The template must contain name and description elements and a plugin element named
        /// cordova-plugin-customurlscheme, since First throws otherwise; author details are written
        /// only when the JSON has an author object.
        /// </summary>
        public static void PrepareConfigXml(XDocument document, JObject json, List<String> cordovaPlugins) {
            XNamespace w = "http://www.w3.org/ns/widgets";
            XNamespace gap = "http://phonegap.com/ns/1.0";
            XElement root = document.Root;
            root.Attribute("id").Value = json["id"].ToString();
            root.Element(w + "name").Value = json["title"].StringOrDefault() ?? string.Empty;
            root.Element(w + "description").Value = json["description"].StringOrDefault() ?? string.Empty;
            var notifications = json["notifications"];
            XElement author;
            if(json["author"] != null) {
                author = root.Element(w + "author");
                // An empty or missing author name becomes "Unknown Author", while an empty email
                // or website becomes an empty attribute.
                author.Value = json["author"]["name"].EmptyToDefault("Unknown Author");
                author.Attribute("email").Value = json["author"]["email"].StringOrDefault() ?? string.Empty;
                author.Attribute("href").Value = json["author"]["website"].StringOrDefault() ?? string.Empty;
            }
            XElement protocol = root.Elements(gap + "plugin").Where(el => (string)el.Attribute("name") == "cordova-plugin-customurlscheme").First();
            string appProtocol = json["appProtocol"].EmptyToDefault();
            // With a protocol, the URL_SCHEME parameter is set; without one, the whole plugin
            // element is dropped so the app registers no scheme.
            if(appProtocol != null) {
                XElement urlSchemeElement = protocol.Elements(w + "param").First(element => (string)element.Attribute("name") == "URL_SCHEME");
                urlSchemeElement.SetAttributeValue("value", appProtocol);
            } else {
                protocol.Remove();
            }
            
            // Each listed plugin is appended as a new element, next to any plugin elements already
            // in the template.
            cordovaPlugins.ForEach((pluginName) => {
                root.Add(new XElement(gap + "plugin", new XAttribute("name", pluginName)));
            });
        }
        public static void PrepareIconsAndSplashes(XDocument config, ZipFile archive, JObject json) {
            var icon = BytesFromDataUrl(json["icon"].StringOrDefault());
            // Without a usable icon, neither icons nor splashes are produced, since splashes are
            // drawn from the icon.
            if(icon == null) {
                return;
            }
            using(var image = (Bitmap)Image.FromStream(new MemoryStream(icon))) {
                XNamespace w = "http://www.w3.org/ns/widgets";
                // Every icon source must end in png. Entries already in the archive are left
                // untouched, so files supplied with the template take precedence over generated
                // ones.
                foreach(var iconEl in config.Root.Elements(w + "icon")) {
                    var width = iconEl.Attribute("width");
                    var height = iconEl.Attribute("height");
                    var source = iconEl.Attribute("src");
                    if (source != null && !source.Value.EndsWith("png")) {
                        throw new ArgumentException("All icons should be in PNG format");
                    }
                    if (source != null && archive.GetEntry(source.Value) == null) {
                        if (width == null) {
                            // BytesFromDataUrl always returns PNG bytes, so an icon with no width
                            // is stored as decoded.
                            archive.Add(new CustomStaticDataSource(new MemoryStream(icon)), source.Value);
                        } else {
                            int iconWidth = int.Parse(width.Value);
                            int iconHeight = int.Parse(height.Value);
                            var resizedIcon = ResizeImage(image, iconWidth, iconHeight);
                            var stream = new MemoryStream();
                            resizedIcon.Save(stream, ImageFormat.Png);
                            archive.Add(new CustomStaticDataSource(stream), source.Value);
                            // ResizeImage returns the source image itself when the size already
                            // matches, and disposing it here would break later icons and splashes.
                            if(resizedIcon != image) {
                                resizedIcon.Dispose();
                            }
                        }
                    }
                }
                XNamespace gap = "http://phonegap.com/ns/1.0";
                // The splash background takes the colour of the icon's top-left pixel, so an icon
                // with a solid backdrop blends into the screen.
                using(var solidBrush = new SolidBrush(image.GetPixel(0, 0)))
                foreach(var splashEl in config.Root.Elements(gap + "splash")) {
                    var width = splashEl.Attribute("width");
                    var height = splashEl.Attribute("height");
                    var source = splashEl.Attribute("src");
                    if(source != null && archive.GetEntry(source.Value) == null) {
                        int splashWidth = int.Parse(width.Value);
                        int splashHeight = int.Parse(height.Value);
                        // For example, a 640 by 960 splash gives a 160 pixel logo placed at x 240
                        // and y 240, so the logo is centred horizontally and its centre sits at
                        // one third of the height.
                        var logoWidth = Math.Min(splashWidth, splashHeight) / 4;
                        using(var splash = new Bitmap(splashWidth, splashHeight, PixelFormat.Format24bppRgb)) {
                            using(Graphics g = Graphics.FromImage(splash)) {
                                g.FillRectangle(solidBrush, 0, 0, splashWidth, splashHeight);
                                g.CompositingMode = CompositingMode.SourceOver;
                                g.CompositingQuality = CompositingQuality.HighQuality;
                                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                g.SmoothingMode = SmoothingMode.HighQuality;
                                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                var destRect = new Rectangle((splashWidth - logoWidth) / 2, splashHeight / 3 - logoWidth / 2, logoWidth, logoWidth);
                                using (var imageAttributes = new ImageAttributes()) {
                                    // TileFlipXY mirrors pixels at the edges during bicubic
                                    // sampling, which keeps a faint border from appearing around
                                    // the scaled logo.
                                    imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
                                    g.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                                }
                            }
                            var stream = new MemoryStream();
                            // The output format follows the src extension; anything other than png
                            // or jpg throws.
                            if(source.Value.EndsWith("png")) {
                                splash.Save(stream, ImageFormat.Png);
                            } else if(source.Value.EndsWith("jpg")) {
                                splash.Save(stream, ImageFormat.Jpeg);
                            } else {
                                throw new ArgumentException("All splashes or icon should be in PNG or JPEG format");
                            } 
                            archive.Add(new CustomStaticDataSource(stream), source.Value);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// StringWriter reports UTF-16, so the declaration in the returned text is rewritten to say
        /// utf-8.
        /// </summary>
        public static string Save(this XDocument document) {
            var writer = new StringWriter();
            document.Save(writer);
            return writer.ToString().Replace("encoding=\"utf-16\"", "encoding=\"utf-8\"");
        }
        public static Image ImageFromDataUrl(string encodedImage) {
            var imageBytes = BytesFromDataUrl(encodedImage);
            if(imageBytes == null) {
                return null;
            }
            return Image.FromStream(new MemoryStream(imageBytes));
        }
        public static byte[] BytesFromDataUrl(string encodedImage) {
            // Only PNG and JPEG data URLs are accepted; null, empty or other input yields null.
            if (string.IsNullOrEmpty(encodedImage) || (!encodedImage.StartsWith("data:image/png;") && !encodedImage.StartsWith("data:image/jpeg;"))) {
                return null;
            }
            // Everything after the first comma is treated as the base64 payload.
            int prefixStart = encodedImage.IndexOf(",") + 1;
            var imageBytes = Convert.FromBase64String(encodedImage.Substring(prefixStart));
            // JPEG input is re-encoded as PNG. GetBuffer can be longer than the written data, so
            // only Length bytes are copied.
            if(!encodedImage.StartsWith("data:image/png;")) {
                using(var img = Image.FromStream(new MemoryStream(imageBytes)))
                using(var stream = new MemoryStream()) {
                    img.Save(stream, ImageFormat.Png);
                    byte[] result = new byte[stream.Length];
                    Array.Copy(stream.GetBuffer(), result, stream.Length);
                    return result;
                }
            } else {
                return imageBytes;
            }
        }
        /// <summary>
        /// Returns the same instance when no scaling is needed, so callers must compare before
        /// disposing; otherwise a new bitmap keeps the source resolution.
        /// </summary>
        static Image ResizeImage(Image image, int width, int height) {
            if (image.Width == width && image.Height == height) {
                return image;
            }
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (var graphics = Graphics.FromImage(destImage)) {
                // SourceCopy writes pixels, alpha included, straight into the new bitmap instead
                // of blending them with its empty background.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                using (var imageAttributes = new ImageAttributes()) {
                    imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                }
            }
            return destImage;
        }

        /// <summary>
        /// Outside debug mode, each data store, and any object nested in it, loses debugUrl and
        /// debugUrlExpr; json must hold a dataStores array of objects.
        /// </summary>
        public static void PrepareJson(JObject json, bool debug = false) {
            if(!debug) {
                foreach(JObject ds in (IEnumerable<JToken>)json["dataStores"]) {
                    ds.RemoveAll(new string[] { "debugUrl", "debugUrlExpr"});
                }
            }
        }
    }
    /// <summary>
    /// Removes each named property from the object, then repeats on every nested object value,
    /// depth first. Objects inside arrays are not visited, and an empty name list changes nothing.
    /// </summary>
    public static class JExtensions {
        public static void RemoveAll(this JObject token, params string[] names) {
            if (token == null) {
                throw new ArgumentNullException("token");
            }
            if (names == null) {
                throw new ArgumentNullException("names");
            }
            if (names.Length == 0) {
                return;
            }
            // Names absent at this level are skipped, so a missing property is never an error.
            foreach (string name in names) {
                if (token[name] != null) {
                    token.Remove(name);
                }
            }
            foreach (KeyValuePair<string, JToken> item in token) {
                JObject childObject = item.Value as JObject;
                if (childObject != null) {
                    RemoveAll(childObject, names);
                }

            }

        }
    }
}
