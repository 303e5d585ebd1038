namespace EVNEZO.CustomControls.QChart.Enums
{
    /// <summary>
    ///  An enumeration type that provides set of colors to be used by the heat map chart on a need basis.
    /// </summary>
    public enum HeatColors
    {
        /// <summary>
        /// Named colours the heat map chart can use on a need basis.
        /// </summary>
        Red,

        Lime,

        Blue,

        Yellow,

        Cyan,

        Magenta
    }
}
