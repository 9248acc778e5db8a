// Stand-in for the application framework: DevExpress.ExpressApp.LoggingOffEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class LoggingOffEventArgs : CancelEventArgs {
		public LoggingOffEventArgs(object logonParameters, bool cancel) : base(cancel) { LogonParameters = logonParameters; }
		public object LogonParameters { get; }
	}
}
