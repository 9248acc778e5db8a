// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.IModelNodesGeneratorUpdater, changes what a nodes generator made.
namespace DevExpress.ExpressApp.Model.Core {
	public interface IModelNodesGeneratorUpdater {
		Type GeneratorType { get; }
		void UpdateNode(ModelNode node);
	}
}
