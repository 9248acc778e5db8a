// Stand-in for the application framework: DevExpress.ExpressApp.ViewShortcut, only the members the module calls.
namespace DevExpress.ExpressApp {
	// The parameters that identify a view to show: view id, object class and key, plus any others.
	public class ViewShortcut {
		const string ViewIdKey = "ViewID", ObjectKeyKey = "ObjectKey", ObjectClassNameKey = "ObjectClassName";
		readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public ViewShortcut(string viewId, string objectKey) {
			this[ViewIdKey] = viewId;
			this[ObjectKeyKey] = objectKey;
		}
		public string ViewId { get { return this[ViewIdKey]; } }
		public string ObjectClassName { get { return this[ObjectClassNameKey]; } }
		public string ObjectKey { get { return this[ObjectKeyKey]; } }
		public string this[string key] {
			get { string value; return values.TryGetValue(key, out value) ? value : null; }
			set { if(value == null) values.Remove(key); else values[key] = value; }
		}
		public override string ToString() { return string.Join("&", values.Select(pair => pair.Key + "=" + Uri.EscapeDataString(pair.Value))); }
	}
}
