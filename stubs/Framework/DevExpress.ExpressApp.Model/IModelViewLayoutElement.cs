// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViewLayoutElement, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViewLayoutElement : IModelNode {
		string Id { get; }
		double RelativeSize { get; }
	}
}
