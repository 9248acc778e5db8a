// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelCompositeView, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelCompositeView {
		IModelViewItems Items { get; }
	}
}
