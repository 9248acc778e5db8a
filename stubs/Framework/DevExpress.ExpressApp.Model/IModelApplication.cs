// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelApplication, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelApplication {
		string Title { get; }
		string Logo { get; }
		IModelViews Views { get; }
		IModelBOModel BOModel { get; }
		IModelViewItemsApplication ViewItems { get; }
	}
}
