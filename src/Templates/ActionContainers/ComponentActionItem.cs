/*
 * Creates the client component for one action through the shared factory. While the factory works,
 * it forwards the factory's localization requests through its own CustomizeLocalizedValue event.
 * The component is returned as is, without wrapping it in a command. Later visibility and enabled
 * changes are applied to that component.
 */
using System;
using DevExpress.ExpressApp.Actions;
using MobileModel = DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Localization;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
    public class ComponentActionItem : MobileActionBaseItem, ISupportLocalizationCustomization {
        /// <summary>
        /// Set by CreateControl; the setters below need it, so they must not run before it exists.
        /// </summary>
        private MobileModel.Component control;
        #region CustomizeLocalizedValue
        private void factory_CustomizeLocalization(object sender, LocalizeValueEventArgs e) {
            OnCustomizeLocalization(e);
        }
        #endregion
        public ComponentActionItem(ActionComponentFactory factory, ActionBase action)
            : base(factory, action) {
        }        
        #region abstract Impl
        /// <summary>
        /// Enabled and visible state both map to the component's Visible flag, read from
        /// factory.GetActionActive.
        /// </summary>
        protected override void SetEnabled(bool enabled) {
            control.Visible = factory.GetActionActive(Action);
        }
        protected override void SetVisible(bool visible) {
            control.Visible = factory.GetActionActive(Action);
        }
        #endregion
        public MobileModel.Component CreateControl(out MobileModel.Component[] additionalComponents) {
            // The handler is attached only for this call, so the factory's localization requests
            // are forwarded to this item's subscribers only while its own component is built.
            factory.CustomizeLocalizedValue += new EventHandler<LocalizeValueEventArgs>(factory_CustomizeLocalization);
            control = factory.CreateComponent(Action, out additionalComponents);
            factory.CustomizeLocalizedValue -= new EventHandler<LocalizeValueEventArgs>(factory_CustomizeLocalization);
            // Runs after control is assigned, because synchronizing calls SetEnabled and
            // SetVisible, which write to it.
            SynchronizeWithAction();
            Action.RaiseCustomizeControl(control);
            return control;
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
