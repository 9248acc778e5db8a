// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelNodesGeneratorBase, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public abstract class ModelNodesGeneratorBase {
		protected abstract void GenerateNodesCore(ModelNode node);
		protected ModelNodesGeneratorBase() { }
	}
}
