// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViewItems, the items of a composite view by id.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViewItems : IModelNode, IModelList<IModelViewItem> {
		IModelViewItem this[string id] { get; }
	}
}
