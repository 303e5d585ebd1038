/*
 * Extends IWlanDut with transmit calibration: crystal trim, transmit power calibration by several
 * schemes, TPC calibration data setup, and saving results to memory or a board data file. It also
 * covers MAC, MCN and board data version access, noise floor reads and chip resets. Results come
 * back through out parameters or bool returns rather than one result type.
 */
using QC.QMSLPhone;
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public interface IWlanTxCal : IWlanDut
    {
        void GetCalPoints(out int calPoints);
        /// <summary>
        /// dCapOut defaults to 64 when the caller omits it; XtalCalInit2 has no such value and adds
        /// a phy id with settle and delay times.
        /// </summary>
        void XtalCalInit(int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint dCapOut = 64); 
        void XtalCalInit2(uint phyId, int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint settleTime, uint delayTime);
        void XtalCalibration(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gain, int dacGain, int paCfg, uint numAverages, out uint xtalCap, out double freqErrPPM);
        /// <summary>
        /// Unlike XtalCalibration, this returns a bool and reports separate input and output cap
        /// values; ppmCD is passed as a flag.
        /// </summary>
        bool XtalCalibration2(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gainIndex, int dacGain, int paCfg, uint numAverages, out uint xtalCapIn, out uint xtalCapOut, out double freqErrPPM, bool ppmCD);
        /// <summary>
        /// ctrlFlag selects the operation; cap values and a status word come back through out
        /// parameters.
        /// </summary>
        bool XtalCalControl(ushort newXtalCapIn, ushort newXtalCapOut, Phone.WLAN_XTAL_CTRL_TYPE ctrlFlag, out ushort xtalCapIn, out ushort xtalCapOut, out uint status);
        /// <summary>
        /// Three TxCalInit overloads: by library name bytes, by calibration scheme, or by scheme
        /// plus a file path and flag.
        /// </summary>
        void TxCalInit(byte[] DLLname, int calPoints, int calGainMode);
        void TxCalInit(Phone.WLAN_CAL_SCHEME calScheme, int calPoints, int calGainMode);
        void TxCalInit(Phone.WLAN_CAL_SCHEME calScheme, int calPoints, int calGainMode, string FilePath, int calFlag);
        void TxCalDone();
        /// <summary>
        /// Array arguments carry goals and starting settings; the resulting gain, dacGain and power
        /// arrays come back as out parameters together with thermCal and correction.
        /// </summary>
        void TxCalibration(uint channel, uint channel2, Phone.WLAN_DataRate rate, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint payloadSize, double[] dTxPwrGoal, double[] deltaTxPwrGoal, double slope, 
            uint[] iMaxIteration, uint[] gainInit, int[] dacGainInit, int[] paCfgInit, uint numAverages, out uint thermCal, 
            out int correction, out uint[] gain, out int[] dacGain, out double[] power);
        void TxCalibrationFWControlled(bool AllChainOn, bool DebugInfo, uint[] iMaxIteration, uint numAverages);
        void TxCalibrationFWControlled2(Phone.WLAN_UniversalPhyID phyId, uint calScheme, double rangeDbUL, double rangeDbLL, uint totalNumOfChains, uint multiChainMask, uint numAverages);

        
        /// <summary>
        /// The TPC calls each take a phyId and return a bool; the per-point calls pair each array
        /// with a count, such as numFreq for tpcFreq.
        /// </summary>
        bool TPCSetCalChainMasks(uint phyId, uint txMask2G, uint rxMask2G, uint txMask5G, uint rxMask5G, uint concurrencyModeMask);
        bool TPC1PtSetChanPwr(uint phyId, uint chainIdx, uint numFreq, ushort[] tpcFreq, uint numPwr, ushort[] tpcPwr, uint band, uint overwiteEnable);
        bool TPC1PtSetPreCalData(uint phyId, uint band, uint calOffsetPwr, uint numFreq, ushort[] tpcFreq, uint overwiteEnable);
        bool TPCFullPtSetPreCalData(uint phyId, uint band, uint numFreq, ushort[] tpcFreq, uint numPwr, byte[] tpcPwr, uint numGain, byte[] tpcGain, uint overwiteEnable);


        void TxCalSetSensitivePDADC(int sensPDADC);
        void TxCalGet(out int[] paConfig, out int[] PDADC);
        void TxSCPCCalibration(uint channel, uint channel2, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint numAverages, out double power);
        void TxSCPC_PSATADJUST(uint channel, uint channel2, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint numAverages, out double power);
        void TxCalMemCommit(byte itemplate, byte iWriteOption, byte iMemSize, byte iCompress, byte iOverwrite, byte[] Section);
        void TxCalSaveBDF(uint saveOption, string bdfFileName);
        void MacAddressSet(byte[] aiMAC_Address);
        void MacAddressGet(out string aiMAC_Address);
        void McnNumberSet(string mcn_number);
        void McnNumberGet(out string mcn_number);
        void BoardDataVersionGet(out string aiVersion);
        void GetNoiseFloor(uint channel, Phone.WLAN_CHAIN_MASK txChainMask, out int[] NoiseFloorValues);
        void DoChipReset(uint channel, Phone.WLAN_CHAIN_MASK txChainMask);
        /// <summary>
        /// This overload adds a RESET_TYPE; the other resets using only channel and chain mask.
        /// </summary>
        void DoChipReset(uint channel, Phone.WLAN_CHAIN_MASK txChainMask, WLANTestSuite.WLANTestSuiteCalibration.RESET_TYPE type);
        void BtMacAddressNdXTALSet(byte[] aiBtMAC_Address, byte[] aiBtTrim);
    }
}
