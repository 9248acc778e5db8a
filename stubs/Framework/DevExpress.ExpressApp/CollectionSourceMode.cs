// Stand-in for the application framework: DevExpress.ExpressApp.CollectionSourceMode, only the members the module calls.
namespace DevExpress.ExpressApp {
	public enum CollectionSourceMode {
	}
}
