// Stand-in for the application framework: DevExpress.ExpressApp.Tracing, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class Tracing {
		public static Tracing Tracer { get; set; }
		public void LogText(string text, params object[] args) { }
		public void LogError(Exception exception) { }
		public void LogError(string text, params object[] args) { }
	}
}
