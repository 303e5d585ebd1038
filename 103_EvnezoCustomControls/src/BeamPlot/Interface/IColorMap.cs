namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for IColorMap to get the color of a point based on ColorScheme.
    /// </summary>
    public interface IColorMap
    {
        /// <summary>
        /// To get the Color of a a point based on the color scheme used.
        /// </summary>
        /// <param name="value">The input value .</param>
        /// <returns>The output  color if the point.</returns>
        IQColor GetColor(double value);
    }
}
