/*
 * Holds grayscale images as flat row-major pixel arrays and turns them into 8-bit indexed bitmaps.
 * The base class stores the dimensions and a palette helper. The 8-bit image copies its bytes into
 * locked bitmap memory and then applies a gray palette. The 16-bit image keeps full samples and
 * renders by reducing each one to its high byte and passing the result through the 8-bit path.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SubSysFPrint
{
    abstract class pgm_image
    {
        public int height;
        public int width;
        public int total_pixels;
        public int bpp;

        public abstract Bitmap ToBitmap();

        protected pgm_image(int width, int height)
        {
            this.width = width;
            this.height = height;
            this.total_pixels = width * height;
        }

        /// <summary>
        /// Maps each palette index i to the opaque gray (i, i, i), then assigns the edited palette
        /// back so the bitmap uses the new entries.
        /// </summary>
        protected void CreateGrayscalePalette(Bitmap bitmap)
        {
            ColorPalette cp = bitmap.Palette;
            for (int i = 0; i < cp.Entries.Length; i++)
                cp.Entries[i] = Color.FromArgb(0xFF, i, i, i);
            bitmap.Palette = cp;
        }
    }

    class pgm8bpp : pgm_image
    {
        private byte[] image;

        public pgm8bpp(int width, int height, byte[] data) : base(width, height)
        {
            image = new byte[total_pixels];
            // Only the first total_pixels bytes of data are used, and a shorter array makes
            // Array.Copy throw.
            Array.Copy(data, image, total_pixels);
        }

        public override Bitmap ToBitmap()
        {
            if (width <= 0 || height <= 0 || image.Length != total_pixels)
                throw new Exception("invalid image parameters");

            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            // Bitmap rows are padded to Stride. For example, width 10 with stride 12 copies each
            // 10-byte row at a 12-byte offset.
            if (bitmapData.Stride == width)
                Marshal.Copy(image, 0, bitmapData.Scan0, total_pixels);
            else
            {
                IntPtr pos = bitmapData.Scan0;
                for (int i = 0; i < height; i++)
                {
                    Marshal.Copy(image, i * width, pos, width);
                    pos += bitmapData.Stride;
                }
            }
            bitmap.UnlockBits(bitmapData);

            CreateGrayscalePalette(bitmap);
            return bitmap;
        }
    }

    class pgm16bpp : pgm_image
    {
        private ushort[] image;

        /// <summary>
        /// Returns the raw 16-bit sample widened to double. The index i is row * width + column.
        /// </summary>
        public double GetPixel(int i)
        {
            return image[i];
        }
        /// <summary>
        /// Each pixel takes two bytes in the platform's byte order, so data needs at least 2 *
        /// total_pixels bytes.
        /// </summary>
        public pgm16bpp(int width, int height, byte[] data) : base(width, height)
        {
            image = new ushort[total_pixels];
            for (int i = 0; i < total_pixels; i++)
                image[i] = BitConverter.ToUInt16(data, i * 2);
        }

        public pgm16bpp(int width, int height, ushort[] data) : base(width, height)
        {
            image = new ushort[total_pixels];
            for (int i = 0; i < total_pixels; i++)
                Array.Copy(data, image, total_pixels);
        }

        public override Bitmap ToBitmap()
        {
            byte[] image8bit = new byte[total_pixels];
            for (int i = 0; i < total_pixels; i++)
                image8bit[i] = (byte)(image[i] >> 8);
            pgm8bpp pgm = new pgm8bpp(width, height, image8bit);
            return pgm.ToBitmap();
        }
    }
}
