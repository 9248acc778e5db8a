// Stand-in for the application framework: DevExpress.ExpressApp.Editors.ISupportViewEditMode, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public interface ISupportViewEditMode {
		ViewEditMode ViewEditMode { get; set; }
	}
}
