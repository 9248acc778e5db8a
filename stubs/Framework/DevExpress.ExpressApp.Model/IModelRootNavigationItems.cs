// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelRootNavigationItems, the navigation items and the startup item.
namespace DevExpress.ExpressApp.Model {
	public interface IModelRootNavigationItems : IModelNode {
		IModelNavigationItems Items { get; }
		IModelNavigationItem StartupNavigationItem { get; set; }
	}
}
