// Stand-in for the application framework: DevExpress.ExpressApp.Utils.ImageLoader, only the members the module calls.
namespace DevExpress.ExpressApp.Utils {
	// Finds an image by name among the embedded resources of the loaded assemblies ("<name>.svg" or
	// "<name>.png"); missing art gives a blank placeholder image.
	public class ImageLoader {
		const string BlankSvg = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"32\" height=\"32\" viewBox=\"0 0 32 32\"></svg>";
		public static ImageLoader Instance { get; } = new ImageLoader();
		public ImageInfo GetLargeImageInfo(string imageName) {
			foreach(var assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				if(assembly.IsDynamic) continue;
				string[] names;
				try { names = assembly.GetManifestResourceNames(); } catch(Exception) { continue; }
				foreach(string name in names) {
					bool svg = name.EndsWith("." + imageName + ".svg", StringComparison.OrdinalIgnoreCase);
					if(!svg && !name.EndsWith("." + imageName + ".png", StringComparison.OrdinalIgnoreCase)) continue;
					using(var stream = assembly.GetManifestResourceStream(name)) {
						var bytes = new System.IO.MemoryStream();
						stream.CopyTo(bytes);
						bytes.Position = 0;
						return svg ? new ImageInfo(imageName, null, bytes.ToArray(), true) : new ImageInfo(imageName, Image.FromStream(bytes), null, false);
					}
				}
			}
			return new ImageInfo(imageName, null, System.Text.Encoding.UTF8.GetBytes(BlankSvg), true);
		}
	}
}
