// Stand-in for the application framework: DevExpress.ExpressApp.CriteriaDictionary, the named criteria of a collection source; setting one raises Changed.
namespace DevExpress.ExpressApp {
	public class CriteriaDictionary {
		readonly Dictionary<string, CriteriaOperator> items = new Dictionary<string, CriteriaOperator>();
		public int Count { get { return items.Count; } }
		public ICollection<string> Keys { get { return items.Keys; } }
		public ICollection<CriteriaOperator> Values { get { return items.Values; } }
		// An unknown name gives null.
		public CriteriaOperator this[string key] {
			get { return items.TryGetValue(key, out CriteriaOperator result) ? result : null; }
			set {
				items[key] = value;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}
		public event EventHandler Changed;
	}
}
