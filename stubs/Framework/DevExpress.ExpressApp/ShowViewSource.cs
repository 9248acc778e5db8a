// Stand-in for the application framework: DevExpress.ExpressApp.ShowViewSource, only the members the module calls.
namespace DevExpress.ExpressApp {
	// Where a view is shown from: the frame and the action (either may be null).
	public class ShowViewSource {
		public ShowViewSource(Frame sourceFrame, ActionBase sourceAction) {
			SourceFrame = sourceFrame;
			SourceAction = sourceAction;
		}
		public Frame SourceFrame { get; }
		public ActionBase SourceAction { get; }
	}
}
