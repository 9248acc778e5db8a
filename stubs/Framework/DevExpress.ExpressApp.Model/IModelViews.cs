// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViews, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViews : IEnumerable<IModelView> {
		IModelView this[string id] { get; }
	}
}
