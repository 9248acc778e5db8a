// Stand-in for System.ServiceModel.Activation.WebServiceHostFactory (the factory the site's .svc files name), with workarounds for what Mono's WCF hosting lacks.
using System;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;

namespace WebStub {
	// Mono's own factories throw NotImplementedException, and Mono neither reads the service class's IServiceBehavior
	// attributes nor a Stream body sent as application/json; this factory does what the real one does on .NET.
	public partial class WebServiceHostFactory : ServiceHostFactory {
		public override ServiceHostBase CreateServiceHost(string constructorString, Uri[] baseAddresses) {
			// The site's handler passes the .svc's service type name, which is looked up in the site's assemblies.
			Type serviceType = System.Web.Compilation.BuildManager.GetType(constructorString, true);
			var host = new WebServiceHost(serviceType, baseAddresses);
			foreach(IServiceBehavior behavior in serviceType.GetCustomAttributes(typeof(IServiceBehavior), true)) {
				// Mono's AspNetCompatibilityRequirementsAttribute.Validate throws.
				if(!(behavior is AspNetCompatibilityRequirementsAttribute) && !host.Description.Behaviors.Contains(behavior.GetType())) {
					host.Description.Behaviors.Add(behavior);
				}
			}
			foreach(Type contract in serviceType.GetInterfaces()) {
				if(contract.IsDefined(typeof(ServiceContractAttribute), false)) {
					Binding binding = new WebHttpBinding { ContentTypeMapper = new RawContentTypeMapper(), HostNameComparisonMode = HostNameComparisonMode.Exact };
					AddBinaryEncoder(ref binding);
					host.AddServiceEndpoint(contract, binding, "").Behaviors.Add(new WebFaultHttpBehavior());
				}
			}
			return host;
		}
		// Seam for the encoder of .NET-style <Binary> message bodies: BinaryBodyMessageEncoder.cs implements this to put itself into the binding.
		static partial void AddBinaryEncoder(ref Binding binding);

		class RawContentTypeMapper : WebContentTypeMapper {
			public override WebContentFormat GetMessageFormatForContentType(string contentType) { return WebContentFormat.Raw; }
		}
		// WebHttpBehavior that answers a WebFaultException<T> with its status code and its detail as the body, as .NET's does.
		class WebFaultHttpBehavior : WebHttpBehavior {
			protected override void AddServerErrorHandlers(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) {
				base.AddServerErrorHandlers(endpoint, endpointDispatcher);
				endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new WebFaultErrorHandler());
			}
		}
		class WebFaultErrorHandler : IErrorHandler {
			public bool HandleError(Exception error) { return true; }
			public void ProvideFault(Exception error, MessageVersion version, ref Message fault) {
				Type type = error.GetType();
				if(!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(WebFaultException<>)) {
					return;
				}
				object detail = type.GetProperty("Detail").GetValue(error, null);
				fault = Message.CreateMessage(MessageVersion.None, null, detail, new DataContractSerializer(type.GetGenericArguments()[0]));
				fault.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Xml));
				var response = new HttpResponseMessageProperty { StatusCode = (HttpStatusCode)type.GetProperty("StatusCode").GetValue(error, null) };
				response.Headers[HttpResponseHeader.ContentType] = "application/xml; charset=utf-8";
				fault.Properties.Add(HttpResponseMessageProperty.Name, response);
			}
		}
	}
}
