using DevExpress.ExpressApp.Actions;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Mobile.Localization {
    /// <summary>
    /// Provides access to the string that is about to be localized and to the localization result.
    /// </summary>
    public class LocalizeValueEventArgs : HandledEventArgs {
        private string localizedPropertyName;
        private string localizedValue;
        /// <summary>
        /// Initializes a new instance of the LocalizeValueEventArgs class with the specified values.
        /// </summary>
        /// <param name="localizedPropertyName">A string that specifies the name of the localized property.</param>
        /// <param name="localizedValue">A string that specifies the value to localize.</param>
        protected internal LocalizeValueEventArgs(string localizedPropertyName, string localizedValue) {
            this.localizedPropertyName = localizedPropertyName;
            this.localizedValue = localizedValue;
        }
        /// <summary>
        /// Gets the name of a property that is about to be localized.
        /// </summary>
        /// <value>The name of a localized property.</value>
        public string LocalizedPropertyName {
            get { return localizedPropertyName; }
        }
        /// <summary>
        /// Gets and sets the localization result.
        /// </summary>
        /// <value>A string that specifies the localization result.</value>
        public string LocalizedValue {
            get { return localizedValue; }
            set { localizedValue = value; }
        }
    }
}
