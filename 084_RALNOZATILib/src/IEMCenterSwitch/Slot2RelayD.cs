/*
 * Slot 2 relay D state: NC is the zero default, the other is NO.
 */
namespace RALNOZA.TILib.IEMCenterSwitch
{
    public enum Slot2RelayD
    {
        NC,
        NO,
    }
}
