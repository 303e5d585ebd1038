using QC.QMSLPhone;
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// Callback that transmits packets at a given strength, frequency, rate and chain, returning a
    /// uint.
    /// </summary>
    public delegate uint SigGenTransmitDelegate(int inputSignalStrength_dBm, uint freq, Phone.WLAN_DataRate rate, uint numPackets, uint chain);
}
