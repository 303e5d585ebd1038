/*
 * Trigger holdoff is set by time, or is automatic or random.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum TriggerHoldoffType
    {
        Time,
        Auto,
        Random,
    }
}
