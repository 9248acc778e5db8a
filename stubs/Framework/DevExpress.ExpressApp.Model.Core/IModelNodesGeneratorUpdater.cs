// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.IModelNodesGeneratorUpdater, only the members the module calls.
namespace DevExpress.ExpressApp.Model.Core {
	public interface IModelNodesGeneratorUpdater {
	}
}
