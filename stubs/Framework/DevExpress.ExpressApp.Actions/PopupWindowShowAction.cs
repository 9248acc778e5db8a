// Stand-in for the application framework: DevExpress.ExpressApp.Actions.PopupWindowShowAction, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	// An action that shows a popup window: GetPopupWindowParams asks CustomizePopupWindowParams for the view; the
	// popup's DialogController runs Execute with the popup window when accepted.
	public class PopupWindowShowAction : ActionBase {
		public PopupWindowShowAction(Controller owner, string id, string category) : base(owner, id, category) { }
		public PopupWindowShowAction(Controller owner, string id, PredefinedCategory category) : base(owner, id, category) { }
		public event EventHandler<CustomizePopupWindowParamsEventArgs> CustomizePopupWindowParams;
		public event EventHandler<PopupWindowShowActionExecuteEventArgs> Execute;
		public CustomizePopupWindowParamsEventArgs GetPopupWindowParams() {
			CustomizePopupWindowParamsEventArgs args = new CustomizePopupWindowParamsEventArgs(this, new DialogController());
			CustomizePopupWindowParams?.Invoke(this, args);
			args.DialogController.PopupAction = this;
			return args;
		}
		// Runs the action for the accepted popup window.
		public void DoExecute(Window popupWindow) {
			ExecuteCore(args => Execute?.Invoke(this, (PopupWindowShowActionExecuteEventArgs)args), new PopupWindowShowActionExecuteEventArgs(this, popupWindow));
		}
	}
}
