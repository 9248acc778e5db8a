/*
 * Provides View helpers that report a view's edit mode and build a string key for a view. Also
 * provides a delete controller that commits immediately and enables deletion only while the view
 * is not in edit mode. The controller recomputes its action state whenever a detail view's edit
 * mode changes, using GetViewEditMode from the helpers.
 */
using DevExpress.ExpressApp.SystemModule;
using System;
using DevExpress.ExpressApp.Editors;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public static class ViewExtensions {
        /// <summary>
        /// Any view other than a DetailView counts as View mode.
        /// </summary>
        public static ViewEditMode GetViewEditMode(this View view) {
            var viewEditMode = ViewEditMode.View;

            if (view is DetailView) {
                viewEditMode = ((DetailView)view).ViewEditMode;
            }
            return viewEditMode;
        }
        /// <summary>
        /// Starts from the WindowShortcut string for the view id and edit mode. For list views fed
        /// by a property collection source it appends a marker, such as $PropertyCollectionSource,
        /// or for a lookup source $LookupEditPropertyCollectionSource_ plus its
        /// DataSourcePropertyIsNullMode. This keeps otherwise equal views distinct.
        /// </summary>
        public static string CreateViewShortcut(this View view) {
            var result = new WindowShortcut(view.Id, view.GetViewEditMode()).ToString();
            var listView = view as ListView;

            if (listView != null) {
                if (listView.CollectionSource is LookupEditPropertyCollectionSource) {
                    result += '$' + typeof(LookupEditPropertyCollectionSource).Name;
                    result += "_" + ((LookupEditPropertyCollectionSource)(listView.CollectionSource)).DataSourcePropertyIsNullMode;
                } else if (listView.CollectionSource is PropertyCollectionSource) {
                    result += '$' + typeof(PropertyCollectionSource).Name;
                }
            }
            return result;
        }
    }
    public class MobileDeleteObjectsViewController : DeleteObjectsViewController {
        public MobileDeleteObjectsViewController() {
            // Deletions are committed right away.
            AutoCommit = true;
        }

        private void MobileDeleteObjectsViewController_ViewEditModeChanged(object sender, EventArgs e) {
            UpdateActionState();
        }
        protected override void OnActivated() {
            base.OnActivated();
            // Subscribed here and removed in OnDeactivated, so switching the detail view's mode
            // re-runs UpdateActionState.
            if (View is DetailView) {
                ((DetailView)View).ViewEditModeChanged += this.MobileDeleteObjectsViewController_ViewEditModeChanged;
            }
        }
        protected override void OnDeactivated() {
            base.OnDeactivated();
            if (View is DetailView) {
                ((DetailView)View).ViewEditModeChanged -= this.MobileDeleteObjectsViewController_ViewEditModeChanged;
            }
        }
        protected override void UpdateActionState() {
            base.UpdateActionState();
            // Under the ViewModeOnly key, Delete is inactive while a detail view is in Edit mode;
            // list views always pass this check.
            DeleteAction.Active["ViewModeOnly"] = (View.GetViewEditMode() == ViewEditMode.View);
        }
    }
}
