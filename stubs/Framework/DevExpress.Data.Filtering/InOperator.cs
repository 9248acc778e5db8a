// Stand-in for the application framework: DevExpress.Data.Filtering.InOperator, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class InOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public CriteriaOperator LeftOperand { get; set; }
		public CriteriaOperatorCollection Operands { get; set; }
	}
}
