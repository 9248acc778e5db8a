/*
 * Builds client identifiers: dots, spaces, hyphens and slashes become underscores, a leading '@'
 * is trimmed, and a leading digit gets an '_' prefix.
 */
using System;

namespace DevExpress.ExpressApp.Mobile {
    public static class MobileStringExtensions {
        public static string ToClientIdentifier(this string str) {
            str = str.Replace('.', '_').Replace(" ", "_").TrimStart('@').Replace('-', '_').Replace('/', '_');
            if (str.Length > 0 && Char.IsDigit(str[0]))
                str = "_" + str;
            return str;
        }
    }
}
