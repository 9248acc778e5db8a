// Stand-in for the application framework: DevExpress.Persistent.Base.PathHelper, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public static class PathHelper {
		public static string GetApplicationFolder() { return AppDomain.CurrentDomain.BaseDirectory; }
	}
}
