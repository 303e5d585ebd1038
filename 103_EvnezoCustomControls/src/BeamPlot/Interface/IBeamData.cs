namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class for BeamData holding the  DrawPrerequisites and the FileData corresponding to it.
    /// </summary>
    public interface IBeamData
    {
        /// <summary>
        /// Gets or sets the DrawPrerequisites settings of the surface plot.
        /// The settings are chosen from setting panel in the UI.
        /// </summary>
        /// <value>
        /// A DrawPrerequisites object consisting of all the settings of surface plot.
        /// </value>
        IDrawPrerequisites DrawPrerequisites { get; set; }

        /// <summary>
        /// Gets or sets the FileData which holds the file specific properties.
        /// </summary>
        /// <value>
        /// A FileData object for a particular file.
        /// </value>
        IFileData FileData { get; set; }
    }
}
