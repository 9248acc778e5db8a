// Stand-in for the application framework: DevExpress.ExpressApp.Editors.IProtectedContentEditor, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public interface IProtectedContentEditor {
		string ProtectedContentText { get; set; }
	}
}
