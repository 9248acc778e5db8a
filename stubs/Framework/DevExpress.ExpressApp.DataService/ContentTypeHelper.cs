// Stand-in for the application framework: DevExpress.ExpressApp.DataService.ContentTypeHelper, only the members the module calls.
namespace DevExpress.ExpressApp.DataService {
	public static class ContentTypeHelper {
		public static string GetContentType(string path) { return System.Web.MimeMapping.GetMimeMapping(path); }
	}
}
