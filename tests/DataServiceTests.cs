/*
 * Drives the mobile data service end to end without a web server. Each request builds an in-memory
 * host holding the HTTP method, URI and body, attaches it to a new service instance for the chosen
 * application type and runs ProcessRequest. The test then reads the status code and the JSON the
 * service wrote to the host's response stream. The cases cover the ProcessRequest service action,
 * OData create, query, expand, navigation, merge and delete, Basic credentials under a security
 * strategy, and a save that fails validation. Objects outlive each request in the object store, so
 * tests tag or create their own data.
 */
using System;
using System.Data.Services;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DataService.Client;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Security;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Mobile.Tests {
    // The data service (MobileDataService over the OData stand-in) answering requests as the WCF host hands them over.
    public class DataServiceTests {
        /// <summary>
        /// Minimal host: the request side is fixed by the constructor, while the service writes its
        /// answer into the settable status code, the response headers and the in-memory response
        /// stream.
        /// </summary>
        class Host : IDataServiceHost {
            public Host(string method, string path, string body) {
                RequestHttpMethod = method;
                // The relative path, query string included, is appended to the service URI, so
                // every request resolves under the service root.
                AbsoluteRequestUri = new Uri(AbsoluteServiceUri + "/" + path);
                // A null body becomes an empty stream, as GET and DELETE requests send none.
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
            /// <summary>
            /// Parses the whole response buffer on every read; ToArray ignores the stream position,
            /// so it works after the service has written. It throws when the body is not JSON.
            /// </summary>
            public JObject Json { get { return JObject.Parse(Encoding.UTF8.GetString(((MemoryStream)ResponseStream).ToArray())); } }
        }
        static Host Send(string method, string path, string body = null, string authorization = null) {
            return Send<TestApplication>(method, path, body, authorization);
        }
        /// <summary>
        /// A new service is created per call, so nothing but the object store carries over between
        /// requests. The Authorization header is set only when given, which lets tests send
        /// anonymous requests.
        /// </summary>
        static Host Send<T>(string method, string path, string body = null, string authorization = null) where T : DevExpress.ExpressApp.Mobile.MobileApplication {
            var host = new Host(method, path, body);
            if(authorization != null) {
                host.RequestHeaders["Authorization"] = authorization;
            }
            var service = new MobileDataService<T>();
            service.AttachHost(host);
            // ProcessRequest reads the request from the attached host and writes the response back
            // to it, so AttachHost has to come first.
            service.ProcessRequest();
            return host;
        }

        [Fact]
        public void ProcessRequestIsAServiceAction() {
            // The parameter is itself a JSON string holding an empty view model. The action
            // answers with its result serialised as a string under "value", here "{}".
            Host host = Send("POST", "ProcessRequest", "{\"parameter\": \"{}\"}");
            Assert.Equal(200, host.ResponseStatusCode);
            Assert.Equal("{}", (string)host.Json["value"]);
        }

        [Fact]
        public void ODataRequestsReadAndWriteTheObjectStore() {
            // An eight-character tag makes the names unique to this run, because the shared store
            // keeps contacts from other tests. The endswith filter then sees only this test's two
            // contacts.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            Host department = Send("POST", "Mobile_Tests_Department", "{\"Title\": \"Sales " + tag + "\"}");
            Assert.Equal(201, department.ResponseStatusCode);
            // The new department's absolute URI from __metadata is reused as the link reference
            // when Ann is created.
            string departmentUri = (string)department.Json["d"]["__metadata"]["uri"];
            Send("POST", "Mobile_Tests_Contact", "{\"Name\": \"Ann " + tag + "\", \"Age\": 31, \"Department\": {\"__metadata\": {\"uri\": \"" + departmentUri + "\"}}}");
            JObject bob = Send("POST", "Mobile_Tests_Contact", "{\"Name\": \"Bob " + tag + "\", \"Age\": 25}").Json;
            // Both contacts pass the filter (Ann 31 and Bob 25, each above 20), so the inline
            // count is 2. Ordering by Age descending with $top=1 keeps only Ann, and her
            // Department is expanded inline.
            JObject list = Send("GET", "Mobile_Tests_Contact?$filter=endswith(Name,'" + tag + "') and Age gt 20&$orderby=Age desc&$top=1&$inlinecount=allpages&$expand=Department").Json;
            Assert.Equal("2", (string)list["d"]["__count"]);
            JToken ann = list["d"]["results"].Single();
            Assert.Equal("XafDataService.Mobile_Tests_Contact", (string)ann["__metadata"]["type"]);
            Assert.Equal("Sales " + tag, (string)ann["Department"]["Title"]);
            // Cuts the absolute URI after "svc/" (IndexOf plus its 4 characters) to get a
            // service-relative path, then follows Contacts. Only Ann was linked to the department.
            Assert.Equal("Ann " + tag, (string)Send("GET", departmentUri.Substring(departmentUri.IndexOf("svc/") + 4) + "/Contacts").Json["d"]["results"].Single()["Name"]);
            Assert.EndsWith("/Contacts", (string)department.Json["d"]["Contacts"]["__deferred"]["uri"]);
            string bobPath = "Mobile_Tests_Contact(guid'" + bob["d"]["Oid"] + "')";
            // MERGE with a partial body changes only Age and answers 204 with no content.
            Assert.Equal(204, Send("MERGE", bobPath, "{\"Age\": 40}").ResponseStatusCode);
            Assert.Equal(40, (int)Send("GET", bobPath).Json["d"]["Age"]);
            Assert.Equal(204, Send("DELETE", bobPath).ResponseStatusCode);
            // After the delete, the same key answers 404 with an OData error message.
            Host missing = Send("GET", bobPath);
            Assert.Equal(404, missing.ResponseStatusCode);
            Assert.NotNull(missing.Json["error"]["message"]["value"]);
        }

        /// <summary>
        /// The same application with a security strategy that requires logon, which makes the data
        /// service ask for credentials.
        /// </summary>
        public class SecuredApplication : TestApplication {
            public SecuredApplication() {
                Security = new SecurityStrategy(typeof(SecurityUser));
            }
        }
        [Fact]
        public void DataRequestsNeedTheBasicCredentialsOfAUserWhenLogonIsRequired() {
            // The user is committed through a separate application before any request, into the
            // same store the secured service reads.
            using(var application = new SecuredApplication())
            using(IObjectSpace objectSpace = application.CreateObjectSpace()) {
                var user = (SecurityUser)objectSpace.CreateObject(typeof(SecurityUser));
                user.UserName = "Sam";
                user.SetPassword("secret");
                objectSpace.CommitChanges();
            }
            // Both no header and a wrong password answer 401; only the correct Basic credentials
            // answer 200.
            Assert.Equal(401, Send<SecuredApplication>("GET", "Mobile_Tests_Contact").ResponseStatusCode);
            Assert.Equal(401, Send<SecuredApplication>("GET", "Mobile_Tests_Contact", null, XafDataServiceClientHelper.CreateBasicAuthorizationHeader("Sam", "wrong")).ResponseStatusCode);
            Assert.Equal(200, Send<SecuredApplication>("GET", "Mobile_Tests_Contact", null, XafDataServiceClientHelper.CreateBasicAuthorizationHeader("Sam", "secret")).ResponseStatusCode);
            // The logon window's own request carries no credentials yet.
            Assert.Equal(200, Send<SecuredApplication>("POST", "ProcessRequest", "{\"parameter\": \"{}\"}").ResponseStatusCode);
        }

        /// <summary>
        /// Clicks SaveAndClose on the task with the given key and subject. The view model is
        /// serialised to a string and sent as the ProcessRequest parameter, so it travels as JSON
        /// inside a JSON string.
        /// </summary>
        static Host SaveAndClose(string oid, string subject) {
            string viewModel = new JObject { ["name"] = "TestTask_DetailView$Edit", ["ClickedActionId"] = "SaveAndClose",
                ["CurrentObject"] = new JObject { ["Oid"] = oid, ["Subject"] = subject } }.ToString();
            return Send("POST", "ProcessRequest", new JObject { ["parameter"] = viewModel }.ToString());
        }
        [Fact]
        public void ProcessRequestRunsTheClickedActionAndAFailingValidationAnswersTheModelsState() {
            // Created through OData with a valid subject, so that the later saves edit an existing
            // object.
            string oid = (string)Send("POST", "Mobile_Tests_TestTask", "{\"Subject\": \"draft\"}").Json["d"]["Oid"];
            Host saved = SaveAndClose(oid, "final");
            // "value" is a serialised state; its ViewModel reports IsClosed after a successful
            // SaveAndClose.
            Assert.True((bool)JObject.Parse((string)saved.Json["value"])["ViewModel"]["IsClosed"]);
            Assert.Equal("final", (string)Send("GET", "Mobile_Tests_TestTask(guid'" + oid + "')").Json["d"]["Subject"]);

            Host failed = SaveAndClose(oid, "invalid");
            // TestTask.OnSaving rejects the subject "invalid". The failure answers 500 with an
            // odata.error whose error.modelState is again a JSON string, carrying the message and
            // the view model as the client sent it.
            Assert.Equal(500, failed.ResponseStatusCode);
            JToken error = failed.Json["odata.error"];
            Assert.Equal("The subject is invalid.", (string)error["message"]["value"]);
            JObject modelsState = JObject.Parse((string)error["error.modelState"]);
            Assert.Equal("The subject is invalid.", (string)modelsState["ErrorMessage"]);
            Assert.Equal("invalid", (string)modelsState["ViewModel"]["CurrentObject"]["Subject"]);
            // The stored subject is still "final", so the failed save wrote nothing.
            Assert.Equal("final", (string)Send("GET", "Mobile_Tests_TestTask(guid'" + oid + "')").Json["d"]["Subject"]);
        }
    }
}
