namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    ///     The interface class of DrawPrerequisites Factory to get a reference for DrawPrerequisites.
    /// </summary>
    public interface IDrawPrerequisitesFactory
    {
        /// <summary>
        /// Returns the plot settings object that holds point size, plot type and colour mode.
        /// </summary>
        IDrawPrerequisites GetDrawPrerequisites();
    }
}
