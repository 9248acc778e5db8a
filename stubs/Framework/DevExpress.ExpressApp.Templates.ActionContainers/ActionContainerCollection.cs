// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ActionContainers.ActionContainerCollection, only the members the module calls.
namespace DevExpress.ExpressApp.Templates.ActionContainers {
	// Action containers, at most one per container id.
	public class ActionContainerCollection : List<IActionContainer> {
		public ActionContainerCollection() { }
		public void TryAdd(IActionContainer container) {
			if(!this.Any(item => item.ContainerId == container.ContainerId)) Add(container);
		}
	}
}
