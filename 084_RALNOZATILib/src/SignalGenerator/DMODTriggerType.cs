/*
 * Five trigger types in SCPI mixed case, with CONTinuous as zero.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DMODTriggerType
    {
        CONTinuous,
        SINGle,
        GATE,
        BURST,
        TRIG
    }
}
