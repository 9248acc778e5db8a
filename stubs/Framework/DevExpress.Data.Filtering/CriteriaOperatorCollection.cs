// Stand-in for the application framework: DevExpress.Data.Filtering.CriteriaOperatorCollection, only the members the module calls.
namespace DevExpress.Data.Filtering {
	public class CriteriaOperatorCollection : IEnumerable<CriteriaOperator> {
		public int Count { get; set; }
		public CriteriaOperator this[int index] { get { throw new NotImplementedException(); } set { } }
		public void Add(CriteriaOperator item) { }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public IEnumerator<CriteriaOperator> GetEnumerator() { throw new NotImplementedException(); }
	}
}
