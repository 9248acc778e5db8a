// Stand-in for the application framework: DevExpress.ExpressApp.Actions.CustomizePopupWindowParamsEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	// What a popup window shows: the view, its template context and the controller of its accept/cancel actions.
	public class CustomizePopupWindowParamsEventArgs : EventArgs {
		public CustomizePopupWindowParamsEventArgs(PopupWindowShowAction action, DialogController dialogController) {
			Action = action;
			DialogController = dialogController;
		}
		public PopupWindowShowAction Action { get; }
		public View View { get; set; }
		public TemplateContext Context { get; set; }
		public DialogController DialogController { get; set; }
	}
}
