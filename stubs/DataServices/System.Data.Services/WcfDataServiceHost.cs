// Stand-in for the OData server library (WCF Data Services 5.x): the host a data service gets inside a WCF call; it answers with a .NET-style raw message (<Binary> body).
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Xml;

namespace System.Data.Services {
	internal class WcfDataServiceHost : IDataServiceHost {
		readonly MemoryStream responseStream = new MemoryStream();
		public WcfDataServiceHost(Stream body) {
			IncomingWebRequestContext request = WebOperationContext.Current.IncomingRequest;
			UriTemplateMatch match = request.UriTemplateMatch;
			AbsoluteRequestUri = match != null ? match.RequestUri : OperationContext.Current.IncomingMessageHeaders.To;
			AbsoluteServiceUri = match != null ? match.BaseUri : OperationContext.Current.EndpointDispatcher.EndpointAddress.Uri;
			RequestHttpMethod = request.Method;
			RequestHeaders = request.Headers;
			RequestStream = body ?? Stream.Null;
			ResponseStatusCode = 200;
			ResponseHeaders = new WebHeaderCollection();
		}
		public Uri AbsoluteRequestUri { get; }
		public Uri AbsoluteServiceUri { get; }
		public string RequestHttpMethod { get; }
		public WebHeaderCollection RequestHeaders { get; }
		public Stream RequestStream { get; }
		public int ResponseStatusCode { get; set; }
		public WebHeaderCollection ResponseHeaders { get; }
		public Stream ResponseStream { get { return responseStream; } }
		public Message CreateReply() {
			Message reply = Message.CreateMessage(MessageVersion.None, "", new BinaryBodyWriter(responseStream.ToArray()));
			reply.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Raw));
			// An empty body (204) is suppressed: Mono's ASP.NET response stream refuses to write zero bytes.
			var response = new HttpResponseMessageProperty { StatusCode = (HttpStatusCode)ResponseStatusCode, SuppressEntityBody = responseStream.Length == 0 };
			foreach(string name in ResponseHeaders.AllKeys) {
				response.Headers[name] = ResponseHeaders[name];
			}
			reply.Properties.Add(HttpResponseMessageProperty.Name, response);
			return reply;
		}
		class BinaryBodyWriter : BodyWriter {
			readonly byte[] bytes;
			public BinaryBodyWriter(byte[] bytes) : base(true) {
				this.bytes = bytes;
			}
			protected override void OnWriteBodyContents(XmlDictionaryWriter writer) {
				writer.WriteStartElement("Binary");
				writer.WriteBase64(bytes, 0, bytes.Length);
				writer.WriteEndElement();
			}
		}
	}
}
