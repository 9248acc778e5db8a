// Stand-in for the application framework: DevExpress.Persistent.Base.ValueManager, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public static class ValueManager {
		public static Type ValueManagerType { get; set; }
		public static IValueManager<T> GetValueManager<T>(string key) { throw new NotImplementedException(); }
	}
}
