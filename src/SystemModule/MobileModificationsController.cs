/*
 * Provides the mobile version of the modifications actions. It adds an Edit action that switches a
 * view-mode detail view into edit mode, and it opens new objects directly in edit mode. It also
 * reshapes which standard save and cancel actions appear. During client generation it attaches a
 * script that navigates to an edit-mode window. GetNavigateToWindowLogic also builds the
 * navigation call used by the list's process-current-object script.
 */
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Services;
using DevExpress.ExpressApp.Model;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileModificationsController : ModificationsController {
		private SimpleAction editAction;
		public MobileModificationsController() {
			editAction = new SimpleAction(this, "SwitchToEditMode", PredefinedCategory.Edit);
			editAction.Execute += editAction_Execute;
			editAction.Caption = "Edit";
			editAction.ImageName = "MenuBar_Edit";
		}
		void editAction_Execute(object sender, SimpleActionExecuteEventArgs e) {
			DetailView.ViewEditMode = ViewEditMode.Edit;
		}
		protected override void OnActivated() {
			base.OnActivated();
			// Edit is hidden for non-persistent types.
			EditAction.Active["isPersistent"] = View.ObjectTypeInfo.IsPersistent;
			if(DetailView != null && ObjectSpace.IsNewObject(View.CurrentObject)) {
				DetailView.ViewEditMode = ViewEditMode.Edit;
			}
		}
		protected override void OnViewControlsCreated() {
			base.OnViewControlsCreated();
			if(((MobileApplication)Application).ClientApplicationCreating && DetailView != null) {
				string windowId = ((MobileApplication)Application).WindowManager.CreateWindow(DetailView.Model, DevExpress.ExpressApp.Editors.ViewEditMode.Edit);
				EditAction.RegisterClientScriptOnExecute("NavigateToView", GetNavigateToWindowLogic("'" + windowId + "'", "$model.CurrentObject", DetailView.ObjectTypeInfo.KeyMember));
			}
		}
		/// <summary>
		/// Save, SaveAndNew and Cancel are always switched off under "MobileDisable". Edit shows
		/// only in view-mode detail views that allow editing. SaveAndClose shows only in edit mode
		/// for persistent types.
		/// </summary>
		protected override void UpdateActionState() {
			base.UpdateActionState();
			SaveAction.Active["MobileDisable"] = false;
			EditAction.Active["DetailViewModelOnly"] = DetailView != null && DetailView.ViewEditMode == DevExpress.ExpressApp.Editors.ViewEditMode.View;
			EditAction.Active["AllowEdit"] = View.AllowEdit;
			SaveAndCloseAction.Active["DetailEditModeOnly"] = View.GetViewEditMode() == DevExpress.ExpressApp.Editors.ViewEditMode.Edit;
			SaveAndCloseAction.Active["PersistentOnly"] = View.ObjectTypeInfo.IsPersistent;
			SaveAndNewAction.Active["MobileDisable"] = false;
			CancelAction.Active["MobileDisable"] = false;
		}
		protected override void SaveAndClose(SimpleActionExecuteEventArgs args) {
			base.SaveAndClose(args);
			// The view closes only when nothing is left modified after this commit. If changes are
			// still pending, the view stays open.
			ObjectSpace.CommitChanges();
			if(!ObjectSpace.IsModified) {
				View.Close();
			}
		}
		public SimpleAction EditAction {
			get { return editAction; }
		}
		/// <summary>
		/// With a key member, only an object literal holding the key is passed. For example,
		/// ("'w1'", "$model.CurrentObject", key Oid) gives $functions.navigateToView('w1', {
		/// CurrentObjectEdit: { Oid : $model.CurrentObject.Oid } }). Without a key member, the
		/// whole expression is passed. windowId is inserted as given, so callers quote literals and
		/// pass variable names bare.
		/// </summary>
		public static string GetNavigateToWindowLogic(string windowId, string currentObjectExpression, IMemberInfo keyMember) {
			if(keyMember != null) {
				currentObjectExpression = string.Format("{{ {1} : {0}.{1} }}", currentObjectExpression, keyMember.Name);
			}
			return string.Format("$functions.navigateToView({0}, {{ CurrentObjectEdit: {1} }})", windowId, currentObjectExpression);
		}
	}
}
