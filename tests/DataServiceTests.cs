using System;
using System.Data.Services;
using System.IO;
using System.Net;
using System.Text;
using DevExpress.ExpressApp.Mobile.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Mobile.Tests {
    // The data service (MobileDataService over the OData stand-in) answering requests as the WCF host hands them over.
    public class DataServiceTests {
        class Host : IDataServiceHost {
            public Host(string method, string path, string body) {
                RequestHttpMethod = method;
                AbsoluteRequestUri = new Uri(AbsoluteServiceUri + "/" + path);
                RequestStream = new MemoryStream(Encoding.UTF8.GetBytes(body ?? ""));
            }
            public Uri AbsoluteRequestUri { get; }
            public Uri AbsoluteServiceUri { get; } = new Uri("http://127.0.0.1/DataService.svc");
            public string RequestHttpMethod { get; }
            public WebHeaderCollection RequestHeaders { get; } = new WebHeaderCollection();
            public Stream RequestStream { get; }
            public int ResponseStatusCode { get; set; }
            public WebHeaderCollection ResponseHeaders { get; } = new WebHeaderCollection();
            public Stream ResponseStream { get; } = new MemoryStream();
            public JObject Json { get { return JObject.Parse(Encoding.UTF8.GetString(((MemoryStream)ResponseStream).ToArray())); } }
        }
        static Host Send(string method, string path, string body = null) {
            var host = new Host(method, path, body);
            var service = new MobileDataService<TestApplication>();
            service.AttachHost(host);
            service.ProcessRequest();
            return host;
        }

        [Fact]
        public void ProcessRequestIsAServiceAction() {
            Host host = Send("POST", "ProcessRequest", "{\"parameter\": \"{}\"}");
            Assert.Equal(200, host.ResponseStatusCode);
            Assert.Equal("{}", (string)host.Json["value"]);
        }
    }
}
