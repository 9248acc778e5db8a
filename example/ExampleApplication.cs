using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Security;

namespace Example {
    // The site's application: the modules it is made of, its data and its one user.
    public class ExampleApplication : MobileApplication {
        public ExampleApplication() {
            ApplicationName = "Example";
        }
        // The config is built for a logged-on user: these are the credentials the builder logs on with.
        protected override void SetLogonParametersForUIBuilder(object logonParameters) {
            var parameters = (AuthenticationStandardLogonParameters)logonParameters;
            parameters.UserName = "Admin";
            parameters.Password = "";
        }
    }
}
