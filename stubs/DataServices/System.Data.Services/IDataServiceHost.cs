// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.IDataServiceHost(2): the request a data service answers and its response.
using System.IO;
using System.Net;

namespace System.Data.Services {
	public interface IDataServiceHost {
		Uri AbsoluteRequestUri { get; }
		Uri AbsoluteServiceUri { get; }
		string RequestHttpMethod { get; }
		WebHeaderCollection RequestHeaders { get; }
		Stream RequestStream { get; }
		int ResponseStatusCode { get; set; }
		WebHeaderCollection ResponseHeaders { get; }
		Stream ResponseStream { get; }
	}
}
