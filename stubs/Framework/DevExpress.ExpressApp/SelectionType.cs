// Stand-in for the application framework: DevExpress.ExpressApp.SelectionType, only the members the module calls.
namespace DevExpress.ExpressApp {
	public enum SelectionType {
		MultipleSelection,
	}
}
