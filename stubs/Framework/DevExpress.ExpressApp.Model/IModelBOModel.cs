// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelBOModel, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelBOModel {
		IModelClass GetClass(Type type);
	}
}
