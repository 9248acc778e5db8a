// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViews, the views by id.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViews : IModelNode, IModelList<IModelView> {
		IModelView this[string id] { get; }
	}
}
