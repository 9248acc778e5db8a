// Stand-in for the application framework: DevExpress.ExpressApp.SecuritySystem, only the members the module calls.
namespace DevExpress.ExpressApp {
	public static class SecuritySystem {
		public static ISecurityStrategyBase Instance { get; set; }
		public static object LogonParameters { get; set; }
	}
}
