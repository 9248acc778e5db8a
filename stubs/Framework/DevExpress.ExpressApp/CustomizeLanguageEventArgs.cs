// Stand-in for the application framework: DevExpress.ExpressApp.CustomizeLanguageEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class CustomizeLanguageEventArgs : EventArgs {
	}
}
