// Stand-in for the application framework: DevExpress.ExpressApp.CompositeView, only the members the module calls.
namespace DevExpress.ExpressApp {
	// A view made of view items.
	public abstract class CompositeView : View {
		readonly List<ViewItem> items = new List<ViewItem>();
		protected CompositeView(IModelView model, IObjectSpace objectSpace, XafApplication application, bool isRoot) : base(model, objectSpace, application, isRoot) {
			AllowEdit.Changed += (s, e) => {
				foreach(PropertyEditor editor in GetItems<PropertyEditor>()) editor.AllowEdit["ViewAllowEdit"] = AllowEdit.ResultValue;
			};
		}
		// How deep views may nest views of the same class (-1: no limit); no nesting check is made here.
		public static int MaxRecursionDepth { get; set; }
		public IList<ViewItem> Items { get { return items; } }
		protected void AddItem(ViewItem item) {
			item.View = this;
			if(item is PropertyEditor editor) editor.AllowEdit["ViewAllowEdit"] = AllowEdit.ResultValue;
			items.Add(item);
		}
		public ViewItem FindItem(string id) { return items.FirstOrDefault(item => item.Id == id); }
		public IList<T> GetItems<T>() { return items.OfType<T>().ToList(); }
		public override void BreakLinksToControls() {
			foreach(ViewItem item in items) item.BreakLinksToControls();
			base.BreakLinksToControls();
		}
		protected override void DisposeCore() {
			var executor = new SafeExecutor(this);
			foreach(ViewItem item in items) executor.Dispose(item);
			items.Clear();
			base.DisposeCore();
		}
	}
}
