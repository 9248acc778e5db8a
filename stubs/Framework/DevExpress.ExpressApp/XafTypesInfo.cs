// Stand-in for the application framework: DevExpress.ExpressApp.XafTypesInfo, only the members the module calls.
namespace DevExpress.ExpressApp {
	public static class XafTypesInfo {
		public static ITypesInfo Instance { get; set; }
	}
}
