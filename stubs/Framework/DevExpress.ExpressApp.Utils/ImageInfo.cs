// Stand-in for the application framework: DevExpress.ExpressApp.Utils.ImageInfo, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class ImageInfo {
		public bool IsSvgImage { get; set; }
		public byte[] ImageBytes { get; set; }
		public Image Image { get; set; }
		public string ImageName { get; set; }
	}
}
