// Stand-in for the application framework: DevExpress.Xpo.Metadata.XPClassInfo, the persistence metadata of a class (here only the class itself).
namespace DevExpress.Xpo.Metadata {
	public class XPClassInfo {
		public XPClassInfo(Type classType) { ClassType = classType; }
		public Type ClassType { get; }
	}
}
