// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelNodesGeneratorBase, fills a model node with generated child nodes.
namespace DevExpress.ExpressApp.Model.Core {
	public abstract class ModelNodesGeneratorBase {
		protected abstract void GenerateNodesCore(ModelNode node);
		protected ModelNodesGeneratorBase() { }
		internal void GenerateNodes(ModelNode node) {
			GenerateNodesCore(node);
		}
	}
}
