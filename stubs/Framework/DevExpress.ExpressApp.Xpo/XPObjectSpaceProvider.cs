// Stand-in for the application framework: DevExpress.ExpressApp.Xpo.XPObjectSpaceProvider, creates object spaces over the in-memory object store its connection string selects (one store per connection string in the process).
namespace DevExpress.ExpressApp.Xpo {
	public class XPObjectSpaceProvider : IObjectSpaceProvider {
		readonly ObjectStore store;
		public XPObjectSpaceProvider(string connectionString) {
			store = ObjectStore.Get(connectionString);
		}
		public IObjectSpace CreateObjectSpace() { return new XPObjectSpace(store); }
	}
}
