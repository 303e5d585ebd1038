/*
 * Measurement gating choices: Off is the zero default, then Cursor and Screen.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum MeasurementGating
    {
        Off,
        Cursor,
        Screen,
    }
}
