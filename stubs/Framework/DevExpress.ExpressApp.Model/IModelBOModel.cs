// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelBOModel, the business classes of the model.
namespace DevExpress.ExpressApp.Model {
	public interface IModelBOModel : IModelNode, IModelList<IModelClass> {
		IModelClass this[string id] { get; }
		IModelClass GetClass(Type type);
	}
}
