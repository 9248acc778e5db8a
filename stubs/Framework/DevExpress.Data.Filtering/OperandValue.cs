// Stand-in for the application framework: DevExpress.Data.Filtering.OperandValue, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class OperandValue : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public OperandValue(object value) { }
		public object Value { get; set; }
	}
}
