/*
 * Acquisition trade-off: either high accuracy or the maximum sample rate.
 */
namespace RALNOZA.TILib.Kratos
{
    public enum AccuracyMode
    {
        HIGH_ACCURACY,
        MAX_SAMPLERATE
    }
}
