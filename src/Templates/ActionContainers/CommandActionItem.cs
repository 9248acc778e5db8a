/*
 * Turns one action into a client toolbar command plus the components it needs. The factory builds
 * the action's component; any component that is not a button is listed separately and replaced by
 * a button. That button's click handler becomes the command's execute handler. While the factory
 * works, its localization requests are re-raised through this item's own CustomizeLocalizedValue
 * event. Callers must call CreateControl before anything can change Enabled or Visible, because
 * those setters write to the command it creates.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Localization;
using MobileModel = DevExpress.ExpressApp.Mobile.MobileModel;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
    public class CommandActionItem : MobileActionBaseItem, ISupportLocalizationCustomization {
        /// <summary>
        /// Assigned only in CreateControl. SetEnabled and SetVisible dereference it, so
        /// SynchronizeWithAction is called only after it is set.
        /// </summary>
        private MobileModel.Command command;
        public CommandActionItem(ActionComponentFactory factory, ActionBase action)
            : base(factory, action) {
        }
        private void factory_CustomizeLocalization(object sender, LocalizeValueEventArgs e) {
            OnCustomizeLocalization(e);
        }
        #region abstract Impl
        /// <summary>
        /// Both enabled and visible state map to the command's Visible flag. The value comes from
        /// factory.GetActionActive, not from the passed argument.
        /// </summary>
        protected override void SetEnabled(bool enabled) {
            command.Visible = factory.GetActionActive(Action);
        }
        protected override void SetVisible(bool visible) {
            command.Visible = factory.GetActionActive(Action);
        }
        #endregion
        private MobileModel.Command CreateCommand(ActionBase action) {
            // Actions with no image show their text on phones. Actions with an image get "inMenu",
            // so on phones the text appears only in the overflow menu.
            object showText = string.IsNullOrEmpty(action.ImageName) ? true : (object)"inMenu";
            LocalizeActionPropertyEventArgs captionArgs = new LocalizeActionPropertyEventArgs("Caption", action.Caption, action);
            OnCustomizeLocalization(captionArgs);
            MobileModel.Command result = new MobileModel.Command() {
                Id = action.Id,
                Title = captionArgs.LocalizedValue,
                ShowIcon = new Dictionary<string, bool>() { { "desktop", true }, { "phone", true }, {"tablet", true } },
                ShowText = new Dictionary<string, object>() { { "desktop", true }, { "phone", showText }, { "tablet", true } },
                LocateInMenu = "auto",
                Icon = ImageHelper.GetImageBase64(action.ImageName)
            };
            return result;
        }
        public MobileModel.Command CreateControl(out List<MobileModel.Component> components) {
            command = CreateCommand(Action);
            components = new List<MobileModel.Component>();

            // Subscribed only while the factory builds and wraps the component, so this item
            // forwards the factory's localization requests only for its own action.
            factory.CustomizeLocalizedValue += new EventHandler<LocalizeValueEventArgs>(factory_CustomizeLocalization);
            MobileModel.Component[] additionalComponents;
            MobileModel.Component control = factory.CreateComponent(Action, out additionalComponents);
            control.Style["width"] = "100%";
            control.Style["margin"] = "0px 10px 10px 10px";

            // A non-button control is kept as a separate component, and the factory replaces it
            // with a button. The cast below relies on control always being a Button at that point.
            if(!(control is MobileModel.Button)) {
                components.Add(control);
                control = factory.HideBehindButton(Action, control);
            }            
            if(additionalComponents != null) {
                components.AddRange(additionalComponents);
            }            
            factory.CustomizeLocalizedValue -= new EventHandler<LocalizeValueEventArgs>(factory_CustomizeLocalization);
                        
            command.OnExecute = ((MobileModel.Button)control).OnClick;

            SynchronizeWithAction();
            // Subscribers receive the command first, followed by every created component.
            List<object> controls = new List<object>(components);
            controls.Insert(0, command);
            Action.RaiseCustomizeControl(controls);

            return command;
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
