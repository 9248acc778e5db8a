// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelNavigationItems, navigation items (a group's items or the root groups).
namespace DevExpress.ExpressApp.Model {
	public interface IModelNavigationItems : IModelNode, IModelList<IModelNavigationItem> {
		IModelNavigationItem this[string id] { get; }
	}
}
