/*
 * Base class for mobile action items; it keeps the component factory that builds their client
 * controls. Caption, image, shortcut and tooltip changes from the action are ignored, because the
 * client model is built once when the control is created.
 */
using System;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
    public abstract class MobileActionBaseItem : ActionBaseItem {
        /// <summary>
        /// Shared with derived items, which use it to create components and query whether the
        /// action is active.
        /// </summary>
        protected ActionComponentFactory factory;
        public MobileActionBaseItem(ActionComponentFactory factory, ActionBase action)
            : base(action) {
            this.factory = factory;
        }
        protected override void SetCaption(string caption) {
        }
        protected override void SetConfirmationMessage(string message) {
            // The message argument is not passed on. Only the factory is called for the action's
            // execute logic, with a null second argument.
            factory.GetExecuteLogic(Action, null);
        }
        protected override void SetImage(ImageInfo imageInfo) {
        }
        protected override void SetShortcut(string shortcutString) {
        }
        protected override void SetToolTip(string toolTip) {
        }
    }
}
