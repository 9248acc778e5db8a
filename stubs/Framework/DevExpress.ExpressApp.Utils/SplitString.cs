// Stand-in for the application framework: DevExpress.ExpressApp.Utils.SplitString, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class SplitString {
		public string FirstPart { get; set; }
		public SplitString() { }
	}
}
