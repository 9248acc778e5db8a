// Stand-in for the application framework: DevExpress.ExpressApp.Templates.BoundItemCreatingEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public class BoundItemCreatingEventArgs : EventArgs {
	}
}
