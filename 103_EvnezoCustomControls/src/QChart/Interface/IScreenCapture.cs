namespace EVNEZO.CustomControls.QChart.Interface
{
    /// <summary>
    /// An Type interface to define the contract to capture the chart as an image.
    /// </summary>
    public interface IScreenCapture
    {
        /// <summary>
        /// Ons the screen capture.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="filepath">The filepath on the disk.</param>
        void OnScreenCapture(object parameter, string filepath);
    }
}
