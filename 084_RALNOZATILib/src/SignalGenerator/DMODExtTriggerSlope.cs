/*
 * External trigger slope, positive as zero and negative as one.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DMODExtTriggerSlope
    {
        POSitive,
        NEGative
    }
}
