// Stand-in for the application framework: DevExpress.ExpressApp.Utils.EnumDescriptor, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class EnumDescriptor {
		readonly Type enumType;
		public EnumDescriptor(Type enumType) { this.enumType = Nullable.GetUnderlyingType(enumType) ?? enumType; }
		public Array Values { get { return Enum.GetValues(enumType); } }
		// The field's [DisplayName], else its name split into words.
		public string GetCaption(object value) {
			string name = Enum.GetName(enumType, value);
			var field = name == null ? null : enumType.GetField(name);
			var displayName = field == null ? null : (DisplayNameAttribute)Attribute.GetCustomAttribute(field, typeof(DisplayNameAttribute));
			return displayName != null ? displayName.DisplayName : CaptionHelper.ToDisplayText(name ?? Convert.ToString(value));
		}
		// Enum values carry no image names here.
		public ImageInfo GetImageInfo(object value) { return new ImageInfo(null, null, null, false); }
	}
}
