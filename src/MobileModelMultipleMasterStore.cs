/*
 * Keeps the model master-store dictionary in a value manager slot named StoreName instead of a
 * field, creating it lazily when first read and clearing it on request.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Mobile {
    public class MobileModelMultipleMasterStore : DevExpress.ExpressApp.Model.Core.ModelMultipleMasterStore {
        private const string StoreName = "MobileModelMultipleMasterStore";
        /// <summary>
        /// Sets the slot to null instead of clearing the dictionary. The next read of MasterStore
        /// then creates a new, empty dictionary, while references to the old one are unaffected.
        /// </summary>
        public static void RemoveMasterStore() {
            IValueManager<Dictionary<ModelNode, ModelMultipleMasterStoreItem>> valueManager 
                = ValueManager.GetValueManager<Dictionary<ModelNode, ModelMultipleMasterStoreItem>>(StoreName);
            valueManager.Value = null;
        }
        /// <summary>
        /// Every read fetches the value manager again and returns whatever dictionary is stored
        /// there. A missing one is created and stored, so later reads return the same instance
        /// until RemoveMasterStore is called.
        /// </summary>
        protected override Dictionary<ModelNode, ModelMultipleMasterStoreItem> MasterStore {
            get {
                IValueManager<Dictionary<ModelNode, ModelMultipleMasterStoreItem>> valueManager 
                    = ValueManager.GetValueManager<Dictionary<ModelNode, ModelMultipleMasterStoreItem>>(StoreName);
                Dictionary<ModelNode, ModelMultipleMasterStoreItem> result =
                    valueManager.Value;
                if (result == null) {
                    result = new Dictionary<ModelNode, ModelMultipleMasterStoreItem>();
                    valueManager.Value = result;
                }
                return result;
            }
        }
    }
}
