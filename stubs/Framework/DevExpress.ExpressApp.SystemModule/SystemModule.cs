// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.SystemModule, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// The framework's system module: the navigation controller (the mobile system module brings the other controllers).
	public class SystemModule : ModuleBase {
		protected override IEnumerable<Type> GetDeclaredControllerTypes() { return new[] { typeof(ShowNavigationItemController) }; }
	}
}
