namespace EVNEZO.CustomControls.BeamPlot.Enum
{
    /// <summary>
    /// The DrawMode is an enumeration type that represents the different types of PlotModes.
    /// </summary>
    public enum DrawMode
    {
        /// <summary>
        /// Chooses how the beam points are rendered on the plot.
        /// </summary>
        Globe,
        PointCloud,
        Surface
    }
}
