// Stand-in for the application framework: DevExpress.ExpressApp.Actions.SimpleActionExecuteEventArgs, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class SimpleActionExecuteEventArgs : ActionBaseEventArgs {
		public SimpleActionExecuteEventArgs(ActionBase action) : base(action) { }
	}
}
