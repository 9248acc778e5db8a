// Stand-in for the OData server library (WCF Data Services 5.x) on Mono: Mono's web dispatcher never sets the request's "UriTemplateMatchResults" property that .NET's sets and that message inspectors of a data service read; this behaviour sets it.
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace System.Data.Services {
	[AttributeUsage(AttributeTargets.Class)]
	internal class UriTemplateMatchBehaviorAttribute : Attribute, IServiceBehavior {
		public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters) { }
		public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase) { }
		public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase) {
			foreach(ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers) {
				foreach(EndpointDispatcher endpoint in channelDispatcher.Endpoints) {
					endpoint.DispatchRuntime.MessageInspectors.Insert(0, new Inspector(endpoint.EndpointAddress.Uri));
				}
			}
		}
		class Inspector : IDispatchMessageInspector {
			readonly Uri endpointUri;
			public Inspector(Uri endpointUri) {
				this.endpointUri = endpointUri;
			}
			public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext) {
				Uri to = request.Headers.To;
				string basePath = endpointUri.AbsolutePath.TrimEnd('/');
				if(to != null && !request.Properties.ContainsKey("UriTemplateMatchResults") && to.AbsolutePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)) {
					var match = new UriTemplateMatch { BaseUri = new Uri(to.GetLeftPart(UriPartial.Authority) + basePath), RequestUri = to };
					foreach(string segment in to.AbsolutePath.Substring(basePath.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) {
						match.RelativePathSegments.Add(Uri.UnescapeDataString(segment));
						match.WildcardPathSegments.Add(Uri.UnescapeDataString(segment));
					}
					request.Properties["UriTemplateMatchResults"] = match;
				}
				return null;
			}
			public void BeforeSendReply(ref Message reply, object correlationState) { }
		}
	}
}
