// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ActionContainers.SimpleActionContainer, only the members the module calls.
namespace DevExpress.ExpressApp.Templates.ActionContainers {
	public class SimpleActionContainer : IActionContainer {
		public SimpleActionContainer(string containerId) { }
		public ReadOnlyCollection<ActionBase> Actions { get; set; }
		public string ContainerId { get; set; }
		public void Register(ActionBase action) { }
		public virtual void Dispose() { }
	}
}
