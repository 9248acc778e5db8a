// Stand-in for the web server's WCF hosting on Mono: a message encoder that writes a .NET-style raw reply (a <Binary>base64</Binary> body, as a data service and its message inspectors build it) as its bytes; Mono's own web encoder throws on such a reply.
using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Xml;

namespace WebStub {
	public partial class WebServiceHostFactory {
		// Wraps the binding's web encoder.
		static partial void AddBinaryEncoder(ref Binding binding) {
			BindingElementCollection elements = binding.CreateBindingElements();
			for(int i = 0; i < elements.Count; i++) {
				var web = elements[i] as WebMessageEncodingBindingElement;
				if(web != null) {
					elements[i] = new BinaryBodyEncodingBindingElement(web);
				}
			}
			binding = new CustomBinding(elements);
		}
	}
	class BinaryBodyEncodingBindingElement : MessageEncodingBindingElement {
		readonly MessageEncodingBindingElement inner;
		public BinaryBodyEncodingBindingElement(MessageEncodingBindingElement inner) {
			this.inner = inner;
		}
		public override MessageVersion MessageVersion {
			get { return inner.MessageVersion; }
			set { inner.MessageVersion = value; }
		}
		public override MessageEncoderFactory CreateMessageEncoderFactory() {
			return new Factory(inner.CreateMessageEncoderFactory());
		}
		public override BindingElement Clone() {
			return new BinaryBodyEncodingBindingElement((MessageEncodingBindingElement)inner.Clone());
		}
		public override T GetProperty<T>(BindingContext context) {
			return inner.GetProperty<T>(context);
		}
		public override bool CanBuildChannelListener<TChannel>(BindingContext context) {
			return context.CanBuildInnerChannelListener<TChannel>();
		}
		public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context) {
			context.BindingParameters.Add(this);
			return context.BuildInnerChannelListener<TChannel>();
		}
		class Factory : MessageEncoderFactory {
			readonly MessageEncoder encoder;
			public Factory(MessageEncoderFactory inner) {
				encoder = new Encoder(inner.Encoder);
			}
			public override MessageEncoder Encoder { get { return encoder; } }
			public override MessageVersion MessageVersion { get { return encoder.MessageVersion; } }
		}
		class Encoder : MessageEncoder {
			readonly MessageEncoder inner;
			public Encoder(MessageEncoder inner) {
				this.inner = inner;
			}
			public override string ContentType { get { return inner.ContentType; } }
			public override string MediaType { get { return inner.MediaType; } }
			public override MessageVersion MessageVersion { get { return inner.MessageVersion; } }
			public override bool IsContentTypeSupported(string contentType) {
				return inner.IsContentTypeSupported(contentType);
			}
			public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType) {
				return inner.ReadMessage(buffer, bufferManager, contentType);
			}
			public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType) {
				return inner.ReadMessage(stream, maxSizeOfHeaders, contentType);
			}
			// A raw reply that is not Mono's own raw message carries its bytes as a <Binary> body.
			static bool IsBinaryBody(Message message) {
				object format;
				return message.Properties.TryGetValue(WebBodyFormatMessageProperty.Name, out format)
					&& ((WebBodyFormatMessageProperty)format).Format == WebContentFormat.Raw
					&& message.GetType().DeclaringType?.Name != "WebMessageFormatter" && !message.IsEmpty;
			}
			static byte[] ReadBinaryBody(Message message) {
				XmlDictionaryReader reader = message.GetReaderAtBodyContents();
				if(reader.IsEmptyElement) {
					return new byte[0];
				}
				reader.ReadStartElement();
				return reader.ReadContentAsBase64();
			}
			public override void WriteMessage(Message message, Stream stream) {
				if(!IsBinaryBody(message)) {
					inner.WriteMessage(message, stream);
					return;
				}
				byte[] bytes = ReadBinaryBody(message);
				stream.Write(bytes, 0, bytes.Length);
			}
			public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset) {
				if(!IsBinaryBody(message)) {
					return inner.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
				}
				// For a <Binary> reply, maxMessageSize is not checked here, unlike WCF's built-in
				// encoders, which throw a QuotaExceededException when a message is larger than
				// that limit.
				byte[] bytes = ReadBinaryBody(message);
				byte[] buffer = bufferManager.TakeBuffer(messageOffset + bytes.Length);
				Array.Copy(bytes, 0, buffer, messageOffset, bytes.Length);
				return new ArraySegment<byte>(buffer, messageOffset, bytes.Length);
			}
		}
	}
}
