// Stand-in for the application framework: DevExpress.Persistent.Base.SafeExecutor, only the members the module calls.
namespace DevExpress.Persistent.Base {
	// Disposes objects one after another, keeping the exceptions to throw them later.
	public class SafeExecutor {
		readonly object owner;
		readonly List<Exception> exceptions = new List<Exception>();
		public SafeExecutor(object owner) { this.owner = owner; }
		public void Dispose(IDisposable obj) {
			try {
				if(obj != null) obj.Dispose();
			}
			catch(Exception e) {
				Tracing.Tracer.LogError(e);
				exceptions.Add(e);
			}
		}
		public void ThrowExceptionIfAny() {
			if(exceptions.Count == 1) throw new InvalidOperationException("An exception occurred while disposing objects of " + owner + ": " + exceptions[0].Message, exceptions[0]);
			if(exceptions.Count > 1) throw new AggregateException("Exceptions occurred while disposing objects of " + owner + ".", exceptions);
		}
	}
}
