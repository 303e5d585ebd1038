/*
 * Slot 3 relay B positions S1 to S6, where S1 is 0.
 */
namespace RALNOZA.TILib.IEMCenterSwitch
{
    public enum Slot3RelayB
    {
        S1,
        S2,
        S3,
        S4,
        S5,
        S6,
    }
}
