// Stand-in for the application framework: DevExpress.ExpressApp.Actions.CustomizePopupWindowParamsEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class CustomizePopupWindowParamsEventArgs : EventArgs {
		public View View { get; set; }
		public TemplateContext Context { get; set; }
		public DialogController DialogController { get; set; }
	}
}
