// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelNodesGeneratorUpdaters, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public class ModelNodesGeneratorUpdaters {
		public void Add(IModelNodesGeneratorUpdater updater) { }
	}
}
