// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ModificationsController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class ModificationsController : ViewController {
		public SimpleAction SaveAction { get; set; }
		public SimpleAction SaveAndCloseAction { get; set; }
		public SimpleAction SaveAndNewAction { get; set; }
		public SimpleAction CancelAction { get; set; }
		protected DetailView DetailView { get; set; }
		protected virtual void UpdateActionState() { }
		protected virtual void SaveAndClose(SimpleActionExecuteEventArgs args) { }
		public ModificationsController() { }
	}
}
