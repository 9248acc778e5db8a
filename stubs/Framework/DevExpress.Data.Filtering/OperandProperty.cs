// Stand-in for the application framework: DevExpress.Data.Filtering.OperandProperty, a member or member path ("Department.Name") in criteria.
namespace DevExpress.Data.Filtering {
	public class OperandProperty : CriteriaOperator {
		public override T Accept<T>(ICriteriaVisitor<T> visitor) { return ((IClientCriteriaVisitor<T>)visitor).Visit(this); }
		public OperandProperty(string propertyName) { PropertyName = propertyName; }
		public string PropertyName { get; set; }
		public override bool Equals(object obj) {
			OperandProperty other = obj as OperandProperty;
			return other != null && other.PropertyName == PropertyName;
		}
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
