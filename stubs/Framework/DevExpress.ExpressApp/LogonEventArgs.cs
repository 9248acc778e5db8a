// Stand-in for the application framework: DevExpress.ExpressApp.LogonEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class LogonEventArgs : EventArgs {
		public LogonEventArgs(object logonParameters) { LogonParameters = logonParameters; }
		public object LogonParameters { get; }
	}
}
