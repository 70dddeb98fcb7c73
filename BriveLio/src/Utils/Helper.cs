using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BriveLio.Utils.Camera
{
    /// <summary>
    /// Conversions between stored photo bytes, System.Drawing images and WPF image sources.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// The stream stays open, as System.Drawing needs it for the life of the image.
        /// </summary>
        public static System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            return System.Drawing.Image.FromStream(new MemoryStream(byteArrayIn));
        }

        public static byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            return imageIn.GetByteArray(ImageFormat.Bmp);
        }

        public static ImageSource GetImageStream(System.Drawing.Image image)
        {
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = new MemoryStream(imageToByteArray(image));
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }
}
