// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViewLayoutElement, an element of a view layout.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViewLayoutElement : IModelNode {
		string Id { get; }
		double RelativeSize { get; set; }
	}
}
