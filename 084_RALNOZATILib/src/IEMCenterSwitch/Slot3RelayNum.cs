/*
 * Selects relay A or B; InitializeSlot5 takes this type as well.
 */
namespace RALNOZA.TILib.IEMCenterSwitch
{
    public enum Slot3RelayNum
    {
        A,
        B,
    }
}
