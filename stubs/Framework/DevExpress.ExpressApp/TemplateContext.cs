// Stand-in for the application framework: DevExpress.ExpressApp.TemplateContext, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class TemplateContext {
		public static readonly TemplateContext ApplicationWindow;
		public static readonly TemplateContext PopupWindow;
		public static readonly TemplateContext LookupWindow;
	}
}
