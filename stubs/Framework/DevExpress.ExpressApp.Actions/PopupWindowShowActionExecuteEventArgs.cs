// Stand-in for the application framework: DevExpress.ExpressApp.Actions.PopupWindowShowActionExecuteEventArgs, the accepted popup window.
namespace DevExpress.ExpressApp.Actions {
	public class PopupWindowShowActionExecuteEventArgs : ActionBaseEventArgs {
		public PopupWindowShowActionExecuteEventArgs(ActionBase action, Window popupWindow) : base(action) {
			PopupWindow = popupWindow;
		}
		public Window PopupWindow { get; }
		public View PopupWindowView { get { return PopupWindow?.View; } }
	}
}
