/*
 * ALC power search modes: on, off, or once.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum ALCPwrSearchOption
    {
        ON,
        OFF,
        ONCE
    }
}
