// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelOptions, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelOptions {
	}
}
