// Stand-in for the application framework: DevExpress.ExpressApp.Utils.CaptionHelper, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	// No localization here: a text is its item name split into words ("ChangeImage" -> "Change Image").
	public static class CaptionHelper {
		public static string GetLocalizedText(string groupPath, string itemName) { return ToDisplayText(itemName); }
		internal static string ToDisplayText(string name) {
			return string.IsNullOrEmpty(name) ? name : System.Text.RegularExpressions.Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", " ");
		}
	}
}
