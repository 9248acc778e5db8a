// Stand-in for the application framework: DevExpress.Persistent.Base.Tracing.Tracer, only the members the module calls.
namespace DevExpress.Persistent.Base.Tracing {
	public static class Tracer {
		public static void LogError(string text) { }
		public static void LogError(Exception exception) { }
		public static string GetLastEntriesAsString() { throw new NotImplementedException(); }
	}
}
