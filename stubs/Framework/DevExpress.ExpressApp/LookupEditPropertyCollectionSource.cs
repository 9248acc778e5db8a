// Stand-in for the application framework: DevExpress.ExpressApp.LookupEditPropertyCollectionSource, the source of a lookup's choices: a master's data-source member, and what to show when it is null (custom criteria).
namespace DevExpress.ExpressApp {
	public class LookupEditPropertyCollectionSource : PropertyCollectionSource {
		public LookupEditPropertyCollectionSource(IObjectSpace objectSpace, Type masterObjectType, object masterObject, IMemberInfo dataSourceMemberInfo,
			DataSourcePropertyIsNullMode dataSourcePropertyIsNullMode, string dataSourcePropertyIsNullCriteria)
			: base(objectSpace, masterObjectType, masterObject, dataSourceMemberInfo) {
			DataSourcePropertyIsNullMode = dataSourcePropertyIsNullMode;
			DataSourcePropertyIsNullCriteria = dataSourcePropertyIsNullCriteria;
		}
		public DataSourcePropertyIsNullMode DataSourcePropertyIsNullMode { get; }
		public string DataSourcePropertyIsNullCriteria { get; }
	}
}
