/*
 * Edge slope for external arm start and stop; Positive is default.
 */
namespace RALNOZA.TILib.FrequencyCounter
{
    public enum Slope
    {
        Positive,
        Negative,
    }
}
