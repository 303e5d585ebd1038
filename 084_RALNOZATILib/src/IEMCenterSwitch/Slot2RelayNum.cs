/*
 * Selects one of the four slot 2 relays, A through D.
 */
namespace RALNOZA.TILib.IEMCenterSwitch
{
    public enum Slot2RelayNum
    {
        A,
        B,
        C,
        D
    }
}
