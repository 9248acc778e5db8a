// Stand-in for the application framework: DevExpress.ExpressApp.Model.NodeGenerators.ModelViewsNodesGenerator, only the members the module calls.
namespace DevExpress.ExpressApp.Model.NodeGenerators {
	public static class ModelViewsNodesGenerator {
		public static CollectionSourceDataAccessMode NestedListViewDefaultDataAccessMode { get; set; }
	}
}
