/*
 * Two CFRQ modes, SWEPT as zero and FIXED as one.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum CFRQMode
    {
        SWEPT,
        FIXED
    }
}
