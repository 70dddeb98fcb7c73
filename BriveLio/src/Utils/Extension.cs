using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BriveLio.Utils
{
    public static class Extension
    {
        /// <summary>
        /// The image encoded in the given format, e.g. for tblUsers.photo.
        /// </summary>
        public static byte[] GetByteArray(this Image image, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);
                return ms.ToArray();
            }
        }
    }
}
