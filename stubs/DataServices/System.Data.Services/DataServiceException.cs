// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.DataServiceException, only the members the module calls.
namespace System.Data.Services {
	// An error the data service answers with the given HTTP status code.
	public class DataServiceException : InvalidOperationException {
		public DataServiceException(int statusCode, string message)
			: this(statusCode, null, message, null, null) { }
		public DataServiceException(int statusCode, string errorCode, string message, string messageXmlLang, Exception innerException)
			: base(message, innerException) {
			StatusCode = statusCode;
			ErrorCode = errorCode ?? string.Empty;
			MessageLanguage = messageXmlLang ?? "en-US";
		}
		public string ErrorCode { get; }
		public string MessageLanguage { get; }
		public int StatusCode { get; }
	}
}
