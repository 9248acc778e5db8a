// Stand-in for the application framework: DevExpress.ExpressApp.CompositeView, only the members the module calls.
namespace DevExpress.ExpressApp {
	public abstract class CompositeView : View {
		public static int MaxRecursionDepth { get; set; }
		public IList<ViewItem> Items { get; set; }
		public ViewItem FindItem(string id) { throw new NotImplementedException(); }
		public IList<T> GetItems<T>() { throw new NotImplementedException(); }
	}
}
