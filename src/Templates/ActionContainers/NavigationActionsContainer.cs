/*
 * Builds the client navigation menu from registered actions. Each active simple action becomes one
 * command. Single-choice navigation actions expand into one command per item in the default group,
 * or in every group when the application shows all groups as a flat list. Item captions are
 * localized through this container's event. The menu's default view follows the action's selected
 * item, or the first command when nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Design;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Templates;
using DevExpress.Persistent.Base;
using MobileModel = DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
    public class NavigationActionsContainer : IActionContainer, ISupportUpdate, ISupportLocalizationCustomization {
        /// <summary>
        /// Kept in registration order, which is the order menu commands are created in.
        /// </summary>
        private List<ActionBase> actions = new List<ActionBase>();

        public string ContainerId { get; set; }
        public NavigationActionsContainer(string containerId) {
            this.ContainerId = containerId;
        }

        public void Register(ActionBase action) {
            actions.Add(action);
        }
        public ReadOnlyCollection<ActionBase> Actions {
            get { return actions.AsReadOnly(); }
            // Replaces the list with a copy, so later Register calls do not change the passed
            // collection.
            set { actions = new List<ActionBase>(value); }
        }

        /// <summary>
        /// Update batching, like Dispose, does nothing here.
        /// </summary>
        public void BeginUpdate() {
        }

        public void EndUpdate() {
        }

        public void Dispose() {
        }

        public MobileModel.Navigation CreateControls() {
            MobileModel.Navigation result = new MobileModel.Navigation()
            {
                Title = "Menu"
            };
            foreach(ActionBase action in actions) {
#pragma warning disable CS0618
                // Reads Active directly and suppresses the warning the compiler raises for doing
                // so.
                if(action.Active) {
#pragma warning restore CS0618
                    if(action is SimpleAction) {
                        LocalizeActionPropertyEventArgs captionArgs = new LocalizeActionPropertyEventArgs("Caption", action.Caption, action);
                        OnCustomizeLocalization(captionArgs);
                        MobileModel.Command command = new MobileModel.Command() {
                            Id = action.Id + "Navigation",
                            Icon = ImageHelper.GetImageBase64(action.ImageName),
                            Title = captionArgs.LocalizedValue,
                            OnExecute = ((MobileApplication)action.Controller.Application).FunctionsManager.GetPredefinedMethod(action, null)
                        };
                        result.Items.Add(command);
                        action.RaiseCustomizeControl(command);
                    }
                    else if(action is SingleChoiceAction) {
                        SingleChoiceAction singleChoiceAction = (SingleChoiceAction)action;
                        MobileApplication app = (MobileApplication)action.Application;
                        foreach(ChoiceActionItem groupItem in singleChoiceAction.Items) {
                            // Only items in the default group are listed unless the application
                            // flattens all groups. Groups that fail both tests are skipped.
                            bool isDefaultGroup = groupItem.Id == NavigationItemAttribute.DefaultGroupName;
                            if(isDefaultGroup || app.ShowAllNavigationGroupsAsFlatList) {
                                foreach(ChoiceActionItem item in groupItem.Items) {
                                    // A null Data marks a nested group rather than a view, so it
                                    // is logged and skipped. A non-null Data is cast to
                                    // ViewShortcut below.
                                    if(item.Data == null) {
                                        Tracing.Tracer.LogError("Creating a navigation item {0} failed. Navigation groups are not supported.", item.Id);
                                        continue;
                                    }
                                    ViewShortcut shortcut = (ViewShortcut)item.Data;
                                    string windowId = null;
                                    // A client window is created only while the client application
                                    // is being built. Otherwise windowId stays null.
                                    if(app.ClientApplicationCreating) {
                                        DevExpress.ExpressApp.Model.IModelView modelView = app.Model.Views[shortcut.ViewId];
                                        windowId = app.WindowManager.CreateWindow(modelView, ViewEditMode.View);
                                    }
                                    NavigationItemGlobalModelExtender extender = new NavigationItemGlobalModelExtender(item, windowId, app, singleChoiceAction);
                                    extender.CustomizeLocalizedValue += new EventHandler<LocalizeValueEventArgs>(extender_CustomizeLocalization);
                                    MobileModel.Command command = extender.CreateCommand();
                                    // Items outside the default group get the group caption
                                    // prefixed, for example group "Sales" and item "Orders" give
                                    // "Sales - Orders".
                                    if(!isDefaultGroup) {
                                        command.Title = string.Format("{0} - {1}", groupItem.Caption, command.Title);
                                    }
                                    result.Items.Add(command);
                                    // When an item is selected, the window of the matching item
                                    // becomes the default view.
                                    if(singleChoiceAction.SelectedItem != null) {
                                        if(shortcut.ViewId == ((ViewShortcut)singleChoiceAction.SelectedItem.Data).ViewId) {
                                            result.DefaultView = windowId;
                                        }
                                    }
                                    else {
                                        // With no selection, the first command's Id becomes the
                                        // default view once and is not overwritten by later items.
                                        if(result.DefaultView == null && result.Items.Count > 0) {
                                            result.DefaultView = result.Items[0].Id;
                                        }
                                    }
                                }
                            }
                        }
                        action.RaiseCustomizeControl(result);
                    }
                }
            }
            return result;
        }

        private void extender_CustomizeLocalization(object sender, LocalizeValueEventArgs e) {
            OnCustomizeLocalization(e);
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
