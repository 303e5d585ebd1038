using System.ComponentModel;
namespace EVNEZO.CustomControls.BeamPlot.Enum
{
    /// <summary>
    /// The CsvHeader is an enumeration type that represents different csv header Names.
    /// </summary>
    public enum CsvHeader
    {
        /// <summary>
        /// The H magnitude ,MainComponentOfHyperdB header.
        /// </summary>
        [Description("H_Magnitude, hor, if1")] HMagnitude,

        /// <summary>
        /// The V magnitude ,CoPolarizationComponentOfHyperdB header.
        /// </summary>
        [Description("V_Magnitude, ver, if2")] VMagnitude,

        /// <summary>
        /// The Phi  transformed angle, azimuth header.
        /// </summary>
        [Description("Phi_Transformed, azimuth")] PhiTransformed,

        /// <summary>
        /// The Theta transformed angle ,abs_elevation, declination header.
        /// </summary>
        [Description("Theta_Transformed, abs_elevation, declination")] ThetaTransformed,

        /// <summary>
        /// The key, the Id header.
        /// </summary>
        [Description("key, id")] Key
    }
}
