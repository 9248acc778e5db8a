// Stand-in for the application framework: DevExpress.ExpressApp.Security.AuthenticationStandardLogonParameters, only the members the module calls.
namespace DevExpress.ExpressApp.Security {
	public class AuthenticationStandardLogonParameters {
		public string UserName { get; set; }
		public string Password { get; set; }
	}
}
