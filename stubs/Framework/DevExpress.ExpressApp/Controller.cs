// Stand-in for the application framework: DevExpress.ExpressApp.Controller, only the members the module calls.
namespace DevExpress.ExpressApp {
	public abstract class Controller {
		public XafApplication Application { get; set; }
		public IEnumerable<ActionBase> Actions { get; set; }
		public BoolList Active { get; set; }
		public Frame Frame { get; set; }
		internal void SetFrame(Frame frame) { Frame = frame; }
		internal virtual void SetView(View view) { }
		protected virtual void OnActivated() { }
		protected virtual void OnDeactivated() { }
	}
}
