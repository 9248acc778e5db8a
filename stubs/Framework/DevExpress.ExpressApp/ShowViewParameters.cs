// Stand-in for the application framework: DevExpress.ExpressApp.ShowViewParameters, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class ShowViewParameters {
		public ShowViewParameters(View view) { }
		public TemplateContext Context { get; set; }
		public List<Controller> Controllers { get; set; }
		public bool CreateAllControllers { get; set; }
		public View CreatedView { get; set; }
	}
}
