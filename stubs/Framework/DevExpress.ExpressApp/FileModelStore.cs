// Stand-in for the application framework: DevExpress.ExpressApp.FileModelStore, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class FileModelStore : ModelDifferenceStore {
		public FileModelStore(string path, string name) { }
	}
}
