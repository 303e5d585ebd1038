/*
 * Four external trigger source names, numbered from zero.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DMODExtTriggerSource
    {
        EPT1,
        EPT2,
        EPTRIGGER1,
        EPTRIGGER2
    }
}
