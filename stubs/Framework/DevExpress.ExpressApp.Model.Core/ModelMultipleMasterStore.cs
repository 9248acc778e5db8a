// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelMultipleMasterStore, the per-master value layers of a shared model.
namespace DevExpress.ExpressApp.Model.Core {
	public abstract class ModelMultipleMasterStore {
		public static ModelMultipleMasterStore Instance { get; set; }
		protected abstract Dictionary<ModelNode, ModelMultipleMasterStoreItem> MasterStore { get; }
		protected ModelMultipleMasterStore() { }
		internal ModelMultipleMasterStoreItem GetItem(ModelNode node) {
			Dictionary<ModelNode, ModelMultipleMasterStoreItem> store = MasterStore;
			lock(store) {
				if(!store.TryGetValue(node, out ModelMultipleMasterStoreItem item)) {
					item = new ModelMultipleMasterStoreItem();
					store.Add(node, item);
				}
				return item;
			}
		}
	}
}
