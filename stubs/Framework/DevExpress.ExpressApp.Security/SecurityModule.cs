// Stand-in for the application framework: DevExpress.ExpressApp.Security.SecurityModule, only the members the module calls.
namespace DevExpress.ExpressApp.Security {
	// The security module: its logon parameters class is in the model (the logon window shows its detail view).
	public class SecurityModule : ModuleBase {
		public SecurityModule() {
			AdditionalExportedTypes.Add(typeof(AuthenticationStandardLogonParameters));
		}
	}
}
