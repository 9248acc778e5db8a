// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelListView, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelListView : IModelObjectView {
		IModelColumns Columns { get; }
		IEnumerable<IModelSortProperty> Sorting { get; }
		IModelDetailView DetailView { get; }
		CollectionSourceDataAccessMode DataAccessMode { get; }
	}
}
