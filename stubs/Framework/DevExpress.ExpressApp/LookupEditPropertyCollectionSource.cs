// Stand-in for the application framework: DevExpress.ExpressApp.LookupEditPropertyCollectionSource, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class LookupEditPropertyCollectionSource : PropertyCollectionSource {
		public DataSourcePropertyIsNullMode DataSourcePropertyIsNullMode { get; set; }
		public string DataSourcePropertyIsNullCriteria { get; set; }
	}
}
