// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelDetailView, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelDetailView : IModelObjectView {
	}
}
