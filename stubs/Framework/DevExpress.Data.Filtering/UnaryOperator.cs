// Stand-in for the application framework: DevExpress.Data.Filtering.UnaryOperator, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class UnaryOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public UnaryOperatorType OperatorType { get; set; }
		public CriteriaOperator Operand { get; set; }
	}
}
