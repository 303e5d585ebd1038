/*
 * Extends IWlanTxCal with self calibration: setup from a byte buffer, measurement and calibration
 * runs returning results through out parameters, commit or export to a bin file, and MAC
 * placement.
 */
using QC.QMSLPhone;
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public interface IWlanTxSelfInitCal : IWlanTxCal, IWlanDut
    {
        void SelfCalibrationMeas(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint numAverages, uint iPSatDAC, double dTargetPower, out double pdPSatPwr, out double pdPSatOfdmDelta, out uint thermCal);
        void SelfCalibrationSetUp(byte[] SelfInitCalSetup);
        void SelfCalibrationToBinFile(byte[] binFName);
        /// <summary>
        /// Takes channel and mask as short, unlike the uint arguments of SelfCalibrationMeas.
        /// </summary>
        void SelfCalibration(short channel, short ChainMask, out short iOlpcGainDelta, out ushort iThermalCal, out uint cmacOlpc, out uint cmacPsat, out short iCmacOlpcPcdac, out short iCmacPsatPcdac, out short iPsatParm);
        void SelfCalibrationCommit(byte iWriteOption);
        void SetMacLocation(byte[] aiMAC_Address, int location);
        void SetOtpMac(byte[] aiMAC_Address);
    }
}
