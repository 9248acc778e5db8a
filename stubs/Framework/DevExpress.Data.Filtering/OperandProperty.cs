// Stand-in for the application framework: DevExpress.Data.Filtering.OperandProperty, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class OperandProperty : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return ((IClientCriteriaVisitor<T>)visitor).Visit(this); }
		public string PropertyName { get; set; }
	}
}
