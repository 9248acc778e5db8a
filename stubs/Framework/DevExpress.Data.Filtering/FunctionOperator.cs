// Stand-in for the application framework: DevExpress.Data.Filtering.FunctionOperator, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class FunctionOperator : CriteriaOperator {
		public FunctionOperatorType OperatorType { get; set; }
		public CriteriaOperatorCollection Operands { get; set; }
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
	}
}
