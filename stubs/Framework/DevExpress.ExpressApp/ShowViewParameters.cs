// Stand-in for the application framework: DevExpress.ExpressApp.ShowViewParameters, only the members the module calls.
namespace DevExpress.ExpressApp {
	// What to show (the view), in which template context, with which extra controllers.
	public class ShowViewParameters {
		public ShowViewParameters(View view) { CreatedView = view; }
		public TemplateContext Context { get; set; }
		public List<Controller> Controllers { get; } = new List<Controller>();
		public bool CreateAllControllers { get; set; } = true;
		public View CreatedView { get; set; }
	}
}
