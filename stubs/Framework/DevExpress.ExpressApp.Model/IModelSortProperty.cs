// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelSortProperty, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelSortProperty {
		string PropertyName { get; }
		SortingDirection Direction { get; }
	}
}
