namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The  ISphericalCords to represent spherical cordinates.
    /// </summary>
    public interface ISphericalCords
    {
        /// <summary>
        /// Gets or sets the phi the horizontal angle measured clockwise , zero degrees corresponding to the +z direction.
        /// </summary>
        /// <value>
        /// A double value representing the horizontal agle (phi).
        /// </value>
        double Phi { get; set; }

        /// <summary>
        /// Gets or sets the theta the angle measured from the north/zenith.
        /// </summary>
        /// <value>
        /// A double value representing the angle from the zenith (theta).
        /// </value>
        double Theta { get; set; }

        /// <summary>
        /// Gets or sets the magnitude.
        /// </summary>
        /// <value>
        /// A double value representing the magnitude.
        /// </value>
        double Magnitude { get; set; }
    }
}
