// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ParametrizedAction, only the members the module calls.
namespace DevExpress.ExpressApp.Actions {
	public class ParametrizedAction : ActionBase {
		public Type ValueType { get; set; }
		public void DoExecute(object value) { }
		public string NullValuePrompt { get; set; }
	}
}
