namespace EVNEZO.CustomControls.BeamPlot.Enum
{
    /// <summary>
    /// The ColorMapMode is an enumeration type that represents the different types ColorModes.
    /// </summary>
    public enum ColorMapMode
    {
        /// <summary>
        /// Names the colour schemes the colour-map factory can map values to.
        /// </summary>
        Grey,

        Hot,

        Inferno,

        Jet,

        Viridis
    }
}
