/*
 * Five transmit power classes, numbered 0 to 4 in the order they are declared.
 */
namespace RALNOZA.TILib.WCNTester
{
    public enum WLAN_P_TRANSMIT_POWER_CLASS
    {
        CLASS_A,
        CLASS_B,
        CLASS_C,
        CLASS_D,
        WLAN_P_TRANSMIT_POWER_CLASS_E
    }

}
