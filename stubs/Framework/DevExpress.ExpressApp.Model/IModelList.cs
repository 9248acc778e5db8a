// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelList, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelList<T> : IEnumerable<T> {
	}
}
