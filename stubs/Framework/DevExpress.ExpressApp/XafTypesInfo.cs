// Stand-in for the application framework: DevExpress.ExpressApp.XafTypesInfo, the process-wide types info built by reflection.
namespace DevExpress.ExpressApp {
	public static class XafTypesInfo {
		public static ITypesInfo Instance { get; } = new TypesInfo();
	}
}
