// Stand-in for the application framework: DevExpress.ExpressApp.ModelDifferenceStore, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class ModelDifferenceStore {
	}
}
