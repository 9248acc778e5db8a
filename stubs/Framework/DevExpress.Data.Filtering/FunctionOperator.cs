// Stand-in for the application framework: DevExpress.Data.Filtering.FunctionOperator, a function call in criteria (a custom function's name is its first operand).
namespace DevExpress.Data.Filtering {
	public class FunctionOperator : CriteriaOperator {
		public FunctionOperator(FunctionOperatorType operatorType, IEnumerable<CriteriaOperator> operands) {
			OperatorType = operatorType;
			Operands = new CriteriaOperatorCollection(operands);
		}
		public FunctionOperatorType OperatorType { get; set; }
		public CriteriaOperatorCollection Operands { get; }
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public override bool Equals(object obj) {
			FunctionOperator other = obj as FunctionOperator;
			return other != null && other.OperatorType == OperatorType && other.Operands.SequenceEqual(Operands);
		}
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
