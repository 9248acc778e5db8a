/*
 * Adapts logon to the mobile client. While the controller is active, the logon window's template
 * gets a single platform entry with a simple layout whenever it changes. After a successful logon,
 * the global model gains an "authenticated" flag and an "Authorization" value, and the window's
 * view model gets "overrideHistory" set to true. Both event subscriptions are paired between
 * OnActivated and OnDeactivated.
 */
using System;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.DataService;
using DevExpress.ExpressApp.DataService.Client;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.SystemModule;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileLogonController : LogonController {
		private void Window_TemplateChanged(object sender, EventArgs e) {
			var viewConfig = (ViewConfig)Window.Template;
			// This replaces any platform list already on the template rather than adding to it.
			viewConfig.Platforms = new System.Collections.Generic.List<Platform>() { new Platform() { Name = "LoginViewHidesNavigation", Layout = "simple" } };
		}
		private void Application_LoggedOn(object sender, LogonEventArgs e) {
			GlobalModelManager globalModel = ((MobileApplication)Application).GlobalModelManager;
			globalModel.RegisterProperty("authenticated");
			globalModel.UpdatePropertyValue("authenticated", true);
			// Only standard user-name/password logon parameters produce a Basic authorization
			// header. Any other parameter type leaves "Authorization" as an empty string.
			AuthenticationStandardLogonParameters aspLogonParameters = SecuritySystem.LogonParameters as AuthenticationStandardLogonParameters;
			string authorization = string.Empty;
			if(aspLogonParameters != null) {
				authorization = XafDataServiceClientHelper.CreateBasicAuthorizationHeader(aspLogonParameters.UserName, aspLogonParameters.Password);
			}
			globalModel.RegisterProperty("Authorization");
			globalModel.UpdatePropertyValue("Authorization", authorization);
			ViewModelManager viewModel = ((MobileWindow)Window).ViewModelManager;
			ModelProperty overrideHistoryProperty = viewModel.RegisterProperty("overrideHistory");
			viewModel.UpdatePropertyValue(overrideHistoryProperty.Name, true);
		}
		protected override void OnActivated() {
			base.OnActivated();
			Application.LoggedOn += Application_LoggedOn;
			Window.TemplateChanged += Window_TemplateChanged;
		}
		protected override void OnDeactivated() {
			base.OnDeactivated();
			Application.LoggedOn -= Application_LoggedOn;
			Window.TemplateChanged -= Window_TemplateChanged;
		}
	}
}
