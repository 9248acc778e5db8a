// Stand-in for the application framework: DevExpress.Persistent.Base.NavigationItemAttribute, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public class NavigationItemAttribute : Attribute {
		public static string DefaultGroupName { get { return "Default"; } }
	}
}
