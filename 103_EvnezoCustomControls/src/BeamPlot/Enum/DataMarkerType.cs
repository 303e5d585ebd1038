namespace EVNEZO.CustomControls.BeamPlot.Enum
{
    /// <summary>
    /// The DataMarkerType is an enumeration type that represents different types of
    /// Data Markers on the surface Plot.
    /// </summary>
    public enum DataMarkerType
    {
        /// <summary>
        /// Peak marks the plot maximum; UserDefined marks a point picked by the user.
        /// </summary>
        Peak,
        UserDefined
    }
}
