/*
 * Two IQ external filter settings, with Filter40e6 first as zero.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DMODIQExtFilterTypeOption
    {
        Filter40e6,
        THRough
    }
}
