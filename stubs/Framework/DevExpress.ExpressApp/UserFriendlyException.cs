// Stand-in for the application framework: DevExpress.ExpressApp.UserFriendlyException, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class UserFriendlyException : Exception {
		public UserFriendlyException(string message) : base(message) { }
	}
}
