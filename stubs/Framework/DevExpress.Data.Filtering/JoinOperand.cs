// Stand-in for the application framework: DevExpress.Data.Filtering.JoinOperand, a join to another class; the parser here never builds one and the module only rejects it.
namespace DevExpress.Data.Filtering {
	public class JoinOperand : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return ((IClientCriteriaVisitor<T>)visitor).Visit(this); }
	}
}
