using CSTCore.CommonStructures;

using RALNOZA.CTE.WLAN_11adTestSuite;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT;

namespace RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT
{
    /// <summary>
    /// This interface lists the basic operations that are supported by any
    /// 11ad station i.e 11ad STA used in the test configuration.
    /// </summary>
    public interface IWLAN_11adSTA : IWLAN_11adDevice
    {
        #region WLANAutomationIF
        void Configure(string ssid, string ipAddress_11ad);
        void ConnectToAccessPoint(string ssid);
        AvailableNetwork Scan(int scanTimeout);
        bool GetConnectionStatus();
        /// <summary>
        /// This is separate from the inherited DisconnectDevice, so a station must implement both.
        /// </summary>
        void Disconnect();
        #endregion
    }
}
