// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelMultipleMasterStore, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public abstract class ModelMultipleMasterStore {
		public static ModelMultipleMasterStore Instance { get; set; }
		protected abstract Dictionary<ModelNode, ModelMultipleMasterStoreItem> MasterStore { get; }
		protected ModelMultipleMasterStore() { }
	}
}
