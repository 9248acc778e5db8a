// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelNavigationItem, a navigation item (a group when it has items and no view).
namespace DevExpress.ExpressApp.Model {
	public interface IModelNavigationItem : IModelNode {
		string Id { get; }
		string Caption { get; set; }
		IModelView View { get; set; }
		IModelNavigationItems Items { get; }
	}
}
