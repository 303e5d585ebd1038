/*
 * Scope trigger states, five values, with Armed as the zero default.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum TriggerState
    {
        Armed,
        Auto,
        Ready,
        Save,
        Trigger,
    }
}
