/*
 * Gate trigger polarity, LOW as zero and HIGH as one.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DMODGateTriggerPolarity
    {
        LOW,
        HIGH
    }
}
