// Stand-in for the application framework: DevExpress.ExpressApp.ListView, only the members the module calls.
namespace DevExpress.ExpressApp {
	// The objects of a collection source shown by a list editor (held by the view's ListEditorViewItem).
	public class ListView : CompositeView {
		internal ListView(IModelListView model, CollectionSourceBase collectionSource, ListEditor editor, XafApplication application, bool isRoot)
			: base(model, collectionSource.ObjectSpace, application, isRoot) {
			CollectionSource = collectionSource;
			Editor = editor;
			editor.DataSource = collectionSource;
			AddItem(new ListEditorViewItem(editor));
		}
		public CollectionSourceBase CollectionSource { get; }
		public ListEditor Editor { get; }
		public new IModelListView Model { get { return (IModelListView)base.Model; } }
		public IList SelectedObjects { get { return Editor.GetSelectedObjects(); } }
		public override object CurrentObject {
			get {
				IList selected = SelectedObjects;
				return selected != null && selected.Count > 0 ? selected[0] : null;
			}
		}
		protected override object CreateControlsCore() {
			ViewItem item = Items[0];
			item.CreateControl();
			return item.Control;
		}
	}
}
