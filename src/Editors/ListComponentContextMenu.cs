/*
 * Context menu template for a mobile list component that only wires item clicks. CreateActionItems
 * remembers the action containers. A later CreateControls call turns the ListViewShowObject action
 * into the list's OnItemClick method through the application's FunctionsManager, so Application
 * must be set before that call.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Editors.Components;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Templates;

namespace DevExpress.ExpressApp.Mobile.Editors {
    public class ListComponentContextMenu : IContextMenuTemplate {
        public event EventHandler<BoundItemCreatingEventArgs> BoundItemCreating;
        private MobileApplication application;
        private ICollection<IActionContainer> contextContainers;
        public void CreateActionItems(IFrameTemplate parent, ListView context, ICollection<IActionContainer> contextContainers) {
            this.contextContainers = contextContainers;
        }
        public void CreateControls(List listComponent) {
            if(contextContainers != null) {
                foreach (var actionContainer in contextContainers) {
                    foreach(ActionBase action in actionContainer.Actions) {
                        // Other actions are ignored; if several containers hold this action, the
                        // last match sets the handler.
                        if (action.Id == "ListViewShowObject") {
                            listComponent.OnItemClick = application.FunctionsManager.GetPredefinedMethod(action, null);
                        }
                    }
                }
            }
        }
        public void Dispose() {
        }
        public MobileApplication Application {
            get { return application; }
            set { application = value; }
        }
    }
}
