/*
 * Turns an image name into a value the client can display. An SVG image becomes an SVG base64 data
 * URI, a raster image is re-encoded as a PNG base64 data URI, and anything else becomes the
 * lowercased name. A null name gives null.
 */
using System;
using System.IO;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Mobile
{
    public class ImageHelper
    {
        private static string ImageToBase64(System.Drawing.Image image, System.Drawing.Imaging.ImageFormat format)
        {
            // A single static lock serializes every image save across threads.
            lock (lockObject)
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Convert Image to byte[]
                    image.Save(memoryStream, format);
                    byte[] imageBytes = memoryStream.ToArray();
                    // Convert byte[] to Base64 String
                    return Convert.ToBase64String(imageBytes);
                }
            }
        }
        public static string GetImageBase64(string imageName)
        {
            if (imageName != null)
            {
                ImageInfo imageInfo = ImageLoader.Instance.GetLargeImageInfo(imageName);
                if (imageInfo.IsSvgImage && imageInfo.ImageBytes != null)
                {
                    // SVG bytes are embedded as they are, with no re-encoding.
                    return "data:image/svg+xml;base64," + Convert.ToBase64String(imageInfo.ImageBytes);
                }
                else if (!imageInfo.IsSvgImage && imageInfo.Image != null)
                {
                    return "data:image/png;base64," + ImageToBase64(imageInfo.Image, System.Drawing.Imaging.ImageFormat.Png);
                }
                else
                {
                   // With no loaded image, the lowercased name is returned; for example, "Save"
                   // gives "save".
                   return imageName.ToLowerInvariant();
                }
            }
            return null;
        }
        private static object lockObject = new object();
    }
}
