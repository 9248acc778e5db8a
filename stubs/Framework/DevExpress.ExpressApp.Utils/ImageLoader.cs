// Stand-in for the application framework: DevExpress.ExpressApp.Utils.ImageLoader, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class ImageLoader {
		public static ImageLoader Instance { get; set; }
		public ImageInfo GetLargeImageInfo(string imageName) { throw new NotImplementedException(); }
	}
}
