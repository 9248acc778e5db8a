// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelAction, the model of a controller's action.
namespace DevExpress.ExpressApp.Model {
	public interface IModelAction : IModelNode {
		string Id { get; }
	}
}
