// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelPropertyEditor, a detail view item editing a member.
namespace DevExpress.ExpressApp.Model {
	public interface IModelPropertyEditor : IModelMemberViewItem {
	}
}
