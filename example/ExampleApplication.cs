using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Xpo;

namespace Example {
    // The site's application: the modules it is made of, its data and its one user.
    public class ExampleApplication : MobileApplication {
        public ExampleApplication() {
            ApplicationName = "Example";
            Modules.Add(new DevExpress.ExpressApp.SystemModule.SystemModule());
            Modules.Add(new SecurityModule());
            Modules.Add(new SystemMobileModule());
            Modules.Add(new ExampleModule());
            Security = new SecurityStrategy(typeof(SecurityUser));
            objectSpaceProviders.Add(new XPObjectSpaceProvider("Example"));
            AdditionalDevExtremeModules.Add(DevExtremeModule.Viz);
            AdditionalPhoneGapPlugins.Add("<gap:plugin name=\"cordova-plugin-geolocation\" />");
        }
        // The config is built for a logged-on user: these are the credentials the builder logs on with.
        protected override void SetLogonParametersForUIBuilder(object logonParameters) {
            var parameters = (AuthenticationStandardLogonParameters)logonParameters;
            parameters.UserName = "Admin";
            parameters.Password = "";
        }
        // The one user (password empty), stored once per process.
        protected override void OnSetupComplete() {
            base.OnSetupComplete();
            using(IObjectSpace objectSpace = CreateObjectSpace()) {
                if(objectSpace.FindObject(typeof(SecurityUser), new BinaryOperator("UserName", "Admin")) == null) {
                    SecurityUser user = objectSpace.CreateObject<SecurityUser>();
                    user.UserName = "Admin";
                    user.SetPassword("");
                    objectSpace.CommitChanges();
                }
            }
        }
    }

    // The business classes and the user class.
    public sealed class ExampleModule : ModuleBase {
        public ExampleModule() {
            AdditionalExportedTypes.Add(typeof(Contact));
            AdditionalExportedTypes.Add(typeof(Department));
            AdditionalExportedTypes.Add(typeof(SecurityUser));
        }
    }
}
