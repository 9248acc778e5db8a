// Stand-in for the application framework: DevExpress.ExpressApp.Utils.DXDescriptionAttribute, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class DXDescriptionAttribute : Attribute {
		public DXDescriptionAttribute(string description) { }
	}
}
