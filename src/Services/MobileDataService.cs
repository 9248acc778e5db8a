/*
 * Hosts the mobile application's OData data service, which adds a ProcessRequest operation.
 * ProcessRequest deserializes a JSON parameter, hands it to the application and serializes the
 * result. The behavior attribute attaches a message inspector to every endpoint. The inspector
 * records the first path segment of each request, and for ProcessRequest replies it rewrites the
 * body so that the "value" string becomes a nested JSON object. HandleException reports errors to
 * the application. For action failures it replaces the message and, for validation errors, adds
 * the models' state as an instance annotation.
 */
using System;
using System.Data.Services;
using System.Data.Services.Providers;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Validation;
using Microsoft.Data.OData;
using DevExpress.ExpressApp.Security;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.Xml;
using System.Text;
using Newtonsoft.Json.Linq;
using DevExpress.ExpressApp.DataService;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Mobile.Services
{
    public class ProcessRequestMessageInspector : IDispatchMessageInspector
    {
        /// <summary>
        /// Returns the first relative path segment, such as "ProcessRequest", or null when there is
        /// no match. The returned value arrives in BeforeSendReply as correlationState.
        /// </summary>
        public object AfterReceiveRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            if (request.Properties.ContainsKey("UriTemplateMatchResults"))
            {
                UriTemplateMatch match = (UriTemplateMatch)request.Properties["UriTemplateMatchResults"];
                if (match.RelativePathSegments.Count > 0)
                {
                    return match.RelativePathSegments[0];
                }
            }
            return null;
        }
        public void BeforeSendReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
        {
            // Non-string states and operations other than ProcessRequest leave the reply
            // unchanged.
            if ((correlationState != null) && (correlationState is String))
            {
                string operation = (string)correlationState;
                switch (operation)
                {
                    case "ProcessRequest":
                        {
                            // Without an HTTP response property the reply is passed through as it
                            // is.
                            HttpResponseMessageProperty property = reply.Properties[HttpResponseMessageProperty.Name] as HttpResponseMessageProperty;
                            if (property != null)
                            {
                                // The body is read as a wrapper element around base64 UTF-8 text;
                                // ReadStartElement consumes the wrapper.
                                XmlDictionaryReader reader = reply.GetReaderAtBodyContents();
                                reader.ReadStartElement();
                                string content = Encoding.UTF8.GetString(reader.ReadContentAsBase64());
                                // For example, {"value":"{\"a\":1}"} becomes {"value":{"a":1}}.
                                // When parsing throws, the content stays as it was read.
                                try
                                {
                                    JObject result = JObject.Parse(content);
                                    if (result["value"] != null)
                                    {
                                        result["value"] = JObject.Parse(result["value"].ToString());
                                    }
                                    content = result.ToString();
                                }
                                catch { }
                                // The rebuilt message has no envelope version and an empty action;
                                // its body is written by Writer.
                                System.ServiceModel.Channels.Message newMessage = System.ServiceModel.Channels.Message.CreateMessage(MessageVersion.None, "", new Writer(content));
                                // Copying the old reply's properties keeps the HTTP response
                                // settings on the new message.
                                newMessage.Properties.CopyProperties(reply.Properties);
                                reply = newMessage;
                                string header = property.Headers["Content-Type"];
                                // Content-Type is overwritten only when the reply already carries
                                // the header.
                                if (header != null)
                                {
                                    property.Headers["Content-Type"] = "application/json";
                                }
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Writes the text in the same shape the inspector reads: UTF-8 bytes, base64-encoded
        /// inside a Binary element.
        /// </summary>
        private class Writer : BodyWriter
        {
            string content;
            public Writer(string content)
                : base(false)
            {
                this.content = content;
            }
            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement("Binary");
                byte[] content = Encoding.UTF8.GetBytes(this.content);
                writer.WriteBase64(content, 0, content.Length);
                writer.WriteEndElement();
            }
        }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public class ProcessRequestBehaviorAttribute : Attribute, IServiceBehavior
    {
        void IServiceBehavior.AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }
        /// <summary>
        /// Every endpoint dispatcher of every channel dispatcher gets its own inspector instance;
        /// the other two behavior methods do nothing.
        /// </summary>
        void IServiceBehavior.ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
            {
                foreach (EndpointDispatcher dispatcher in channelDispatcher.Endpoints)
                {
                    dispatcher.DispatchRuntime.MessageInspectors.Add(new ProcessRequestMessageInspector());
                }
            }
        }
        void IServiceBehavior.Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }

    [ProcessRequestBehavior]
    public class MobileDataService<T> : DevExpress.ExpressApp.DataService.XafDataService<T> where T : MobileApplication
    {
        public MobileDataService() { }
        public MobileDataService(T application)
            : base(application) { }

        [NonBindableAction]
        public string ProcessRequest(string parameter)
        {
            // The resolver is built over this service and handed to the serializer for the
            // application's result.
            DataServiceContractResolver resolver = new DataServiceContractResolver(this);
            IDictionary<string, object> deserialized = JsonSerializationHelper.Deserialize(parameter);
            // An empty parameter object returns "{}" without calling the application.
            if (deserialized.Count > 0)
            {
                return JsonSerializationHelper.Serialize(Application.ProcessRequest(deserialized), resolver);
            }
            return "{}";
        }

        protected override void HandleException(HandleExceptionArgs args)
        {
            // The base handling runs first, and the application is told about every exception,
            // whatever its type.
            base.HandleException(args);
            Application.HandleException(args.Exception);
            DataServiceException dataServiceException = args.Exception as DataServiceException;
            // Only a DataServiceException that wraps an ActionExecutionException is reworked; the
            // client then sees the action's own message.
            if (dataServiceException != null && (dataServiceException.InnerException is ActionExecutionException))
            {
                string errorMessage = dataServiceException.InnerException.Message;
                if (dataServiceException.InnerException.InnerException != null && (dataServiceException.InnerException.InnerException is ValidationException))
                {
                    // The application's models state, plus ErrorMessage, is serialized into the
                    // "error.modelState" annotation on the error response.
                    IDictionary<string, object> modelsState = Application.GetModelsState();
                    modelsState.Add("ErrorMessage", errorMessage);
                    string serializeStr = JsonSerializationHelper.Serialize(modelsState, new DataServiceContractResolver(this));
                    args.InstanceAnnotations.Add(new ODataInstanceAnnotation("error.modelState", new ODataPrimitiveValue(serializeStr)));
                }
                // The replacement keeps the status code, error code and language, and takes the
                // ActionExecutionException's inner exception as its inner exception.
                args.Exception = new DataServiceException(dataServiceException.StatusCode, dataServiceException.ErrorCode, errorMessage, dataServiceException.MessageLanguage, dataServiceException.InnerException.InnerException);
            }
        }
    }
}
