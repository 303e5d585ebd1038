/*
 * Declares an RF switch box contract that connects, resets and routes WLAN, Bluetooth or FM paths.
 * The antenna and port enums start at 1, so the SetWLANPath defaults A and TX are both 1.
 */
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.TILib.WCNRFSwitchBox
{
    public interface IWCNRFSwitchBox
    {
        void ConnectToSwitch();
        void DisconnectFromSwitch();
        void ResetPaths();
        void SetWLANPath(ChainMask wlanChainMask, WLAN_DIVERSITY_ANTENNA diversityAntenna = WLAN_DIVERSITY_ANTENNA.A,WLAN_TX_RX_PORT wlanPort = WLAN_TX_RX_PORT.TX);
        void SetBTPath();
        void SetFMPath(FM_ANTENNA antennaPath);
    }

    public enum WLAN_DIVERSITY_ANTENNA { A = 1, B };

    public enum WLAN_TX_RX_PORT { TX = 1, RX };

    public enum FM_ANTENNA { HEADSET = 1, PWB };
}
