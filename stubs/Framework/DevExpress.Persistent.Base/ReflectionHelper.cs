// Stand-in for the application framework: DevExpress.Persistent.Base.ReflectionHelper, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public static class ReflectionHelper {
		// By assembly-qualified or full name, searching the loaded assemblies.
		public static Type GetType(string typeName) {
			if(string.IsNullOrEmpty(typeName)) return null;
			Type result = Type.GetType(typeName, false);
			if(result != null) return result;
			foreach(var assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				result = assembly.GetType(typeName, false);
				if(result != null) return result;
			}
			return null;
		}
	}
}
