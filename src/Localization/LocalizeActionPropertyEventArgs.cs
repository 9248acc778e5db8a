using System;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp.Mobile.Localization {
    /// <summary>
    /// Provides access to the string that is about to be localized, the localization result and to the Action object.
    /// </summary>
    public class LocalizeActionPropertyEventArgs : LocalizeValueEventArgs {
        private ActionBase action;
        /// <summary>
        /// Initializes a new instance of the LocalizeActionPropertyEventArgs class with the specified values.
        /// </summary>
        /// <param name="localizedPropertyName">A string that specifies the name of the localized property.</param>
        /// <param name="localizedValue">A string that specifies the value to localize.</param>
        /// <param name="action">An Action object that specifies a modified action.</param>
        public LocalizeActionPropertyEventArgs(string localizedPropertyName, string localizedValue, ActionBase action)
            : base(localizedPropertyName, localizedValue) {
            this.action = action;
        }
        /// <summary>
        /// Gets the Action object, whose property is about to be localized.
        /// </summary>
        /// <value>An Action object that is being localized.</value>
        public ActionBase Action {
            get { return action; }
        }
    }
    /// <summary>
    /// Provides access to the string that is about to be localized, the localization result and to the ActionItem object.
    /// </summary>
    public class LocalizeChoiceActionItemPropertyEventArgs : LocalizeActionPropertyEventArgs {
        private ChoiceActionItem actionItem;
        /// <summary>
        /// Initializes a new instance of the LocalizeChoiceActionItemPropertyEventArgs class with the specified values.
        /// </summary>
        /// <param name="localizedPropertyName">A string that specifies the name of the localized property.</param>
        /// <param name="localizedValue">A string that specifies the value to localize.</param>
        /// <param name="action">An Action object that owns the item.</param>
        /// <param name="actionItem">An ActionItem object that specifies a modified item action.</param>
        public LocalizeChoiceActionItemPropertyEventArgs(string localizedPropertyName, string localizedValue, ActionBase action, ChoiceActionItem actionItem)
            : base(localizedPropertyName, localizedValue, action) {
            this.actionItem = actionItem;
        }
        /// <summary>
        /// Gets the ActionItem object, whose property is about to be localized.
        /// </summary>
        /// <value>An ChoiceActionItem object that is being localized.</value>
        public ChoiceActionItem ActionItem {
            get { return actionItem; }
        }

    }
}
