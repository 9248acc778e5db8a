// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelCompositeView, a view of view items laid out.
namespace DevExpress.ExpressApp.Model {
	public interface IModelCompositeView : IModelNode {
		IModelViewItems Items { get; }
		IModelViewLayout Layout { get; }
	}
}
