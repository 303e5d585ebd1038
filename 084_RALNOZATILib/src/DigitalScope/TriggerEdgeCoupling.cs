/*
 * Edge trigger coupling: AC, DC and three rejection modes.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum TriggerEdgeCoupling
    {
        AC,
        DC,
        LowFrequencyRejection,
        HighFrequencyRejection,
        NoiseRejection,
    }
}
