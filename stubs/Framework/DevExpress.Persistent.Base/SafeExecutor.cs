// Stand-in for the application framework: DevExpress.Persistent.Base.SafeExecutor, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public class SafeExecutor {
		public SafeExecutor(object owner) { }
		public void Dispose(IDisposable obj) { }
		public void ThrowExceptionIfAny() { }
	}
}
