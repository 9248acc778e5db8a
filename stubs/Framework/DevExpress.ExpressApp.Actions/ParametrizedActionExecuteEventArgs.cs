// Stand-in for the application framework: DevExpress.ExpressApp.Actions.ParametrizedActionExecuteEventArgs, the value a parametrized action runs with.
namespace DevExpress.ExpressApp.Actions {
	public class ParametrizedActionExecuteEventArgs : ActionBaseEventArgs {
		public ParametrizedActionExecuteEventArgs(ActionBase action, object parameterCurrentValue) : base(action) {
			ParameterCurrentValue = parameterCurrentValue;
		}
		public object ParameterCurrentValue { get; }
	}
}
