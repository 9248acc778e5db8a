// Stand-in for System.ServiceModel.Web.WebFaultException<T>, which Mono's run-time System.ServiceModel.Web lacks: a fault that carries an HTTP status.
using System.Net;

namespace System.ServiceModel.Web {
	public class WebFaultException<T> : FaultException<T> {
		public WebFaultException(T detail, HttpStatusCode statusCode) : base(detail) {
			StatusCode = statusCode;
		}
		public HttpStatusCode StatusCode { get; }
	}
}
