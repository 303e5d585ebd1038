namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for File browser to get a reference for the File Browser.
    /// </summary>
    public interface IFileBrowserFactory
    {
        /// <summary>
        /// One browser opens input files; the other picks where to save an image.
        /// </summary>
        IFileBrowser GetFileBrowser();

        IFileBrowser GetImageSaveDialog();
    }
}
