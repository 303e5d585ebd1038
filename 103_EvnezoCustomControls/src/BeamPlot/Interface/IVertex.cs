namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The IVertex interface class to represnt the cartesian cordinates. 
    /// </summary>
    public interface IVertex
    {
        /// <summary>
        /// Gets or sets the X-coordinate.
        /// </summary>
        /// <value>
        /// A double value for the X-coordinate.
        /// </value>
        double X { get; set; }

        /// <summary>
        /// Gets or sets the Y-coordinate.
        /// </summary>
        /// <value>
        /// A double value for the Y-coordinate.
        /// </value>
        double Y { get; set; }

        /// <summary>
        /// Gets or sets the Z-coordinate.
        /// </summary>
        /// <value>
        /// A double value for the Z-coordinate.
        /// </value>
        double Z { get; set; }
    }
}
