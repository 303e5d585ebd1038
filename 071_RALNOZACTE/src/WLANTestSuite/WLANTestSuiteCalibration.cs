/*
 * Exposes WLAN crystal, transmit-power, receive and memory-commit calibration steps as test entry
 * points marked with QTMTest and described by QTMParameter attributes. Each entry point checks and
 * converts its arguments: it parses hex MAC and mask strings, scales dBm values into integer
 * units, packs chain masks and sizes arrays from the cal-point count. It then forwards them to
 * objects held on WlanTestSharedInfo (TxCal, RxCal, SelfInitCal, Dut) or to the Phone singleton.
 * Most methods catch exceptions, log the message and return false; the crystal calibration checks
 * and the TPC table setters let exceptions pass to the caller. The only instance state is the
 * crystal target and tolerance, so one of the crystal init methods must run before the crystal
 * calibration methods are judged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.CTE.WlanDutControl;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    /// <summary>
    /// Stateless apart from the two crystal fields; every DUT handle it uses lives on
    /// WlanTestSharedInfo, so these methods depend on earlier steps having set those handles and,
    /// for the Tx methods, on an init call that fixes the cal-point count.
    /// </summary>
    public class WLANTestSuiteCalibration
    {
        #region Old QMSL WLAN Calibration Module

        /// <summary>
        /// Crystal tolerance written by WlanXtalCalInit or WlanXtalCalInit2 and read by both
        /// crystal calibration methods. It stays 0 until one of them runs, which shrinks the pass
        /// window to the target value alone.
        /// </summary>
        uint mXtalTolerancePPM;
        /// <summary>
        /// Crystal target in PPM, set and read by the same methods as the tolerance; the two
        /// together define the inclusive window target minus tolerance to target plus tolerance.
        /// </summary>
        int mXtalTargetPPM;

        /// <summary>
        /// Records target and tolerance in the fields before forwarding all five values to
        /// TxCal.XtalCalInit. Because the fields are written first, a TxCal exception still leaves
        /// the new window in place while the method reports false.
        /// </summary>
        [QTMTest]
        [QTMParameter("dXtalTargetPPM", "0", " ", " ", "", "xtal cal target in PPM")]
        [QTMParameter("dXtalTolerancePPM", "2", " ", " ", "", "xtal cal tolerance in PPM")]
        [QTMParameter("dXtalCapDelta", "30", " ", " ", "", "xtal cal cap delta offset")]
        [QTMParameter("dXtalCapOtpSaveOption", "0", " ", " ", "", "xtal cal OTP save option")]
        [QTMParameter("dCapOut", "64", " ", " ", "", "init capOut only apply for QCA6174, others are hardcoded for 0x40")]
        public bool WlanXtalCalInit(int dXtalTargetPPM, 
            uint dXtalTolerancePPM,
            int dXtalCapDelta,
            Phone.WLAN_XTAL_STORAGE_OTP dXtalCalOtpSaveOption,
            uint dCapOut)
        {
            try
            {
                // The fields are assigned ahead of the TxCal call so that WlanXtalCalibration can
                // later judge the error against this window regardless of what the init call does.
                mXtalTolerancePPM = dXtalTolerancePPM;
                mXtalTargetPPM = dXtalTargetPPM;

                WlanTestSharedInfo.TxCal.XtalCalInit(
                    dXtalTargetPPM,
                    dXtalTolerancePPM,
                    dXtalCapDelta,
                    dXtalCalOtpSaveOption,
                    dCapOut);
            }
            catch (Exception e)
            {
                // Any failure in XtalCalInit is reduced to a logged message and a false result;
                // the exception itself does not reach the test sequencer.
                QTALogMgr.Error("WlanXtalCalInit() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs one crystal calibration through TxCal and passes only when the measured frequency
        /// error lies inside the window stored by the last crystal init. The TxCal call is not
        /// wrapped in try, so its exceptions propagate to the caller instead of becoming false.
        /// xtalCap is reported whatever the verdict.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "5180", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx ChainMask to turn on")]
        [QTMParameter("gainIndex", "10", " ", " ", "", "gain index")]
        [QTMParameter("dacGain", "0", " ", " ", "", "Digital gain")]
        [QTMParameter("paCfg", "0", " ", " ", "", "PA configuration")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter(ArgumentName = "xtalCap", DefaultValue = "0.0", Description = "calibrated xtal CAP value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "freqErrPPM", DefaultValue = "0", Description = "calibrated freqErr", UnitOfMeasure = "PPM", IOType = ParameterIOType.Output)]
        public bool WlanXtalCalibration(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
            uint gainIndex, int dacGain, int paCfg, uint numAverages,
            out uint xtalCap, out double freqErrPPM)
        {
            xtalCap = 0;
            // The -999 starting value is overwritten by the out argument of XtalCalibration
            // whenever that call returns normally, so it never reaches the range check.
            freqErrPPM = -999;

            WlanTestSharedInfo.TxCal.XtalCalibration(channel, txChainMask,
            gainIndex, dacGain, paCfg, numAverages,
            out xtalCap, out freqErrPPM);
            // Mixing the int target with the uint tolerance promotes both to long, so the lower
            // bound goes negative rather than wrapping. With target 0 and tolerance 2 the window
            // is -2 to 2 inclusive: -2.0 and 1.9 pass, 2.1 fails.
            if ((freqErrPPM < (mXtalTargetPPM - mXtalTolerancePPM))
                || (mXtalTargetPPM + mXtalTolerancePPM) < freqErrPPM)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Selects the PHY on TxCal and initialises crystal calibration for it with the cap delta
        /// fixed at 0 and the settle and delay times passed through. Target and tolerance are
        /// stored first, as in WlanXtalCalInit, for WlanXtalCalibration2 to check against.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("dXtalTargetPPM", "0", " ", " ", "", "xtal cal target in PPM")]
        [QTMParameter("dXtalTolerancePPM", "2", " ", " ", "", "xtal cal tolerance in PPM")]
        [QTMParameter("dXtalCapOtpSaveOption", "0", " ", " ", "", "xtal cal OTP save option")]
        [QTMParameter("settleTime", "1000", " ", " ", "", "in ms")]
        [QTMParameter("delayTime", "2000", " ", " ", "", "in ms")]
        public bool WlanXtalCalInit2(WlanDutControl.PhyID phyId,
            int dXtalTargetPPM,
            uint dXtalTolerancePPM,
            Phone.WLAN_XTAL_STORAGE_OTP dXtalCalOtpSaveOption,
            uint settleTime = 1000,
            uint delayTime = 2000)
        {
            // The cap delta is not a parameter of this variant; 0 is always sent.
            int dXtalCapDelta = 0;

            try
            {
                mXtalTolerancePPM = dXtalTolerancePPM;
                mXtalTargetPPM = dXtalTargetPPM;

                // SetPhyId is called before XtalCalInit2 so TxCal's following calls address the
                // same PHY; the numeric id is also passed in the init call itself.
                WlanTestSharedInfo.TxCal.SetPhyId(phyId);

                WlanTestSharedInfo.TxCal.XtalCalInit2((uint)phyId, dXtalTargetPPM,
                    dXtalTolerancePPM,
                    dXtalCapDelta,
                    dXtalCalOtpSaveOption,
                    settleTime, delayTime);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanXtalCalInit() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Crystal calibration for a selected PHY that reports both cap values and the frequency
        /// error. It fails when the error is outside the stored window or when TxCal reports a
        /// false status, which with ppmCurveDetection set covers the curve check. Like
        /// WlanXtalCalibration it does not catch exceptions.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("channel", "5180", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx ChainMask to turn on")]
        [QTMParameter("gainIndex", "10", " ", " ", "", "gain index")]
        [QTMParameter("dacGain", "0", " ", " ", "", "Digital gain")]
        [QTMParameter("paCfg", "0", " ", " ", "", "PA configuration")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter(ArgumentName = "xtalCapIn", DefaultValue = "0.0", Description = "calibrated xtal CAPIN value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "xtalCapOut", DefaultValue = "0.0", Description = "calibrated xtal CAPOUT value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "freqErrPPM", DefaultValue = "0", Description = "calibrated freqErr", UnitOfMeasure = "PPM", IOType = ParameterIOType.Output)]
        [QTMParameter("ppmCurveDetection", "False", " ", " ", "", "Enable Detection on non-monotonic cap value vs ppm curve")]
        public bool WlanXtalCalibration2(WlanDutControl.PhyID phyId,
            uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
            uint gainIndex, int dacGain, int paCfg, uint numAverages,
            out uint xtalCapIn, out uint xtalCapOut, out double freqErrPPM, bool ppmCurveDetection = false)
        {
            bool testStatus = false; ;
            // Both cap outputs and the error start at defined values; the out arguments of
            // XtalCalibration2 replace them when it returns.
            xtalCapOut = xtalCapIn = 0;
            freqErrPPM = -999;
            QTALogMgr.Debug(" ");

            // The PHY is selected on every calibration call, so this method does not rely on the
            // PHY chosen by the init call.
            WlanTestSharedInfo.TxCal.SetPhyId(phyId);

            // testStatus holds XtalCalibration2's own verdict, kept separate from the PPM check
            // below.
            testStatus = WlanTestSharedInfo.TxCal.XtalCalibration2(channel, txChainMask,
            gainIndex, dacGain, paCfg, numAverages,
            out xtalCapIn, out xtalCapOut, out freqErrPPM, ppmCurveDetection);
            // The window is checked before testStatus, so an out-of-window error returns false
            // without writing the curve message to the log. Same long arithmetic as
            // WlanXtalCalibration: target 0, tolerance 2 accepts -2 through 2.
            if ((freqErrPPM < (mXtalTargetPPM - mXtalTolerancePPM))
                || (mXtalTargetPPM + mXtalTolerancePPM) < freqErrPPM)
                return false;

            // Reached only when the error is inside the window; a false status here is logged as
            // the curve detection failure to both error and debug logs.
            if (!testStatus)
            {
                QTALogMgr.Error("WlanXtalCalibration2 failed: Detected non-monotonic cap value vs ppm curve");
                QTALogMgr.Debug("WlanXtalCalibration2 failed: Detected non-monotonic cap value vs ppm curve");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends new crystal cap values or a read request to TxCal, as selected by ctrlFlag, and
        /// returns the cap values read back. Success needs both a true return from XtalCalControl
        /// and a status code equal to WLAN_STI_SUCCESS.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("newXtalCapIn", "0", " ", " ", "", "Set current capin value")]
        [QTMParameter("newXtalCapOut", "0", " ", " ", "", "Set current capout value")]
        [QTMParameter("ctrlFlag", "1", " ", " ", "", "control operation")]
        [QTMParameter("xtalCapIn", "0", " ", " ", "", "Read current capin value", IOType = ParameterIOType.Output)]
        [QTMParameter("xtalCapOut", "0", " ", " ", "", "Read current capout value", IOType = ParameterIOType.Output)]
        public bool WlanXtalCommit(WlanDutControl.PhyID phyId,
            UInt16 newXtalCapIn, UInt16 newXtalCapOut,
            Phone.WLAN_XTAL_CTRL_TYPE ctrlFlag,
            out UInt16 xtalCapIn, out UInt16 xtalCapOut)
        {
            bool testStatus = false; ;
            uint sti_status = 0;
            // Outputs start at 0 and are then overwritten by the out arguments of XtalCalControl.
            xtalCapOut = xtalCapIn = 0;

            WlanTestSharedInfo.TxCal.SetPhyId(phyId);

            // Returns its own bool and also a separate status code in sti_status; both are checked
            // below, the bool first.
            testStatus = WlanTestSharedInfo.TxCal.XtalCalControl(newXtalCapIn, newXtalCapOut, ctrlFlag,
            out xtalCapIn, out xtalCapOut, out sti_status);
            if (!testStatus)
            {
                QTALogMgr.Error("WlanXtalCommit failed");
                QTALogMgr.Debug("WlanXtalCommit failed");
                return false;
            }

            // Any status other than success returns false. Only three codes get a specific error
            // line; any other non-success code fails without a log entry.
            if (sti_status != ((uint)Phone.STI_RESULT_CODE_XTAL_CAL.WLAN_STI_SUCCESS))
            {
                switch (sti_status)
                {
                    case (uint)Phone.STI_RESULT_CODE_XTAL_CAL.WLAN_STI_FAIL_OTP_WRITE:
                        QTALogMgr.Error("OTP Write Fail");
                        break;
                    case (uint)Phone.STI_RESULT_CODE_XTAL_CAL.WLAN_STI_FAIL_OTP_CAL_VALUES_AVAILABLE:
                        // This code means the OTP already holds cal values, reported as a write
                        // failure.
                        QTALogMgr.Error("OTP Write Fail : Cal values already present in OTP");
                        break;
                    case (uint)Phone.STI_RESULT_CODE_XTAL_CAL.WLAN_STI_SYNC_LOCK_FAILURE:
                        QTALogMgr.Error("Sync lock failed");
                        break;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Single-channel power calibration on one chain with powerAdjust fixed at 0. Only the
        /// measured power is returned; an exception from TxCal is logged and gives false.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel number or freqMHz")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx Chain Mask to turn on")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter(ArgumentName = "power", DefaultValue = "0.0", NumberOfElements = 10, Description = "calibrated power", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        public bool WlanTxCalibrationSCPC(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
            uint numAverages,
            out double power)
        {
            power = 0;
            // There is no caller input for the power adjustment; 0 is always sent.
            uint powerAdjust = 0;
            try
            {
                WlanTestSharedInfo.TxCal.TxSCPCCalibration(channel, powerAdjust,
                            txChainMask, numAverages,
                            out power);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalibrationSCPC() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same flow as WlanTxCalibrationSCPC but calls TxCal.TxSCPC_PSATADJUST; powerAdjust is
        /// again fixed at 0 and only the power is reported.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel number or freqMHz")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx Chain Mask to turn on")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter(ArgumentName = "power", DefaultValue = "0.0", NumberOfElements = 10, Description = "calibrated power", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        public bool WlanTxCalibrationSCPC_PSATADJUST(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
            uint numAverages,
            out double power)
        {
            power = 0;
            uint powerAdjust = 0;
            try
            {
                WlanTestSharedInfo.TxCal.TxSCPC_PSATADJUST(channel, powerAdjust,
                            txChainMask, numAverages,
                            out power);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalibrationSCPC() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts a Tx calibration session by passing the calibration library name as bytes
        /// together with the point count and gain mode. TxCal keeps calPoints, which the later Tx
        /// calibration methods read back through GetCalPoints.
        /// </summary>
        [QTMTest]
        [QTMParameter("CalDLLName", "cal-2p", " ", " ", "", "device dll name (less than 30 charactors)")]
        [QTMParameter("calPoints", "1", " ", " ", "", "WLAN Tx calibration points")]
        [QTMParameter("calGainMode", "0", " ", " ", "", "0: force txgain (calPoints=1), next gain is abosulte value (calPoints=2), "
          + "1: force gainIndex (calPoints=1), next gain is delta of  previous calibrated value (calPoints=2), "
          + "2: selfInitCal (calPoints=1)")]
        public bool WlanTxCalibrationInit(string CalDLLName,
            int calPoints, int calGainMode)
        {
            // Encoding.ASCII turns each character outside 7-bit ASCII into '?'. A null name throws
            // here, before the try, so that exception reaches the caller rather than becoming
            // false.
            byte[] calDLLName = Encoding.ASCII.GetBytes(CalDLLName);
            try
            {
                WlanTestSharedInfo.TxCal.TxCalInit(calDLLName, calPoints, calGainMode);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalibrationInit() failed: " + e.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Starts a Tx calibration session by scheme rather than by library name, choosing between
        /// two TxCal.TxCalInit overloads depending on whether a file path was given.
        /// </summary>
        [QTMTest]
        [QTMParameter("calScheme", "0", " ", " ", "", "0:AR6004, 2:QC6174_OLPC, 3:QC6174_CLPC_PDETI, 4:QC6174_CLPC_PDETX, 5:QCA4020/AR6006")]
        [QTMParameter("calPoints", "1", " ", " ", "", "WLAN Tx calibration points")]
        [QTMParameter("calGainMode", "0", " ", " ", "", "0: force txgain (calPoints=1), next gain is abosulte value (calPoints=2), "
          + "1: force gainIndex (calPoints=1), next gain is delta of  previous calibrated value (calPoints=2), "
          + "2: selfInitCal (calPoints=1)")]
        [QTMParameter("calFilePath", "0", " ", " ", "", "Psat File Path, For QCA4020/AR6006")]
        [QTMParameter("selfCalFlag", "0", " ", " ", "", "0: Normal Calibration, 1: SelfCalibration Save None")]
        public bool WlanTxCalInit(Phone.WLAN_CAL_SCHEME calScheme, int calPoints,
            int calGainMode, string FilePath, int calFalg)
        {
            try
            {
                // A non-empty path selects the five-argument overload that also takes the path and
                // flag. An empty string uses the three-argument overload and calFalg is not sent.
                // A null path throws a NullReferenceException that the catch turns into false.
                if (FilePath.Length > 0)
                {
                    WlanTestSharedInfo.TxCal.TxCalInit(calScheme, calPoints, calGainMode, FilePath, calFalg);
                }
                else
                {
                    WlanTestSharedInfo.TxCal.TxCalInit(calScheme, calPoints, calGainMode);
                }
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalInit() failed: " + e.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Iterative Tx power calibration at up to two points using the count set by the last Tx
        /// init. The caller supplies one starting gain index per point, while the PA configuration
        /// starts at 0. Gains, digital gains and measured powers come back per point, with the
        /// temperature and correction from the run.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel number or freqMHz")]
        [QTMParameter("rate", "RATE_MCS_7_20", " ", " ", "", "data rate")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx Chain Mask to turn on")]
        [QTMParameter(ArgumentName = "gainInit0", DefaultValue = "12", NumberOfElements = 1, Description = "initial gainIndex1")]
        [QTMParameter(ArgumentName = "gainInit1", DefaultValue = "12", NumberOfElements = 1, Description = "initial gainIndex2")]
        [QTMParameter(ArgumentName = "dacGainInit", DefaultValue = "0", NumberOfElements = 2, Description = "initial dacGain1, dacGain2, array of 2")]
        [QTMParameter(ArgumentName = "dTxPwrGoal", DefaultValue = "12.0", NumberOfElements = 2, Description = "TX Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "deltaTxPwrGoal", DefaultValue = "0.5", NumberOfElements = 2, Description = "delta between calibrated Tx power and Tx Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "payloadSize", DefaultValue = "1500", Description = "payload size")]
        [QTMParameter(ArgumentName = "slope", DefaultValue = "2.0", NumberOfElements = 1, Description = "slope used in calibration iteration calculation")]
        [QTMParameter(ArgumentName = "iMaxIteration", DefaultValue = "10", NumberOfElements = 2, Description = "maximum calibration iteration")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter(ArgumentName = "power", DefaultValue = "0.0", NumberOfElements = 2, Description = "calibrated power", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "gain", DefaultValue = "0", NumberOfElements = 2, Description = "calibrated gain value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "dacGain", DefaultValue = "0", NumberOfElements = 2, Description = "calibrated dacGain value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "thermCal", Description = "termal temperature during cal", LowerLimit = "0", UpperLimit = "100", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "correction", Description = "cal coefficient", LowerLimit = "-1000", UpperLimit = "1000", IOType = ParameterIOType.Output)]
        public bool WlanTxCalibration(uint channel, Phone.WLAN_DataRate rate,
            Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
            uint gainInit0, uint gainInit1, int[] dacGainInit,
            double[] dTxPwrGoal, double[] deltaTxPwrGoal, uint payloadSize, double slope,
            uint[] iMaxIteration, uint numAverages,
            out double[] power, out uint[] gain, out int[] dacGain,
            out uint thermCal, out int correction)
        {
            thermCal = 0;
            correction = 0;

            int i;
            int numCalPoints = 1;

            // numCalPoints is replaced by the value TxCal reports; the 1 it is declared with is
            // only the value the out argument overwrites.
            WlanTestSharedInfo.TxCal.GetCalPoints(out numCalPoints);
            // Arrays are sized from the reported count. With 1 point only gainInit0 is used; with
            // 2, gainInit1 fills index 1. gainInit1 is ignored in 1-point mode, and any point past
            // the second keeps a starting gain of 0. A count of 0 makes the gainInit[0] write
            // throw, outside the try.
            uint[] gainInit = new uint[numCalPoints];
            int[] paCfgInit = new int[numCalPoints];

            gainInit[0] = gainInit0;
            if (numCalPoints > 1)
            {
                gainInit[1] = gainInit1;
            }

            // init arrays
            gain = new uint[numCalPoints];
            dacGain = new int[numCalPoints];
            power = new double[numCalPoints];

            for (i = 0; i < numCalPoints; i++)
            {
                gain[i] = 0;
                dacGain[i] = 0;
                power[i] = 0;
                // PA configuration has no input in this method, so every point starts with 0.
                paCfgInit[i] = 0;
            }

            // The power adjustment is fixed at 0 in this entry point.
            uint powerAdjust = 0;

            try
            {
                // dacGainInit, dTxPwrGoal, deltaTxPwrGoal and iMaxIteration are passed as given;
                // their lengths are not compared with numCalPoints here, so any mismatch is left
                // to TxCalibration.
                WlanTestSharedInfo.TxCal.TxCalibration(channel, powerAdjust, rate, txChainMask, payloadSize,
                    dTxPwrGoal, deltaTxPwrGoal, slope, iMaxIteration, gainInit, dacGainInit, paCfgInit, numAverages,
                    out thermCal, out correction, out gain, out dacGain, out power);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalibration() failed: " + e.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs the firmware-driven Tx calibration with chain, debug and iteration settings passed
        /// straight to TxCal, after recording the VSA port mode on WlanTestSharedInfo.
        /// </summary>
        [QTMTest]
        [QTMParameter("AllChainOn", "True", " ", " ", "", "Enable all chains if AllChainOn = true, Disable all chains if AllChainOn = false")]
        [QTMParameter("DebugInfo", "True", " ", " ", "", "Collect debug info if DebugInfo = true, donot collect debug info if DebugInfo = false")]
        [QTMParameter(ArgumentName = "iMaxIteration", DefaultValue = "10", NumberOfElements = 2, Description = "maximum calibration iteration")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter("VsaOnePort", "True", " ", " ", "", "Single VSA port if true, Multiple VSA ports if false")]
        public bool WlanTxCalibrationFWControlled(bool AllChainOn, bool DebugInfo,
             uint[] iMaxIteration, uint numAverages, bool VsaOnePort = true)
        {
            QTALogMgr.Debug("TxCal Begin\n");
            try
            {

                // VsaSinglePort is shared state on WlanTestSharedInfo and is written before the
                // calibration call so that the run sees the chosen port mode.
                WlanTestSharedInfo.VsaSinglePort = VsaOnePort;
                WlanTestSharedInfo.TxCal.TxCalibrationFWControlled(AllChainOn, DebugInfo, iMaxIteration, numAverages);
                QTALogMgr.Debug("TxCal End\n");
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalibrationFWControlled() failed: " + e.Message);
                // The End marker is written on the failure path too, so Begin and End always
                // appear in pairs in the debug log.
                QTALogMgr.Debug("TxCal End\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Second firmware-driven Tx calibration taking PHY, scheme, chain count,
        /// simultaneous-measure mask and one-point range limits. Defaults give a range of +3 dB to
        /// -3 dB. Like the first variant it sets the VSA port mode before starting.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "PHY ID")]
        [QTMParameter("calScheme", "0", " ", " ", "", "TPC CAL Scheme")]
        [QTMParameter("rangeDb1ptCalUL", "3.0", " ", " ", "", "Upper Range is + dB, for 1 point Cal use only")]
        [QTMParameter("rangeDb1ptCalLL", "-3.0", " ", " ", "", "Lower Range is - dB, for 1 point Cal use only")]
        [QTMParameter("totalNumOfChains", "0", " ", " ", "", "Number of total chains, such as 1,2,4,8")]
        [QTMParameter("multiChainMask", "0", " ", " ", "", " indicate which chains can be measured simultaneously")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter("VsaOnePort", "True", " ", " ", "", "Single VSA port if true, Multiple VSA ports if false")]
        public bool WlanTxCalibrationFWControlled2(Phone.WLAN_UniversalPhyID phyId, 
            Phone.WLAN_TpcCalScheme calScheme,
            uint totalNumOfChains,
            uint multiChainMask,
            uint numAverages, bool VsaOnePort = true, double rangeDb1ptCalUL = 3,
            double rangeDb1ptCalLL = -3)
        {
            QTALogMgr.Debug("TxCal2 Begin\n");
            try
            {

                WlanTestSharedInfo.VsaSinglePort = VsaOnePort;
                // The scheme goes to TxCal as its numeric value, and the range limits are passed
                // ahead of the chain count, in a different order from this method's own
                // parameters.
                WlanTestSharedInfo.TxCal.TxCalibrationFWControlled2(phyId, (uint)calScheme, rangeDb1ptCalUL,
                    rangeDb1ptCalLL, totalNumOfChains,
                    multiChainMask, numAverages);
                QTALogMgr.Debug("TxCal2 End\n");
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalibrationFWControlled2() failed: " + e.Message);
                QTALogMgr.Debug("TxCal2 End\n");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Sets the Tx and Rx chain masks used by TPC calibration for each band and a concurrency
        /// mode mask. The two 5 GHz halves are packed into one value per direction. The mode mask
        /// string is parsed as hex or decimal, and TxCal's result is returned directly with no
        /// catch.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "PHY ID")]
        [QTMParameter("txMask2G", "1", " ", " ", "", "Tx Chain Mask 2G")]
        [QTMParameter("rxMask2G", "1", " ", " ", "", "Rx Chain Mask 2G")]
        [QTMParameter("txMask5GL", "1", " ", " ", "", "Tx Chain Mask 5G")]
        [QTMParameter("txMask5GH", "1", " ", " ", "", "Tx Chain Mask 5G")]
        [QTMParameter("rxMask5GL", "1", " ", " ", "", "Rx Chain Mask 5G")]
        [QTMParameter("rxMask5GH", "1", " ", " ", "", "Rx Chain Mask 5G")]
        [QTMParameter("concurrencyModeMask", "14", " ", " ", "", "concurrencyModeMask, Hex in 0x, otherwise decimal")]
        public bool WlanTPCSetCalChainMasks(Phone.WLAN_UniversalPhyID phyId,
            Phone.WLAN_CHAIN_MASK txMask2G,
            Phone.WLAN_CHAIN_MASK rxMask2G,
            Phone.WLAN_CHAIN_MASK txMask5GL,
            Phone.WLAN_CHAIN_MASK2 txMask5GH,
            Phone.WLAN_CHAIN_MASK rxMask5GL,
            Phone.WLAN_CHAIN_MASK2 rxMask5GH,
            string concurrencyModeMask)
        {
            bool status = false;
            // The low 5 GHz mask fills bits 0 to 3 and the high mask is shifted into bits 4 and
            // up. For example, low 1 and high 2 give 1 | 0x20 = 0x21 (33); the Rx mask is packed
            // the same way.
            uint txMask5G = ((uint)txMask5GL) | ((uint)txMask5GH << 4);
            uint rxMask5G = ((uint)rxMask5GL) | ((uint)rxMask5GH << 4);
            // This starting value is always overwritten, because one of the two branches below
            // parses the string on every path.
            uint modeMask = 0xe;
            // Either prefix case selects hex: "0x0E" loses its two-character prefix and parses as
            // 14, the same result as decimal "14". A string that is empty, not numeric or just
            // "0x" makes Convert throw, and this method does not catch it.
            if (concurrencyModeMask.StartsWith("0x") || concurrencyModeMask.StartsWith("0X"))
            {
                string hexVal = concurrencyModeMask.Substring(2, concurrencyModeMask.Length -2);
                modeMask = Convert.ToUInt32(hexVal, 16);
            }
            else
            {
                modeMask = Convert.ToUInt32(concurrencyModeMask);
            }

            // The 2 GHz masks go through as their enum values, while the 5 GHz masks go as the
            // packed words built above.
            status = WlanTestSharedInfo.TxCal.TPCSetCalChainMasks((uint)phyId, (uint)txMask2G, (uint)rxMask2G,
                txMask5G, rxMask5G, modeMask);
            return status;
        }

        /// <summary>
        /// Band code used by the Rx calibration methods, where 2G is 1 and 5G/6G is 0. TPC_BAND
        /// numbers the bands the other way round, and both are cast to uint for TxCal or RxCal, so
        /// the two enums cannot be swapped.
        /// </summary>
        public enum BAND
        {
            _5G_6G = 0,
            _2G = 1
        }

        /// <summary>
        /// Band code for the TPC table methods; its numeric value is sent to TxCal along with the
        /// table, so 2G goes out as 0 and 5G as 1.
        /// </summary>
        public enum TPC_BAND
        {
            _5G = 1,
            _2G = 0
        }
        /// <summary>
        /// Chain index 0 through 7 for WlanTPC1PtSetChanPwr, sent to TxCal as its plain number.
        /// </summary>
        public enum CHAIN_IDX
        {
            Chain_0 = 0,
            Chain_1 = 1,
            Chain_2 = 2,
            Chain_3 = 3,
            Chain_4 = 4,
            Chain_5 = 5,
            Chain_6 = 6,
            Chain_7 = 7
        };

        /// <summary>
        /// Builds the one-point TPC per-frequency power table for one chain and band and sends it
        /// to TxCal. Both bands' frequency and power arrays must have exactly 8 (5G) and 4 (2G)
        /// entries even though only the selected band's table is sent. The length check throws an
        /// exception that is not caught here.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "PHY ID")]
        [QTMParameter("band", "0", " ", " ", "", "Band 2G/5G")]
        [QTMParameter("chainIdx", "0", " ", " ", "", "Chain Index 0..7")]
        [QTMParameter("tpcFreq_5G", "5185", " ", " ", "", "Frequency in MHz, must be exact 8 entries", NumberOfElements = 8)]
        [QTMParameter("tpcPwr_5G", "10", " ", " ", "", "Power in dBm, must be exact 8 entries", NumberOfElements = 8)]
        [QTMParameter("tpcFreq_2G", "2412", " ", " ", "", "Frequency in MHz, 255 = End of List, must be exact 4 entries", NumberOfElements = 4)]
        [QTMParameter("tpcPwr_2G", "10", " ", " ", "", "Power in dBm, 255 = End of List, must be exact 4 entries", NumberOfElements = 4)]

        public bool WlanTPC1PtSetChanPwr(Phone.WLAN_UniversalPhyID phyId,
            TPC_BAND band, CHAIN_IDX chainIdx,
            ushort[] tpcFreq_5G, double[] tpcPwr_5G,
            ushort[] tpcFreq_2G, double[] tpcPwr_2G)
        {
            bool status = false;
            // These two arrays carry the converted powers. Once the length check passes, the loops
            // below overwrite every slot, so their starting contents never reach TxCal.
            ushort[] sFreq = {
                             40, 44, 60, 60, 60, 60, 56, 52
                     };
            ushort[] sFreq_2g = {
                             40, 44, 60, 60
                     };
            uint numEntries = 8;
            uint numEntries_2g = 4;
            uint chainMask;
            // The chain mask sent with the table is always 1; the chain itself is chosen by
            // chainIdx.
            chainMask = 1;
            // All four arrays are checked whatever the band, so a caller setting only 2G must
            // still supply eight 5 GHz entries.
            if ((tpcPwr_5G.Length != numEntries) || (tpcPwr_2G.Length != numEntries_2g)
                || (tpcFreq_5G.Length != numEntries) || (tpcFreq_2G.Length != numEntries_2g))
            {
                throw new Exception(
                    String.Format("All entries must be 8 in 5G or 4 in 2G")
                    );
            }
            // Each power is multiplied by 4 and truncated: 10.25 dBm becomes 41 and 12.6 becomes
            // 50. Any power that truncates to 255, from 255.0 up to just below 256, is sent as
            // 255, the end-of-list value named in the parameter text.
            for (int i = 0; i < tpcPwr_5G.Length; i++)
            {
                if ((ushort)tpcPwr_5G[i] == 255)
                    sFreq[i] = 255;
                else
                    sFreq[i] = (ushort)(tpcPwr_5G[i] * 4);
            }
            // Same conversion for the four 2 GHz entries: 18.5 dBm becomes 74, and 255 stays 255.
            for (int i = 0; i < tpcPwr_2G.Length; i++)
            {
                if ((ushort)tpcPwr_2G[i] == 255)
                    sFreq_2g[i] = 255;
                else
                    sFreq_2g[i] = (ushort)(tpcPwr_2G[i] * 4);
            }

            // The band selects which frequency table, power table and count go out. The count is
            // passed twice, once for frequencies and once for powers. A band value outside the
            // enum matches no case, so nothing is sent and the method returns false.
            switch (band)
            {
                case TPC_BAND._2G:
                    status = WlanTestSharedInfo.TxCal.TPC1PtSetChanPwr((uint)phyId,
                        (uint)chainIdx, numEntries_2g,
                        tpcFreq_2G, numEntries_2g,
                        sFreq_2g, (uint)band, chainMask);
                    break;

                case TPC_BAND._5G:
                    status = WlanTestSharedInfo.TxCal.TPC1PtSetChanPwr((uint)phyId,
                        (uint)chainIdx, numEntries,
                        tpcFreq_5G, numEntries,
                        sFreq, (uint)band, chainMask);
                    break;
            }



            return status;
        }
        /// <summary>
        /// Sends the one-point TPC pre-calibration offset for one band with its frequency list and
        /// chain mask 1. The same fixed-length rule as WlanTPC1PtSetChanPwr applies to both bands'
        /// frequency arrays, and the length check throws without a catch.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "PHY ID")]
        [QTMParameter("band", "0", " ", " ", "", "Band 2G/5G")]
        [QTMParameter("calOffsetPwr", "18", " ", " ", "", "Power in dBm")]
        [QTMParameter("tpcFreq_5G", "5185", " ", " ", "", "Frequency in MHz, must be exact 8 entries", NumberOfElements = 8)]
        [QTMParameter("tpcFreq_2G", "2412", " ", " ", "", "Frequency in MHz, 255 = End of List, must be exact 4 entries", NumberOfElements = 4)]
        public bool WlanTPC1PtSetPreCalData(Phone.WLAN_UniversalPhyID phyId,
            TPC_BAND band, uint calOffsetPwr,
            ushort[] tpcFreq_5G,
            ushort[] tpcFreq_2G)
        {
            bool status = false;
            uint numEntries = 8;
            uint numEntries_2g = 4;
            
            uint chainMask = 1;
            // Both frequency arrays are checked regardless of the band chosen: 8 entries for 5G
            // and 4 for 2G.
            if ((tpcFreq_5G.Length != numEntries) || (tpcFreq_2G.Length != numEntries_2g))
            {
                throw new Exception(
                    String.Format("All entries must be 8 in 5G or 4 in 2G")
                    );
            }

            // The offset is doubled before sending, so 18 dBm goes out as 36. A band outside the
            // enum leaves status false.
            switch (band)
            {
                case TPC_BAND._2G:
                    status = WlanTestSharedInfo.TxCal.TPC1PtSetPreCalData((uint)phyId,
                        (uint)band,
                        calOffsetPwr * 2,
                         numEntries_2g,
                        tpcFreq_2G,
                        chainMask);
                    break;

                case TPC_BAND._5G:
                    status = WlanTestSharedInfo.TxCal.TPC1PtSetPreCalData((uint)phyId,
                        (uint)band,
                        calOffsetPwr * 2,
                         numEntries,
                        tpcFreq_5G,
                        chainMask);
                    break;
            }


            return status;
        }
        

        /// <summary>
        /// Sends the full-point TPC pre-calibration table for one band with frequencies, powers and
        /// gains per entry. 5G uses 32 of each; 2G uses 14 frequencies but 32 powers and 32 gains.
        /// A length mismatch throws an exception that is not caught here.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "PHY ID")]
        [QTMParameter("band", "0", " ", " ", "", "Band 2G/5G")]
        [QTMParameter("tpcFreq_5G", "5180", " ", " ", "", "Frequency in MHz, must be exact 32 entries", NumberOfElements = 32)]
        [QTMParameter("tpcPwr_5G", "17", " ", " ", "", "Power in dBm, must be exact 32 entries", NumberOfElements = 32)]
        [QTMParameter("tpcGain_5G", "0", " ", " ", "", "Gain, must be exact 32 entries", NumberOfElements = 32)]
        [QTMParameter("tpcFreq_2G", "2412", " ", " ", "", "Frequency in MHz, must be exact 14 entries", NumberOfElements = 14)]
        [QTMParameter("tpcPwr_2G", "18.5", " ", " ", "", "Power in dBm, must be exact 32 entries", NumberOfElements = 32)]
        [QTMParameter("tpcGain_2G", "0", " ", " ", "", "Gain, must be exact 32 entries", NumberOfElements = 32)]

        public bool WlanTPCFullPtSetPreCalDdata(Phone.WLAN_UniversalPhyID phyId,
            TPC_BAND band,
            ushort[] tpcFreq_5G, double[] tpcPwr_5G, byte[] tpcGain_5G,
            ushort[] tpcFreq_2G, double[] tpcPwr_2G, byte[] tpcGain_2G)
        {
            bool status = false;
            // Both power buffers are 32 bytes, and with the length check passed the loops
            // overwrite every slot, so their starting values never reach TxCal.
            byte[] sPwr = {
                             34, 35, 34, 36, 37, 38, 40, 34, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 255, 255, 255, 255, 255, 255, 255
                     };
            byte[] sPwr_2g = {
                             37, 38, 40, 34, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255
                     };
            // Entry counts per table: 5G sends 32 frequencies, powers and gains; 2G sends 14
            // frequencies with 32 powers and 32 gains, matching the length check below.
            uint numEntries = 32;
            uint numEntries_2g = 14;
            uint numPwrEntries_2g = 32;
            uint numGainEntries = 32;
            uint numGainEntries_2g = 32;
            uint chainMask;
            chainMask = 1;
            if ((tpcPwr_5G.Length != numEntries) || (tpcPwr_2G.Length != numPwrEntries_2g)
                || (tpcFreq_5G.Length != numEntries) || (tpcFreq_2G.Length != numEntries_2g)
                || (tpcGain_5G.Length != numGainEntries) || (tpcGain_2G.Length != numGainEntries_2g))
            {
                throw new Exception(
                    String.Format("All entries must be 32 in 5G or 14 in 2G")
                    );
            }
            // Each power is doubled and truncated to a byte: 17 dBm becomes 34 and 18.5 becomes
            // 37. A value that truncates to 255 is kept as 255.
            for (int i = 0; i < tpcPwr_5G.Length; i++)
            {
                if ((byte)tpcPwr_5G[i] == 255)
                    sPwr[i] = 255;
                else
                    sPwr[i] = (byte)(tpcPwr_5G[i] * 2);
            }
            // The 2 GHz power list has 32 entries like the 5 GHz list, even though only 14
            // frequencies are sent with it.
            for (int i = 0; i < tpcPwr_2G.Length; i++)
            {
                if ((byte)tpcPwr_2G[i] == 255)
                    sPwr_2g[i] = 255;
                else
                    sPwr_2g[i] = (byte)(tpcPwr_2G[i] * 2);
            }

            // The 5G case passes numEntries for both the frequency and the power count, and 2G
            // passes its own two counts. A band outside the enum leaves status false.
            switch (band)
            {
                case TPC_BAND._2G:
                    status = WlanTestSharedInfo.TxCal.TPCFullPtSetPreCalData((uint)phyId,
                        (uint)band,
                         numEntries_2g, tpcFreq_2G,
                         numPwrEntries_2g, sPwr_2g,
                        numGainEntries_2g, tpcGain_2G,
                        chainMask);
                    break;

                case TPC_BAND._5G:
                    status = WlanTestSharedInfo.TxCal.TPCFullPtSetPreCalData((uint)phyId,
                        (uint)band,
                         numEntries, tpcFreq_5G,
                         numEntries, sPwr,
                        numGainEntries, tpcGain_5G,
                        chainMask);
                    break;
            }



            return status;
        }

        /// <summary>
        /// Writes the calibration data for a PHY to OTP through the Dut object rather than TxCal
        /// and returns its bool; an exception is logged and gives false.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "PHY ID")]
        public bool WlanWriteCalDataToOTP2(Phone.WLAN_UniversalPhyID phyId)
        {
            bool status = true;

            try
            {
                status = WlanTestSharedInfo.Dut.WlanWriteCalDataToOTP2(phyId);
                if (status)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanWriteCalDataToOTP2() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs firmware-driven Rx calibration for one chain of a radio, with 0 always sent as the
        /// third argument. Inputs and the RxCal handle are logged first.
        /// </summary>
        [QTMTest]
        [QTMParameter("radioId", "77", " ", " ", "", "Radio ID")]
        [QTMParameter("chainToCalibrate", "0", "0", "3", "", "Chain to calibrate")]
        public bool WlanRxCalibrationFWControlled(uint radioId, uint chainToCalibrate)
        {
            QTALogMgr.Debug("In WlanRxCalibrationFWControlled() radioId: " + radioId + "chainToCalibrate: " + chainToCalibrate);
            // Logging RxCal before use shows in the debug log whether a handle is set; a null
            // handle then throws inside the try and the method returns false.
            QTALogMgr.Debug("WlanTestSharedInfo.RxCal: " + WlanTestSharedInfo.RxCal);
            try
            {
                WlanTestSharedInfo.RxCal.RxCalibrationFWControlled(radioId, chainToCalibrate, 0);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanRxCalibrationFWControlled() failed: " + e.Message);
                QTALogMgr.Debug("WlanRxCalibrationFWControlled() exception  " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Firmware-driven Rx calibration for a PHY, chain and band that also sends a receive
        /// filter MAC address and the DUT's BSSID as 6-byte arrays. Both strings must be exactly 12
        /// hex characters.
        /// </summary>
        [QTMTest]
        [QTMParameter("phyId", "0", " ", " ", "", "PHY ID")]
        [QTMParameter("chainToCalibrate", "0", "0", "3", "", "Chain to calibrate")]
        [QTMParameter("band", "0", "0", "3", "", "Band for 2G or 5G")]
        [QTMParameter("PromiscuousMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "PromiscuousMode")]
        [QTMParameter("bssId", "020000C0FFEE", " ", " ", "", "DUT's BSSID String in Hex")]
        public bool WlanRxCalibrationFWControlled2(Phone.WLAN_UniversalPhyID phyId, 
            uint chainToCalibrate, 
            BAND band,
            Phone.WLAN_Action PromiscuousMode, string rxMacAddress, string bssId)
        {
            QTALogMgr.Debug("In WlanRxCalibrationFWControlled2() phyId: " + (uint)phyId + "chainToCalibrate: " + chainToCalibrate + "band: " + (uint)band);
            QTALogMgr.Debug("WlanTestSharedInfo.RxCal: " + WlanTestSharedInfo.RxCal);
            try
            {
                // Each address string is read two characters at a time into one byte, so
                // "0A1B2C3D4E5F" becomes 0x0A, 0x1B, 0x2C, 0x3D, 0x4E, 0x5F. A non-hex pair makes
                // Convert.ToByte throw, which the catch turns into false.
                byte[] rxMAC = new byte[6];
                byte[] bssID = new byte[6];
                if (rxMacAddress.Length == 12)
                {
                    string rxMACStr = "";
                    for (int i = 0; i < 6; i++)
                    {
                        string byteval = rxMacAddress.Substring(i * 2, 2);
                        rxMAC[i] = Convert.ToByte(byteval, 16);
                        rxMACStr = rxMACStr + "0x" + rxMAC[i].ToString("X2") + " ";
                    }
                }
                else
                {
                    // A wrong length is rejected here with false before any RxCal call, so no
                    // partial calibration starts.
                    QTALogMgr.Error("MAC address needs to be 12 bytes long " + rxMacAddress + " is " + rxMacAddress.Length + " hex long");
                    return false;
                }
                // The BSSID follows the same 12-character rule and the same pair-by-pair
                // conversion as the filter address.
                if (bssId.Length == 12)
                {
                    string macStr = "";
                    for (int i = 0; i < 6; i++)
                    {
                        string byteval = bssId.Substring(i * 2, 2);
                        bssID[i] = Convert.ToByte(byteval, 16);
                        macStr = macStr + "0x" + bssID[i].ToString("X2") + " ";
                    }
                }
                else
                {
                    QTALogMgr.Error("MAC address needs to be 12 bytes long " + bssId + " is " + bssId.Length + " hex long");
                    return false;
                }

                // Phy and band go to RxCal as plain numbers, with the band using the BAND coding
                // where 2G is 1.
                WlanTestSharedInfo.RxCal.RxCalibrationFWControlled2((uint)phyId, chainToCalibrate, (uint)band,
                    PromiscuousMode, rxMAC, bssID);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanRxCalibrationFWControlled2() failed: " + e.Message);
                QTALogMgr.Debug("WlanRxCalibrationFWControlled2() exception  " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same address handling and call path as WlanRxCalibrationFWControlled2, but also sends
        /// channel, rate, bandwidth, packet count and reference level. It returns the noise-floor
        /// power in two units, the temperature, the thermal slope and the minimum CCA threshold.
        /// </summary>
        [QTMTest]
        [QTMParameter("chainToCalibrate", "0", "0", "3", "", "Chain to calibrate")]
        [QTMParameter("band", "0", "0", "3", "", "Band for 2G or 5G")]
        [QTMParameter("phyId", "0", " ", " ", "", "PHY ID")]
        [QTMParameter("PromiscuousMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "PromiscuousMode")]
        [QTMParameter("channToCalibrate", "5180", " ", " ", "", "channel freq to calibrate")]
        [QTMParameter("rate", "0", "0", "3", "", "rate to calibrate")]
        [QTMParameter("BW", "0", "0", "", "", "bandwidth to calibrate")]
        [QTMParameter("numPKTs", "0", "0", "", "", "number of packets to calibrate")]
        [QTMParameter("refISS", "0", "0", "", "", "power ref level to calibrate")]
        [QTMParameter(ArgumentName = "rxNFCalPowerDBr", DefaultValue = "0", Description = "calibrated rxNFCalPowerDBr", UnitOfMeasure = "DBr", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "rxNFCalPowerDBm", DefaultValue = "0", Description = "calibrated rxNFCalPowerDBm", UnitOfMeasure = "DBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "rxTempMeas", DefaultValue = "0", Description = "calibrated rxTempMeas", UnitOfMeasure = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "rxNFThermCalSlope", DefaultValue = "0", Description = "calibrated rxNFThermCalSlope", UnitOfMeasure = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "minCcaThreshold", DefaultValue = "0", Description = "calibrated minCcaThreshold", UnitOfMeasure = "", IOType = ParameterIOType.Output)]
        public bool WlanRxCalibrationFWControlled2Detail(Phone.WLAN_UniversalPhyID phyId,
            uint chainToCalibrate,
            BAND band,
            Phone.WLAN_Action PromiscuousMode, string rxMacAddress, string bssId,
            uint channToCalibrate, uint rate, uint BW, uint numPKTs, int refISS,
            out uint rxNFCalPowerDBr,
            out uint rxNFCalPowerDBm,
            out int rxTempMeas, out uint rxNFThermCalSlope, out uint minCcaThreshold)
        {
            QTALogMgr.Debug("In WlanRxCalibrationFWControlled2Detail() phyId: " + (uint)phyId + "chainToCalibrate: " + chainToCalibrate
                + " band: " + (uint)band + " channToCalibrate: " + channToCalibrate
                + " rate: " + rate + " BW: " + BW + " numPKTs: " + numPKTs
                + " refISS: " + refISS
                );
            QTALogMgr.Debug("WlanTestSharedInfo.RxCal: " + WlanTestSharedInfo.RxCal);
            // Outputs are zeroed first, so a return for a malformed address leaves every output at
            // 0.
            rxNFCalPowerDBr = 0;
            rxNFCalPowerDBm = 0;
            rxTempMeas = 0;
            rxNFThermCalSlope = 0;
            minCcaThreshold = 0;
            try
            {
                // Address parsing matches WlanRxCalibrationFWControlled2: exactly 12 hex
                // characters, two per byte, and either length error returns false before RxCal is
                // called.
                byte[] rxMAC = new byte[6];
                byte[] bssID = new byte[6];
                if (rxMacAddress.Length == 12)
                {
                    string rxMACStr = "";
                    for (int i = 0; i < 6; i++)
                    {
                        string byteval = rxMacAddress.Substring(i * 2, 2);
                        rxMAC[i] = Convert.ToByte(byteval, 16);
                        rxMACStr = rxMACStr + "0x" + rxMAC[i].ToString("X2") + " ";
                    }
                }
                else
                {
                    QTALogMgr.Error("MAC address needs to be 12 bytes long " + rxMacAddress + " is " + rxMacAddress.Length + " hex long");
                    return false;
                }
                if (bssId.Length == 12)
                {
                    string macStr = "";
                    for (int i = 0; i < 6; i++)
                    {
                        string byteval = bssId.Substring(i * 2, 2);
                        bssID[i] = Convert.ToByte(byteval, 16);
                        macStr = macStr + "0x" + bssID[i].ToString("X2") + " ";
                    }
                }
                else
                {
                    QTALogMgr.Error("MAC address needs to be 12 bytes long " + bssId + " is " + bssId.Length + " hex long");
                    return false;
                }

                // All five measured results come from the out arguments of
                // RxCalibrationFWControlled2Details; nothing here converts or checks their values.
                WlanTestSharedInfo.RxCal.RxCalibrationFWControlled2Details((uint)phyId, chainToCalibrate, (uint)band,
                    PromiscuousMode, rxMAC, bssID, channToCalibrate, rate, BW, numPKTs, refISS,
                    out rxNFCalPowerDBr,
                    out rxNFCalPowerDBm, out rxTempMeas, out rxNFThermCalSlope, out minCcaThreshold);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanRxCalibrationFWControlled2() failed: " + e.Message);
                QTALogMgr.Debug("WlanRxCalibrationFWControlled2() exception  " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same TxCalibration call as WlanTxCalibration, but the caller gives full per-point arrays
        /// for gain index, digital gain and PA configuration. The attributes size these for five
        /// points, and the correction value is taken and discarded.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel number or freqMHz")]
        [QTMParameter("rate", "RATE_MCS_7_20", " ", " ", "", "data rate")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx Chain Mask to turn on")]
        [QTMParameter(ArgumentName = "gainInit", DefaultValue = "9", NumberOfElements = 5, Description = "initial gainIndex0, and gainIndexDelta")]
        [QTMParameter(ArgumentName = "dacGainInit", DefaultValue = "0", NumberOfElements = 5, Description = "initial dacGain")]
        [QTMParameter(ArgumentName = "paCfgInit", DefaultValue = "0", NumberOfElements = 5, Description = "initial paCfg")]
        [QTMParameter(ArgumentName = "dTxPwrGoal", DefaultValue = "14.0", NumberOfElements = 5, Description = "TX Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "deltaTxPwrGoal", DefaultValue = "0.5", NumberOfElements = 5, Description = "delta between calibrated Tx power and Tx Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "payloadSize", DefaultValue = "1500", Description = "payload size")]
        [QTMParameter(ArgumentName = "slope", DefaultValue = "2.0", NumberOfElements = 1, Description = "slope used in calibration iteration calculation")]
        [QTMParameter(ArgumentName = "iMaxIteration", DefaultValue = "3", NumberOfElements = 5, Description = "maximum calibration iteration")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter(ArgumentName = "power", DefaultValue = "0.0", NumberOfElements = 5, Description = "calibrated power", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "gainIndex", DefaultValue = "0", NumberOfElements = 5, Description = "calibrated gain value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "dacGain", DefaultValue = "0", NumberOfElements = 5, Description = "calibrated dacGain value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "thermCal", Description = "termal temperature during cal", LowerLimit = "0", UpperLimit = "100", IOType = ParameterIOType.Output)]
        public bool WlanTxCalibration5p(uint channel, Phone.WLAN_DataRate rate,
            Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
            uint[] gainInit, int[] dacGainInit, int[] paCfgInit,
            double[] dTxPwrGoal, double[] deltaTxPwrGoal, uint payloadSize, double slope,
            uint[] iMaxIteration, uint numAverages,
            out double[] power, out uint[] gainIndex, out int[] dacGain, out uint thermCal)
        {
            int correction = 0;
            thermCal = 0;

            int i;
            int numCalPoints = 1;


            // The count reported by TxCal sets the output array lengths; the input arrays are
            // passed as they are, so their lengths should match what the init call set.
            WlanTestSharedInfo.TxCal.GetCalPoints(out numCalPoints);

            // init arrays
            gainIndex = new uint[numCalPoints];
            dacGain = new int[numCalPoints];
            power = new double[numCalPoints];

            for (i = 0; i < numCalPoints; i++)
            {
                gainIndex[i] = 0;
                dacGain[i] = 0;
                power[i] = 0;
            }

            uint powerAdjust = 0;

            try
            {
                // gainInit, dacGainInit and paCfgInit go straight to TxCalibration without the
                // gainInit0/gainInit1 packing done in WlanTxCalibration.
                WlanTestSharedInfo.TxCal.TxCalibration(channel, powerAdjust, rate, txChainMask, payloadSize,
                    dTxPwrGoal, deltaTxPwrGoal, slope, iMaxIteration, gainInit, dacGainInit, paCfgInit, numAverages,
                    out thermCal, out correction, out gainIndex, out dacGain, out power);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalibration5p() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Two-point form of WlanTxCalibration5p, identical in flow; only the attribute sizes
        /// differ, with two elements per array. correction is again read and dropped.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel number or freqMHz")]
        [QTMParameter("rate", "RATE_MCS_7_20", " ", " ", "", "data rate")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx Chain Mask to turn on")]
        [QTMParameter(ArgumentName = "gainInit", DefaultValue = "9", NumberOfElements = 2, Description = "initial gainIndex0, and gainIndexDelta")]
        [QTMParameter(ArgumentName = "dacGainInit", DefaultValue = "0", NumberOfElements = 2, Description = "initial dacGain")]
        [QTMParameter(ArgumentName = "paCfgInit", DefaultValue = "0", NumberOfElements = 2, Description = "initial paCfg")]
        [QTMParameter(ArgumentName = "dTxPwrGoal", DefaultValue = "14.0", NumberOfElements = 2, Description = "TX Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "deltaTxPwrGoal", DefaultValue = "0.5", NumberOfElements = 2, Description = "delta between calibrated Tx power and Tx Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "payloadSize", DefaultValue = "1500", Description = "payload size")]
        [QTMParameter(ArgumentName = "slope", DefaultValue = "2.0", NumberOfElements = 1, Description = "slope used in calibration iteration calculation")]
        [QTMParameter(ArgumentName = "iMaxIteration", DefaultValue = "3", NumberOfElements = 2, Description = "maximum calibration iteration")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter(ArgumentName = "power", DefaultValue = "0.0", NumberOfElements = 2, Description = "calibrated power", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "gainIndex", DefaultValue = "0", NumberOfElements = 2, Description = "calibrated gain value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "dacGain", DefaultValue = "0", NumberOfElements = 2, Description = "calibrated dacGain value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "thermCal", Description = "termal temperature during cal", LowerLimit = "0", UpperLimit = "100", IOType = ParameterIOType.Output)]
        public bool WlanTxCalibration2p(uint channel, Phone.WLAN_DataRate rate,
            Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
            uint[] gainInit, int[] dacGainInit, int[] paCfgInit,
            double[] dTxPwrGoal, double[] deltaTxPwrGoal, uint payloadSize, double slope,
            uint[] iMaxIteration, uint numAverages,
            out double[] power, out uint[] gainIndex, out int[] dacGain, out uint thermCal)
        {
            int correction = 0;
            thermCal = 0;

            int i;
            int numCalPoints = 1;

            // Output lengths again follow TxCal's cal-point count, not the two elements the
            // attributes declare.
            WlanTestSharedInfo.TxCal.GetCalPoints(out numCalPoints);

            // init arrays
            gainIndex = new uint[numCalPoints];
            dacGain = new int[numCalPoints];
            power = new double[numCalPoints];

            for (i = 0; i < numCalPoints; i++)
            {
                gainIndex[i] = 0;
                dacGain[i] = 0;
                power[i] = 0;
            }

            uint powerAdjust = 0;

            try
            {
                WlanTestSharedInfo.TxCal.TxCalibration(channel, powerAdjust, rate, txChainMask, payloadSize,
                    dTxPwrGoal, deltaTxPwrGoal, slope, iMaxIteration, gainInit, dacGainInit, paCfgInit, numAverages,
                    out thermCal, out correction, out gainIndex, out dacGain, out power);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalibration2p() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closed-loop Tx calibration that first sets a starting PDADC on TxCal, runs the same
        /// power loop as the other Tx methods, then reads back the PDADC for each point. Only
        /// power, pdadc and temperature are returned.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel number or freqMHz")]
        [QTMParameter("rate", "RATE_MCS_0_20", " ", " ", "", "data rate")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx Chain Mask to turn on")]
        [QTMParameter(ArgumentName = "gainInit", DefaultValue = "9", NumberOfElements = 10, Description = "initial gainIndex0, and gainIndexDelta")]
        [QTMParameter(ArgumentName = "dacGainInit", DefaultValue = "-8", NumberOfElements = 10, Description = "initial dacGain")]
        [QTMParameter(ArgumentName = "paCfgInit", DefaultValue = "0", NumberOfElements = 10, Description = "initial paCfg")]
        [QTMParameter(ArgumentName = "PDAdcInit", DefaultValue = "200", NumberOfElements = 1, Description = "initial PDADC")]
        [QTMParameter(ArgumentName = "dTxPwrGoal", DefaultValue = "14.0", NumberOfElements = 10, Description = "TX Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "deltaTxPwrGoal", DefaultValue = "0.5", NumberOfElements = 10, Description = "delta between calibrated Tx power and Tx Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "payloadSize", DefaultValue = "1500", Description = "payload size")]
        [QTMParameter(ArgumentName = "slope", DefaultValue = "2.0", NumberOfElements = 1, Description = "slope used in calibration iteration calculation")]
        [QTMParameter(ArgumentName = "iMaxIteration", DefaultValue = "3", NumberOfElements = 10, Description = "maximum calibration iteration")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter(ArgumentName = "power", DefaultValue = "0.0", NumberOfElements = 10, Description = "calibrated power", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "pdadc", DefaultValue = "0", NumberOfElements = 10, Description = "calibrated pdadc value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "thermCal", Description = "termal temperature during cal", LowerLimit = "0", UpperLimit = "100", IOType = ParameterIOType.Output)]
	public bool WlanTxCalibrationCLPC(uint channel, Phone.WLAN_DataRate rate,
			          Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
				  uint[] gainInit, int[] dacGainInit, int[] paCfgInit, int PDAdcInit,
				  double[] dTxPwrGoal, double[] deltaTxPwrGoal, uint payloadSize,
				  double slope, uint[] iMaxIteration, uint numAverages,
				  out double[] power, out int[] pdadc, out uint thermCal)
	{
		int correction = 0;
		thermCal = 0;

		int i;
		int numCalPoints = 1;

		WlanTestSharedInfo.TxCal.GetCalPoints(out numCalPoints);

		// init arrays
		uint[] gainIndex = new uint[numCalPoints];
		// gainIndex, dacGain and paCfg are local: the calibrated gains are received but not
		// returned, and paCfg is filled by TxCalGet and then left unused by the caller.
		int[] dacGain = new int[numCalPoints];
		int[] paCfg = new int[numCalPoints];
		pdadc = new int[numCalPoints];
		power = new double[numCalPoints];

		for(i = 0; i < numCalPoints; i++)
		{
			gainIndex[i] = 0;
			dacGain[i] = 0;
			paCfg[i] = 0;
			pdadc[i] = 0;
			power[i] = 0;
		}

		uint powerAdjust = 0;

		// Order matters: the sensitive PDADC is set before TxCalibration so the loop runs with it,
		// and TxCalGet comes after so it reads the values that run produced. TxCalGet's out arrays
		// replace the zeroed pdadc array.
		try
		{
            // CLPC
            WlanTestSharedInfo.TxCal.TxCalSetSensitivePDADC(PDAdcInit);
            WlanTestSharedInfo.TxCal.TxCalibration(channel, powerAdjust, rate, txChainMask, payloadSize,
			dTxPwrGoal, deltaTxPwrGoal, slope, iMaxIteration, gainInit, dacGainInit, paCfgInit, numAverages,
			out thermCal, out correction, out gainIndex, out dacGain, out power);
		    WlanTestSharedInfo.TxCal.TxCalGet(out paCfg, out pdadc);
		}
		catch (Exception e) {
			QTALogMgr.Error ("WlanTxCalibrationCLPC() failed: " + e.Message);
			return false;
		}

		return true;
	}

	/// <summary>
	/// One-point Tx calibration driven by a single starting gain; digital gain and PA configuration
	/// start at 0. It refuses to run when TxCal reports more than one cal point.
	/// </summary>
	[QTMTest]
	[QTMParameter("channel","1"," "," ","","WLAN Channel")]
        [QTMParameter("rate", "RATE_MCS_7_20", " ", " ", "", "data rate")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx Chain Mask to turn on")]
        [QTMParameter(ArgumentName = "gainInit0", DefaultValue = "12", NumberOfElements = 1, Description = "initial txGain")]
        [QTMParameter(ArgumentName = "dTxPwrGoal", DefaultValue = "12.0", NumberOfElements = 1, Description = "TX Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "deltaTxPwrGoal", DefaultValue = "0.5", NumberOfElements = 1, Description = "delta between calibrated Tx power and Tx Power Goal", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "payloadSize", DefaultValue = "1500", Description = "payload size")]
        [QTMParameter(ArgumentName = "slope", DefaultValue = "2.0", NumberOfElements = 1, Description = "slope used in calibration iteration calculation")]
        [QTMParameter(ArgumentName = "iMaxIteration", DefaultValue = "10", NumberOfElements = 1, Description = "maximum calibration iteration")]
        [QTMParameter(ArgumentName = "numAverages", DefaultValue = "3", Description = "Number of power averages")]
        [QTMParameter(ArgumentName = "power", DefaultValue = "0.0", NumberOfElements = 1, Description = "calibrated power", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "gain", DefaultValue = "0", NumberOfElements = 1, Description = "calibrated gain value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "dacGain", DefaultValue = "0", NumberOfElements = 1, Description = "calibrated dacGain value", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "thermCal", Description = "termal temperature during cal", LowerLimit = "0", UpperLimit = "100", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "correction", Description = "cal coefficient", LowerLimit = "-1000", UpperLimit = "1000", IOType = ParameterIOType.Output)]
        public bool WlanTxCalibrationTxgain(uint channel, Phone.WLAN_DataRate rate,
            Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
            uint gainInit0, double[] dTxPwrGoal, double[] deltaTxPwrGoal, uint payloadSize, double slope,
            uint[] iMaxIteration, uint numAverages,
            out double[] power, out uint[] gain, out int[] dacGain,
            out uint thermCal, out int correction)
        {
            thermCal = 0;
            correction = 0;

            int i;
            int numCalPoints = 1;


            WlanTestSharedInfo.TxCal.GetCalPoints(out numCalPoints);
            // The start-gain array has the reported length with only index 0 set from the caller;
            // a reported count of 0 makes this write throw before the try.
            uint[] gainInit = new uint[numCalPoints];
            gainInit[0] = gainInit0;

            // init arrays
            gain = new uint[numCalPoints];
            dacGain = new int[numCalPoints];
            power = new double[numCalPoints];

            for (i = 0; i < numCalPoints; i++)
            {
                gain[i] = 0;
                dacGain[i] = 0;
                power[i] = 0;
            }

            // The one-point check comes after the outputs are allocated, so a rejected call still
            // returns zero-filled arrays of the reported length.
            if(numCalPoints > 1)
            {
                QTALogMgr.Error("WlanTxCalibrationTxGain() failed: This is for one point calibration only.");
                return false;
            }

            // Single-element start values of 0 for PA configuration and digital gain, matching the
            // one point allowed here.
            int[] paCfgInit = {0};
            int[] dacGainInit = { 0 };

            uint powerAdjust = 0;
            
            try
            {
                WlanTestSharedInfo.TxCal.TxCalibration(channel, powerAdjust, rate, txChainMask, payloadSize,
                    dTxPwrGoal, deltaTxPwrGoal, slope, iMaxIteration, gainInit, dacGainInit, paCfgInit, numAverages,
                    out thermCal, out correction, out gain, out dacGain, out power);
            }
            catch (Exception e)
            {
                // On failure the DUT's last error text is fetched through tlvGetRspParam and
                // appended to both log lines. The fetch runs inside the catch, so an exception
                // from it leaves the method.
                var errorMsg = WlanTestSharedInfo.Dut.tlvGetRspParam("GetLastErrorMsg");
                QTALogMgr.Error("WlanLoadDut() failed: " + e.Message + "\n" + errorMsg);
                QTALogMgr.Error("WlanTxCalibrationTxgain() failed: " + e.Message + "\n" + errorMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ends the Tx calibration session on TxCal; an exception is logged and gives false.
        /// </summary>
        [QTMTest]
        public bool WlanTxCalibrationDone()
        {
            try
            {
                WlanTestSharedInfo.TxCal.TxCalDone();
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanTxCalibrationDone() failed: " + e.Message);
                return false;
            }

            return true;
        }

        
        /// <summary>
        /// Commits calibration data to the chosen non-volatile memory, sending template, write
        /// option and size as bytes, compression and overwrite as 0 or 1, and a 32-byte section
        /// list built from the caller's sections.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "itemplate", DefaultValue = "0", NumberOfElements = 1, LowerLimit = "20", UpperLimit = "30", Description = "template number-> 0:no template; 20:qc98xx; 21:cus220; 22:cus223; 23:wb342; 24:xb340; 25:cus226; 26:cus226_030; 27:xb141")]
        [QTMParameter(ArgumentName = "iWriteOption", DefaultValue = "5", NumberOfElements = 1, LowerLimit = "0", UpperLimit = "5", Description = "NV memory type -> 0:auto; 1:flash; 2:eeprom; 3:otp; 4:none; 5:file;")]
        [QTMParameter(ArgumentName = "iMemSize", DefaultValue = "0", NumberOfElements = 1, LowerLimit = "0", UpperLimit = "4", Description = "memory size used for NV memory commit-> 0:auto; 1:1024(1k); 2:2048(2k); 3:4096(4k); 4:8192(8k);")]
        [QTMParameter(ArgumentName = "iCompress", DefaultValue = "True", NumberOfElements = 1, LowerLimit = "0", UpperLimit = "1", Description = "compressionthe NV data?")]
        [QTMParameter(ArgumentName = "iOverwrite", DefaultValue = "True", NumberOfElements = 1, LowerLimit = "0", UpperLimit = "1", Description = "overwrite existing data?")]
        [QTMParameter(ArgumentName = "iSection", DefaultValue = "2,3,4,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1", NumberOfElements = 32, LowerLimit = "0", UpperLimit = "31", Description = "NV memory section that user wants to commit.")]
        public bool WlanMemCommit(NVMEM_TEMPLATE itemplate, NVMEM_OPTION iWriteOption, NVMEM_SIZE iMemSize,
            bool iCompress, bool iOverwrite, NVMEM_SECTION[] iSection)
        {
            try
            {
                // The template enum is sent as its numeric value in one byte.
                byte iTemplate = (byte)itemplate;
                byte compress = 0, overwrite = 0;
                // Each bool becomes 1 when true and stays 0 otherwise.
                if (iCompress) compress = 1;
                if (iOverwrite) overwrite = 1;

                // The section list sent to TxCal is always 32 bytes; slots not filled below stay
                // 0.
                byte[] iSections = new byte[32];
                int i;
                for (i = 0; i < 32; i++)
                {
                    iSections[i] = (byte)(0); // default
                }
                // Only the first 16 caller entries are read, and copying stops at the first
                // SECTION_NONE, which is written as 0. The default "2,3,4,-1,..." becomes 2, 3, 4
                // followed by zeros. SECTION_ALL is also 0, so a 0 in the buffer alone does not
                // mark the end. iSection needs 16 entries or a SECTION_NONE among them; otherwise
                // indexing throws and the method returns false.
                for (i = 0; i < 16; i++)
                {
                    if (iSection[i] == NVMEM_SECTION.SECTION_NONE)
                    {
                        iSections[i] = (byte)(0);
                        break;
                    }
                    else
                        iSections[i] = (byte)iSection[i];
                }
                // Write option and memory size are sent as their enum values in single bytes, with
                // NVMEM_OPTION.DataFile going out as 5.
                WlanTestSharedInfo.TxCal.TxCalMemCommit(iTemplate, (byte)iWriteOption, (byte)iMemSize, compress, overwrite,
                    iSections);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanMemCommit() failed: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// BDF file saving option
        /// </summary>
        public enum BDF_OPTION
        {
            /// <summary>
            /// Members count up from 0, so DataEeprom is 1 and DataFile is 2, matching the 0 to 2
            /// limits of WlanSaveBDF2's saveOption.
            /// </summary>
            DataFlash = 0,
            DataEeprom,
            DataFile
        }

        /// <summary>
        /// Saves the board data through TxCal using the option's numeric value. bdfFileName is
        /// passed for every option even though its parameter text ties it to the file option.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "saveOption", DefaultValue = "0", NumberOfElements = 1, LowerLimit = "0", UpperLimit = "2", Description = "BDF saving option")]
        [QTMParameter("bdfFileName", "bdf.bin", " ", " ", "", "For SaveOption File only")]
        public bool WlanSaveBDF2(BDF_OPTION saveOption, string bdfFileName)
        {
            try
            {
                WlanTestSharedInfo.TxCal.TxCalSaveBDF((uint)saveOption, bdfFileName);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSaveBDF() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the MAC address string from TxCal; the output stays empty when TxCal is missing or
        /// the read throws.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "macAddress", Description = "MAC address", IOType = ParameterIOType.Output)]
        public bool WlanGetOtpMAC(out string macAddress)
        {
            macAddress = "";

            try
            {
                // A DUT without a TxCal handle is turned into a logged message and false before
                // any call is attempted.
                if (WlanTestSharedInfo.TxCal == null)
                    throw new Exception("Selected DUT does not implement the TxCal interface");

                WlanTestSharedInfo.TxCal.MacAddressGet(out macAddress);

            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanGetOtpMAC() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes a MAC address given as 12 hex characters to TxCal as 6 bytes.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "macAddress", Description = "6 byte MAC address in Hex")]
        public bool WlanSetOtpMAC(string macAddress)
        {
            try
            {
                if (WlanTestSharedInfo.TxCal == null)
                    throw new Exception("Selected DUT does not implement the TxCal interface");

                // Only trailing whitespace is removed; leading spaces count toward the
                // 12-character length and then fail the hex parse.
                macAddress = macAddress.TrimEnd();
                if (macAddress.Length != 12)
                    throw new Exception("Invalid MAC address : " + macAddress);
                else
                {
                    // The buffer has one byte per two characters, so "001122AABBCC" gives 00, 11,
                    // 22, AA, BB, CC. A non-hex pair makes Byte.Parse throw, which the catch
                    // reports as false.
                    byte[] bMACAdress = new Byte[macAddress.Length / 2];
                    for (int i = 0; i < bMACAdress.Length; i++)
                    {
                        bMACAdress[i] = Byte.Parse(macAddress.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                    }
                    WlanTestSharedInfo.TxCal.MacAddressSet(bMACAdress);
                }
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSetOtpMAC() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Packs several MAC addresses into one byte buffer and writes them with a Phone call that
        /// bypasses TxCal, though TxCal must still be present. Every entry must be exactly 12
        /// characters.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "macAddress", Description = "Multiple of 6 byte MAC address in Hex")]
        public bool WlanSetNVMAC(string [] macAddress)
        {
            try
            {
                if (WlanTestSharedInfo.TxCal == null)
                    throw new Exception("Selected DUT does not implement the TxCal interface");

                // All entries are checked before any byte is parsed, so one bad entry stops the
                // whole write.
                for (int j = 0; j < macAddress.Length; j++)
                {
                    if (macAddress[j].Length != 12)
                        throw new Exception("Invalid MAC address : " + macAddress[j]);
                }
                // After the check each entry is 12 characters, so the buffer holds 6 bytes per
                // address in array order: two addresses give 12 bytes with the second starting at
                // index 6. An empty array makes macAddress[0] throw, and the catch returns false.
                byte[] bMACAdress = new Byte[macAddress[0].Length / 2 * macAddress.Length];
                for (int i = 0; i < macAddress.Length; i++)
                {
                    for (int k = 0; k < macAddress[i].Length/2; k ++)
                        bMACAdress[i*(macAddress[i].Length/2) + k] = Byte.Parse(macAddress[i].Substring(k * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
                byte success;
                // The Phone singleton receives the address count and the packed bytes; a returned
                // byte of 0 means failure and any other value success.
                Phone phone = Phone.PhoneInstance;
                success = phone.FTM_WLAN_Pritebex_SET_NV_MAC_ADDRESS(macAddress.Length, bMACAdress);
                return ((success == 0) ? false : true);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSetNvMAC() failed: " + e.Message);
                return false;
            }

        }

        /// <summary>
        /// Runs a saturation power measurement through the SelfInitCal interface and returns the
        /// saturated power, the OFDM delta and the temperature. A DUT without that interface fails
        /// with a logged message.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel")]
        [QTMParameter("ChainMask", "1", " ", " ", "", "Chain Mask")]
        [QTMParameter(ArgumentName = "iThermalCal", Description = "termal temperature during cal", LowerLimit = "0", UpperLimit = "100", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "iOlpcGainDelta", Description = "cal coefficient", LowerLimit = "-1000", UpperLimit = "1000", UnitOfMeasure = "")]
        public bool WlanSelfCalibrationMeas(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK ChainMask, uint satPCDAC, double targetPwr,
            uint numAvg, out double dPSatPwr, out double pdPSatOfdmDelta, out uint iThermalCal)
        {
            dPSatPwr = 0;
            pdPSatOfdmDelta = 0;
            iThermalCal = 0;

            try
            {
                if (WlanTestSharedInfo.SelfInitCal == null)
                    throw new Exception("Selected DUT does not implement the SelfInitCal interface, DUT must be AR6004");

                // numAvg is passed ahead of satPCDAC and targetPwr, an order different from this
                // method's own parameters.
                WlanTestSharedInfo.SelfInitCal.SelfCalibrationMeas(channel, ChainMask, numAvg, satPCDAC, targetPwr,
                    out dPSatPwr, out pdPSatOfdmDelta, out iThermalCal);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSelfCalibrationMeas() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads a self-calibration setup file, given by name, through SelfInitCal; the name is
        /// sent as ASCII bytes.
        /// </summary>
        [QTMTest]
        [QTMParameter("SetUpFName", "selfInitSetup.txt", " ", " ", "", "SelfCalSetup file with/without path, default path ./../driver/BoardData/ (less than 254 charactors)")]
        public bool WlanSelfCalibrationSetUp(string SetUpFName)
        {
            try
            {
                // Encoding runs before the interface check but inside the try, so a null name is
                // also reported as false rather than thrown.
                byte[] bFileName = Encoding.ASCII.GetBytes(SetUpFName);
                if (WlanTestSharedInfo.SelfInitCal == null)
                    throw new Exception("Selected DUT does not implement the SelfInitCal interface, DUT must be AR6004");

                WlanTestSharedInfo.SelfInitCal.SelfCalibrationSetUp(bFileName);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSelfCalibrationSetUp() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs self-calibration and saves the result to the named bin file through SelfInitCal,
        /// with the same ASCII conversion and null handling as WlanSelfCalibrationSetUp.
        /// </summary>
        [QTMTest]
        [QTMParameter("binFName", "selfInitCal.bin", " ", " ", "", "perform SelfInitCal and save the bin file, default path ./../driver/BoardData/ (less than 254 charactors)")]
        public bool WlanSelfCalibrationToBinFile(string binFName)
        {
            try
            {
                byte[] bFileName = Encoding.ASCII.GetBytes(binFName);
                if (WlanTestSharedInfo.SelfInitCal == null)
                    throw new Exception("Selected DUT does not implement the SelfInitCal interface, DUT must be AR6004");

                WlanTestSharedInfo.SelfInitCal.SelfCalibrationToBinFile(bFileName);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSelfCalibrationToBinFile() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs self-calibration for one channel and chain mask and returns its gain delta,
        /// temperature and the measured values. All outputs are zeroed first so a failed call
        /// reports zeros.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN Channel")]
        [QTMParameter("ChainMask", "1", " ", " ", "", "Chain Mask")]
        [QTMParameter(ArgumentName = "iThermalCal", Description = "termal temperature during cal", LowerLimit = "0", UpperLimit = "100", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "iOlpcGainDelta", Description = "cal coefficient", LowerLimit = "-1000", UpperLimit = "1000", UnitOfMeasure = "")]
        public bool WlanSelfCalibration(short channel, short ChainMask, out short iOlpcGainDelta, out ushort iThermalCal,
            out uint cmacOlpc, out uint cmacPsat, out short iCmacOlpcPcdac, out short iCmacPsatPcdac, out short iPsatParm)
        {
            iOlpcGainDelta = 0;
            iThermalCal = 0;
            cmacOlpc = 0;
            cmacPsat = 0;
            iCmacOlpcPcdac = 0;
            iCmacPsatPcdac = 0;
            iPsatParm = 0;

            try
            {
                if (WlanTestSharedInfo.SelfInitCal == null)
                    throw new Exception("Selected DUT does not implement the SelfInitCal interface, DUT must be AR6004");

                WlanTestSharedInfo.SelfInitCal.SelfCalibration(channel, ChainMask, out iOlpcGainDelta, out iThermalCal,
                    out cmacOlpc, out cmacPsat, out iCmacOlpcPcdac, out iCmacPsatPcdac, out iPsatParm);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSelfCalibration() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Commits self-calibration results with the given write option byte through SelfInitCal.
        /// </summary>
        [QTMTest]
        [QTMParameter("iWriteOption", "1", " ", " ", "", "Commit write option")]
        public bool WlanSelfCalibrationCommit(byte iWriteOption)
        {
            try
            {
                if (WlanTestSharedInfo.SelfInitCal == null)
                    throw new Exception("Selected DUT does not implement the SelfInitCal interface, DUT must be AR6004");

                WlanTestSharedInfo.SelfInitCal.SelfCalibrationCommit(iWriteOption);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSelfCalibrationCommit() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the board data version string from TxCal; it stays empty on failure.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "Version", Description = "INI/Board data version", IOType = ParameterIOType.Output)]
        public bool WlanGetBoardDataVersion(out string Version)
        {
            Version = "";

            try
            {
                if (WlanTestSharedInfo.TxCal == null)
                    throw new Exception("Selected DUT does not implement the TxCal interface");

                WlanTestSharedInfo.TxCal.BoardDataVersionGet(out Version);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanGetVersion() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only two template codes are defined; WlanMemCommit sends the numeric value as one byte.
        /// </summary>
        public enum NVMEM_TEMPLATE
        {
            templateNone = 0,
            templateQC98xx = 20
        }

        /// <summary>
        /// Members count up from 0, so DataFile is 5, which is the default in WlanMemCommit's
        /// parameter attributes.
        /// </summary>
        public enum NVMEM_OPTION
        {
            DataNone = 0,
            DataFlash,
            DataEeprom,
            DataOtp,
            DataDontLoad,
            DataFile,
            DataDram,
            DataOTPDelta
        }

        /// <summary>
        /// Members count up from 0, so MEM_1024 is 1 and MEM_8192 is 4, matching the 0 to 4 limits
        /// in WlanMemCommit's parameters.
        /// </summary>
        public enum NVMEM_SIZE
        {
            MEM_AUTO = 0,
            MEM_1024,
            MEM_2048,
            MEM_4096,
            MEM_8192
        }

        /// <summary>
        /// Chooses the DoChipReset overload in WlanDoChipReset: WarmReset passes the type, and any
        /// other value uses the overload without it.
        /// </summary>
        public enum RESET_TYPE
        {
            ResetNone = 0,
            WarmReset = 1
        }

        /// <summary>
        /// SECTION_NONE ends the caller's list in WlanMemCommit and is written there as 0, the same
        /// byte as SECTION_ALL; the other members go out as their numeric values.
        /// </summary>
        public enum NVMEM_SECTION
        {
            SECTION_NONE = -1,
            SECTION_ALL = 0,
            SECTION_ID = 1,
            SECTION_MAC = 2,
            SECTION_CAL2G_OLPC = 3,
            SECTION_CAL5G_OLPC = 4,
            SECTION_CTL2G = 5,
            SECTION_CTL5G = 6,
            SECTION_CONFIG = 7,
            SECTION_CUSTOM = 8,
            SECTION_VIDPID = 9,
            SECTION_SDIOPID = 10,
            SECTION_XTAL = 11,
            SECTION_RXCAL5G = 12,
            SECTION_RXCAL2G = 13,
            SECTION_CAL2G_CLPC = 14,
            SECTION_CAL5G_CLPC = 15
        };

        /// <summary>
        /// Set MAC address of the given location
        /// </summary>
        /// <param name="macAddress">6 byte MAC address</param>
        /// <param name="location">MAC address location</param>
        [QTMTest]
        [QTMParameter(ArgumentName = "macAddress", Description = "6 byte MAC address")]
        [QTMParameter(ArgumentName = "location", Description = "MAC address location")]
        public bool WlanSetMACLocation(string macAddress, int location)
        {
            try
            {
                // Requires the SelfInitCal interface rather than TxCal. The address rule is the
                // same as WlanSetOtpMAC, 12 hex characters to 6 bytes, except that no whitespace
                // is trimmed; location is passed through unchecked.
                if (WlanTestSharedInfo.SelfInitCal == null)
                    throw new Exception("Selected DUT does not implement the SelfInitCal interface, DUT must be AR6004");
                else
                {
                    if (macAddress.Length != 12)
                        throw new Exception("Invalid MAC address : " + macAddress);
                    else
                    {
                        byte[] bMACAdress = new Byte[macAddress.Length / 2];
                        for (int i = 0; i < bMACAdress.Length; i++)
                        {
                            bMACAdress[i] = Byte.Parse(macAddress.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        WlanTestSharedInfo.SelfInitCal.SetMacLocation(bMACAdress, location);
                    }
                }
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSetMACLocation() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set MCN number of the board.
        /// </summary>
        /// <param name="mcnNumber">Board MCN number of length &lt;= 20 characters</param>
        [QTMTest]
        [QTMParameter(ArgumentName = "mcnNumber", Description = "Board MCN number of length <= 20 characters")]
        public bool WlanSetMcnNum(string mcnNumber)
        {
            try
            {
                if (WlanTestSharedInfo.TxCal == null)
                    throw new Exception("Selected DUT does not implement the TxCal interface");
                else
                {
                    // Names up to 20 characters are accepted, so a 20-character name passes and 21
                    // fails; an empty string is also accepted.
                    if (mcnNumber.Length > 20)
                        throw new Exception("Invalid MCN Number : " + mcnNumber);
                    else
                        WlanTestSharedInfo.TxCal.McnNumberSet(mcnNumber);
                }
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSetMcnNum() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get MCN number
        /// </summary>
        /// <param name="mcnNumber">MCN Number</param>
        [QTMTest]
        [QTMParameter(ArgumentName = "mcnNumber", Description = "MCN Number", IOType = ParameterIOType.Output)]
        public bool WlanGetMcnNum(out string mcnNumber)
        {
            // The output stays empty when TxCal is missing or the read throws.
            mcnNumber = "";

            try
            {
                if (WlanTestSharedInfo.TxCal == null)
                    throw new Exception("Selected DUT does not implement the TxCal interface");

                WlanTestSharedInfo.TxCal.McnNumberGet(out mcnNumber);

            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanGetMcnNum() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the chip on a channel and chain mask through TxCal, using the overload that takes
        /// the reset type only for a warm reset.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN CHannel")]
        [QTMParameter("ChainMask", "1", " ", " ", "", "ChainMask")]
        [QTMParameter("WlanResetType", "1", " ", " ", "", "WarmReset WLAN Platform")]
        public bool WlanDoChipReset(uint channel, Phone.WLAN_CHAIN_MASK ChainMask, RESET_TYPE WlanType)
        {
            try
            {
                if (WlanTestSharedInfo.TxCal == null)
                    throw new Exception("Selected DUT does not implement the TxCal interface");

                // Only WarmReset sends the type; ResetNone and any other value call the
                // two-argument overload.
                if (WlanType == RESET_TYPE.WarmReset)
                    WlanTestSharedInfo.TxCal.DoChipReset(channel, ChainMask, WlanType);
                else
                    WlanTestSharedInfo.TxCal.DoChipReset(channel, ChainMask);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("DoChipReset() failed: " + e.Message);
                return false;
            }

            return true;

        }

        /// <summary>
        /// Reads 16 noise-floor words from TxCal and turns each into a signed value using a flag
        /// bit and the low 16 bits.
        /// </summary>
        [QTMTest]
        [QTMParameter("channel", "1", " ", " ", "", "WLAN CHannel")]
        [QTMParameter("ChainMask", "1", " ", " ", "", "ChainMask")]
        public bool WlanGetNoiseFloor(uint channel, Phone.WLAN_CHAIN_MASK ChainMask, out int[] NoiseFloorValues)
        {
            // The result always has 16 entries and is allocated before the try, so it stays all
            // zeros when the method fails.
            NoiseFloorValues = new int[16];
            try
            {
                if (WlanTestSharedInfo.TxCal == null)
                    throw new Exception("Selected DUT does not implement the TxCal interface");

                int i;
                int[] TempFloorValues = new int[16];
                // GetNoiseFloor's out array replaces the scratch array; the loop then reads 16
                // entries from it, so a shorter array throws and gives false.
                WlanTestSharedInfo.TxCal.GetNoiseFloor(channel, ChainMask, out TempFloorValues);

                for (i = 0; i < 16; i++)
                {
                    // Bit 28 marks a negative value and the low 16 bits hold its size. For
                    // example, 0x10000050 has the flag set and low bits 0x50, giving -80, while
                    // 0x00000050 gives 80.
                    int tempMask = TempFloorValues[i] & 0x10000000;
                    TempFloorValues[i] = TempFloorValues[i] & 0x0000ffff;  // remove the upper 16bits
                    if (tempMask != 0)
                    {
                        NoiseFloorValues[i] = (-1) * TempFloorValues[i]; // take out the 28th bit, and negate this integer value
                    }
                    else
                    {
                        NoiseFloorValues[i] = TempFloorValues[i];
                    }

                }

            }
            catch (Exception e)
            {
                QTALogMgr.Error("GetNoiseFloor() failed: " + e.Message);
                return false;
            }

            return true;

        }


        #endregion

        #region  BLUETOOTHTESTSUITE


        /// <summary>
        /// Writes a Bluetooth MAC address and a crystal trim through TxCal in one call. The address
        /// follows the same 12-hex-character rule as the WLAN setters; a null or empty trim string
        /// falls back to the single byte 0xFF.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "macAddress", Description = "6 byte MAC address in hex")]
        [QTMParameter(ArgumentName = "XTAL TRIM", Description = "1 byte xtal trim value")]
        public bool BluetoothSetMACnXTAL(string macAddress, string xTAL)
        {
            try
            {
                string iDefTrim = "FF";
                if (WlanTestSharedInfo.TxCal == null)
                    throw new Exception("Selected DUT does not implement the TxCal interface");
                else
                {
                    if (macAddress.Length != 12)
                        throw new Exception("Invalid MAC address : " + macAddress);
                    else
                    {
                        byte[] bMACAdress = new Byte[macAddress.Length / 2];
                        for (int i = 0; i < bMACAdress.Length; i++)
                        {
                            bMACAdress[i] = Byte.Parse(macAddress.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                        }
                        // A missing trim sends a one-byte buffer holding 0xFF parsed from the
                        // default string. Otherwise the trim buffer gets one byte per two
                        // characters of xTAL, so a one-character trim gives an empty buffer.
                        if (string.IsNullOrEmpty(xTAL))
                        {
                            byte[] xtalTrim = new Byte[1];
                            QTALogMgr.Log("trim is null/empty");
                            xtalTrim[0] = Byte.Parse(iDefTrim.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                            WlanTestSharedInfo.TxCal.BtMacAddressNdXTALSet(bMACAdress, xtalTrim);
                        }
                        else
                        {
                            byte[] xtalTrim = new Byte[xTAL.Length / 2];
                            {
                                for (int i = 0; i < xtalTrim.Length; i++)
                                {
                                    xtalTrim[i] = Byte.Parse(xTAL.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                    QTALogMgr.Log("i = " + i);
                                }
                            }
                            WlanTestSharedInfo.TxCal.BtMacAddressNdXTALSet(bMACAdress, xtalTrim);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                QTALogMgr.Error("WlanSetOtpMAC() failed: " + e.Message);
                return false;
            }

            return true;
        }

        #endregion

    }

}
