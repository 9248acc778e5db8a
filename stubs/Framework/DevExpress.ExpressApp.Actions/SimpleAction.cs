// Stand-in for the application framework: DevExpress.ExpressApp.Actions.SimpleAction, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class SimpleAction : ActionBase {
		public SimpleAction(Controller owner, string id, PredefinedCategory category) : base(owner, id, category) { }
		public SimpleAction(Controller owner, string id, string category) : base(owner, id, category) { }
		public event EventHandler<SimpleActionExecuteEventArgs> Execute;
		public void DoExecute() {
			ExecuteCore(args => Execute?.Invoke(this, (SimpleActionExecuteEventArgs)args), new SimpleActionExecuteEventArgs(this));
		}
	}
}
