// Stand-in for the application framework: DevExpress.ExpressApp.Model.Core.ModelApplicationBase, the root node of an application model.
namespace DevExpress.ExpressApp.Model.Core {
	public class ModelApplicationBase : ModelNode {
		// Shared by several applications: values set outside generation are kept per master (see ModelMultipleMasterStore).
		public bool HasMultipleMasters { get; set; }
		// The action node of the given action id, made on first request.
		internal IModelAction GetAction(string actionId) {
			ModelNode actions = (ModelNode)GetValue("Actions", typeof(IModelActions));
			lock(actions) {
				return (IModelAction)(actions.GetNode(actionId) ?? Creator.Generate(() => actions.AddNode(typeof(IModelAction), actionId)));
			}
		}
	}
}
