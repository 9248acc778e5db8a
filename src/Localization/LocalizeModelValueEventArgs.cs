using DevExpress.ExpressApp.Model.Core;

namespace DevExpress.ExpressApp.Mobile.Localization {
    /// <summary>
    /// Provides access to the model node that is being localized, as well as to the string that is about to be localized
    /// and to the localization result.
    /// </summary>
    public class LocalizeModelValueEventArgs : LocalizeValueEventArgs {
        private ModelNode node;
        /// <summary>
        /// Initializes a new instance of the LocalizeModelValueEventArgs class with the specified values.
        /// </summary>
        /// <param name="localizedPropertyName">A string that specifies the name of the localized property.</param>
        /// <param name="defaultValue">A string that specifies the value to localize.</param>
        /// <param name="node">A ModelNode object that specifies the node being localized.</param>
        public LocalizeModelValueEventArgs(string localizedPropertyName, string defaultValue, ModelNode node)
            : base(localizedPropertyName, defaultValue) {
            this.node = node;
        }
        /// <summary>
        /// Gets the node that is about to be localized.
        /// </summary>
        /// <value>A ModelNode object that specifies the node being localized.</value>
        public ModelNode Node {
            get { return node; }
        }
    }
    /// <summary>
    /// Provides access to the node path and name, as well as to the string that is about to be localized
    /// and to the localization result.
    /// </summary>
    public class LocalizeModelValueByPathEventArgs : LocalizeValueEventArgs {
        private string groupPath;
        private string itemName;
        /// <summary>
        /// Initializes a new instance of the LocalizeModelValueByPathEventArgs class with the specified values.
        /// </summary>
        /// <param name="groupPath">A string that specifies the path of the model node that needs to be localized.</param>
        /// <param name="itemName">The name of the model node that needs to be localized.</param>
        /// <param name="localizedPropertyName">A string that specifies the name of the localized property.</param>
        /// <param name="localizedValue">A string that specifies the value to localize.</param>
        public LocalizeModelValueByPathEventArgs(string groupPath, string itemName, string localizedPropertyName, string localizedValue)
            : base(localizedPropertyName, localizedValue) {
            this.groupPath = groupPath;
            this.itemName = itemName;
        }
        /// <summary>
        /// Gets the path of the model node that is being localized.
        /// </summary>
        /// <value>A string that specifies the path of the model node that is being localized</value>
        public string GroupPath {
            get { return groupPath; }
        }
        /// <summary>
        /// Gets the model node name that is being localized.
        /// </summary>
        /// <value>A string that specifies the name of the model node that is being localized</value>
        public string ItemName {
            get { return itemName; }
        }
    }
}
