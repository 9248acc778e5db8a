// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.DeleteObjectsViewController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// Delete: deletes the selected objects (a detail view: its object, then the view closes); commits when AutoCommit.
	public class DeleteObjectsViewController : ViewController {
		public DeleteObjectsViewController() {
			DeleteAction = new SimpleAction(this, "Delete", PredefinedCategory.Edit) {
				Caption = "Delete", ImageName = "MenuBar_Delete",
				ConfirmationMessage = "You are about to delete the selected record(s). Do you want to proceed?"
			};
			DeleteAction.Execute += DeleteAction_Execute;
		}
		public bool AutoCommit { get; set; }
		public SimpleAction DeleteAction { get; }
		protected override void OnActivated() {
			base.OnActivated();
			UpdateActionState();
		}
		protected virtual void UpdateActionState() {
			DeleteAction.Active["IsPersistent"] = View.ObjectTypeInfo != null && View.ObjectTypeInfo.IsPersistent;
		}
		void DeleteAction_Execute(object sender, SimpleActionExecuteEventArgs e) {
			foreach(object obj in e.SelectedObjects.Cast<object>().ToList()) {
				ObjectSpace.Delete(obj);
			}
			if(AutoCommit) {
				ObjectSpace.CommitChanges();
			}
			if(View is DetailView) {
				View.Close();
			}
		}
	}
}
