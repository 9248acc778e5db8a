// Stand-in for the application framework: DevExpress.ExpressApp.DetailView, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class DetailView : CompositeView {
		public ViewEditMode ViewEditMode { get; set; }
		public event EventHandler ViewEditModeChanged;
	}
}
