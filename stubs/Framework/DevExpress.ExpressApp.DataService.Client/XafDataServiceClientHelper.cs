// Stand-in for the application framework: DevExpress.ExpressApp.DataService.Client.XafDataServiceClientHelper, only the members the module calls.
namespace DevExpress.ExpressApp.DataService.Client {
	public static class XafDataServiceClientHelper {
		public static string CreateBasicAuthorizationHeader(string userName, string password) { throw new NotImplementedException(); }
	}
}
