/*
 * Assembles the client application configuration for a mobile application. Build starts from a
 * JSON template read from an embedded resource. It then fills the id, title, navigation, views,
 * authorization, model properties, data stores and icon from the application's model and managers.
 * Finally it appends the registered client scripts to the startup handler and to the before-send
 * function. Navigation is read from a newly created main window template and is validated only
 * when the navigation controller exists and is active.
 */
using System;
using System.Linq;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.SystemModule;

namespace DevExpress.ExpressApp.Mobile
{
    public class MobileModelBuilder
    {
        private readonly MobileApplication application;

        public MobileModelBuilder(MobileApplication application)
        {
            this.application = application;
        }

        /// <summary>
        /// Creates the main window and its controls so that the navigation can be read from the
        /// template; application.MainWindow must be a MobileWindow after CreateMainWindow returns,
        /// or the cast or the CreateControls call fails.
        /// </summary>
        private Navigation CreateNavigation()
        {
            Window mainWindow = application.CreateMainWindow();
            var showNavigationItemController = ((Frame)mainWindow).GetController<ShowNavigationItemController>();
            var mainWindowTemplate =
                ((MobileWindow)(application.MainWindow)).CreateControls() as
                    MobileWindowTemplate;
            Navigation result = NavigationManager.GetNavigation(mainWindowTemplate);
            // When the controller is missing or inactive, validation is skipped and the navigation
            // is returned as read.
            if ((showNavigationItemController != null) && showNavigationItemController.Active)
            {
                NavigationManager.ValidateNavigation(result);
            }

            return result;
        }

        public static string GetAppConfigTemplate()
        {
            return
                MobileResourcesHttpHandlerHelper.ReadResourceStringFromCurrentAssembly(
                    "DevExpress.ExpressApp.Mobile.Resources.applicationConfigTemplate.xapp");
        }

        private ApplicationConfig GetApplicationConfigTemplate(JsonSerializationHelper jsonSerializationHelper)
        {
            return jsonSerializationHelper.Deserialize<ApplicationConfig>(GetAppConfigTemplate());
        }

        public ApplicationConfig Build(string serviceUrl)
        {
            // Later steps read Authorization, Functions and the customizeRequestBeforeSend entry
            // from this result, so the template must provide all three.
            ApplicationConfig applicationConfig = GetApplicationConfigTemplate(application.jsonSerializationHelper);
            // The id is a fixed reverse-domain prefix followed by the application name.
            applicationConfig.Id = String.Format("com.devexpress.{0}", application.ApplicationName);
            applicationConfig.Title = application.Model.Title;
            applicationConfig.Navigation = CreateNavigation();
            // Each window's Template is cast to ViewConfig, so any window whose template is of
            // another type makes this throw InvalidCastException.
            applicationConfig.Views =
                application.WindowManager.CreateWindows().Select(window => (ViewConfig)window.Template).ToList();
            // Anonymous access is the inverse of whether logon parameters are needed, and the
            // login window id is recorded only when a login is required.
            applicationConfig.Authorization.AllowAnonymous = !application.Security.NeedLogonParameters;
            if (!applicationConfig.Authorization.AllowAnonymous)
            {
                applicationConfig.Authorization.LoginView = application.WindowManager.LoginWindow.Id;
            }

            // A non-empty service url replaces the default of the ServiceUrl model property before
            // the property list is copied below; the Uri constructor throws if the url is
            // malformed.
            if (!string.IsNullOrEmpty(serviceUrl))
            {
                application.GlobalModelManager.Properties["ServiceUrl"].DefaultValue = new Uri(serviceUrl); 
            }

            applicationConfig.Model = application.GlobalModelManager.Properties.Values.ToList();
            applicationConfig.DataStores = application.DataStoreManager.DataStores.Values.ToList();
            applicationConfig.Icon = ImageHelper.GetImageBase64(application.Model.Logo);
            // The client start scripts are merged into whatever OnStarted handler the template
            // already supplied.
            applicationConfig.OnStarted = FunctionsManager.AddToMethod(applicationConfig.OnStarted, application.ClientScriptsOnApplicationStart.Values);
            applicationConfig.Functions.AddRange(application.GlobalModelManager.Functions.Values);
            // Find returns null when no function has this name, and the next line would then
            // throw, so the template must contain this entry.
            ModelFunction functionHandleBeforeSend = applicationConfig.Functions.Find(function => function.Name == "customizeRequestBeforeSend");
            functionHandleBeforeSend.Function = FunctionsManager.AddToMethod(functionHandleBeforeSend.Function, application.ClientScriptsBeforeSendRequest.Values); 
            
            return applicationConfig;
        }
    }
}
