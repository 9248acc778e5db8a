// Stand-in for the application framework: DevExpress.Persistent.Base.Tracing.Tracer, only the members the module calls.
namespace DevExpress.Persistent.Base.Tracing {
	// The process-wide trace log: keeps the last entries in memory, readable as text.
	public static class Tracer {
		const int MaxEntries = 200;
		static readonly LinkedList<string> entries = new LinkedList<string>();
		internal static void Write(string kind, string text) {
			string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}", DateTime.Now, kind, text);
			lock(entries) {
				entries.AddLast(line);
				while(entries.Count > MaxEntries) entries.RemoveFirst();
			}
		}
		public static void LogError(string text) { Write("Error:", text); }
		public static void LogError(Exception exception) {
			for(Exception e = exception; e != null; e = e.InnerException) {
				Write("Error:", e.GetType().FullName + ": " + e.Message + Environment.NewLine + e.StackTrace);
			}
		}
		public static string GetLastEntriesAsString() {
			lock(entries) return string.Join(Environment.NewLine, entries);
		}
	}
}
