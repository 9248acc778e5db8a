/*
 * Builds the mobile client's application config and checks the JSON the client would receive. The
 * main test gives a test application a model of its own, changes it (criteria, sort order,
 * captions with apostrophes, extra detail view items), builds the config, serializes it with
 * JsonSerializationHelper and parses it back into a JObject. Views are then indexed by id and
 * checked through the Components and Kind helpers, which search the nested component tree. Further
 * tests check the login view named when security is on, the metadata service's trace log, and the
 * UserFriendlyException thrown when no navigation item exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Security;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Mobile.Tests {
    // J1/J2/J10: the client application config built by MobileApplication.GetClientApplicationModel.
    public class ApplicationConfigTests {
        /// <summary>
        /// Gathers every JSON object at or below token that has a "type" member, which this test
        /// treats as a component, however deeply layout groups nest it. The cast throws if token is
        /// a plain value rather than an object or array.
        /// </summary>
        static IEnumerable<JObject> Components(JToken token) {
            return ((JContainer)token).DescendantsAndSelf().OfType<JObject>().Where(o => o["type"] != null);
        }
        /// <summary>
        /// Returns the type of the component whose id matches. First throws when no component has
        /// that id, and that fails the test.
        /// </summary>
        static string Kind(JObject view, string id) {
            return (string)Components(view["components"]).First(c => (string)c["id"] == id)["type"];
        }

        [Fact]
        public void ConfigHasNavigationViewsCommandsDataStoresAndModel() {
            const string url = "http://localhost/DataService.svc";
            // These three values are filled inside the using block, while the application and its
            // windows still exist, and are only checked after the block has ended.
            JObject config;
            string filter;
            JObject enumGetter;
            using(var application = new OwnModelApplication()) {
                application.Setup();
                // Every model change is made before GetClientApplicationModel runs, so the config
                // built below reflects all of them.
                var listModel = (IModelListView)application.Model.Views["Contact_ListView"];
                listModel.Criteria = "[Age] > 30 And StartsWith([Name], 'A')";
                listModel.Columns.First(c => c.PropertyName == "Age").SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                // captions with an apostrophe, which the generated client scripts quote
                listModel.Caption = "Ann's contacts";
                application.Model.Views["Contact_DetailView"].Caption = "Contact's card";
                ((IModelDetailView)application.Model.Views["Department_DetailView"]).Items["Contacts"].Caption = "Department's staff";
                // the sample class's detail view: shown, a long text, a static text and an action container item
                var sampleModel = (IModelDetailView)application.Model.Views["Sample_DetailView"];
                // Marks the Sample detail view with MobileVisible, so its $View and $Edit views
                // are expected among the config's views below.
                sampleModel.SetValue("MobileVisible", true);
                ((IModelMemberViewItem)sampleModel.Items["Notes"]).RowCount = 3;
                sampleModel.Items.AddNode<IModelStaticText>("Hint").Text = "Sample hint";
                sampleModel.Items.AddNode<IModelActionContainerViewItem>("Edit");
                // Each item added above also gets a layout item with the same id under the
                // layout's first node.
                foreach(string id in new[] { "Hint", "Edit" }) {
                    ((IModelNode)sampleModel.Layout.First()).AddNode<IModelLayoutViewItem>(id);
                }
                // The config is serialized and parsed back, so the checks below read the JSON text
                // rather than the object graph.
                config = JObject.Parse(JsonSerializationHelper.Serialize(application.GetClientApplicationModel(url)));
                // The list window's view model holds the converted criteria as text. The checks
                // below expect the client's filter array form of the criteria set above.
                filter = (string)application.WindowManager.CreatedWindows["Contact_ListView$View"].ViewModelManager.Values["listViewDataSourceFilterString"];
                // an enum value's caption, localized by the editor's event, in the view mode getter
                MobileWindow detailWindow = application.WindowManager.CreatedWindows["Contact_DetailView$View"];
                var priority = (MobileEnumPropertyEditor)((DetailView)detailWindow.View).FindItem("Priority");
                // The handler is attached before ReadValue, so the caption it supplies is the one
                // carried by the data source getter read on the next lines.
                priority.CustomizeLocalizedValue += (sender, e) => e.LocalizedValue = "Don't know";
                priority.ReadValue();
                enumGetter = JObject.Parse(JsonSerializationHelper.Serialize(detailWindow.ViewModelManager.Properties["PriorityDataSource"]));
            }
            // ToDictionary throws on a duplicate key, so two views sharing one id fail the test at
            // this point.
            Dictionary<string, JObject> views = config["views"].Cast<JObject>().ToDictionary(v => (string)v["id"]);

            // navigation: one command per navigation item, the default view among the views
            Assert.Contains("Contact_ListView$View", config["navigation"]["items"].Select(i => (string)i["id"]));
            Assert.True(views.ContainsKey((string)config["navigation"]["defaultView"]));

            // list view: a list bound to listViewDataSource, sorted and filtered after the model's criteria (J10)
            JObject list = views["Contact_ListView$View"];
            Assert.Equal("$model.listViewDataSource", (string)Components(list["components"]).Single(c => (string)c["type"] == "list")["dataSource"]);
            JObject dataSource = (JObject)list["dataSources"].Single(d => (string)d["id"] == "listViewDataSource");
            // Single requires exactly one sort entry with desc true. Its getter must be Age,
            // matching the Descending order set on the Age column.
            Assert.Equal("Age", (string)dataSource["sort"].Single(o => (bool)o["desc"])["getter"]);
            Assert.Equal("$model.listViewDataSourceFilter", (string)dataSource["filter"]);
            // The And of two conditions becomes an array of two arrays joined by "and", e.g.
            // [["Age",">",…],"and",["Name","startswith",…]], so the text starts with two brackets.
            Assert.StartsWith("[[\"Age\",\">\",", filter);
            Assert.Contains("\"and\",[\"Name\",\"startswith\",", filter);

            // detail views in $View and $Edit modes: one component of the member type's kind per member (J2)
            Assert.Contains("$model.CurrentObject.Name", views["Contact_DetailView$View"].ToString());
            JObject edit = views["Contact_DetailView$Edit"];
            // Assert.Equal compares the two sequences element by element: Name is expected as
            // input, Age as numberbox, Birthday as datebox, Priority as lookup, IsActive as switch
            // and Department as lookup.
            Assert.Equal(new[] { "input", "numberbox", "datebox", "lookup", "switch", "lookup" },
                new[] { "Name", "Age", "Birthday", "Priority", "IsActive", "Department" }.Select(id => Kind(edit, id)));
            // Notes, whose RowCount is 3, is expected as textarea; Password, marked
            // PasswordPropertyText, as passbox; Color as colorpicker; and the Type member as
            // lookup.
            Assert.Equal(new[] { "textarea", "passbox", "colorpicker", "lookup" },
                new[] { "Notes", "Password", "Color", "TargetType" }.Select(id => Kind(views["Sample_DetailView$Edit"], id)));
            Assert.Equal("fileimage", Kind(views["Sample_DetailView$View"], "Photo"));
            JObject sampleView = views["Sample_DetailView$View"];
            Assert.Equal("Sample hint", (string)Components(sampleView["components"]).First(c => (string)c["id"] == "Hint")["text"]);
            Assert.Contains("SwitchToEditMode", Components(sampleView["components"]).First(c => (string)c["id"] == "Edit").ToString());
            // The Birthday editor in edit mode is expected to carry the shortDate display format.
            Assert.Equal("shortDate", (string)Components(edit["components"]).First(c => (string)c["id"] == "Birthday")["displayFormat"]);

            // a caption with an apostrophe is escaped inside the script strings it enters
            Func<JContainer, string> scripts = view => string.Join("\n", view.Descendants().OfType<JValue>().Select(v => (string)v));
            Assert.Contains(@"return 'Ann\u0027s contacts'", scripts(list));
            Assert.Contains(@"return 'Contact\u0027s card'", scripts(views["Contact_DetailView$View"]));
            Assert.Contains(@"'Department\u0027s staff'", scripts(views["Department_DetailView$Edit"]));
            // The class caption comes from Sample's DisplayName attribute, "Owner's sample".
            Assert.Contains(@"{text:'Owner\u0027s sample'}", scripts(views["Sample_DetailView$View"]));
            // The enum getter is checked in its own JSON, which was read from the view model after
            // ReadValue.
            Assert.Contains(@"text:'Don\u0027t know'", scripts(enumGetter));

            // commands New/Delete in the list view, Edit in the detail view, Save in the edit view
            Func<JObject, IEnumerable<string>> commands = view => view["commands"].Select(c => (string)c["id"]);
            // The list view offers New and Delete. The detail view offers SwitchToEditMode, and
            // the edit view offers Save.
            Assert.Contains("New", commands(list));
            Assert.Contains("Delete", commands(list));
            Assert.Contains("SwitchToEditMode", commands(views["Contact_DetailView$View"]));
            Assert.Contains("Save", commands(edit));

            // one OData store per persistent class with its key; model, functions, modules, authorization
            JObject store = (JObject)config["dataStores"].Single(s => ((string)s["id"]).EndsWith("Contact"));
            // The store picked above must be the only one whose id ends in Contact, because Single
            // throws otherwise. Its key is Oid.
            Assert.Equal("Oid", (string)store["key"]);
            // The ServiceUrl model entry defaults to the url passed to GetClientApplicationModel.
            Assert.Equal(url, (string)config["model"].Single(p => (string)p["name"] == "ServiceUrl")["defaultValue"]);
            Assert.Contains("customizeRequestBeforeSend", config["functions"].Select(f => (string)f["name"]));
            Assert.Contains("xafmobile", config["modules"].Select(m => (string)m["name"]));
            // This application has no security, so anonymous access is expected.
            Assert.True((bool)config["authorization"]["allowAnonymous"]);
        }

        // The test application with a model of its own, so that the criteria set here reach no other test, and a
        // class with the remaining J2 member types (not persistent: no other test's data service serves it).
        class OwnModelApplication : TestApplication {
            /// <summary>
            /// The module is added in the constructor so that Sample is among the exported types
            /// before Setup builds the model.
            /// </summary>
            public OwnModelApplication() { Modules.Add(new SampleModule()); }
            protected override bool IsSharedModel { get { return false; } }
        }
        class SampleModule : ModuleBase {
            public SampleModule() { AdditionalExportedTypes.Add(typeof(Sample)); }
        }
        /// <summary>
        /// NonPersistent and a DisplayName containing an apostrophe. That caption is the "Owner's
        /// sample" text checked in the Sample view's scripts.
        /// </summary>
        [DevExpress.Xpo.NonPersistent, System.ComponentModel.DisplayName("Owner's sample")]
        public class Sample : DevExpress.Persistent.BaseImpl.BaseObject {
            public string Notes { get; set; }
            [System.ComponentModel.PasswordPropertyText(true)]
            public string Password { get; set; }
            public System.Drawing.Color Color { get; set; }
            public Type TargetType { get; set; }
            public byte[] Photo { get; set; }
        }

        [Fact]
        public void WithSecurityTheConfigNamesTheLoginView() {
            using(var application = new SecuredTestApplication()) {
                application.Setup();
                using(IObjectSpace objectSpace = application.CreateObjectSpace()) {
                    // The user is created and committed before the config is built, because
                    // SetLogonParametersForUIBuilder below logs on with exactly this name and
                    // password.
                    var user = objectSpace.CreateObject<SecurityUser>();
                    user.UserName = "ConfigBuilder";
                    user.SetPassword("secret");
                    objectSpace.CommitChanges();
                }
                JObject config = JObject.Parse(JsonSerializationHelper.Serialize(application.GetClientApplicationModel("http://localhost/DataService.svc")));
                // A missing allowAnonymous gives null through the bool? cast. Both null and false
                // pass this check; only true fails it.
                Assert.NotEqual(true, (bool?)config["authorization"]["allowAnonymous"]);
                Assert.Equal("AuthenticationStandardLogonParameters_DetailView$Edit", (string)config["authorization"]["loginView"]);
                // The login view the config names must also be one of its views.
                Assert.Contains(config["views"], v => (string)v["id"] == (string)config["authorization"]["loginView"]);
            }
        }
        class SecuredTestApplication : TestApplication {
            public SecuredTestApplication() { Security = new SecurityStrategy(typeof(SecurityUser)); }
            /// <summary>
            /// Fills the logon parameters the UI builder uses with the user the test creates.
            /// </summary>
            protected override void SetLogonParametersForUIBuilder(object logonParameters) {
                ((AuthenticationStandardLogonParameters)logonParameters).UserName = "ConfigBuilder";
                ((AuthenticationStandardLogonParameters)logonParameters).Password = "secret";
            }
        }

        // J9: the metadata service's trace log names the config build that just ran.
        [Fact]
        public void LogNamesTheApplicationBuild() {
            // The service is created directly. The AppConfig result is disposed at once, because
            // only the log it leaves behind is checked.
            var service = new MobileMetadataService<TestApplication>();
            service.AppConfig("http://localhost/DataService.svc").Dispose();
            // TrimEnd removes trailing line breaks, so EndsWith checks the last logged message.
            string log = service.Log().TrimEnd();
            Assert.Contains("Starting Mobile application building.", log);
            Assert.EndsWith("Mobile application built.", log);
        }

        [Fact]
        public void NoNavigationItemInTheDefaultGroupFails() {
            using(var application = new NoNavigationApplication()) {
                application.Setup();
                // Assert.Fail throws an xUnit exception, not a UserFriendlyException, so it
                // escapes the catch and fails the test. Any other exception type fails the test as
                // well.
                try {
                    application.GetClientApplicationModel("http://localhost/DataService.svc");
                    Assert.Fail("No error without navigation items.");
                }
                catch(UserFriendlyException e) {
                    Assert.StartsWith("At least one navigation item", e.Message);
                }
            }
        }
    }
}
