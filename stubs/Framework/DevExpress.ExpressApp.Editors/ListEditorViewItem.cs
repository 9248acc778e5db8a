// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ListEditorViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public class ListEditorViewItem : ViewItem {
		public ListEditorViewItem(Type objectType, string id) : base(objectType, id) { }
		protected override object CreateControlCore() { throw new NotImplementedException("issue 5"); }
		public ListEditor ListEditor { get; set; }
	}
}
