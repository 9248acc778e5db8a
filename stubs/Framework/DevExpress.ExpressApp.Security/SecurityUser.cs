// Stand-in for the application framework's user class: a persistent user with a user name and a hashed password.
namespace DevExpress.ExpressApp.Security {
	public class SecurityUser : BaseObject, IAuthenticationStandardUser {
		public string UserName { get; set; }
		[Browsable(false)]
		public string StoredPassword { get; set; }
		public void SetPassword(string password) { StoredPassword = Hash(password); }
		public bool ComparePassword(string password) { return StoredPassword == Hash(password); }
		static string Hash(string password) {
			using(var sha = System.Security.Cryptography.SHA256.Create()) {
				return Convert.ToBase64String(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password ?? "")));
			}
		}
	}
}
