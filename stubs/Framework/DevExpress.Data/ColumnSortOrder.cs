// Stand-in for the application framework: DevExpress.Data.ColumnSortOrder, only the members the module calls.
namespace DevExpress.Data {
	public enum ColumnSortOrder {
		None,
		Ascending,
		Descending,
	}
}
