// Stand-in for the application framework: DevExpress.Data.Filtering.AggregateOperand, an aggregate over a collection; the parser here never builds one and the module only rejects it.
namespace DevExpress.Data.Filtering {
	public class AggregateOperand : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return ((IClientCriteriaVisitor<T>)visitor).Visit(this); }
	}
}
