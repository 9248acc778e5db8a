// Stand-in for the application framework: DevExpress.ExpressApp.Utils.EnumDescriptor, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class EnumDescriptor {
		public EnumDescriptor(Type enumType) { }
		public Array Values { get; set; }
		public string GetCaption(object value) { throw new NotImplementedException(); }
		public ImageInfo GetImageInfo(object value) { throw new NotImplementedException(); }
	}
}
