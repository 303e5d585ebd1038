/*
 * Extends IWLAN_11adDevice with AP operations: a Configure call that takes the channel, SSID,
 * hidden flag and IP address and returns a string, and a radio on/off switch.
 */
using RALNOZA.CYSAVO.WLAN_11adTestSuite;
using RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT;

namespace RALNOZA.CTE.WLAN_11adTestSuite.SLT
{
    public interface IWLAN_11adAP : IWLAN_11adDevice
    {
        string Configure(CSTCore.CommonEnums.WLAN_11AD_Channel wlanChannel, string ssid, bool hiddenSsid, string ipAddress_11ad);
        void SetRadioState(bool state);
    }
}
