// Stand-in for the application framework: DevExpress.ExpressApp.CriteriaDictionary, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class CriteriaDictionary {
		public int Count { get; set; }
		public ICollection<string> Keys { get; set; }
		public ICollection<CriteriaOperator> Values { get; set; }
		public CriteriaOperator this[string key] { get { throw new NotImplementedException(); } set { } }
		public event EventHandler Changed;
	}
}
