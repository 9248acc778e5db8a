// Stand-in for the application framework: DevExpress.Data.Filtering.CriteriaOperator, the base of criteria: parsing, the criteria-language text, cloning and equality.
namespace DevExpress.Data.Filtering {
	public abstract class CriteriaOperator {
		public abstract T Accept<T>(ICriteriaVisitor<T> visitor);
		// Parses the criteria language; each ? takes the next of the parameters.
		public static CriteriaOperator Parse(string criteria, params object[] parameters) {
			return CriteriaParser.Parse(criteria, parameters);
		}
		public static CriteriaOperator Clone(CriteriaOperator op) {
			return new Cloner().Clone(op);
		}
		// No custom functions are registered in this stand-in.
		public static ICustomFunctionOperator GetCustomFunction(string functionName) { return null; }
		public override string ToString() { return CriteriaWriter.Write(this); }
		public override int GetHashCode() { return ToString().GetHashCode(); }
		class Cloner : ClientCriteriaVisitorBase {
			public CriteriaOperator Clone(CriteriaOperator op) { return Process(op); }
		}
	}
}
