// Stand-in for the application framework: DevExpress.ExpressApp.CollectionSourceBase, only the members the module calls.
namespace DevExpress.ExpressApp {
	public abstract class CollectionSourceBase {
		public static readonly CriteriaOperator EmptyCollectionCriteria;
		public IObjectSpace ObjectSpace { get; set; }
		public ITypeInfo ObjectTypeInfo { get; set; }
		public CriteriaDictionary Criteria { get; set; }
	}
}
