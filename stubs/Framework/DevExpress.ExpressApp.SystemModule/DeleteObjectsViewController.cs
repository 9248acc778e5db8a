// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.DeleteObjectsViewController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class DeleteObjectsViewController : ViewController {
		public bool AutoCommit { get; set; }
		protected virtual void UpdateActionState() { }
		public SimpleAction DeleteAction { get; set; }
		public DeleteObjectsViewController() { }
	}
}
