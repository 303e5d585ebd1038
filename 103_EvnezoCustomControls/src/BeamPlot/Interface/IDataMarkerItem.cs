namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The DataMarkerItem is an interface class that repsent the datamarkers positions.
    /// </summary>
    public interface IDataMarkerItem
    {
        /// <summary>
        /// Gets or sets the (Normalised) cartesian Position of a DataMarkerItem.
        /// </summary>
        /// <value>
        /// A Vertex type is a cartesian coordinate with x, y,z as double veriables.
        /// </value>
        IVertex Position { get; set; }


        /// <summary>
        /// Gets or sets the (Non- Normalised) SphericalCords of a DataMarkerItem.
        /// </summary>
        /// <value>
        /// A SphericalCords type is Sphericak cordinates with    theta, phi ,magnitude as double veriables.
        /// </value>
        ISphericalCords SphericalCords { get; set; }
    }
}
