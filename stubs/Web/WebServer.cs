// Stand-in for the web server the site normally runs in (IIS): an HttpListener handing each request to ASP.NET's HttpRuntime.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;

namespace WebStub {
	// Serves the site above the bin/ folder this assembly is loaded from (ASP.NET loads it from there again in the site's
	// domain). The address and the default port come from the site's appSettings WebServerAddress and WebServerPort.
	public class WebServer : MarshalByRefObject {
		public static int Run(string port) {
			string site = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(WebServer).Assembly.Location)));
			while(true) {
				var server = (WebServer)ApplicationHost.CreateApplicationHost(typeof(WebServer), "/", site);
				Console.WriteLine("listening on " + server.Start(port) + " site " + site);
				// ASP.NET unloads the site's domain when bin/ or web.config changes: then serve the site from a new one.
				while(IsAlive(server)) {
					Thread.Sleep(1000);
				}
			}
		}
		static bool IsAlive(WebServer server) {
			try {
				return server.IsAlive();
			}
			catch(AppDomainUnloadedException) {
				return false;
			}
		}
		HttpListener listener;
		public override object InitializeLifetimeService() { return null; }
		public bool IsAlive() { return listener.IsListening; }
		public string Start(string port) {
			var settings = WebConfigurationManager.AppSettings;
			string prefix = "http://" + settings["WebServerAddress"] + ":" + (port ?? settings["WebServerPort"]) + "/";
			listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			AppDomain.CurrentDomain.DomainUnload += (sender, e) => listener.Close();
			listener.BeginGetContext(OnContext, null);
			return prefix;
		}
		void OnContext(IAsyncResult result) {
			HttpListenerContext context = listener.EndGetContext(result);
			listener.BeginGetContext(OnContext, null);
			try {
				HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context));
			}
			catch(Exception e) {
				Console.Error.WriteLine(e);
				context.Response.StatusCode = 500;
				context.Response.Close();
			}
		}
	}

	// Passes the listener's request (paths, query, headers, body) to ASP.NET and ASP.NET's answer (status, headers, body) back.
	public class ListenerWorkerRequest : SimpleWorkerRequest {
		readonly HttpListenerRequest request;
		readonly HttpListenerResponse response;
		readonly string filePath, pathInfo;
		readonly MemoryStream body = new MemoryStream();
		readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
		int status = 200;
		string statusDescription = "OK";
		bool ended;
		public ListenerWorkerRequest(HttpListenerContext context) : base("", "", TextWriter.Null) {
			request = context.Request;
			response = context.Response;
			// /x/Service.svc/AppConfig: the file path ends at the first segment naming an existing file, the rest is the path info.
			filePath = Uri.UnescapeDataString(request.Url.AbsolutePath);
			pathInfo = "";
			for(int slash = filePath.IndexOf('/', 1); slash > 0; slash = filePath.IndexOf('/', slash + 1)) {
				if(File.Exists(MapPath(filePath.Substring(0, slash)))) {
					pathInfo = filePath.Substring(slash);
					filePath = filePath.Substring(0, slash);
					break;
				}
			}
		}
		public override string GetUriPath() { return filePath + pathInfo; }
		public override string GetFilePath() { return filePath; }
		public override string GetPathInfo() { return pathInfo; }
		public override string GetFilePathTranslated() { return MapPath(filePath); }
		public override string GetRawUrl() { return request.RawUrl; }
		public override string GetQueryString() { return request.Url.Query.TrimStart('?'); }
		public override byte[] GetQueryStringRawBytes() { return System.Text.Encoding.UTF8.GetBytes(GetQueryString()); }
		// Mono's WCF drops requests whose verb is not GET/POST/PUT/DELETE/OPTIONS: MERGE and PATCH go on as POST with the
		// X-HTTP-Method header OData clients tunnel them with.
		bool Tunneled { get { return request.HttpMethod == "MERGE" || request.HttpMethod == "PATCH"; } }
		public override string GetHttpVerbName() { return Tunneled ? "POST" : request.HttpMethod; }
		public override string GetHttpVersion() { return "HTTP/" + request.ProtocolVersion; }
		public override string GetRemoteAddress() { return request.RemoteEndPoint.Address.ToString(); }
		public override int GetRemotePort() { return request.RemoteEndPoint.Port; }
		public override string GetLocalAddress() { return request.LocalEndPoint.Address.ToString(); }
		public override int GetLocalPort() { return request.LocalEndPoint.Port; }
		public override string GetServerName() { return request.Url.Host; }
		public override string GetKnownRequestHeader(int index) { return request.Headers[GetKnownRequestHeaderName(index)]; }
		public override string GetUnknownRequestHeader(string name) { return Tunneled && name == "X-HTTP-Method" ? request.Headers[name] ?? request.HttpMethod : request.Headers[name]; }
		public override string[][] GetUnknownRequestHeaders() {
			var result = new List<string[]>();
			foreach(string name in request.Headers.AllKeys) {
				if(GetKnownRequestHeaderIndex(name) < 0) {
					result.Add(new[] { name, request.Headers[name] });
				}
			}
			if(Tunneled && request.Headers["X-HTTP-Method"] == null) {
				result.Add(new[] { "X-HTTP-Method", request.HttpMethod });
			}
			return result.ToArray();
		}
		public override byte[] GetPreloadedEntityBody() { return null; }
		public override bool IsEntireEntityBodyIsPreloaded() { return false; }
		public override int GetTotalEntityBodyLength() { return (int)Math.Max(0, request.ContentLength64); }
		public override int ReadEntityBody(byte[] buffer, int size) { return request.InputStream.Read(buffer, 0, size); }
		public override int ReadEntityBody(byte[] buffer, int offset, int size) { return request.InputStream.Read(buffer, offset, size); }
		public override void SendStatus(int statusCode, string statusDescription) {
			status = statusCode;
			this.statusDescription = statusDescription;
		}
		public override void SendKnownResponseHeader(int index, string value) { headers.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value)); }
		public override void SendUnknownResponseHeader(string name, string value) { headers.Add(new KeyValuePair<string, string>(name, value)); }
		public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }
		public override void SendResponseFromFile(string filename, long offset, long length) {
			byte[] data = File.ReadAllBytes(filename);
			body.Write(data, (int)offset, (int)(length < 0 ? data.Length - offset : length));
		}
		/// <summary>
		/// Flushes are ignored: the whole response waits in body until EndOfRequest, whereas under
		/// IIS flushed output goes to the client at once.
		/// </summary>
		public override void FlushResponse(bool finalFlush) { }
		public override void EndOfRequest() {
			if(ended) {
				return;
			}
			ended = true;
			response.StatusCode = status;
			response.StatusDescription = statusDescription ?? "";
			foreach(var header in headers) {
				switch(header.Key.ToLowerInvariant()) {
					case "content-length": case "transfer-encoding": case "connection": case "keep-alive": case "server": case "date": break;
					case "content-type": response.ContentType = header.Value; break;
					case "location": response.RedirectLocation = header.Value; break;
					default: response.Headers.Add(header.Key, header.Value); break;
				}
			}
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body.GetBuffer(), 0, (int)body.Length);
			response.Close();
		}
	}
}
