// Stand-in for the application framework: DevExpress.ExpressApp.IObjectSpaceProvider, only the members the module calls.
namespace DevExpress.ExpressApp {
	public interface IObjectSpaceProvider {
	}
}
