// Stand-in for the application framework: DevExpress.ExpressApp.Security.IAuthenticationStandardUser, a user that logs on with a password.
namespace DevExpress.ExpressApp.Security {
	public interface IAuthenticationStandardUser {
		bool ComparePassword(string password);
	}
}
