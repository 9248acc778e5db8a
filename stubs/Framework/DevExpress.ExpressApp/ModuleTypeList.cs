// Stand-in for the application framework: DevExpress.ExpressApp.ModuleTypeList, only the members the module calls.
namespace DevExpress.ExpressApp {
	public class ModuleTypeList {
		public ModuleTypeList(params Type[] types) { }
	}
}
