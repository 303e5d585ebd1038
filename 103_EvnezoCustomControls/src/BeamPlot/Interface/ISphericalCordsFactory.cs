namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    ///     The interface class for  Spherical cords Factory to get a reference to Spherical cords.
    /// </summary>
    public interface ISphericalCordsFactory
    {
        /// <summary>
        /// The order is theta then phi, the reverse of the property order in ISphericalCords.
        /// </summary>
        ISphericalCords GetSphericalCords(double theta, double phi, double magnitude);
    }
}
