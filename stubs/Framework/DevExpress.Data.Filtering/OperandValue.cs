// Stand-in for the application framework: DevExpress.Data.Filtering.OperandValue, a constant (or a ? parameter's value) in criteria.
namespace DevExpress.Data.Filtering {
	public class OperandValue : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return visitor.Visit(this); }
		public OperandValue(object value) { Value = value; }
		public object Value { get; set; }
		public override bool Equals(object obj) {
			OperandValue other = obj as OperandValue;
			return other != null && Equals(other.Value, Value);
		}
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
