// Stand-in for the application framework: DevExpress.ExpressApp.Xpo.XPObjectSpaceProvider, only the members the module calls.
namespace DevExpress.ExpressApp.Xpo {
	public class XPObjectSpaceProvider : IObjectSpaceProvider {
	}
}
