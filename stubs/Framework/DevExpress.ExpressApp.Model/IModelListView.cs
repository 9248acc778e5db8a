// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelListView, a list view (columns, sorting, its detail view).
namespace DevExpress.ExpressApp.Model {
	public interface IModelListView : IModelObjectView {
		IModelColumns Columns { get; }
		IEnumerable<IModelSortProperty> Sorting { get; }
		IModelDetailView DetailView { get; set; }
		CollectionSourceDataAccessMode DataAccessMode { get; set; }
		// Filters the list view's objects (criteria text).
		string Criteria { get; set; }
	}
}
