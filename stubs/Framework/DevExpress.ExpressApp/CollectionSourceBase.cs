// Stand-in for the application framework: DevExpress.ExpressApp.CollectionSourceBase, the objects a list view shows: objects of a type in an object space that fit all its named criteria.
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
		// The criteria joined with And (null when there are none).
		protected CriteriaOperator CombinedCriteria {
			get {
				List<CriteriaOperator> operands = Criteria.Values.Where(c => !ReferenceEquals(c, null)).ToList();
				if(operands.Count < 2) return operands.FirstOrDefault();
				GroupOperator result = new GroupOperator() { OperatorType = GroupOperatorType.And };
				result.Operands.AddRange(operands);
				return result;
			}
		}
		// The objects, read anew on each call.
		public virtual IList List {
			get { return ObjectSpace.GetObjects(ObjectTypeInfo.Type, CombinedCriteria); }
		}
	}
}
