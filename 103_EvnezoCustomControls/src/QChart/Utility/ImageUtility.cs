/*
 * Renders a WPF Visual into a bitmap over a white background and picks a PNG or JPEG encoder for
 * it from a file extension. The encoder is what FileUtility.SaveCapture writes to disk.
 */
namespace EVNEZO.CustomControls.QChart.Utility
{
    using System;
    using System.IO;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public class ImageUtility
    {
        public static BitmapEncoder GetPngBitmapEncoder(RenderTargetBitmap renderTarget)
        {
            return new PngBitmapEncoder { Frames = { BitmapFrame.Create(renderTarget) } };
        }

        public static BitmapEncoder GetJpegBitmapEncoder(RenderTargetBitmap renderTarget)
        {
            return new JpegBitmapEncoder { Frames = { BitmapFrame.Create(renderTarget) } };
        }

        /// <summary>
        /// The extension checks ignore case and accept the same extensions as
        /// FileUtility.FilePathSupported. Any other extension, or none, returns null.
        /// </summary>
        public static BitmapEncoder GetBitmapEncoder(string filepath, RenderTargetBitmap renderTarget)
        {
            BitmapEncoder bitmapEncoder = null;

            if (Path.GetExtension(filepath).Equals(".png", StringComparison.OrdinalIgnoreCase))
            {
                bitmapEncoder = GetPngBitmapEncoder(renderTarget);
            }
            else if (Path.GetExtension(filepath).Equals(".jpg", StringComparison.OrdinalIgnoreCase) ||
                     Path.GetExtension(filepath).Equals(".jpeg", StringComparison.OrdinalIgnoreCase))
            {
                bitmapEncoder = GetJpegBitmapEncoder(renderTarget);
            }

            return bitmapEncoder;
        }


        /// <summary>
        /// Width and height are in pixels; at 96 DPI one pixel equals one WPF device-independent
        /// unit. Render composites in call order, so the white rectangle lies under the visual and
        /// any areas the visual leaves transparent come out white.
        /// </summary>
        public static RenderTargetBitmap GetRenderTargetBitmap(int width, int height, Visual visual)
        {
            var renderTargetBitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);

            var drawingVisual = DrawRectangle(width, height, Brushes.White);

            renderTargetBitmap.Render(drawingVisual);
            renderTargetBitmap.Render(visual);

            return renderTargetBitmap;
        }

        /// <summary>
        /// Fills the rectangle from (0,0) to (width,height) with no outline, because the pen is
        /// null. ScaleTransform(1,1) leaves sizes unchanged.
        /// </summary>
        private static DrawingVisual DrawRectangle(int width, int height, Brush brush)
        {
            var dv = new DrawingVisual();
            using (var dc = dv.RenderOpen())
            {
                dc.PushTransform(new ScaleTransform(1, 1));
                dc.DrawRectangle(brush, null, new System.Windows.Rect(new System.Windows.Point(0.0d, 0.0d),
                    new System.Windows.Point(width, height)));
            }
            return dv;
        }
    }
}
