// Stand-in for the application framework: DevExpress.Persistent.Base.ReflectionHelper, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public static class ReflectionHelper {
		public static Type GetType(string typeName) { throw new NotImplementedException(); }
	}
}
