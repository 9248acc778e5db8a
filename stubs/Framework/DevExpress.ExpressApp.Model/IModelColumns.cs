// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelColumns, the columns of a list view (filled by ModelListViewColumnsNodesGenerator).
namespace DevExpress.ExpressApp.Model {
	[ModelNodesGenerator(typeof(ModelListViewColumnsNodesGenerator))]
	public interface IModelColumns : IModelNode, IModelList<IModelColumn> {
		IModelColumn this[string id] { get; }
		IList<IModelColumn> GetVisibleColumns();
	}
}
