// Stand-in for the application framework: DevExpress.ExpressApp.Utils.CaptionHelper, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public static class CaptionHelper {
		public static string GetLocalizedText(string groupPath, string itemName) { throw new NotImplementedException(); }
	}
}
