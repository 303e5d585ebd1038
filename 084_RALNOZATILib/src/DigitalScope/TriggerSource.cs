/*
 * Trigger sources. Aux is 0, so Ch1 here is 1, matching Source.Ch1.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum TriggerSource
    {
        Aux,
        Ch1,
        Ch2,
        Ch3,
        Ch4,
        Line,
    }
}
