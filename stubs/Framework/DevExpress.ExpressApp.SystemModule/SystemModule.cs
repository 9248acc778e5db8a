// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.SystemModule, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class SystemModule {
	}
}
