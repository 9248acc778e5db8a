// Stand-in for the application framework: DevExpress.ExpressApp.Templates.ILookupPopupFrameTemplate, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public interface ILookupPopupFrameTemplate : IFrameTemplate {
		void FocusFindEditor();
		bool IsSearchEnabled { get; set; }
		void SetStartSearchString(string searchString);
	}
}
