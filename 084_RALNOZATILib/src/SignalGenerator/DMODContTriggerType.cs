/*
 * Continuous trigger types in SCPI mixed case, with FREE as zero.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DMODContTriggerType
    {
        FREE,
        TRIGger,
        RESet
    }
}
