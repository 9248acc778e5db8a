// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.ModificationsController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// Save commits the view's object space; SaveAndClose commits and closes the view; SaveAndNew commits and shows a
	// new object of the same class; Cancel rolls the changes back and leaves edit mode. The actions are for detail views.
	public class ModificationsController : ViewController {
		public ModificationsController() {
			SaveAction = new SimpleAction(this, "Save", PredefinedCategory.Save) { Caption = "Save", ImageName = "MenuBar_Save" };
			SaveAction.Execute += (s, e) => Save(e);
			SaveAndCloseAction = new SimpleAction(this, "SaveAndClose", PredefinedCategory.Save) { Caption = "Save and Close", ImageName = "MenuBar_SaveAndClose" };
			SaveAndCloseAction.Execute += (s, e) => SaveAndClose(e);
			SaveAndNewAction = new SimpleAction(this, "SaveAndNew", PredefinedCategory.Save) { Caption = "Save and New", ImageName = "MenuBar_SaveAndNew" };
			SaveAndNewAction.Execute += (s, e) => SaveAndNew(e);
			CancelAction = new SimpleAction(this, "Cancel", PredefinedCategory.Edit) { Caption = "Cancel", ImageName = "MenuBar_Cancel" };
			CancelAction.Execute += (s, e) => Cancel(e);
		}
		public SimpleAction SaveAction { get; }
		public SimpleAction SaveAndCloseAction { get; }
		public SimpleAction SaveAndNewAction { get; }
		public SimpleAction CancelAction { get; }
		protected DetailView DetailView { get { return View as DetailView; } }
		protected override void OnActivated() {
			base.OnActivated();
			if(DetailView != null) {
				DetailView.ViewEditModeChanged += DetailView_ViewEditModeChanged;
			}
			UpdateActionState();
		}
		protected override void OnDeactivated() {
			if(DetailView != null) {
				DetailView.ViewEditModeChanged -= DetailView_ViewEditModeChanged;
			}
			base.OnDeactivated();
		}
		void DetailView_ViewEditModeChanged(object sender, EventArgs e) { UpdateActionState(); }
		protected virtual void UpdateActionState() {
			// Only the view type and its AllowEdit decide the four actions. Unlike the framework,
			// this stub never checks whether the object space holds changes. The framework keeps
			// Cancel disabled until something has been modified.
			bool editableDetailView = DetailView != null && View.AllowEdit;
			foreach(SimpleAction action in new[] { SaveAction, SaveAndCloseAction, SaveAndNewAction, CancelAction }) {
				action.Active["EditableDetailView"] = editableDetailView;
			}
		}
		protected virtual void Save(SimpleActionExecuteEventArgs args) {
			ObjectSpace.CommitChanges();
		}
		protected virtual void SaveAndClose(SimpleActionExecuteEventArgs args) {
			ObjectSpace.CommitChanges();
			View.Close();
		}
		protected virtual void SaveAndNew(SimpleActionExecuteEventArgs args) {
			ObjectSpace.CommitChanges();
			Type objectType = View.ObjectTypeInfo.Type;
			IObjectSpace objectSpace = Application.CreateObjectSpace(objectType);
			DetailView detailView = Application.CreateDetailView(objectSpace, (IModelDetailView)View.Model, true, objectSpace.CreateObject(objectType));
			detailView.ViewEditMode = ViewEditMode.Edit;
			args.ShowViewParameters.CreatedView = detailView;
			args.ShowViewParameters.Context = TemplateContext.ApplicationWindow;
		}
		protected virtual void Cancel(SimpleActionExecuteEventArgs args) {
			ObjectSpace.Rollback();
			if(DetailView != null) {
				DetailView.ViewEditMode = ViewEditMode.View;
			}
		}
	}
}
