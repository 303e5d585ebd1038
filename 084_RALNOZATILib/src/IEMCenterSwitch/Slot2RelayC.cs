/*
 * Slot 2 relay C state: NC is the zero default, the other is NO.
 */
namespace RALNOZA.TILib.IEMCenterSwitch
{
    public enum Slot2RelayC
    {
        NC,
        NO,
    }

}
