// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ActionExecutionException, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	// An exception thrown by an action's handler, with the action; the message is the handler's.
	public class ActionExecutionException : Exception {
		public ActionExecutionException(ActionBase action, Exception innerException) : base(innerException.Message, innerException) {
			Action = action;
		}
		public ActionBase Action { get; }
	}
}
