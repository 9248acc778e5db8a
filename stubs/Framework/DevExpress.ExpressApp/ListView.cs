// Stand-in for the application framework: DevExpress.ExpressApp.ListView, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class ListView : View {
		public CollectionSourceBase CollectionSource { get; set; }
		public ListEditor Editor { get; set; }
		public IModelListView Model { get; set; }
	}
}
