// Stand-in for the application framework: DevExpress.ExpressApp.DataService.WcfInstanceContextValueManager, only the members the module calls.
namespace DevExpress.ExpressApp.DataService {
	public class WcfInstanceContextValueManager<T> {
	}
}
