// Stand-in for the application framework: DevExpress.Xpo.XpoMetadata, only the members the module calls.
namespace DevExpress.Xpo {
	public class XpoMetadata {
	}
}
