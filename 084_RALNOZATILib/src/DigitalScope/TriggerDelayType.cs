/*
 * Trigger delay is measured either in time or in events.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum TriggerDelayType
    {
        Time,
        Events,
    }
}
