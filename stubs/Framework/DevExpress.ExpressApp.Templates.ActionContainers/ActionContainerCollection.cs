// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ActionContainers.ActionContainerCollection, only the members the module calls.
namespace DevExpress.ExpressApp.Templates.ActionContainers {
	public class ActionContainerCollection : List<IActionContainer> {
		public ActionContainerCollection() { }
		public void TryAdd(IActionContainer container) { }
	}
}
