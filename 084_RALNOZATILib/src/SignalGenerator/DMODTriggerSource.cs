/*
 * Five trigger sources numbered from zero, with KEY first.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DMODTriggerSource
    {
        KEY,
        EXT,
        BUS,
        IMM,
        SINGLE
    }
}
