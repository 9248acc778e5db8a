// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ActionExecutionException, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class ActionExecutionException : Exception {
	}
}
