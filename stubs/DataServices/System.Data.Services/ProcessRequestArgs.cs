// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.ProcessRequestArgs: the request DataService<T>.OnStartProcessingRequest sees.
using System.Net;

namespace System.Data.Services {
	public class ProcessRequestArgs {
		internal ProcessRequestArgs(Uri requestUri, WebHeaderCollection requestHeaders) {
			RequestUri = requestUri;
			RequestHeaders = requestHeaders;
		}
		public Uri RequestUri { get; }
		public WebHeaderCollection RequestHeaders { get; }
	}
}
