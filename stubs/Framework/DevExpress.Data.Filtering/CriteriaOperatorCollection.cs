// Stand-in for the application framework: DevExpress.Data.Filtering.CriteriaOperatorCollection, the operand list of group, in and function operators.
namespace DevExpress.Data.Filtering {
	public class CriteriaOperatorCollection : List<CriteriaOperator> {
		public CriteriaOperatorCollection() { }
		public CriteriaOperatorCollection(IEnumerable<CriteriaOperator> operands) : base(operands) { }
	}
}
