// Stand-in for the application framework: DevExpress.ExpressApp.SecuritySystem, only the members the module calls.
namespace DevExpress.ExpressApp {
	// The security of the application running on this thread (XafApplication.Security sets it).
	public static class SecuritySystem {
		[ThreadStatic]
		static ISecurityStrategyBase instance;
		public static ISecurityStrategyBase Instance { get { return instance; } }
		public static object LogonParameters { get { return instance?.LogonParameters; } }
		internal static ISecurityStrategyBase SetInstance(ISecurityStrategyBase security) {
			instance = security;
			return security;
		}
	}
}
