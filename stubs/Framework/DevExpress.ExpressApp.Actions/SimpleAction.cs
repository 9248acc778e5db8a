// Stand-in for the application framework: DevExpress.ExpressApp.Actions.SimpleAction, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class SimpleAction : ActionBase {
		public SimpleAction(Controller owner, string id, PredefinedCategory category) { }
		public event EventHandler<SimpleActionExecuteEventArgs> Execute;
		public void DoExecute() { }
	}
}
