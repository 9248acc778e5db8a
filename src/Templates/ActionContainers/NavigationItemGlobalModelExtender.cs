/*
 * Turns one navigation item into a client Command bound to the application's global model. The
 * command's visibility is bound to a per-item global property named from the item id plus _Active.
 * Each ItemsChanged event of the owning action pushes the item's Active and Enabled state into
 * that property. The caption passes through the CustomizeLocalizedValue event before use. When the
 * item holds a ViewShortcut, the command either runs the action's predefined method for the item
 * or navigates to windowId with the shortcut's object key.
 */
using System;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.MobileModel;
using System.Drawing;
using DevExpress.ExpressApp.Layout;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Mobile.Localization;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
    #region NavigationItemGlobalModelExtender
    public class NavigationItemGlobalModelExtender : ISupportLocalizationCustomization {
        private ChoiceActionItem actionItem;
        private string windowId;
        private MobileApplication application;
        private SingleChoiceAction action;
        private string activePropertyName;
        public NavigationItemGlobalModelExtender(ChoiceActionItem actionItem, string windowId,
                                                MobileApplication application, SingleChoiceAction action) {
            this.actionItem = actionItem;
            this.activePropertyName = actionItem.Id.ToClientIdentifier() + "_Active";
            this.windowId = windowId;
            this.application = application;
            this.action = action;
            // Subscribing here lets the bound visibility follow later changes to the action's
            // items.
            action.ItemsChanged += Action_ItemsChanged;
        }
        private void Action_ItemsChanged(object sender, ItemsChangedEventArgs e) {
            // The item is visible only when both Active and Enabled are true; the & operator
            // evaluates both.
            application.GlobalModelManager.UpdatePropertyValue(activePropertyName, (bool)actionItem.Active & (bool)actionItem.Enabled);
        }
        public Command CreateCommand() {
            var propEventArgs = new LocalizeChoiceActionItemPropertyEventArgs("Caption", actionItem.Caption, action, actionItem);
            OnCustomizeLocalization(propEventArgs);
            var result = new Command();
            result.Id = windowId;
            result.Icon = ImageHelper.GetImageBase64(actionItem.ImageName);
            result.Title = propEventArgs.LocalizedValue;
            // The property is registered before BindToModel binds the Visible expression to it.
            application.GlobalModelManager.RegisterProperty(activePropertyName);
            result.Visible = "=" + application.GlobalModelManager.BindToModel(activePropertyName, (bool)actionItem.Active & (bool)actionItem.Enabled);
            var shortcut = actionItem.Data as ViewShortcut;
            if (shortcut != null) {
                // A shortcut missing either the class name or the object key runs the action for
                // this item, identified by its id path.
                if ((String.IsNullOrEmpty(shortcut.ObjectClassName) || String.IsNullOrEmpty(shortcut.ObjectKey))) {
                    result.OnExecute = application.FunctionsManager.GetPredefinedMethod(action, "{ idPath: '" + actionItem.GetIdPath() + "' }");
                } else {
                    // Otherwise navigation opens windowId on one object. The key member name of
                    // the shortcut's class is mapped to a global property that is initialized with
                    // the shortcut's ObjectKey.
                    var keyName = XafTypesInfo.Instance.FindTypeInfo(shortcut.ObjectClassName).KeyMember.Name;
                    var prop = application.GlobalModelManager.RegisterProperty(actionItem.Id.ToClientIdentifier() + "_ObjectKey");
                    result.OnExecute =
                    FunctionsManager.GetMethodFromJScript(
                    String.Format(@"$functions.navigateToView('{0}', {{ 
                                            CurrentObjectEdit: {{ {1}: {2} }}
                                        }});", windowId, keyName,
                    application.GlobalModelManager.BindToModel(prop.Name, shortcut.ObjectKey)));
                }
            }
            return result;
        }

        #region ISupportLocalizationCustomization Members
        private event EventHandler<LocalizeValueEventArgs> customizeLocalizedValue;
        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue {
            add { customizeLocalizedValue += value; }
            remove { customizeLocalizedValue -= value; }
        }
        /// <summary>
        /// Handlers may replace LocalizedValue; with no handlers the caption stays as given.
        /// </summary>
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
            EventHandler<LocalizeValueEventArgs> handler = customizeLocalizedValue;
            if (handler != null) {
                handler(this, args);
            }
        }
        #endregion
    }
    #endregion
}
