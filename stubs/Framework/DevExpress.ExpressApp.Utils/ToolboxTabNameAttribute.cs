// Stand-in for the application framework: DevExpress.ExpressApp.Utils.ToolboxTabNameAttribute, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class ToolboxTabNameAttribute : Attribute {
		public ToolboxTabNameAttribute(string tabName) { }
	}
}
