// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.FilterController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class FilterController : Controller {
		public ActionBase FullTextFilterAction { get; set; }
	}
}
