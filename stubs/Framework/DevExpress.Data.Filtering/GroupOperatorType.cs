// Stand-in for the application framework: DevExpress.Data.Filtering.GroupOperatorType, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public enum GroupOperatorType {
		And,
		Or,
	}
}
