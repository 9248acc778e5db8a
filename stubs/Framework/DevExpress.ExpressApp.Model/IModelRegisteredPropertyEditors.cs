// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelRegisteredPropertyEditors, the property editors registered per member type (id = the type's full name).
namespace DevExpress.ExpressApp.Model {
	public interface IModelRegisteredPropertyEditors : IModelNode, IModelList<IModelRegisteredPropertyEditor> {
		IModelRegisteredPropertyEditor this[string id] { get; }
	}
}
