// Stand-in for the application framework: DevExpress.ExpressApp.Actions.PopupWindowShowAction, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class PopupWindowShowAction : ActionBase {
		public PopupWindowShowAction(Controller owner, string id, string category) { }
		public event EventHandler<CustomizePopupWindowParamsEventArgs> CustomizePopupWindowParams;
		public CustomizePopupWindowParamsEventArgs GetPopupWindowParams() { throw new NotImplementedException(); }
	}
}
