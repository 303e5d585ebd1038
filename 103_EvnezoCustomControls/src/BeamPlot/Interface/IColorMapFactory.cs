using EVNEZO.CustomControls.BeamPlot.Enum;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for Color Map Factory to get a reference to Color Map.
    /// </summary>
    public interface IColorMapFactory
    {
        /// <summary>
        /// Returns the colour map that turns values into colours for the given scheme.
        /// </summary>
        IColorMap GetColorMap(ColorMapMode colorMapEnum);
    }
}
