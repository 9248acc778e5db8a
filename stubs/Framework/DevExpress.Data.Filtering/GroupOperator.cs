// Stand-in for the application framework: DevExpress.Data.Filtering.GroupOperator, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class GroupOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public GroupOperator() { }
		public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) { }
		public GroupOperatorType OperatorType { get; set; }
		public CriteriaOperatorCollection Operands { get; set; }
	}
}
