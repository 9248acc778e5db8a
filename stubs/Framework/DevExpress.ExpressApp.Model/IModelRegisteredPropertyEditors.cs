// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelRegisteredPropertyEditors, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelRegisteredPropertyEditors {
		IModelRegisteredPropertyEditor this[string id] { get; }
	}
}
