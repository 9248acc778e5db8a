// Stand-in for the application framework: DevExpress.Data.Filtering.AggregateOperand, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class AggregateOperand : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return ((IClientCriteriaVisitor<T>)visitor).Visit(this); }
	}
}
