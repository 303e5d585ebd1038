namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for File browser.
    /// </summary>
    public interface IFileBrowser
    {
        /// <summary>
        /// Returns the path the user picked from the dialog.
        /// </summary>
        string GetFilePath();
    }
}
