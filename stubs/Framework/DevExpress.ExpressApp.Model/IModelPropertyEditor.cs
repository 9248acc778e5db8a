// Stand-in for the application framework: DevExpress.ExpressApp.Model.IModelPropertyEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Model {
	public interface IModelPropertyEditor {
		Type PropertyEditorType { get; }
	}
}
