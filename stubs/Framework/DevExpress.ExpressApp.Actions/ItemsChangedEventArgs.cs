// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ItemsChangedEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class ItemsChangedEventArgs : EventArgs {
	}
}
