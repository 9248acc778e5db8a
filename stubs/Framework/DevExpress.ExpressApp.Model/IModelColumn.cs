// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelColumn, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelColumn : IModelViewItem {
		int GroupIndex { get; }
		string FieldName { get; }
		int SortIndex { get; set; }
		ColumnSortOrder SortOrder { get; set; }
		IModelMember ModelMember { get; }
		string PropertyName { get; }
	}
}
