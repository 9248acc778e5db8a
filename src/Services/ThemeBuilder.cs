using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;

namespace DevExpress.ExpressApp.Mobile.Services {
    public static class ThemeBuilder {
        static readonly string themeStartMarker = "lessTemplateLoadedCallback(\"";
        static readonly string themeStopMarker = "\")";
        static Dictionary<string, string> themeCssCache = new Dictionary<string, string>();
        public static string GetTheme(JObject theme, bool phonegap) {
            throw new NotImplementedException("issue 2: ThemeBuilder.GetTheme");
        }
        public static string GetThemeTemplate() {
            string jThemeContent = Encoding.UTF8.GetString(MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.Static.Scripts.theme-builder-generic-light.less.js"));
            int start = jThemeContent.IndexOf(themeStartMarker, StringComparison.Ordinal) + themeStartMarker.Length;
            int length = jThemeContent.IndexOf(themeStopMarker, start, StringComparison.Ordinal) - start;
            string patch = Encoding.UTF8.GetString(MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.Static.Scripts.theme-patch.less.js"));
            return jThemeContent.Substring(start, length) + patch;
        }
    }
}
