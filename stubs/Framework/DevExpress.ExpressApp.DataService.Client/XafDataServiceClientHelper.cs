// Stand-in for the application framework: DevExpress.ExpressApp.DataService.Client.XafDataServiceClientHelper, only the members the module calls.
namespace DevExpress.ExpressApp.DataService.Client {
	public static class XafDataServiceClientHelper {
		// The value of an HTTP "Authorization" header with Basic credentials.
		public static string CreateBasicAuthorizationHeader(string userName, string password) {
			return "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(userName + ":" + password));
		}
	}
}
