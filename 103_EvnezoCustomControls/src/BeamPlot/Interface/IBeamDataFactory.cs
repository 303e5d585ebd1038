namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for BeamData Factory to get a reference to BeamData.
    /// </summary>
    public interface IBeamDataFactory
    {
        /// <summary>
        /// Pairs the plot settings with the data loaded from one file.
        /// </summary>
        IBeamData GetBeamData(IDrawPrerequisites drawPrerequisites, IFileData fileData);
    }
}
