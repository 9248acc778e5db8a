// Stand-in for the application framework: DevExpress.Xpo.Metadata.XPClassInfo, only the members the module calls.
namespace DevExpress.Xpo.Metadata {
	public class XPClassInfo {
		public Type ClassType { get; set; }
	}
}
