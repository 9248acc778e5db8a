// Stand-in for the application framework: DevExpress.Persistent.Base.VisibleInReportsIndicator, only the members the module calls.
namespace DevExpress.Persistent.Base {
	// No report types here: the visibility stays as the caller computed it.
	public class VisibleInReportsIndicator {
		public static VisibleInReportsIndicator Instance { get; } = new VisibleInReportsIndicator();
		public void GetIsVisibleInReports(ITypeInfo typeInfo, ref bool isVisible) { }
	}
}
