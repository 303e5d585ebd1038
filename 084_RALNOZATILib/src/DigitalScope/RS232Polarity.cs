/*
 * RS-232 line polarity: Normal is the zero default, the other is Inverted.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum RS232Polarity
    {
        Normal,
        Inverted,
    }
}
