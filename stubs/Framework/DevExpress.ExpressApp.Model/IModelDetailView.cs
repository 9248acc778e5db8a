// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelDetailView, a detail view (items and layout).
namespace DevExpress.ExpressApp.Model {
	public interface IModelDetailView : IModelObjectView, IModelCompositeView {
	}
}
