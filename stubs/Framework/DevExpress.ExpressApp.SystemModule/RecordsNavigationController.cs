// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.RecordsNavigationController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// Moving between the records of a detail view; the mobile module turns it off.
	public class RecordsNavigationController : ViewController {
		public RecordsNavigationController() {
			TargetViewType = ViewType.DetailView;
		}
	}
}
