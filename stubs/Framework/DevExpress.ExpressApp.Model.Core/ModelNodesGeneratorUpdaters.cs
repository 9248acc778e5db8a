// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelNodesGeneratorUpdaters, the updaters the modules add.
namespace DevExpress.ExpressApp.Model.Core {
	public class ModelNodesGeneratorUpdaters {
		readonly List<IModelNodesGeneratorUpdater> updaters = new List<IModelNodesGeneratorUpdater>();
		public void Add(IModelNodesGeneratorUpdater updater) {
			updaters.Add(updater);
		}
		internal IEnumerable<IModelNodesGeneratorUpdater> GetUpdaters(Type generatorType) {
			return updaters.Where(u => u.GeneratorType == generatorType).ToList();
		}
	}
}
