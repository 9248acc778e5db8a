// Stand-in for the application framework: DevExpress.Persistent.Base.ObjectFormatter, only the members the module calls.
namespace DevExpress.Persistent.Base {
	// Formats "{0:MemberPath}" placeholders: the value of the member path of the argument, unless a
	// CustomGetValue handler supplies it.
	public class ObjectFormatter : IFormatProvider, ICustomFormatter {
		public ObjectFormatter() { }
		public object GetFormat(Type formatType) { return formatType == typeof(ICustomFormatter) ? this : null; }
		public string Format(string format, object arg, IFormatProvider formatProvider) {
			if(string.IsNullOrEmpty(format)) return Convert.ToString(arg);
			var args = new CustomGetValueEventArgs(arg, format);
			customGetValue?.Invoke(this, args);
			if(args.Handled) return Convert.ToString(args.Value);
			object value = arg;
			foreach(string part in format.Split('.')) {
				var property = value == null ? null : value.GetType().GetProperty(part);
				value = property == null ? null : property.GetValue(value, null);
			}
			return Convert.ToString(value);
		}
		// Handlers run for the formatting done on the thread (the request) that added them.
		[ThreadStatic] static EventHandler<CustomGetValueEventArgs> customGetValue;
		public static event EventHandler<CustomGetValueEventArgs> CustomGetValue {
			add { customGetValue += value; }
			remove { customGetValue -= value; }
		}
	}
}
