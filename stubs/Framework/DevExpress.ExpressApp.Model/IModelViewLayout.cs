// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViewLayout, the layout of a composite view.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViewLayout : IModelNode, IModelList<IModelViewLayoutElement> {
	}
}
