// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelNode, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelNode {
		T GetValue<T>(string name);
		void SetValue<T>(string name, T value);
		T AddNode<T>(string id);
		IModelApplication Application { get; }
	}
}
