/*
 * Measurement slot selectors: Immed is 0, and Meas1 through Meas4 are 1 to 4.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum MeasurementID
    {
        Immed,
        Meas1,
        Meas2,
        Meas3,
        Meas4,
    }
}
