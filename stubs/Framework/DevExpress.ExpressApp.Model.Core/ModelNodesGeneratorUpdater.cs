// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelNodesGeneratorUpdater, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public abstract class ModelNodesGeneratorUpdater<T> : IModelNodesGeneratorUpdater where T : ModelNodesGeneratorBase {
		public abstract void UpdateNode(ModelNode node);
		protected ModelNodesGeneratorUpdater() { }
	}
}
