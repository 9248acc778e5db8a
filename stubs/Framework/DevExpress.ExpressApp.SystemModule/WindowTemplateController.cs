// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.WindowTemplateController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	// Gives the window's template its caption: GetWindowCaption's first part, when the template or view changes.
	public class WindowTemplateController : WindowController {
		protected override void OnActivated() {
			base.OnActivated();
			Window.TemplateChanged += Window_Changed;
			Window.TemplateViewChanged += Window_Changed;
			UpdateWindowCaption();
		}
		protected override void OnDeactivated() {
			Window.TemplateChanged -= Window_Changed;
			Window.TemplateViewChanged -= Window_Changed;
			base.OnDeactivated();
		}
		void Window_Changed(object sender, EventArgs e) { UpdateWindowCaption(); }
		void UpdateWindowCaption() {
			IWindowTemplate template = Window.Template as IWindowTemplate;
			if(template != null) {
				template.SetCaption(GetWindowCaption(Application.ApplicationName).FirstPart);
			}
		}
		protected virtual SplitString GetWindowCaption(string formText) {
			return new SplitString() { FirstPart = Window.View?.Caption ?? formText };
		}
		public WindowTemplateController() { }
	}
}
