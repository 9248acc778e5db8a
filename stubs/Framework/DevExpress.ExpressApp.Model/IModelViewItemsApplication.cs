// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViewItemsApplication, the application's view item settings.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViewItemsApplication : IModelNode {
		IModelRegisteredPropertyEditors PropertyEditors { get; }
	}
}
