// Stand-in for the application framework: DevExpress.Data.Filtering.UnaryOperator, Not and Is Null over one operand.
namespace DevExpress.Data.Filtering {
	public class UnaryOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand) {
			OperatorType = operatorType;
			Operand = operand;
		}
		public UnaryOperatorType OperatorType { get; set; }
		public CriteriaOperator Operand { get; set; }
		public override bool Equals(object obj) {
			UnaryOperator other = obj as UnaryOperator;
			return other != null && other.OperatorType == OperatorType && Equals(other.Operand, Operand);
		}
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
