/*
 * Slot 2 relay A state: NC is the zero default, the other is NO.
 */
namespace RALNOZA.TILib.IEMCenterSwitch
{
    public enum Slot2RelayA
    {
        NC,
        NO,
    }
}
