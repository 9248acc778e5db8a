// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViewItem : IModelNode {
		string Id { get; }
	}
}
