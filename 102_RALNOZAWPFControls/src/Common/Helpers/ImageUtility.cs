/*
 * Moves images between GDI+ and WPF. A Bitmap is written as BMP into memory and decoded into a
 * BitmapImage, and a BitmapSource can be encoded as a single-frame PNG file.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace RALNOZA.WPF.Controls.Common.Helpers
{
    public static class ImageUtility
    {
        public static BitmapImage BitmapToImageSource(Bitmap bitmap)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                bitmap.Save(memory, ImageFormat.Bmp);
                // Rewinds after Save so the decoder reads from the first byte.
                memory.Position = 0;
                BitmapImage bitmapimage = new BitmapImage();
                bitmapimage.BeginInit();
                bitmapimage.StreamSource = memory;
                // OnLoad decodes the whole stream during EndInit, so the image stays usable after
                // the using block disposes the stream.
                bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapimage.EndInit();

                return bitmapimage;
            }
        }

        public static void SaveBitmapSource(BitmapSource imageSource, string filePath)
        {
            // FileMode.Create overwrites an existing file.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
            {
                BitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(imageSource));
                encoder.Save(fileStream);
            }
        }
    }
}
