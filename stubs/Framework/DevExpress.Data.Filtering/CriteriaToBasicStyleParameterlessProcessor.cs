// Stand-in for the application framework: DevExpress.Data.Filtering.CriteriaToBasicStyleParameterlessProcessor, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public static class CriteriaToBasicStyleParameterlessProcessor {
		public static string GetBasicOperatorString(BinaryOperatorType opType) { throw new NotImplementedException(); }
		public static string GetBasicOperatorString(GroupOperatorType opType) { throw new NotImplementedException(); }
	}
}
