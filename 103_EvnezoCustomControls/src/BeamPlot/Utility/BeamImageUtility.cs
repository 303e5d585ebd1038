/*
 * Writes a WPF image to disk as JPEG or PNG. The encoder is chosen from the file extension before
 * the file is opened. Any other extension throws InvalidOperationException, so no file is created.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Utility
{
    public class BeamImageUtility : IBeamImageUtility
    {
        public void Save(string filePath,ImageSource imgSource)
        {
            BitmapEncoder encoder = GetEncoder(filePath);
            // A non-bitmap source makes this direct cast throw InvalidCastException itself. Only a
            // null imgSource reaches the check below, which reports it as a failed cast.
            BitmapSource bitmapSource = (BitmapSource)imgSource;

            if (bitmapSource == null)
            {
                throw new InvalidCastException("Casting to BitmapSource failed");
            }

            // Save Image 
            using (FileStream fstream = new FileStream(filePath, FileMode.Create))
            {
                // A new encoder is created on each call, so it holds exactly this one frame.
                // FileMode.Create overwrites any existing file at the path.
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                encoder.Save(fstream);
            }
        }

        private BitmapEncoder GetEncoder(string filePath)
        {
            BitmapEncoder encoder = null;

            // Matching ignores case, so "plot.PNG" selects the PNG encoder. A path with no
            // extension falls to the default case.
            switch (Path.GetExtension(filePath).ToLower())
            {
                case ".jpg":
                case ".jpeg": 
                    encoder = new JpegBitmapEncoder();
                    break;
                case ".png": 
                    encoder = new PngBitmapEncoder();
                    break;
                default: 
                    encoder = null;
                    break;
            }

            if (encoder == null)
            {
                throw new InvalidOperationException("Extension not supported");
            }

            return encoder;
        }
    }
}
