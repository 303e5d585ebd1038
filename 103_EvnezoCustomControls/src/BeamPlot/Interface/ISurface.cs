using System.Collections.Generic;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The Surface interface class, to add the Set method to the draw interface class.
    /// </summary>
    public interface ISurface : IDraw
    {
        /// <summary>
        /// Set the parameters for   drawing the surface.
        /// </summary>
        /// <param name="data">The plot Data.</param>
        /// <param name="colors">The color.</param>
        /// <param name="showAzimuthCrossSection">The show azimuth cross section boolean value.</param>
        /// <param name="showElevationCrossSection">The show elevation cross section boolean  value.</param>
        /// <param name="showNg3DbContour">The show ng3 DB contour boolean value.</param>
        /// <param name="colorPick">The show color pick boolean value.</param>
        void SetParametersForDraw(IPlotData data, List<IQColor> colors, bool showAzimuthCrossSection,
            bool showElevationCrossSection, bool showNg3DbContour, bool colorPick);
    }
}
