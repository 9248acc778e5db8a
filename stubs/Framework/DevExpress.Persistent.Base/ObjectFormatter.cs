// Stand-in for the application framework: DevExpress.Persistent.Base.ObjectFormatter, only the members the module calls.
namespace DevExpress.Persistent.Base {
	public class ObjectFormatter : IFormatProvider {
		public ObjectFormatter() { }
		public object GetFormat(Type formatType) { return formatType == typeof(ICustomFormatter) ? this : null; }
		public static event EventHandler<CustomGetValueEventArgs> CustomGetValue;
	}
}
