using System.ComponentModel;
namespace EVNEZO.CustomControls.BeamPlot.Enum
{
    /// <summary>
    /// The ImageSaveFormat is an enumeration type that represents the image formats available for saving.
    /// </summary>
    public enum ImageSaveFormat
    {
        // ReSharper disable once InconsistentNaming
        [Description("JPEG | *.jpg")] Jpeg,

        /// <summary>
        /// Descriptions are file dialog filters; the enum order sets the order of the filter
        /// entries.
        /// </summary>
        [Description("Png | *.png")] Png
    }
}
