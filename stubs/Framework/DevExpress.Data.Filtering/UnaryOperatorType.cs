// Stand-in for the application framework: DevExpress.Data.Filtering.UnaryOperatorType, the unary operators of criteria.
namespace DevExpress.Data.Filtering {
	public enum UnaryOperatorType {
		Not,
		IsNull,
	}
}
