/*
 * Renders the OpenGL viewport of a ShadowWinControl into images. GetBitmap makes the control's
 * context current and reads the viewport size. It then copies the framebuffer into a locked 24-bit
 * GDI bitmap with glReadPixels and releases the context. GetDrawingAsImageSource turns that bitmap
 * into a WPF ImageSource and frees the bitmap and its GDI handle itself, while GetDrawingAsBitmap
 * hands the bitmap to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace EVNEZO.CustomControls.Q3DControl
{
    /// <summary>
    /// BitmapImage Utility
    /// </summary>
    public class ImageUtility
    {
        #region Constructor

        public ImageUtility()
        {
        }

        #endregion Constructor

        #region Public Method

        /// <summary>
        /// Get Bitmap object for gicven shadow window controls
        /// </summary>
        public Bitmap GetDrawingAsBitmap(ShadowWinControl control)
        {
            return GetBitmap(PixelFormat.Format24bppRgb, control);
        }

        /// <summary>
        /// Get ImageSource for given shadow window controls
        /// </summary>
        public ImageSource GetDrawingAsImageSource(ShadowWinControl control)
        {
            Bitmap bitmap = GetBitmap(PixelFormat.Format24bppRgb, control);
            ImageSource imageSource = null;
            if (bitmap != null)
            {
                imageSource = ImageSourceFromBitmap(bitmap);
            }
            return imageSource;
        }

        #endregion Public Method

        #region Private Method

        /// <summary>
        /// Converts bitmap object to image source object
        /// </summary>
        private ImageSource ImageSourceFromBitmap(Bitmap bmp)
        {
            // GetHbitmap makes a separate GDI bitmap that the caller must free, so the finally
            // block deletes that handle and disposes the source bitmap even if the conversion
            // throws.
            IntPtr handle = bmp.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                OpenGL.DeleteObject(handle);
                bmp.Dispose();
            }
        }

        private Bitmap GetBitmap(PixelFormat pixelFormat, ShadowWinControl control)
        {
            control.SetCurrentContext();
            Bitmap bitmap = null;
            System.Windows.Size size = GetViewPortSize();
            // A viewport below 1×1 would make Bitmap throw, so it leaves the result null; the
            // context is still released afterwards.
            if (size.Width >= 1 && size.Height >= 1)
            {
                Rectangle imgRectangle = new Rectangle(0, 0, (int)size.Width, (int)size.Height);
                bitmap = new Bitmap((int)size.Width, (int)size.Height, pixelFormat);
                BitmapData imgData = bitmap.LockBits(imgRectangle, ImageLockMode.ReadWrite, pixelFormat);

                // GL_BGR matches the byte order of Format24bppRgb, and rows fit the bitmap's
                // 4-byte-padded stride as long as the GL pack alignment stays at its default of 4.
                OpenGL.glReadPixels(0, 0, (int)size.Width, (int)size.Height, OpenGL.GL_BGR, OpenGL.GL_UNSIGNED_BYTE, imgData.Scan0);
                bitmap.UnlockBits(imgData);

                // glReadPixels writes the bottom row first, so this flip (a vertical mirror)
                // restores the top-down row order GDI expects.
                bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
            control.ReleaseCurrentContext();
            return bitmap;
        }

        private System.Windows.Size GetViewPortSize()
        {
            var viewport = new int[4];
            OpenGL.glGetIntegerv(OpenGL.GL_VIEWPORT, viewport);
            // GL_VIEWPORT yields x, y, width, height, so {0, 0, 640, 480} gives a 640×480 size;
            // the query needs the current context that GetBitmap sets first.
            int w = viewport[2];
            int h = viewport[3];
            return new System.Windows.Size(w, h);
        }

        #endregion Private Method
    }
}
