/*
 * Turns a theme JSON object into CSS text built from an embedded LESS template, caching the result
 * in a shared dictionary. GetThemeTemplate cuts the template out of a bundled script resource and
 * appends a patch resource, and GetTheme substitutes the variables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace DevExpress.ExpressApp.Mobile.Services {
    public static class ThemeBuilder {
        static readonly string themeStartMarker = "lessTemplateLoadedCallback(\"";
        static readonly string themeStopMarker = "\")";
        static Dictionary<string, string> themeCssCache = new Dictionary<string, string>();
        // The template's "@name: value;" declarations give the defaults, the theme's values override them,
        // and every "@name" reference is replaced until none is left. phonegap only keys the cache.
        public static string GetTheme(JObject theme, bool phonegap) {
            // Compact JSON gives equal themes one key. The lock covers both lookup and build, so
            // concurrent callers build each theme once and never see a half-filled dictionary.
            string key = theme.ToString(Newtonsoft.Json.Formatting.None) + "|" + phonegap;
            lock(themeCssCache) {
                string css;
                if(!themeCssCache.TryGetValue(key, out css)) {
                    var values = new Dictionary<string, string>();
                    css = Regex.Replace(GetThemeTemplate(), @"@([\w-]+)\s*:\s*([^;{}]*);\s*", m => { values[m.Groups[1].Value] = m.Groups[2].Value.Trim(); return ""; });
                    foreach(JProperty property in theme.Properties()) {
                        // A null theme value keeps the template default instead of overriding it.
                        if(property.Value.Type != JTokenType.Null) {
                            values[property.Name] = property.Value.ToString();
                        }
                    }
                    // Substitution repeats until the text stops changing, for at most ten passes,
                    // and unknown names stay as written. With @a: red and @b: @a, a use of @b
                    // becomes @a on the first pass and red on the second, and the third pass
                    // changes nothing.
                    for(int pass = 0; pass < 10; pass++) {
                        string resolved = Regex.Replace(css, @"@([\w-]+)", m => values.ContainsKey(m.Groups[1].Value) ? values[m.Groups[1].Value] : m.Value);
                        if(resolved == css) {
                            break;
                        }
                        css = resolved;
                    }
                    themeCssCache[key] = css;
                }
                return css;
            }
        }
        public static string GetThemeTemplate() {
            string jThemeContent = Encoding.UTF8.GetString(MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.Static.Scripts.theme-builder-generic-light.less.js"));
            // The template is the text between the first callback marker and the next closing
            // quote and parenthesis; the patch resource is appended whole.
            int start = jThemeContent.IndexOf(themeStartMarker, StringComparison.Ordinal) + themeStartMarker.Length;
            int length = jThemeContent.IndexOf(themeStopMarker, start, StringComparison.Ordinal) - start;
            string patch = Encoding.UTF8.GetString(MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.Static.Scripts.theme-patch.less.js"));
            return jThemeContent.Substring(start, length) + patch;
        }
    }
}
