/*
 * Slot 2 relay B state: NC is the zero default, the other is NO.
 */
namespace RALNOZA.TILib.IEMCenterSwitch
{
    public enum Slot2RelayB
    {
        NC,
        NO,
    }

}
