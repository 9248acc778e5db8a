// Stand-in for the application framework: DevExpress.ExpressApp.Security.SecurityModule, only the members the module calls.
namespace DevExpress.ExpressApp.Security {
	public class SecurityModule {
	}
}
