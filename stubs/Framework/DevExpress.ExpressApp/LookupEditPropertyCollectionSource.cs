// Stand-in for the application framework: DevExpress.ExpressApp.LookupEditPropertyCollectionSource, the choices of a lookup taken from a master's data-source collection; when that collection is null, the objects that fit the custom criteria (or all objects).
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
		public override IList List {
			get {
				if(MasterCollection != null) return base.List;
				List<CriteriaOperator> criteria = Criteria.Values.ToList();
				if(DataSourcePropertyIsNullMode == DataSourcePropertyIsNullMode.CustomCriteria) {
					criteria.Add(new CriteriaWrapper(ObjectTypeInfo.Type, DataSourcePropertyIsNullCriteria, MasterObject).CriteriaOperator);
				}
				ExpressionEvaluatorCore evaluator = new ExpressionEvaluatorCore(true);
				return ObjectSpace.GetObjects(ObjectTypeInfo.Type).Cast<object>().Where(o => criteria.All(c => evaluator.Fit(o, c))).ToList();
			}
		}
	}
}
