namespace EVNEZO.CustomControls.QChart.Enums
{
    /// <summary>
    /// An enumeration type to specify the axis type being X or Y axis.
    /// </summary>
    public enum Axis
    {
        /// <summary>
        /// Used as the key of the calculated axis data dictionary.
        /// </summary>
        X,

        Y
    }
}
