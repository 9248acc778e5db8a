// Stand-in for the application framework: DevExpress.ExpressApp.ViewController, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class ViewController : Controller {
		public View View { get; set; }
		public IObjectSpace ObjectSpace { get; set; }
		protected virtual void OnViewControlsCreated() { }
		public Type TargetObjectType { get; set; }
		public ViewType TargetViewType { get; set; }
		public ViewController() { }
	}
	public class ViewController<ViewType> : ViewController where ViewType : View {
		public ViewType View { get; set; }
		public ViewController() { }
	}
}
