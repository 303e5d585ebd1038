/*
 * Two ALC search span choices, user-defined or full range.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum ALCSearchSpanTypeOption
    {
        USER,
        FULL
    }
}
