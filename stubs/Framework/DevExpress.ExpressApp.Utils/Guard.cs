// Stand-in for the application framework: DevExpress.ExpressApp.Utils.Guard, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public static class Guard {
		public static void ArgumentNotNull(object value, string name) {
			if(value == null) throw new ArgumentNullException(name);
		}
	}
}
