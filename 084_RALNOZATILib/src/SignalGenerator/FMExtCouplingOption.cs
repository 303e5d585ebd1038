/*
 * FM external coupling, AC as zero and DC as one.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum FMExtCouplingOption
    {
        AC,
        DC
    }
}
