// Stand-in for the application framework: DevExpress.ExpressApp.CollectionSourceBase, what a list view shows: objects of a type in an object space, with named criteria.
namespace DevExpress.ExpressApp {
	public abstract class CollectionSourceBase {
		// A criteria no object fits (1 = 0).
		public static readonly CriteriaOperator EmptyCollectionCriteria = new BinaryOperator(new OperandValue(1), new OperandValue(0), BinaryOperatorType.Equal);
		protected CollectionSourceBase(IObjectSpace objectSpace, Type objectType) {
			ObjectSpace = objectSpace;
			ObjectTypeInfo = XafTypesInfo.Instance.FindTypeInfo(objectType);
		}
		public IObjectSpace ObjectSpace { get; }
		public ITypeInfo ObjectTypeInfo { get; }
		public CriteriaDictionary Criteria { get; } = new CriteriaDictionary();
	}
}
