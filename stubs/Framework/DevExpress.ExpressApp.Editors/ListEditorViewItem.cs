// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ListEditorViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	// The item of a list view that holds its list editor; its control is the editor's control.
	public class ListEditorViewItem : ViewItem {
		public ListEditorViewItem(ListEditor listEditor) : base(listEditor.ObjectType, "ListEditor") {
			ListEditor = listEditor;
			IsCaptionVisible = false;
		}
		protected override object CreateControlCore() {
			ListEditor.CreateControls();
			return ListEditor.Control;
		}
		internal override void BreakLinksToControls() {
			base.BreakLinksToControls();
			ListEditor.BreakLinksToControls();
		}
		public ListEditor ListEditor { get; }
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			if(disposing) ListEditor.Dispose();
		}
	}
}
