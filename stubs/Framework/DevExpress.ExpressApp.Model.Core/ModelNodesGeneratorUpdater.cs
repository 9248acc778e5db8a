// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelNodesGeneratorUpdater, an updater of the nodes generator T.
namespace DevExpress.ExpressApp.Model.Core {
	public abstract class ModelNodesGeneratorUpdater<T> : IModelNodesGeneratorUpdater where T : ModelNodesGeneratorBase {
		public Type GeneratorType { get { return typeof(T); } }
		public abstract void UpdateNode(ModelNode node);
		protected ModelNodesGeneratorUpdater() { }
	}
}
