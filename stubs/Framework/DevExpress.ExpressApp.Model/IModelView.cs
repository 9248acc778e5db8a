// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelView, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelView : IModelNode {
		string Id { get; }
	}
}
