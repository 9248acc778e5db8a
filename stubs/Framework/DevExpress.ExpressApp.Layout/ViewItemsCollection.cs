// Stand-in for the application framework: DevExpress.ExpressApp.Layout.ViewItemsCollection, only the members the module calls.
namespace DevExpress.ExpressApp.Layout {
	public class ViewItemsCollection : IEnumerable<ViewItem> {
		public ViewItemsCollection() { }
		public ViewItem this[int index] { get { throw new NotImplementedException(); } set { } }
		public ViewItem this[string id] { get { throw new NotImplementedException(); } set { } }
		public void Add(ViewItem item) { }
		public void Clear() { }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public IEnumerator<ViewItem> GetEnumerator() { throw new NotImplementedException(); }
	}
}
