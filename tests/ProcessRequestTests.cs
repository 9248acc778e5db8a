/*
 * Runs client actions and logon through MobileApplication.ProcessRequest, each time on a new
 * application over a store kept apart from the other test classes. Results are read back through
 * new object spaces. Helpers create and commit objects, turn single-quoted view models into JSON,
 * pick the returned ViewModel and capture thrown exceptions. The cases cover writing client values
 * on Save, closing on SaveAndClose, New, Delete, a nested single-choice item and a parametrized
 * action on the selection, a failing validation and the password check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Security;
using DevExpress.Persistent.Validation;
using Xunit;

namespace Mobile.Tests {
    // J3 (client actions run on the server, with J2's write-back) and J5 (logon) through MobileApplication.ProcessRequest,
    // on view models written as the client writes them.
    public class ProcessRequestTests {
        // The tests' own object store: their commits do not meet the objects other test classes write meanwhile.
        class Application : TestApplication {
            /// <summary>
            /// Clearing first drops the provider the base constructor added, so only the named
            /// store remains.
            /// </summary>
            public Application() {
                objectSpaceProviders.Clear();
                objectSpaceProviders.Add(new DevExpress.ExpressApp.Xpo.XPObjectSpaceProvider("ProcessRequestTests"));
            }
        }
        class SecuredApplication : Application {
            public SecuredApplication() {
                Security = new SecurityStrategy(typeof(SecurityUser));
                UnauthorizedRequestDelay = 0;
            }
        }
        // Each request runs in a new application, as the data service runs it; the object store outlives them.
        static IDictionary<string, object> Process(string viewModel, MobileApplication application = null) {
            // A passed-in application is disposed as well, so callers hand over a new one each
            // time. Setup must run before ProcessRequest.
            using (application = application ?? new Application()) {
                application.Setup();
                // Every single quote becomes a double quote, so tests can write JSON inside C#
                // strings; values therefore must not contain quotes.
                return application.ProcessRequest(JsonSerializationHelper.Deserialize(viewModel.Replace('\'', '"')));
            }
        }
        static IDictionary<string, object> ViewModel(IDictionary<string, object> state) {
            return (IDictionary<string, object>)state["ViewModel"];
        }
        /// <summary>
        /// Each call sets up a new application, so reads go through a new object space that shares
        /// nothing unsaved with the one that wrote.
        /// </summary>
        static IObjectSpace CreateObjectSpace() {
            Application application = new Application();
            application.Setup();
            return application.CreateObjectSpace();
        }
        /// <summary>
        /// Creates, initialises and commits the object in its own object space, then returns its
        /// key for use in view models.
        /// </summary>
        static Guid Create<T>(Action<T> init) where T : DevExpress.Persistent.BaseImpl.BaseObject {
            using (IObjectSpace objectSpace = CreateObjectSpace()) {
                T obj = objectSpace.CreateObject<T>();
                init(obj);
                objectSpace.CommitChanges();
                return obj.Oid;
            }
        }
        /// <summary>
        /// Yields null when the key is no longer in the store, which the Delete case relies on.
        /// </summary>
        static T Read<T>(Guid oid) {
            return (T)CreateObjectSpace().GetObjectByKey(typeof(T), oid);
        }
        /// <summary>
        /// Returns the thrown exception, or null when none was thrown, so the caller can assert on
        /// its type.
        /// </summary>
        static Exception Failure(Action action) {
            try { action(); } catch (Exception e) { return e; }
            return null;
        }

        [Fact]
        public void SaveWritesClientValuesAndSaveAndCloseCloses() {
            Guid sales = Create<Department>(d => d.Title = "Sales");
            Guid task = Create<TestTask>(t => t.Subject = "Old");
            // Every member type is written from client values: a decimal from 2.5, a bool, a UTC
            // date string, an enum by name and a reference given as an object with its Oid.
            Process("{'name': 'TestTask_DetailView$Edit', 'ClickedActionId': 'Save', 'CurrentObject': {'Oid': '" + task
                + "', 'Subject': 'Call', 'Hours': 2.5, 'Done': true, 'DueDate': '2024-05-01T10:00:00Z', 'Priority': 'High', 'Department': {'Oid': '" + sales + "'}}}");
            TestTask saved = Read<TestTask>(task);
            // DueDate is converted to UTC before it is compared with the UTC value the client
            // sent.
            Assert.Equal(new object[] { "Call", 2.5m, true, new DateTime(2024, 5, 1, 10, 0, 0), Priority.High, "Sales" },
                new object[] { saved.Subject, saved.Hours, saved.Done, saved.DueDate.ToUniversalTime(), saved.Priority, saved.Department.Title });
            var closed = ViewModel(Process("{'name': 'TestTask_DetailView$Edit', 'ClickedActionId': 'SaveAndClose', 'CurrentObject': {'Oid': '" + task + "', 'Subject': 'Done'}}"));
            Assert.Equal(true, closed["IsClosed"]);
            Assert.Equal("Done", Read<TestTask>(task).Subject);
        }

        [Fact]
        public void NewDeleteSingleChoiceAndParametrizedActions() {
            Guid first = Create<TestTask>(t => t.Subject = "First");
            Guid second = Create<TestTask>(t => t.Subject = "Second");
            // New on the list answers with the view model of the edit detail view.
            Assert.Equal("TestTask_DetailView$Edit", ViewModel(Process("{'name': 'TestTask_ListView', 'ClickedActionId': 'New'}"))["name"]);
            Process("{'name': 'TestTask_ListView', 'ClickedActionId': 'Delete', 'SelectedObjects': [{'Oid': '" + first + "'}]}");
            Assert.Null(Read<TestTask>(first));
            string selected = "{'name': 'TestTask_ListView', 'SelectedObjects': [{'Oid': '" + second + "'}], ";
            // idPath names the item by its path through the groups: "Group", then its nested
            // "High" item, as TestTaskController builds them.
            Process(selected + "'ClickedActionId': 'SetPriority', 'ClickedActionParameter': {'idPath': 'Group/High'}}");
            // The parametrized action receives the bare number as its parameter, which is
            // converted to decimal.
            Process(selected + "'ClickedActionId': 'SetHours', 'ClickedActionParameter': 7.5}");
            TestTask changed = Read<TestTask>(second);
            Assert.Equal(new object[] { Priority.High, 7.5m }, new object[] { changed.Priority, changed.Hours });
        }

        [Fact]
        public void ValidationFailureWhileSavingReachesTheCallerAsActionExecutionException() {
            Guid task = Create<TestTask>(t => t.Subject = "Valid");
            // OnSaving throws for the subject "invalid", and ProcessRequest surfaces this as an
            // ActionExecutionException wrapping the ValidationException.
            var e = Assert.IsType<ActionExecutionException>(Failure(() => Process(
                "{'name': 'TestTask_DetailView$Edit', 'ClickedActionId': 'Save', 'CurrentObject': {'Oid': '" + task + "', 'Subject': 'invalid'}}")));
            Assert.IsType<ValidationException>(e.InnerException);
        }

        [Fact]
        public void LogonChecksThePasswordOfTheUserObject() {
            // A unique user name keeps this user apart from other users in the same store.
            string userName = "Sam" + Guid.NewGuid().ToString("N");
            Create<SecurityUser>(u => { u.UserName = userName; u.SetPassword("secret"); });
            string logon = "{'name': 'AuthenticationStandardLogonParameters_DetailView$Edit', 'ClickedActionId': 'Logon', 'CurrentObject': {'UserName': '" + userName + "', 'Password': '";
            // A successful logon returns a global model marked authenticated. It also holds a
            // Basic Authorization value, the base64 of "name:password", for later requests.
            var global = (IDictionary<string, object>)Process(logon + "secret'}}", new SecuredApplication())["GlobalModel"];
            Assert.Equal(true, global["authenticated"]);
            Assert.Equal("Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(userName + ":secret")), global["Authorization"]);
            // A wrong password makes the Logon action throw instead of answering an
            // unauthenticated state.
            Assert.IsType<ActionExecutionException>(Failure(() => Process(logon + "wrong'}}", new SecuredApplication())));
        }
    }
}
