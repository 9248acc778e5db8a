// Stand-in for the application framework: DevExpress.ExpressApp.IObjectSpaceProvider, creates object spaces over one data store.
namespace DevExpress.ExpressApp {
	public interface IObjectSpaceProvider {
		IObjectSpace CreateObjectSpace();
	}
}
