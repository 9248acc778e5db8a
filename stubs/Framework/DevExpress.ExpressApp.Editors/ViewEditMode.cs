// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ViewEditMode, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public enum ViewEditMode {
		View,
		Edit,
	}
}
