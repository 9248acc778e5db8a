// Stand-in for the application framework: DevExpress.ExpressApp.Utils.ImageInfo, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	public class ImageInfo {
		public ImageInfo(string imageName, Image image, byte[] imageBytes, bool isSvgImage) {
			ImageName = imageName; Image = image; ImageBytes = imageBytes; IsSvgImage = isSvgImage;
		}
		public bool IsSvgImage { get; }
		public byte[] ImageBytes { get; }
		public Image Image { get; }
		public string ImageName { get; }
	}
}
