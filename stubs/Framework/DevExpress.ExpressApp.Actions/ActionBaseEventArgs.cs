// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ActionBaseEventArgs, what an action's handlers receive.
namespace DevExpress.ExpressApp.Actions {
	public class ActionBaseEventArgs : EventArgs {
		public ActionBaseEventArgs(ActionBase action) {
			Action = action;
			SelectedObjects = action.GetSelectedObjects();
			ShowViewParameters = new ShowViewParameters(null);
		}
		public ActionBase Action { get; }
		public IList SelectedObjects { get; }
		public object CurrentObject { get { return SelectedObjects.Count > 0 ? SelectedObjects[0] : null; } }
		// A handler sets CreatedView to have the action show that view once the handler returns.
		public ShowViewParameters ShowViewParameters { get; }
	}
}
