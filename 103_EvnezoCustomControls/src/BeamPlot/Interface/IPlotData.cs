using System.Collections.Generic;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for all the plot data.
    /// </summary>
    public interface IPlotData
    {
        /// <summary>
        /// Gets the plotted Beam data.
        /// </summary>
        /// <value>
        /// The Beam data of type IBeamData.
        /// </value>
        IBeamData BeamData { get; }

        /// <summary>
        /// Gets the list of spherical points generated in plot data class.
        /// </summary>
        /// <value>
        /// The final list of Spherical cords of type IShericalCords.
        /// </value>
        List<ISphericalCords> FinalPoints { get; }

        /// <summary>
        /// Gets the peak of the points.
        /// </summary>
        /// <value>
        /// The Peak in spherical cords.
        /// </value>
        ISphericalCords Peak { get; }

        /// <summary>
        /// Gets the list of vertices to be used to dran on the surface plot.
        /// </summary>
        /// <value>
        /// The vertices list of type IVertex.
        /// </value>
        List<IVertex> Vertices { get; }

        /// <summary>
        /// Gets the indices of the vertices based on the draw mode.
        /// </summary>
        /// <value>
        /// The indices of the vertices.
        /// </value>
        int[] Triangles { get; }

        /// <summary>
        /// Gets the normal of the mesh used in calculation of the PhiCrossSection in surface Plot.
        /// </summary>
        /// <value>
        /// The normal to azimuth mesh.
        /// </value>
        IVertex AzimuthNormal { get; }

        /// <summary>
        /// Gets the normal of the mesh used in calculation of the ThetaCrossSection/Elevation in surface Plot.
        /// </summary>
        /// <value>
        /// The normal to elevation mesh.
        /// </value>
        IVertex ElevationNormal { get; }

        /// <summary>
        /// Gets the negative3 DB value representing the value -3dB below the maximum.
        /// </summary>
        /// <value>
        /// The double value representing the value -3dB below the maximum.
        /// </value>
        double Negative3DB { get; }

        /// <summary>
        /// Gets the Maximum value .
        /// </summary>
        /// <value>
        /// The double value of the maximum in the Plot data.
        /// </value>
        double Max { get; }

        /// <summary>
        /// Gets the minimum value .
        /// </summary>
        /// <value>
        /// The double value of the minimum in the Plot data.
        /// </value>
        double Min { get; }

        /// <summary>
        /// To calculate the indices of the vertices based on the draw mode.
        /// </summary>
        void CalculateIndices();
    }
}
