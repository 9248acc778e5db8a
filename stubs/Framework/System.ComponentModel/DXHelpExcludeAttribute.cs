// Stand-in for the application framework: System.ComponentModel.DXHelpExcludeAttribute, only the members the module calls.
namespace System.ComponentModel {
	public class DXHelpExcludeAttribute : Attribute {
		public DXHelpExcludeAttribute(bool exclude) { }
	}
}
