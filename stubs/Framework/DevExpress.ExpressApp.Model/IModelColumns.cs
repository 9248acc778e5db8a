// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelColumns, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelColumns : IEnumerable<IModelColumn> {
		IList<IModelColumn> GetVisibleColumns();
	}
}
