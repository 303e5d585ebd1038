namespace EVNEZO.CustomControls.BeamPlot.Enum
{
    /// <summary>
    /// The TransformMode is an enumeration type. It denotes the different states entered by the Mouse Input.
    /// </summary>
    public enum TransformMode
    {
        /// <summary>
        /// On entering Rotate mode .
        /// </summary>
        Rotate,

        /// <summary>
        /// On entering Translate mode.
        /// </summary>
        Translate,

        /// <summary>
        /// On entering Zoom mode.
        /// </summary>
        Zoom,

        /// <summary>
        /// On entering None mode.
        /// </summary>
        None
    }
}
