/*
 * Reference levels are given either absolutely or as a percent.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum MeasurementRefLevelMethod
    {
        Absolute,
        Percent,
    }
}
