/*
 * While the mobile client application is being generated, it attaches a client script to the
 * process-current-object action. The script opens the detail window that matches the tapped
 * record's runtime type. It subscribes to ControlsCreating between activation and deactivation,
 * and it acts only for list views whose model names a detail view.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.SystemModule;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileListViewProcessCurrentObjectController : ListViewProcessCurrentObjectController {
		protected override void OnActivated() {
			base.OnActivated();
			View.ControlsCreating += View_ControlsCreating;
		}
		protected override void OnDeactivated() {
			base.OnDeactivated();
			View.ControlsCreating -= View_ControlsCreating;
		}
		private void View_ControlsCreating(object sender, System.EventArgs e) {
			if(((MobileApplication)Application).ClientApplicationCreating) {
				var view = View as ListView;
				if(view != null) {
					var detailView = view.Model.DetailView;
					if(detailView != null) {
						WindowManager windowManager = ((MobileApplication)Application).WindowManager;
						DC.ITypeInfo typeInfo = view.ObjectTypeInfo;
						var windowIdsByType = new Dictionary<string, string>();
						// One view-mode window is created for the list's own detail view, then one
						// per descendant type using that type's default detail view. Each is keyed
						// by "XafDataService." plus the client identifier of the type's full name.
						string detailViewWindowId = windowManager.CreateWindow(detailView, DevExpress.ExpressApp.Editors.ViewEditMode.View);
						windowIdsByType.Add("XafDataService." + typeInfo.FullName.ToClientIdentifier(), detailViewWindowId);
						foreach(DC.ITypeInfo descendant in typeInfo.Descendants) {
							detailViewWindowId = windowManager.CreateWindow(Application.FindModelView(Application.FindDetailViewId(descendant.Type)), DevExpress.ExpressApp.Editors.ViewEditMode.View);
							windowIdsByType.Add("XafDataService." + descendant.FullName.ToClientIdentifier(), detailViewWindowId);
						}
						string windowIdScript = JsonSerializationHelper.Serialize(windowIdsByType, null);
						const string windowIdVar = "windowId";
						// At run time the script picks the window id from the record's
						// $data.__metadata.type and navigates with the record's key, using the
						// "windowId" variable instead of a quoted literal.
						string script = string.Format("var dictionary = {0}; var {1} = dictionary[$data.__metadata.type]; {2}", windowIdScript, windowIdVar, MobileModificationsController.GetNavigateToWindowLogic(windowIdVar, "$data", typeInfo.KeyMember));
						ProcessCurrentObjectAction.RegisterClientScriptOnExecute("NavigateToViewScript", script);
					}
				}
			}
		}
	}
}
