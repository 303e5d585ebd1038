/*
 * FM sources: external, internal, or both combined as INTPLUSEXT.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum FMSourceOption
    {
        EXT,
        INT,
        INTPLUSEXT
    }
}
