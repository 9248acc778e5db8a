// Stand-in for the application framework: DevExpress.Data.Filtering.CriteriaToBasicStyleParameterlessProcessor, the operator words of the criteria language.
namespace DevExpress.Data.Filtering {
	public static class CriteriaToBasicStyleParameterlessProcessor {
		public static string GetBasicOperatorString(BinaryOperatorType opType) {
			switch(opType) {
				case BinaryOperatorType.Equal: return "=";
				case BinaryOperatorType.NotEqual: return "<>";
				case BinaryOperatorType.Greater: return ">";
				case BinaryOperatorType.Less: return "<";
				case BinaryOperatorType.LessOrEqual: return "<=";
				case BinaryOperatorType.GreaterOrEqual: return ">=";
				default: throw new ArgumentOutOfRangeException(nameof(opType));
			}
		}
		public static string GetBasicOperatorString(GroupOperatorType opType) {
			return opType == GroupOperatorType.And ? "And" : "Or";
		}
	}
}
