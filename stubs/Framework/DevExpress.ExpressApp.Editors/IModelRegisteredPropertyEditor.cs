// Stand-in for the application framework: DevExpress.ExpressApp.Editors.IModelRegisteredPropertyEditor, the property editor registered for a member type (id = the type's full name).
namespace DevExpress.ExpressApp.Editors {
	public interface IModelRegisteredPropertyEditor : IModelNode {
		string Id { get; }
		Type PropertyEditorType { get; set; }
	}
}
