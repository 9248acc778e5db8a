// Stand-in for the application framework: DevExpress.ExpressApp.Templates.IFrameTemplate, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public interface IFrameTemplate {
		IActionContainer DefaultContainer { get; }
		ICollection<IActionContainer> GetContainers();
		void SetView(View view);
	}
}
