// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelObjectView, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelObjectView : IModelView {
		IModelClass ModelClass { get; }
	}
}
