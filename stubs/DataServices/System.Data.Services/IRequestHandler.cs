// Stand-in for the OData server library (WCF Data Services 5.x): System.Data.Services.IRequestHandler, the WCF contract of a data service: every method and path.
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace System.Data.Services {
	[ServiceContract]
	public interface IRequestHandler {
		[OperationContract]
		[WebInvoke(UriTemplate = "*", Method = "*")]
		Message ProcessRequestForMessage(Stream messageBody);
	}
}
