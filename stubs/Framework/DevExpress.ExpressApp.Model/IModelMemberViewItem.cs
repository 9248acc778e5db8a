// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelMemberViewItem, a view item showing a member.
namespace DevExpress.ExpressApp.Model {
	public interface IModelMemberViewItem : IModelViewItem, IModelCommonMemberViewItem {
		IModelMember ModelMember { get; }
		int MaxLength { get; set; }
		string ToolTip { get; set; }
		int RowCount { get; set; }
		int ImageEditorFixedWidth { get; set; }
		int ImageEditorFixedHeight { get; set; }
		string LookupProperty { get; set; }
		IModelView View { get; set; }
		LookupEditorMode LookupEditorMode { get; set; }
		[DefaultValue(true)]
		bool AllowEdit { get; set; }
		bool ImmediatePostData { get; set; }
		// Filters the objects a lookup offers (criteria text).
		string DataSourceCriteria { get; set; }
	}
}
