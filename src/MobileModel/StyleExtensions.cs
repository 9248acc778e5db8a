/*
 * Reads and writes integer pixel values in a string style map, where each value is stored with a
 * "px" suffix.
 */
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    public static class StyleExtensions {
        public static int GetPixelValue(this Dictionary<string, string> styleDictionary,string property) {
            // A missing property reads as 0. Otherwise "px" is removed and the rest is parsed, so
            // "12px" yields 12, while "1.5px" or "50%" throws a FormatException.
            if (!styleDictionary.ContainsKey(property)) {
                return 0;
            }
            var value = styleDictionary[property];
            return int.Parse(value.Replace("px", ""));
        }
        public static void SetPixelValue(this Dictionary<string, string> styleDictionary, string property,int value) {
            // Overwrites any existing entry; for example, 8 is stored as "8px".
            styleDictionary[property] = value + "px";
        }
    }
}
