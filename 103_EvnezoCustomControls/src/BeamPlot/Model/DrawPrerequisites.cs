/*
 * Carries the drawing options for a plot: point size, plot type and colour map mode. When the
 * constructor gets no arguments, these default to 5, DrawMode.Surface and ColorMapMode.Jet.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Enum;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    /// <summary>
    /// Data Model for DrawPrerequistites
    /// </summary>
    public class DrawPrerequisites : IDrawPrerequisites
    {
        #region Constructor
        public DrawPrerequisites(double pointSize = 5, 
            DrawMode plotType = DrawMode.Surface,
            ColorMapMode colorMode = ColorMapMode.Jet)
        {
            this.PointSize = pointSize;
            this.PlotType = plotType;
            this.ColorMode = colorMode;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// No range check is made here; any double is stored as given.
        /// </summary>
        public double PointSize { get; set; }
        public DrawMode PlotType { get; set; }
        public ColorMapMode ColorMode { get; set; }
        #endregion
    }
}
