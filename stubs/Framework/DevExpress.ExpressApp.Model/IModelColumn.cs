// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelColumn, a list view column (Index below zero hides it).
namespace DevExpress.ExpressApp.Model {
	public interface IModelColumn : IModelMemberViewItem {
		[DefaultValue(-1)]
		int GroupIndex { get; set; }
		string FieldName { get; }
		[DefaultValue(-1)]
		int SortIndex { get; set; }
		ColumnSortOrder SortOrder { get; set; }
	}
}
