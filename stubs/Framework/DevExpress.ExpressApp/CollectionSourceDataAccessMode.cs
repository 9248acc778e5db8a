// Stand-in for the application framework: DevExpress.ExpressApp.CollectionSourceDataAccessMode, only the members the module calls.
namespace DevExpress.ExpressApp {
	public enum CollectionSourceDataAccessMode {
		Client,
		Server,
		ServerMode,
	}
}
