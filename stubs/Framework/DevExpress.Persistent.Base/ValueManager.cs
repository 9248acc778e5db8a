// Stand-in for the application framework: DevExpress.Persistent.Base.ValueManager, only the members the module calls.
namespace DevExpress.Persistent.Base {
	// Values kept per request: by default per thread (one request runs on one thread); a host sets
	// ValueManagerType to a generic type definition of its own per-request store (with a (string key)
	// or a parameterless constructor).
	public static class ValueManager {
		public static Type ValueManagerType { get; set; }
		public static IValueManager<T> GetValueManager<T>(string key) {
			if(ValueManagerType == null) return new ThreadValueManager<T>(key);
			Type type = ValueManagerType.MakeGenericType(typeof(T));
			return (IValueManager<T>)(type.GetConstructor(new[] { typeof(string) }) != null ? Activator.CreateInstance(type, key) : Activator.CreateInstance(type));
		}
		class ThreadValueManager<T> : IValueManager<T> {
			[ThreadStatic] static Dictionary<string, object> values;
			readonly string key;
			public ThreadValueManager(string key) { this.key = key; }
			public T Value {
				get { object value; return values != null && values.TryGetValue(key, out value) ? (T)value : default(T); }
				set { (values ?? (values = new Dictionary<string, object>()))[key] = value; }
			}
		}
	}
}
