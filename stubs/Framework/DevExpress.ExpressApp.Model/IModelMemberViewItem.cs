// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelMemberViewItem, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelMemberViewItem : IModelViewItem {
		int MaxLength { get; }
		string ToolTip { get; }
		int RowCount { get; }
		int ImageEditorFixedWidth { get; }
		int ImageEditorFixedHeight { get; }
		string LookupProperty { get; }
		IModelView View { get; }
		LookupEditorMode LookupEditorMode { get; }
	}
}
