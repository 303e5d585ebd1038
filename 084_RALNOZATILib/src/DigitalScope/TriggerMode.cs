/*
 * Scope trigger mode, Normal or Auto, distinct from ElectronicLoad.TriggerMode.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum TriggerMode
    {
        Normal,
        Auto,
    }
}
