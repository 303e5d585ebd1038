/*
 * ALC bandwidth choices, with Auto first as value zero.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum ALCBWOption
    {
        Auto,
        BW_100HZ,
        BW_1KHZ,
        BW_10KHZ
    }
}
