// Stand-in for the application framework: DevExpress.ExpressApp.CollectionSource, the collection source of a root list view (all objects of its type that fit its criteria).
namespace DevExpress.ExpressApp {
	public class CollectionSource : CollectionSourceBase {
		public CollectionSource(IObjectSpace objectSpace, Type objectType) : base(objectSpace, objectType) { }
	}
}
