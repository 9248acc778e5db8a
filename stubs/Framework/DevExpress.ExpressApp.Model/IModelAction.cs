// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelAction, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelAction : IModelNode {
	}
}
