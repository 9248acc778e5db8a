/*
 * JSON reading helpers that turn missing, null or empty tokens into fallback values; a null token
 * casts to a null string, and BoolOrDefault also falls back on a JSON null.
 */
using Newtonsoft.Json.Linq;

namespace DevExpress.ExpressApp.Mobile.Services {
    public static class JTokenExtensions {
        /// <summary>
        /// A property that holds an empty string counts as empty, just like a missing one.
        /// </summary>
        public static bool IsNullOrEmpty(this JToken token, string propertyName) {
            var prop = token[propertyName];
            return prop == null || string.IsNullOrEmpty(prop.ToString());
        }
        public static string EmptyToDefault(this JToken token, string defaultValue = null) {
            var val = (string)token;
            return string.IsNullOrEmpty(val) ? defaultValue : val;
        }
        public static string StringOrDefault(this JToken token) {
            return (string)token;
        }
        public static bool BoolOrDefault(this JToken token, bool defaultVal) {
            return token == null ? defaultVal : token.Value<bool?>() ?? defaultVal;
        }
        public static bool BoolOrDefault(this JToken token) {
            return token.BoolOrDefault(false);
        }
    }
}
