// Stand-in for the application framework: DevExpress.Persistent.Base.CriteriaWrapper, a parsed criteria string in which '@This' / '@This.Member' (as text or property) stand for the given object and its members.
namespace DevExpress.Persistent.Base {
	public class CriteriaWrapper {
		public CriteriaWrapper(Type objectType, string criteria, object masterObject) {
			CriteriaOperator = new ThisBinder(masterObject).Bind(CriteriaOperator.Parse(criteria));
		}
		public CriteriaOperator CriteriaOperator { get; }
		class ThisBinder : ClientCriteriaVisitorBase {
			readonly object thisObject;
			public ThisBinder(object thisObject) { this.thisObject = thisObject; }
			public CriteriaOperator Bind(CriteriaOperator criteria) { return Process(criteria); }
			object Resolve(string path) {
				if(path == "@This" || thisObject == null) return thisObject;
				return XafTypesInfo.Instance.FindTypeInfo(thisObject.GetType()).FindMember(path.Substring("@This.".Length))?.GetValue(thisObject);
			}
			protected override CriteriaOperator Visit(OperandValue theOperand) {
				string text = theOperand.Value as string;
				return text == "@This" || text != null && text.StartsWith("@This.") ? new OperandValue(Resolve(text)) : base.Visit(theOperand);
			}
			protected override CriteriaOperator Visit(OperandProperty theOperand) {
				string name = theOperand.PropertyName;
				return name == "@This" || name.StartsWith("@This.") ? new OperandValue(Resolve(name)) : base.Visit(theOperand);
			}
		}
	}
}
