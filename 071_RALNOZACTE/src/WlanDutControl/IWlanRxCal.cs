/*
 * Extends IWlanDut with three receive calibration calls, each later one widening the parameters of
 * the one before.
 */
using QC.QMSLPhone;
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public interface IWlanRxCal:IWlanDut
    {
        void RxCalibrationFWControlled(uint radioId, uint chainToCalibrate, uint band);

        void RxCalibrationFWControlled2(uint phyId, uint chainToCalibrate, uint band, Phone.WLAN_Action PromiscuousMode, byte[] rx_mac_addr, byte[] bssid);
        
        /// <summary>
        /// Also takes channel, rate, bandwidth and packet count, and returns NF cal powers in dBr
        /// and dBm, temperature, thermal slope and minimum CCA threshold through out parameters.
        /// </summary>
        void RxCalibrationFWControlled2Details(uint phyId, uint chainToCalibrate, uint band, Phone.WLAN_Action PromiscuousMode, byte[] rx_mac_addr, byte[] bssid, uint channToCalibrate, uint rate, 
            uint BW, uint numPKTs, int refISS, out uint rxNFCalPowerDBr, out uint rxNFCalPowerDBm, out int rxTempMeas, out uint rxNFThermCalSlope, out uint minCcaThreshold);
    }
}
