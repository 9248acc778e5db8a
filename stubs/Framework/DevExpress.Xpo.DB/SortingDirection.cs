// Stand-in for the application framework: DevExpress.Xpo.DB.SortingDirection, only the members the module calls.
namespace DevExpress.Xpo.DB {
	public enum SortingDirection {
		Descending,
	}
}
