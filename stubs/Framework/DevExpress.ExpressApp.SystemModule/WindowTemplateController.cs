// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.WindowTemplateController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class WindowTemplateController : WindowController {
		protected virtual SplitString GetWindowCaption(string formText) { throw new NotImplementedException(); }
		public WindowTemplateController() { }
	}
}
