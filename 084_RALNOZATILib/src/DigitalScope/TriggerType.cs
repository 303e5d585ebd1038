/*
 * Trigger types: edge, logic or pulse, with Edge as the default.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum TriggerType
    {
        Edge,
        Logic,
        Pulse,
    }
}
