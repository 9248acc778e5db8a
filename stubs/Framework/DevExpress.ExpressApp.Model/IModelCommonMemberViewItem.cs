// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelCommonMemberViewItem, what columns and property editors share.
namespace DevExpress.ExpressApp.Model {
	public interface IModelCommonMemberViewItem {
		string PropertyName { get; set; }
		Type PropertyEditorType { get; set; }
	}
}
