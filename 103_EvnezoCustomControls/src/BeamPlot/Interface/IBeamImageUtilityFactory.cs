namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for BeamImageUtility Factory to get a reference for the session.
    /// </summary>
    public interface IBeamImageUtilityFactory
    {
        /// <summary>
        /// Returns the helper that writes the plot image to a file.
        /// </summary>
        IBeamImageUtility GetBeamImageUtility();
    }
}
