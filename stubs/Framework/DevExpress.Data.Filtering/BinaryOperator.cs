// Stand-in for the application framework: DevExpress.Data.Filtering.BinaryOperator, a comparison of two operands.
namespace DevExpress.Data.Filtering {
	public class BinaryOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type) {
			LeftOperand = leftOperand;
			RightOperand = rightOperand;
			OperatorType = type;
		}
		public BinaryOperator(string propertyName, object value) : this(new OperandProperty(propertyName), new OperandValue(value), BinaryOperatorType.Equal) { }
		public BinaryOperatorType OperatorType { get; set; }
		public CriteriaOperator LeftOperand { get; set; }
		public CriteriaOperator RightOperand { get; set; }
		public override bool Equals(object obj) {
			BinaryOperator other = obj as BinaryOperator;
			return other != null && other.OperatorType == OperatorType && Equals(other.LeftOperand, LeftOperand) && Equals(other.RightOperand, RightOperand);
		}
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
