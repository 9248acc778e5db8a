// Stand-in for the application framework: DevExpress.Data.Filtering.BinaryOperatorType, the comparison operators of criteria.
namespace DevExpress.Data.Filtering {
	public enum BinaryOperatorType {
		Equal,
		NotEqual,
		Greater,
		Less,
		LessOrEqual,
		GreaterOrEqual,
	}
}
