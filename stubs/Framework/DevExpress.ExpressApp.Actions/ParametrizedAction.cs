// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ParametrizedAction, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	// An action with an editor for a value of ValueType; DoExecute runs it with the value.
	public class ParametrizedAction : ActionBase {
		public ParametrizedAction(Controller owner, string id, PredefinedCategory category, Type valueType) : this(owner, id, category.ToString(), valueType) { }
		public ParametrizedAction(Controller owner, string id, string category, Type valueType) : base(owner, id, category) {
			ValueType = valueType;
		}
		public Type ValueType { get; }
		public void DoExecute(object value) {
			ExecuteCore(args => Execute?.Invoke(this, (ParametrizedActionExecuteEventArgs)args), new ParametrizedActionExecuteEventArgs(this, value));
		}
		public event EventHandler<ParametrizedActionExecuteEventArgs> Execute;
		public string NullValuePrompt { get; set; }
	}
}
