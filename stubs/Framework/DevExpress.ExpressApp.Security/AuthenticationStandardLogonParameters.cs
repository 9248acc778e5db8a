// Stand-in for the application framework: DevExpress.ExpressApp.Security.AuthenticationStandardLogonParameters, only the members the module calls.
namespace DevExpress.ExpressApp.Security {
	// What the logon window edits: user name and password.
	[DevExpress.Xpo.NonPersistent]
	public class AuthenticationStandardLogonParameters {
		public string UserName { get; set; }
		[PasswordPropertyText(true)]
		public string Password { get; set; }
	}
}
