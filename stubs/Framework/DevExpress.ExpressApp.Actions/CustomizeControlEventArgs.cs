// Stand-in for the application framework: DevExpress.ExpressApp.Actions.CustomizeControlEventArgs, the control an action item created.
namespace DevExpress.ExpressApp.Actions {
	public class CustomizeControlEventArgs : EventArgs {
		public CustomizeControlEventArgs(object control) { Control = control; }
		public object Control { get; }
	}
}
