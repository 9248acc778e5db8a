// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelMultipleMasterStoreItem, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public class ModelMultipleMasterStoreItem {
	}
}
