// Stand-in for the application framework: DevExpress.ExpressApp.Layout.ViewItemsCollection, only the members the module calls.
namespace DevExpress.ExpressApp.Layout {
	// The items a layout manager lays out, by position or by id (null for an unknown id).
	public class ViewItemsCollection : IEnumerable<ViewItem> {
		readonly List<ViewItem> items = new List<ViewItem>();
		public ViewItemsCollection() { }
		public ViewItemsCollection(IEnumerable<ViewItem> items) { this.items.AddRange(items); }
		public ViewItem this[int index] { get { return items[index]; } }
		public ViewItem this[string id] { get { return items.FirstOrDefault(item => item.Id == id); } }
		public void Add(ViewItem item) { items.Add(item); }
		public void Clear() { items.Clear(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public IEnumerator<ViewItem> GetEnumerator() { return items.GetEnumerator(); }
	}
}
