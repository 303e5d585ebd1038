/*
 * Measurement method choices, with Auto as the zero default value.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum MeasurementMethod
    {
        Auto,
        Histogram,
        Mean,
        MinMax,
    }
}
