// Stand-in for the application framework: DevExpress.Data.Filtering.GroupOperator, operands joined with And or Or.
namespace DevExpress.Data.Filtering {
	public class GroupOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public GroupOperator() { }
		public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) {
			OperatorType = type;
			Operands.AddRange(operands);
		}
		public GroupOperatorType OperatorType { get; set; }
		public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
		public override bool Equals(object obj) {
			GroupOperator other = obj as GroupOperator;
			return other != null && other.OperatorType == OperatorType && other.Operands.SequenceEqual(Operands);
		}
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
