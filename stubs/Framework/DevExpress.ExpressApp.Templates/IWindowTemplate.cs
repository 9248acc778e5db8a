// Stand-in for the application framework: DevExpress.ExpressApp.Templates.IWindowTemplate, only the members the module calls.
namespace DevExpress.ExpressApp.Templates {
	public interface IWindowTemplate : IFrameTemplate {
		bool IsSizeable { get; set; }
		void SetCaption(string caption);
		void SetStatus(ICollection<string> statusMessages);
	}
}
