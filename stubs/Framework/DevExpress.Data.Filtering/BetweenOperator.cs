// Stand-in for the application framework: DevExpress.Data.Filtering.BetweenOperator, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class BetweenOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public CriteriaOperator TestExpression { get; set; }
		public CriteriaOperator BeginExpression { get; set; }
		public CriteriaOperator EndExpression { get; set; }
	}
}
