using DevExpress.ExpressApp.SystemModule;
using System;
using DevExpress.ExpressApp.Editors;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public static class ViewExtensions {
        public static ViewEditMode GetViewEditMode(this View view) {
            var realSender = ViewEditMode.View;

            if (view is DetailView) {
                realSender = ((DetailView)view).ViewEditMode;
            }
            return realSender;
        }
        public static string CreateViewShortcut(this View view) {
            var result = new WindowShortcut(view.Id, view.GetViewEditMode()).ToString();
            var lview = view as ListView;

            if (lview != null) {
                if (lview.CollectionSource is LookupEditPropertyCollectionSource) {
                    result += '$' + typeof(LookupEditPropertyCollectionSource).Name;
                    result += "_" + ((LookupEditPropertyCollectionSource)(lview.CollectionSource)).DataSourcePropertyIsNullMode;
                } else if (lview.CollectionSource is PropertyCollectionSource) {
                    result += '$' + typeof(PropertyCollectionSource).Name;
                }
            }
            return result;
        }
    }
    public class MobileDeleteObjectsViewController : DeleteObjectsViewController {
        public MobileDeleteObjectsViewController() {
            AutoCommit = true;
        }

        private void MobileDeleteObjectsViewController_ViewEditModeChanged(object sender, EventArgs e) {
            UpdateActionState();
        }
        protected override void OnActivated() {
            base.OnActivated();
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
            DeleteAction.Active["ViewModeOnly"] = (View.GetViewEditMode() == ViewEditMode.View);
        }
    }
}
