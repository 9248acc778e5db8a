// Stand-in for the application framework: DevExpress.ExpressApp.XafApplication, its logon part (security, logon window, logoff).
namespace DevExpress.ExpressApp {
	public abstract partial class XafApplication {
		// A new application starts without security on this thread until Security is set.
		ISecurityStrategyBase security = SecuritySystem.SetInstance(null);
		public ISecurityStrategyBase Security {
			get { return security ?? NoSecurity.Instance; }
			set { security = SecuritySystem.SetInstance(value); }
		}
		// Without a security strategy anybody may use the application: no logon parameters, nothing to check.
		sealed class NoSecurity : ISecurityStrategyBase {
			internal static readonly NoSecurity Instance = new NoSecurity();
			public bool NeedLogonParameters { get { return false; } }
			public object LogonParameters { get { return null; } }
			public void Logon(IObjectSpace objectSpace) { }
			public void Logoff() { }
		}
		public bool IsLoggedOn { get; private set; }
		public int MaxLogonAttemptCount { get; set; }
		public event EventHandler<LogonEventArgs> LoggedOn;
		// Logs on with SecuritySystem.LogonParameters: the security checks them against the user objects of the
		// object store; a failure goes to OnLogonFailed and is thrown unless that handles it.
		public void Logon() {
			object logonParameters = SecuritySystem.LogonParameters;
			if(security != null) {
				try {
					using(IObjectSpace objectSpace = CreateObjectSpace()) {
						security.Logon(objectSpace);
					}
				}
				catch(Exception e) {
					if(OnLogonFailed(logonParameters, e)) {
						return;
					}
					throw;
				}
			}
			IsLoggedOn = true;
			LoggedOn?.Invoke(this, new LogonEventArgs(logonParameters));
		}
		// Returns true when the failure is handled (then nothing is thrown).
		protected virtual bool OnLogonFailed(object logonParameters, Exception e) {
			Tracing.Tracer.LogText("Logon failed: {0}", e.Message);
			return false;
		}
		// The action whose popup window is the logon window: the detail view of the logon parameters, with the
		// logon controller (Logon/Cancel) and the logon window controllers.
		protected PopupWindowShowAction CreateLogonAction() {
			PopupWindowShowAction action = new PopupWindowShowAction(null, "Logon", PredefinedCategory.Unspecified) { Application = this };
			action.CustomizePopupWindowParams += (sender, e) => {
				object logonParameters = SecuritySystem.LogonParameters;
				IObjectSpace objectSpace = CreateObjectSpace();
				e.View = CreateDetailView(objectSpace, (IModelDetailView)FindModelView(FindDetailViewId(logonParameters, null)), true, logonParameters);
				LogonController logonController = CreateLogonController();
				logonController.AddControllers(CreateLogonWindowControllers());
				e.DialogController = logonController;
			};
			return action;
		}
		protected virtual LogonController CreateLogonController() { return CreateController<LogonController>(); }
		protected virtual List<Controller> CreateLogonWindowControllers() { return new List<Controller>(); }
		// Logging off itself is the overriding application's (OnLoggingOff, Security.Logoff, OnLoggedOff).
		public virtual void LogOff() { Tracing.Tracer.LogText("Logging off"); }
		protected virtual void OnLoggingOff(LoggingOffEventArgs args) { }
		protected virtual void OnLoggedOff() { IsLoggedOn = false; }
	}
}
