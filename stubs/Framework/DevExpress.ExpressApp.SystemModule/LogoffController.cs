// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.LogoffController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// Logoff (in the main window, with a security that logs on with parameters): logs the application off.
	public class LogoffController : WindowController {
		public LogoffController() {
			TargetWindowType = WindowType.Main;
			LogoffAction = new SimpleAction(this, "Logoff", PredefinedCategory.OpenObject) { Caption = "Log Off", ImageName = "BO_User" };
			LogoffAction.Execute += (s, e) => Application.LogOff();
		}
		public SimpleAction LogoffAction { get; }
		protected override void OnActivated() {
			base.OnActivated();
			LogoffAction.Active["IsSecurityActive"] = SecuritySystem.Instance != null && SecuritySystem.Instance.NeedLogonParameters;
		}
	}
}
