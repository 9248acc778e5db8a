// Stand-in for the application framework: DevExpress.Data.Filtering.ICustomFunctionOperator, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public interface ICustomFunctionOperator {
		object Evaluate(params object[] operands);
	}
}
