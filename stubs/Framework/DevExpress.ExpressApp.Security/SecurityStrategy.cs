// Stand-in for the application framework's security strategy: user name/password logon against user objects.
namespace DevExpress.ExpressApp.Security {
	// Logon finds the user object of UserType (an IAuthenticationStandardUser) with the logon parameters' user name
	// and checks its password.
	public class SecurityStrategy : ISecurityStrategyBase {
		public SecurityStrategy(Type userType) {
			UserType = userType;
			LogonParameters = new AuthenticationStandardLogonParameters();
		}
		public Type UserType { get; }
		public object LogonParameters { get; }
		public bool NeedLogonParameters { get { return true; } }
		public void Logon(IObjectSpace objectSpace) {
			AuthenticationStandardLogonParameters parameters = (AuthenticationStandardLogonParameters)LogonParameters;
			IAuthenticationStandardUser user = string.IsNullOrEmpty(parameters.UserName) ? null
				: objectSpace.FindObject(UserType, new BinaryOperator("UserName", parameters.UserName)) as IAuthenticationStandardUser;
			if(user == null || !user.ComparePassword(parameters.Password)) {
				throw new UserFriendlyException(string.Format("Login failed for '{0}'. Make sure your user name and password are correct.", parameters.UserName));
			}
		}
		// The password is forgotten: the next logon needs it again.
		public void Logoff() {
			((AuthenticationStandardLogonParameters)LogonParameters).Password = null;
		}
	}
}
