// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelViewItemsApplication, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelViewItemsApplication {
		IModelRegisteredPropertyEditors PropertyEditors { get; }
	}
}
