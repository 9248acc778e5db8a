// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelMultipleMasterStoreItem, the values one master set on a node of a shared model.
namespace DevExpress.ExpressApp.Model.Core {
	public class ModelMultipleMasterStoreItem {
		internal IDictionary<string, object> Values { get; } = new Dictionary<string, object>();
	}
}
