// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ViewItemVisibility, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public enum ViewItemVisibility {
		Hide,
	}
}
