// Stand-in for the application framework: DevExpress.ExpressApp.Tracing, only the members the module calls.
namespace DevExpress.ExpressApp {
	// Writes into the trace log of DevExpress.Persistent.Base.Tracing.Tracer.
	public class Tracing {
		static readonly Tracing tracer = new Tracing();
		public static Tracing Tracer { get { return tracer; } }
		static string Format(string text, object[] args) { return args == null || args.Length == 0 ? text : string.Format(text, args); }
		public void LogText(string text, params object[] args) { DevExpress.Persistent.Base.Tracing.Tracer.Write("Text:", Format(text, args)); }
		public void LogError(Exception exception) { DevExpress.Persistent.Base.Tracing.Tracer.LogError(exception); }
		public void LogError(string text, params object[] args) { DevExpress.Persistent.Base.Tracing.Tracer.LogError(Format(text, args)); }
	}
}
