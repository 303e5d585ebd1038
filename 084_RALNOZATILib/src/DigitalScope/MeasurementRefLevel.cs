/*
 * Reference levels for measurements: high, low and two middle ones.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum MeasurementRefLevel
    {
        High,
        Low,
        Mid1,
        Mid2,
    }
}
