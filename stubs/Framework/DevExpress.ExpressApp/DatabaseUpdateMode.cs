// Stand-in for the application framework: DevExpress.ExpressApp.DatabaseUpdateMode, only the members the module calls.
namespace DevExpress.ExpressApp {
	public enum DatabaseUpdateMode {
		Never,
	}
}
