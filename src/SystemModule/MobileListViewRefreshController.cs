/*
 * Marks the client view model as modified whenever the view's object space commits or starts
 * refreshing. Each event sets the IsModified property to true. The handlers are attached on
 * activation and detached on deactivation, so only an active view's object space updates the flag.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp.Actions;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Editors;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Layout;
using DevExpress.ExpressApp.Mobile.Templates.ActionContainers;
using DevExpress.ExpressApp.Editors.Helpers;
using DevExpress.ExpressApp.Mobile.MobileModel;
using System.Web;
using System.Web.UI;
using DevExpress.Persistent.Validation;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public class MobileListViewRefreshController : ViewController {

        public MobileListViewRefreshController() {
        }

        /// <summary>
        /// Fires before the refresh runs. The cancel argument is left untouched, so the refresh is
        /// never cancelled here.
        /// </summary>
        private void ObjectSpace_Refreshing(object sender, System.ComponentModel.CancelEventArgs e) {
            SetModified();
        }

        private void ObjectSpace_Committed(object sender, System.EventArgs e) {
            SetModified();
        }

        /// <summary>
        /// Casts the frame to MobileWindow. Registering IsModified before updating it ensures the
        /// property exists on the view model.
        /// </summary>
        private void SetModified() {
            ViewModelManager viewModel = ((MobileWindow)Frame).ViewModelManager;
            ModelProperty isModifiedProperty = viewModel.RegisterProperty("IsModified");
            viewModel.UpdatePropertyValue(isModifiedProperty.Name, true);
        }

        protected override void OnActivated() {
            base.OnActivated();       
            // Without an object space there is nothing to listen to, so no handlers are attached.
            // The same check guards their removal in OnDeactivated.
            if(ObjectSpace != null) {
                ObjectSpace.Committed += new EventHandler(ObjectSpace_Committed);
                ObjectSpace.Refreshing += new EventHandler<CancelEventArgs>(ObjectSpace_Refreshing);
            }
        }

        protected override void OnDeactivated() {
            base.OnDeactivated();
            if(ObjectSpace != null) {
                ObjectSpace.Committed -= new EventHandler(ObjectSpace_Committed);
                ObjectSpace.Refreshing -= new EventHandler<CancelEventArgs>(ObjectSpace_Refreshing);
            }
        }
    }
}
