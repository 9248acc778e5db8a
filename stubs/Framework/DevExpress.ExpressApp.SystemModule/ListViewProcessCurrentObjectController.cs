// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ListViewProcessCurrentObjectController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class ListViewProcessCurrentObjectController : ViewController {
		public SimpleAction ProcessCurrentObjectAction { get; set; }
		public ListViewProcessCurrentObjectController() { }
	}
}
