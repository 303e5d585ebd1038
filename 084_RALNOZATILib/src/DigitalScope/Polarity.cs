/*
 * Signal polarity, two values, with Positive as the zero default.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum Polarity
    {
        Positive,
        Negative
    }
}
