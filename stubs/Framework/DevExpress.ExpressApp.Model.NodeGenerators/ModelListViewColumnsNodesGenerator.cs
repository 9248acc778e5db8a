// Stand-in for the application framework: DevExpress.ExpressApp.Model.NodeGenerators.ModelListViewColumnsNodesGenerator, only the members the module calls.
namespace DevExpress.ExpressApp.Model.NodeGenerators {
	public class ModelListViewColumnsNodesGenerator : ModelNodesGeneratorBase {
		protected override void GenerateNodesCore(ModelNode node) { throw new NotImplementedException("issue 3"); }
	}
}
