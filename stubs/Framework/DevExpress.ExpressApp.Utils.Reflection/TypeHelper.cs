// Stand-in for the application framework: DevExpress.ExpressApp.Utils.Reflection.TypeHelper, only the members the module calls.
namespace DevExpress.ExpressApp.Utils.Reflection {
	public static class TypeHelper {
		public static object CreateInstance(Type type, params object[] args) { return Activator.CreateInstance(type, args); }
	}
}
