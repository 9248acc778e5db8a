// Stand-in for the application framework: DevExpress.Data.Filtering.BinaryOperator, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class BinaryOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type) { }
		public BinaryOperator(string propertyName, object value) { }
		public BinaryOperatorType OperatorType { get; set; }
		public CriteriaOperator LeftOperand { get; set; }
		public CriteriaOperator RightOperand { get; set; }
	}
}
