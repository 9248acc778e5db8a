// Stand-in for the application framework: DevExpress.ExpressApp.Editors.IAppearanceVisibility, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	public interface IAppearanceVisibility {
		ViewItemVisibility Visibility { get; }
	}
}
