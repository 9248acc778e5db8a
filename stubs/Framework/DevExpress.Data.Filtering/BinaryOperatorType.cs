// Stand-in for the application framework: DevExpress.Data.Filtering.BinaryOperatorType, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public enum BinaryOperatorType {
		Equal,
		GreaterOrEqual,
		LessOrEqual,
	}
}
