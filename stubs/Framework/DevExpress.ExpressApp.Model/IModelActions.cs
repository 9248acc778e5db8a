// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelActions, the action nodes by action id.
namespace DevExpress.ExpressApp.Model {
	public interface IModelActions : IModelNode, IModelList<IModelAction> {
		IModelAction this[string id] { get; }
	}
}
