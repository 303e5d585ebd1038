/*
 * Two source choices, EXT as zero and INT as one.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DMSource
    {
        EXT,
        INT
    }
}
