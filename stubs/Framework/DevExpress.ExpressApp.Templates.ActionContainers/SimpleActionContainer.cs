// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ActionContainers.SimpleActionContainer, only the members the module calls.
namespace DevExpress.ExpressApp.Templates.ActionContainers {
	// Keeps the actions registered for its container id, in registration order.
	public class SimpleActionContainer : IActionContainer {
		readonly List<ActionBase> actions = new List<ActionBase>();
		public SimpleActionContainer(string containerId) { ContainerId = containerId; }
		public ReadOnlyCollection<ActionBase> Actions { get { return actions.AsReadOnly(); } }
		public string ContainerId { get; set; }
		public void Register(ActionBase action) {
			if(!actions.Contains(action)) actions.Add(action);
		}
		public virtual void Dispose() { actions.Clear(); }
	}
}
