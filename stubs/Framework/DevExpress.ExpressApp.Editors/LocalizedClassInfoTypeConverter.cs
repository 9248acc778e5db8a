// Stand-in for the application framework: DevExpress.ExpressApp.Editors.LocalizedClassInfoTypeConverter, only the members the module calls.
namespace DevExpress.ExpressApp.Editors {
	// Converts business class types to and from their captions; the standard values are the business classes.
	public class LocalizedClassInfoTypeConverter : TypeConverter {
		public LocalizedClassInfoTypeConverter() { }
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			return new StandardValuesCollection(((TypesInfo)XafTypesInfo.Instance).KnownTypes.Where(t => t.IsDomainComponent).Select(t => t.Type).OrderBy(t => t.FullName).ToList());
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			if(value is string text) {
				return GetStandardValues(context).Cast<Type>().FirstOrDefault(t => Caption(t) == text || t.FullName == text) ?? ReflectionHelper.GetType(text);
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			if(value is Type type && destinationType == typeof(string)) return Caption(type);
			return base.ConvertTo(context, culture, value, destinationType);
		}
		// The class's [DisplayName], else its name split into words.
		static string Caption(Type type) {
			var displayName = (DisplayNameAttribute)Attribute.GetCustomAttribute(type, typeof(DisplayNameAttribute));
			return displayName != null ? displayName.DisplayName : CaptionHelper.ToDisplayText(type.Name);
		}
	}
}
