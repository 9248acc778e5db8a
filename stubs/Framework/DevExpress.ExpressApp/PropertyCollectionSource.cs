// Stand-in for the application framework: DevExpress.ExpressApp.PropertyCollectionSource, the objects of a master object's collection member (a nested list view), filtered by its criteria.
namespace DevExpress.ExpressApp {
	public class PropertyCollectionSource : CollectionSourceBase {
		public PropertyCollectionSource(IObjectSpace objectSpace, Type masterObjectType, object masterObject, IMemberInfo memberInfo)
			: base(objectSpace, memberInfo.ListElementTypeInfo.Type) {
			MasterObjectType = masterObjectType;
			MasterObject = masterObject;
			MemberInfo = memberInfo;
		}
		public IMemberInfo MemberInfo { get; }
		public Type MasterObjectType { get; }
		public object MasterObject { get; }
		public bool AllowAdd { get; private set; }
		public bool AllowRemove { get; private set; }
		public void SetAllowAdd(bool allowAdd) { AllowAdd = allowAdd; }
		public void SetAllowRemove(bool allowRemove) { AllowRemove = allowRemove; }
		// The master's collection (null when there is no master or no collection).
		protected IList MasterCollection {
			get { return MasterObject == null ? null : MemberInfo.GetValue(MasterObject) as IList; }
		}
		public override IList List {
			get {
				ExpressionEvaluatorCore evaluator = new ExpressionEvaluatorCore(true);
				CriteriaOperator criteria = CombinedCriteria;
				return (MasterCollection ?? new object[0]).Cast<object>().Where(o => evaluator.Fit(o, criteria)).ToList();
			}
		}
	}
}
