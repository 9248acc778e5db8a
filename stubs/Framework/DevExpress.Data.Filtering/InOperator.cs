// Stand-in for the application framework: DevExpress.Data.Filtering.InOperator, an operand equal to one of a list.
namespace DevExpress.Data.Filtering {
	public class InOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands) {
			LeftOperand = leftOperand;
			Operands = new CriteriaOperatorCollection(operands);
		}
		public CriteriaOperator LeftOperand { get; set; }
		public CriteriaOperatorCollection Operands { get; }
		public override bool Equals(object obj) {
			InOperator other = obj as InOperator;
			return other != null && Equals(other.LeftOperand, LeftOperand) && other.Operands.SequenceEqual(Operands);
		}
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
