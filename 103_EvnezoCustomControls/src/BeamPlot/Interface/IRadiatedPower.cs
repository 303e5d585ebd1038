using System.Collections.Generic;
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for calculation of the Total Radiated Power.
    /// </summary>
    public interface IRadiatedPower
    {
        /// <summary>
        /// To Calculate the total radiated power or the surface area under the plot.
        /// </summary>
        /// <param name="triangleIndices">The indices of the points that form a tiangle.</param>
        /// <param name="points">The points represented in spherical cords.</param>
        /// <param name="max">The maximum value.</param>
        /// <param name="min">The minimum value.</param>
        /// <returns>
        /// Return a double value rep[resenting the area under the surface plot.
        /// </returns>
        double GetTRP(int[] triangleIndices, List<ISphericalCords> points, double max, double min);
    }
}
