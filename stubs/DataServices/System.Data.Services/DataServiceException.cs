// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.DataServiceException, only the members the module calls.
namespace System.Data.Services {
	public class DataServiceException : InvalidOperationException {
		public DataServiceException(int statusCode, string errorCode, string message, string messageXmlLang, Exception innerException) { }
		public string ErrorCode { get; set; }
		public string MessageLanguage { get; set; }
		public int StatusCode { get; set; }
	}
}
