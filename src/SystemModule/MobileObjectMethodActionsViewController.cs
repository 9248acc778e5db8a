/*
 * Also commits changes after object method actions when the view is a detail view in View mode,
 * since && binds before || here.
 */
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	using DevExpress.ExpressApp.Actions;
	using DevExpress.ExpressApp.Editors;
	using DevExpress.ExpressApp.Model;
	using DevExpress.ExpressApp.SystemModule;
	using DevExpress.ExpressApp.Utils;
	using DevExpress.Xpo;

	public class MobileObjectMethodActionsViewController : ObjectMethodActionsViewController {
		protected override bool NeedCommitChanges() {
			return base.NeedCommitChanges() || View is DetailView && ((DetailView)View).ViewEditMode == ViewEditMode.View;
		}
	}
}
