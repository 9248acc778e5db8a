/*
 * Action container that turns its actions into client toolbar commands assigned to a given mobile
 * container. Actions whose controller is inactive are skipped. Each remaining action goes through
 * a CommandActionItem. Its command is added to the caller's command list and its extra components
 * are returned. Localization requests from every item are re-raised through this container's own
 * event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Templates.ActionContainers;
using MobileModel = DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Localization;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
    /// <summary>
    /// Hidden from designers and code completion.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class MobileSimpleActionContainer : SimpleActionContainer, IMobileActionContainerControlsCreator, ISupportLocalizationCustomization {
        /// <summary>
        /// Client-side container name that every command created here is placed into, on desktop,
        /// phone and tablet alike.
        /// </summary>
        private string mobileContainerId;
        public MobileSimpleActionContainer(string containerId, string mobileContainerId)
            : base(containerId) {
            this.mobileContainerId = mobileContainerId;
        }
        #region CustomizeLocalizedValue
        private void actionItem_CustomizeLocalization(object sender, LocalizeValueEventArgs e) {
            OnCustomizeLocalization(e);
        }
        #endregion

        #region ISupportLocalizationCustomization Members

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
            if(CustomizeLocalizedValue != null) {
                CustomizeLocalizedValue(this, args);
            }
        }

        #endregion
        #region IMobileActionContainerControlsCreator members
        /// <summary>
        /// Fills the caller's commands list as a side effect and returns only the components. The
        /// viewModel argument is not used here.
        /// </summary>
        public List<MobileModel.Component> CreateControls(ViewModelManager viewModel, ActionComponentFactory actionComponentFactory,
            List<MobileModel.Command> commands) {
            List<MobileModel.Component> result = new List<MobileModel.Component>();
            foreach(DevExpress.ExpressApp.Actions.ActionBase action in Actions) {
                // Filters on the controller's Active state, not the action's own.
                if(action.Controller.Active) {
                    CommandActionItem actionItem = new CommandActionItem(actionComponentFactory, action);
                    // Subscribed before CreateControl so caption localization raised while
                    // building the command reaches this container's subscribers.
                    actionItem.CustomizeLocalizedValue += new EventHandler<LocalizeValueEventArgs>(actionItem_CustomizeLocalization);
                    List<MobileModel.Component> components;
                    MobileModel.Command command = actionItem.CreateControl(out components);
                    command.Container = new Dictionary<string, string>() { { "desktop", mobileContainerId }, { "phone", mobileContainerId }, { "tablet", mobileContainerId } };
                    result.AddRange(components);
                    commands.Add(command);
                }
            }
            return result;
        }
        #endregion
    }
}
