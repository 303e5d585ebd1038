namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Utility;
    using EVNEZO.CustomControls.QCommunicator;

    /// <summary>
    /// Provides Screen capturing facilities
    /// </summary>
    public class ScreenCapture : IScreenCapture
    {
        /// <summary>
        /// The communicator object
        /// </summary>
        private readonly QCommunicatorBase communicator;

        /// <summary>
        /// The synchronization root
        /// </summary>
        private readonly object imageLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="ScreenCapture"/> class.
        /// </summary>
        /// <param name="communicator">The <see cref="QCommunicatorBase" /> </param>
        public ScreenCapture(QCommunicatorBase communicator)
        {
            this.communicator = communicator;
        }

        /// <summary>
        /// Screen capture event.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="filepath">The filepath.</param>
        /// <exception cref="System.ArgumentException"></exception>
        public void OnScreenCapture(object parameter, string filepath)
        {
            // Captures are serialized per instance only, so two ScreenCapture objects can write at
            // the same time.
            lock (this.imageLock)
            {
                // An empty or unsupported path raises ArgumentException and nothing is rendered.
                if (!string.IsNullOrWhiteSpace(filepath) && FileUtility.FilePathSupported(filepath))
                {
                    // Set grid dimensions
                    int height = 0;
                    int width = 0;

                    // Grab the canvas container
                    Canvas container = this.GetCanvasContainer(parameter);
                    try
                    {
                        // The image size adds the chart margins (38 and 83) plus one pixel to the
                        // canvas size. These are the same values used for the origins in
                        // ConstantsCalculationUtility, but here they are applied to the opposite
                        // axes.
                        width = (int)container.Width + 38 + 1;
                        height = (int)container.Height + 83 + 1;
                    }
                    catch (Exception screenShotExcep)
                    {
                        // Rethrowing with "throw screenShotExcep" resets the stack trace to this
                        // line.
                        throw screenShotExcep;
                    }

                    // Render to an image, the current visual contents of a visual object.
                    RenderTargetBitmap resultBitmap = ImageUtility.GetRenderTargetBitmap(width, height, container);

                    // Create a bitmap encoder for the file path
                    BitmapEncoder encoder = ImageUtility.GetBitmapEncoder(filepath, resultBitmap);

                    // Save the captured screenshot
                    FileUtility.SaveCapture(filepath, encoder);
                }
                else
                {
                    throw new ArgumentException("File path invalid or File type not supported");
                }
            }
        }

        /// <summary>
        /// Gets the canvas container.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        private Canvas GetCanvasContainer(object parameter)
        {
            return parameter as Canvas;
        }
    }
}
