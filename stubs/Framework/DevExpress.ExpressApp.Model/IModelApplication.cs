// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelApplication, the application model's root node.
namespace DevExpress.ExpressApp.Model {
	public interface IModelApplication : IModelNode {
		string Title { get; set; }
		string Logo { get; set; }
		IModelViews Views { get; }
		IModelBOModel BOModel { get; }
		IModelViewItemsApplication ViewItems { get; }
		IModelRootNavigationItems NavigationItems { get; }
		IModelActions Actions { get; }
		IModelOptions Options { get; }
	}
}
