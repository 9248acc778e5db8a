// Stand-in for the application framework: DevExpress.ExpressApp.Utils.BoolList, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	// A set of named conditions; the result is true when every condition is true (an empty list is true).
	public class BoolList {
		readonly Dictionary<string, bool> items = new Dictionary<string, bool>();
		public bool this[string key] {
			get { bool value; return !items.TryGetValue(key, out value) || value; }
			set { SetItemValue(key, value); }
		}
		public void SetItemValue(string key, bool value) {
			bool oldResult = ResultValue;
			items[key] = value;
			if(oldResult != ResultValue) {
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}
		public bool ResultValue {
			get { return items.Values.All(v => v); }
		}
		// Raised when ResultValue changes; controllers and actions follow it.
		internal event EventHandler Changed;
		public static implicit operator bool(BoolList list) { return list.ResultValue; }
	}
}
