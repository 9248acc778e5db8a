// Stand-in for the application framework: DevExpress.Data.Filtering.BetweenOperator, a test expression between two bounds (inclusive).
namespace DevExpress.Data.Filtering {
	public class BetweenOperator : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression) {
			TestExpression = testExpression;
			BeginExpression = beginExpression;
			EndExpression = endExpression;
		}
		public CriteriaOperator TestExpression { get; set; }
		public CriteriaOperator BeginExpression { get; set; }
		public CriteriaOperator EndExpression { get; set; }
		public override bool Equals(object obj) {
			BetweenOperator other = obj as BetweenOperator;
			return other != null && Equals(other.TestExpression, TestExpression) && Equals(other.BeginExpression, BeginExpression) && Equals(other.EndExpression, EndExpression);
		}
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
