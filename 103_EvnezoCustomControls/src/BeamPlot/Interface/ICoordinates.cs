namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for Coordinates of the points.
    /// </summary>
    public interface ICoordinates
    {
        /// <summary>
        /// Gets or sets the X-coordinate of a point.
        /// </summary>
        /// <value>
        /// Returns a double value .
        /// </value>
        double X { get; set; }

        /// <summary>
        /// Gets or sets the Y-coordinate of a point.
        /// </summary>
        /// <value>
        /// Returns a double value .
        /// </value>
        double Y { get; set; }
    }
}
