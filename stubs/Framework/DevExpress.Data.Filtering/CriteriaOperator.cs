// Stand-in for the application framework: DevExpress.Data.Filtering.CriteriaOperator, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public abstract class CriteriaOperator {
		public abstract T Accept<T>(ICriteriaVisitor<T> visitor);
		public static CriteriaOperator Clone(CriteriaOperator op) { throw new NotImplementedException(); }
		public static ICustomFunctionOperator GetCustomFunction(string functionName) { throw new NotImplementedException(); }
	}
}
