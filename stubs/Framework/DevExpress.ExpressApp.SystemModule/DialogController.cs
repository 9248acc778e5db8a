// Stand-in for the application framework: DevExpress.ExpressApp.SystemModule.DialogController, only the members the module calls.
namespace DevExpress.ExpressApp.SystemModule {
	public class DialogController : Controller {
		public IEnumerable<Controller> Controllers { get; set; }
	}
}
