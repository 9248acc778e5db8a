// Stand-in for the application framework: DevExpress.ExpressApp.ShowViewSource, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class ShowViewSource {
		public ShowViewSource(Frame sourceFrame, ActionBase sourceAction) { }
	}
}
