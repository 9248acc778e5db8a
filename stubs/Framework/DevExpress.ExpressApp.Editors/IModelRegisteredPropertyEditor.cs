// Stand-in for the application framework: DevExpress.ExpressApp.Editors.IModelRegisteredPropertyEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public interface IModelRegisteredPropertyEditor : IModelNode {
	}
}
