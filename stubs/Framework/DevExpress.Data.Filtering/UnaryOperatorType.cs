// Stand-in for the application framework: DevExpress.Data.Filtering.UnaryOperatorType, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public enum UnaryOperatorType {
		Not,
		IsNull,
	}
}
