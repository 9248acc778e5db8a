// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelNode, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public class ModelNode {
		public ModelNode Parent { get; set; }
		public T AddNode<T>(string id) { throw new NotImplementedException(); }
	}
}
