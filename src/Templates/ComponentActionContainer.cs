/*
 * Turns the container's actions into mobile UI components. CreateControls wraps each action whose
 * controller is active in a ComponentActionItem and builds its component with shared width and
 * margin styles. It stacks these components, together with any data-source components the items
 * return, into one full-width StackPanel. Localization requests raised by each item are forwarded
 * through the container's own CustomizeLocalizedValue event.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates.ActionContainers;
using DevExpress.ExpressApp.Templates.ActionContainers;

namespace DevExpress.ExpressApp.Mobile.Templates {
    public class ComponentActionContainer : SimpleActionContainer, ISupportLocalizationCustomization {
        /// <summary>
        /// Maps each action to its item from the latest CreateControls call; it is emptied at the
        /// start of each call and on dispose.
        /// </summary>
        private Dictionary<ActionBase, MobileActionBaseItem> actionItems;
        public ComponentActionContainer(string containerId) : base(containerId) {
            actionItems = new Dictionary<ActionBase, MobileActionBaseItem>();
        }

        private void actionItem_CustomizeLocalization(object sender, LocalizeValueEventArgs e) {
            OnCustomizeLocalization(e);
        }
        public Component CreateControls(ViewModelManager viewModel) {
            List<Component> items = new List<Component>();
            ActionComponentFactory factory = new ActionComponentFactory(viewModel);
            actionItems.Clear();
            foreach (ActionBase action in Actions) {
                // Actions of inactive controllers get no component at all, not a hidden one.
                if (action.Controller.Active) {
                    ComponentActionItem actionItem = new ComponentActionItem(factory, action);
                    actionItem.CustomizeLocalizedValue += new EventHandler<LocalizeValueEventArgs>(actionItem_CustomizeLocalization);
                    actionItems.Add(action, actionItem);

                    Component[] dataSources;
                    Component component = actionItem.CreateControl(out dataSources);
                    component.Style["width"] = "100%";
                    component.Style["margin"] = "0px 10px 10px 10px";
                    items.Add(component);
                    // Data-source components follow their action's component directly in the
                    // panel's list.
                    if (dataSources != null) {
                        items.AddRange(dataSources);
                    }
                }
            }
            StackPanel panel = new StackPanel() { Components = items, Style = new Dictionary<string, string>() { { "width", "100%" } } };
            return panel;
        }
        public override void Dispose() {
            base.Dispose();
            actionItems.Clear();
        }

        #region ISupportLocalizationCustomization Members

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
            if(CustomizeLocalizedValue != null) {
                CustomizeLocalizedValue(this, args);
            }
        }
        #endregion
    }
}
