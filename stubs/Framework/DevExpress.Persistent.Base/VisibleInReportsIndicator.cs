// Stand-in for the application framework: DevExpress.Persistent.Base.VisibleInReportsIndicator, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public class VisibleInReportsIndicator {
		public static VisibleInReportsIndicator Instance { get; set; }
		public void GetIsVisibleInReports(ITypeInfo typeInfo, ref bool isVisible) { }
	}
}
