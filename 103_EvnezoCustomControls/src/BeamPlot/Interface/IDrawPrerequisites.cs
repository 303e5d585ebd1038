using EVNEZO.CustomControls.BeamPlot.Enum;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for the properties that are user inputs and form a basis for surface Plot.
    /// </summary>
    public interface IDrawPrerequisites
    {
        /// <summary>
        /// Gets or sets the size of the point.
        /// </summary>
        /// <value>
        /// A double value.
        /// </value>
        double PointSize { get; set; }

        /// <summary>
        /// Gets or  sets the PlotModes.
        /// </summary>
        /// <value>
        /// PlotModes can be Globe, PointCloud, Surface.
        /// </value>
        DrawMode PlotType { get; set; }

        /// <summary>
        /// Gets or  sets the Color scheme of the model.
        /// </summary>
        /// <value>
        /// Color Schemes can be Grey, Hot, Inferno, Jet, Viridis.
        /// </value>
        ColorMapMode ColorMode { get; set; }
    }
}
