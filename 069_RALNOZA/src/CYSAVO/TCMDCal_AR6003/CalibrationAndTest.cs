/*
 * Drives calibration and measurement of a WLAN device through two shared objects: tcmdCtrl, the
 * transport that puts the device in test mode and switches its transmitter, and pMeas, the power
 * meter or WLAN tester that reads transmitted power. Each public test step returns true or false
 * and reports failures through errorMsg instead of throwing. A run must select a transport and
 * initialise the equipment before measuring. Calibration loads a board data bin into bdata, sweeps
 * PCDAC until power lands in a window, derives per-rate desired scales, stores them at the static
 * binFileFreqIndex and saves the bin. OTPWrite instead reads stored OLPC values and sends them
 * through the transport.
 */
using System;
using System.Runtime.InteropServices;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;
using RALNOZA.CTE.TCMDCal_AR6003;

namespace RALNOZA.CYSAVO.TCMDCal_AR6003
{
    /// <summary>
    /// State is kept between test steps, so the steps run on one instance in order: transport and
    /// equipment setup, then board data loading, then calibration or measurement, then
    /// de-initialisation.
    /// </summary>
    [QTMTestClass]
    public class CalibrationAndTest
    {
        #region member variables & constants

        /// <summary>
        /// Parsed from the equipType string with Enum.Parse, so the string must match a member name
        /// exactly or be a numeric value; PowerMeter creates RFPowerMeasUsingPM and WLANTestBox
        /// creates RFPowerMeasUsingWLANBox.
        /// </summary>
        public enum TestEquipmentType
        {
            PowerMeter,
            WLANTestBox,
        }

        /// <summary>
        /// Chooses the tcmdCtrl implementation: FTM creates FTMControlForTCMD and ATHTESTCMD
        /// creates TCmdControlAdbAthTCMD. FTM is also what InitDUT creates when no option was
        /// chosen.
        /// </summary>
        public enum TransportLayerOptions
        {
            FTM,
            ATHTESTCMD,
        }

        /// <summary>
        /// Bounds in dBm for accepting a calibration reading; a reading below -35 or above 100
        /// counts as failed and is retried without changing PCDAC. MAX_MEAS_PWR is also the value
        /// reported as voltage.
        /// </summary>
        private const int MIN_MEAS_PWR = -35;
        private const int MAX_MEAS_PWR = 100;
        /// <summary>
        /// Equipment names passed to InitEquip; GetTestEquipName picks one of these two from the
        /// equipment type.
        /// </summary>
        private string pmEquipNameOnConfigFile = "thePM";
        private string wlanTesterEquipNameOnConfigFile = "WLANTester";
        private const int DEFAULT_PCDAC_MIN_INCR = 2;
        /// <summary>
        /// Transport to the device; null until SetTransportLayerOptionForCal or InitDUT runs, and
        /// each DUT step checks it before use.
        /// </summary>
        private ITCmdControl tcmdCtrl;
        /// <summary>
        /// Measurement instrument; created by InitializeTestEquip and checked for null by the
        /// measurement steps.
        /// </summary>
        private RFPowerMeasAbstract pMeas = null;
        /// <summary>
        /// Board data loaded from a bin file; calibration writes each channel's OLPC record into it
        /// and CreateNewBoarddataBin saves it to disk.
        /// </summary>
        private BoardDataWrapper bdata = new BoardDataWrapper();
        /// <summary>
        /// Size of the per-rate scratch array in CalibrateSingleChannel, which is indexed by the
        /// integer value of Phone.WLAN_DataRate, so every calibrated rate needs a value below 36.
        /// </summary>
        private const int NUM_CAL_RATES = 36; // 0 - 35 of rates with HT40, 11A and 11G
        /// <summary>
        /// Starting PCDAC for the calibration sweep; a field rather than a constant because
        /// Calibrate replaces it with startPcdac before each channel.
        /// </summary>
        private byte DEFAULT_PCDAC = 65;
        /// <summary>
        /// Board data slot for the next calibrated channel. Static, so all instances share it;
        /// ReadBoardData resets it to 0, SetBinFileFreqIndex sets it, and each successful channel
        /// calibration advances it by one.
        /// </summary>
        private static int binFileFreqIndex;

        #endregion
        #region OTP Write
        /// <summary>
        /// Loads a board data bin, looks up the stored OLPC data for each listed channel, packs it
        /// into the OTP layouts and writes it through the transport. Lists are comma-separated MHz
        /// values such as "2412,2437"; an empty string sends no channels for that band. The 4 and 8
        /// channel limits are checked before anything is written. Any exception, including a parse
        /// failure, is logged and returned as errorMsg with false.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "fileName", Description = "Complete file path of bin file", DisplayHint = DisplayHints.FILE)]
        [QTMParameter(ArgumentName = "freq2GList", Description = "Comma separated values for 2G channels to be written to OTP")]
        [QTMParameter(ArgumentName = "freq5GList", Description = "Comma separated values for 5G channels to be written to OTP")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error Message")]
        public bool OTPWrite(
            string fileName
            , string freq2GList
            , string freq5GList
            , out string errorMsg
            )
        {
            errorMsg = "";
            try
            {
                int[] freq2G = null;
                int[] freq5G = null;

                if (bdata == null)
                {
                    bdata = new BoardDataWrapper();
                }

                // This load leaves binFileFreqIndex unchanged, unlike the ReadBoardData step; it
                // only supplies the values that FillOTPOlpcData reads.
                bdata.ReadBoardData(fileName);

                freq2G = ParseStringToIntArray(freq2GList);
                freq5G = ParseStringToIntArray(freq5GList);

                if (freq2G != null && freq2G.Length > 4)
                {
                    throw new AR6003CalCustomException("Number of 2G channels exceeds max that can be stored on OTP");
                }

                if (freq5G != null && freq5G.Length > 8)
                {
                    throw new AR6003CalCustomException("Number of 5G channels exceeds max that can be stored on OTP");
                }

                OTPData.Ar6003_OTP_calDataAll2GFreqOlpcExpanded2G allOlpc2G;
                OTPData.Ar6003_OTP_calDataAll5GFreqOlpcExpanded5G allOlpc5G;

                // Builds both OTP blocks from bdata; a band whose list is null keeps a newly
                // constructed block with no channel array.
                FillOTPOlpcData(freq2G, freq5G, out allOlpc2G, out allOlpc5G);

                OTPData.Ar6003_Otp_ID id = new OTPData.Ar6003_Otp_ID();
                // Identity block version is fixed at 2; the address and regulatory-domain arrays
                // are allocated at 6, 6 and 2 entries and not filled here.
                id.version = 2;
                id.bdAddr = new byte[6];
                id.macAddr = new byte[6];
                id.regDmn = new UInt16[2];

                OTPData.Ar6003_Otp_Mac mac = new OTPData.Ar6003_Otp_Mac();
                OTPData.Ar6003_Cust_Data cust = new OTPData.Ar6003_Cust_Data();

                // The transport check follows the file read and data packing, so a missing
                // transport is reported only after those steps succeed.
                if (tcmdCtrl == null)
                {
                    throw new AR6003CalCustomException("Need to select transport layer option before running OTP write");
                }
                tcmdCtrl.WriteOTPv2(id, allOlpc2G, allOlpc5G, mac, cust);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and copied into errorMsg so the step reports false instead
                // of throwing; most public steps below use the same pattern.
                AR6003CalUtil.LogError("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies each requested channel's OLPC fields from bdata into the band's OTP array in list
        /// order, then stores one band-wide thermal value: the integer mean over the channels.
        /// Example: thermal values 30, 31 and 33 sum to 94, giving 31. The 2.4 GHz entries carry a
        /// CCK scale, and the 5 GHz entries carry the two HT40 scales instead.
        /// </summary>
        private void FillOTPOlpcData(int[] freq2G, int[] freq5G, out OTPData.Ar6003_OTP_calDataAll2GFreqOlpcExpanded2G allOlpc2G, out OTPData.Ar6003_OTP_calDataAll5GFreqOlpcExpanded5G allOlpc5G)
        {
            BoardDataWrapper.Ar6003_calDataPerFreqOlpcExpanded olpcData = new BoardDataWrapper.Ar6003_calDataPerFreqOlpcExpanded();
            allOlpc2G = new OTPData.Ar6003_OTP_calDataAll2GFreqOlpcExpanded2G();
            allOlpc5G = new OTPData.Ar6003_OTP_calDataAll5GFreqOlpcExpanded5G();

            if (freq2G != null)
            {
                allOlpc2G.cal2GData = new OTPData.Ar6003_OTP_calDataPerFreqOlpcExpanded2G[freq2G.Length];
                int thermval = 0;
                for (int i = 0; i < freq2G.Length; i++)
                {
                    // The lookup is given the MHz value from the list, not a slot index.
                    olpcData = bdata.GetolpcData(freq2G[i]);

                    // Channel is stored as frequency minus 2300 in one byte; for example 2412 MHz
                    // becomes 112.
                    allOlpc2G.cal2GData[i].channel = (byte)(freq2G[i] - 2300);
                    thermval += olpcData.olpcBasic.thermCalVal;

                    allOlpc2G.cal2GData[i].olpcGainDelta = olpcData.olpcBasic.olpcGainDelta;
                    allOlpc2G.cal2GData[i].desiredScaleCck_t10 = olpcData.desiredScaleCck_t10;
                    allOlpc2G.cal2GData[i].desiredScale6M_t10 = olpcData.desiredScale6M_t10;
                    allOlpc2G.cal2GData[i].desiredScale36M_t10 = olpcData.desiredScale36M_t10;
                    allOlpc2G.cal2GData[i].desiredScale54M_t10 = olpcData.desiredScale54M_t10;
                    allOlpc2G.cal2GData[i].desiredScaleMCS0HT20_t10 = olpcData.desiredScaleMCS0HT20_t10;
                    allOlpc2G.cal2GData[i].desiredScaleMCS7HT20_t10 = olpcData.desiredScaleMCS7HT20_t10;
                }
                allOlpc2G.thermCalVal = (byte)(thermval / freq2G.Length);
            }

            if (freq5G != null)
            {
                allOlpc5G.cal5GData = new OTPData.Ar6003_OTP_calDataPerFreqOlpcExpanded5G[freq5G.Length];
                int thermval = 0;
                for (int i = 0; i < freq5G.Length; i++)
                {
                    olpcData = bdata.GetolpcData(freq5G[i]);

                    allOlpc5G.cal5GData[i].channel = (byte)(freq5G[i] - 2300);
                    thermval += olpcData.olpcBasic.thermCalVal;

                    allOlpc5G.cal5GData[i].olpcGainDelta = olpcData.olpcBasic.olpcGainDelta;
                    allOlpc5G.cal5GData[i].desiredScale6M_t10 = olpcData.desiredScale6M_t10;
                    allOlpc5G.cal5GData[i].desiredScale36M_t10 = olpcData.desiredScale36M_t10;
                    allOlpc5G.cal5GData[i].desiredScale54M_t10 = olpcData.desiredScale54M_t10;
                    allOlpc5G.cal5GData[i].desiredScaleMCS0HT20_t10 = olpcData.desiredScaleMCS0HT20_t10;
                    allOlpc5G.cal5GData[i].desiredScaleMCS7HT20_t10 = olpcData.desiredScaleMCS7HT20_t10;
                    allOlpc5G.cal5GData[i].desiredScaleMCS0HT40_t10 = olpcData.desiredScaleMCS0HT40_t10;
                    allOlpc5G.cal5GData[i].desiredScaleMCS7HT40_t10 = olpcData.desiredScaleMCS7HT40_t10;
                }
                allOlpc5G.thermCalVal = (byte)(thermval / freq5G.Length);
            }
        }

        /// <summary>
        /// Returns null for an empty string, which callers treat as no channels. Otherwise it
        /// splits on commas and parses each part with int.Parse, so "2412, 2437" gives {2412, 2437}
        /// because surrounding whitespace is accepted, while an empty part such as in "2412,"
        /// throws FormatException.
        /// </summary>
        private int[] ParseStringToIntArray(string list)
        {
            //parse string into int array
            if (list.CompareTo("") != 0)
            {
                string[] arr = list.Split(',');
                int[] int_arr = new int[arr.Length];
                int k = 0;
                foreach (string str in arr)
                {
                    int_arr[k++] = int.Parse(str);
                }
                return int_arr;
            }
            return null;
        }
        #endregion

        #region common routines

        /// <summary>
        /// Replaces tcmdCtrl with a new transport object for the chosen option and echoes the
        /// option name; calling it again drops this class's reference to the earlier object. The
        /// default branch runs only for a value with no enum member, such as a cast integer.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "val", Description = "Transport Layer Option", DefaultValue = "FTM")]
        [QTMParameter(ArgumentName = "selectedOption", Description = "Transport Layer Option as a string")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool SetTransportLayerOptionForCal(
            TransportLayerOptions val
            , out String selectedOption
            , out String errorMsg
            )
        {
            errorMsg = "";
            selectedOption = "";
            try
            {
                switch (val)
                {
                    case TransportLayerOptions.ATHTESTCMD:
                        tcmdCtrl = new TCmdControlAdbAthTCMD();
                        break;
                    case TransportLayerOptions.FTM:
                        tcmdCtrl = new FTMControlForTCMD();
                        break;
                    default:
                        throw new AR6003CalCustomException(String.Format("{0} - not supported yet", val.ToString()));
                }
                selectedOption = val.ToString();
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Starts continuous transmission, takes one power reading, and switches transmission off
        /// even if the reading throws. Results are rounded to three decimals. powerAccuracy is
        /// measured minus requested power only when tpcType is the enum's zero value; for other
        /// types pwr is not a dBm value, so powerAccuracy keeps its initial -999.99. Example: pwr
        /// 15 and a reading of 14.8734 give 14.873 and accuracy -0.127.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "freq", Description = "frequency", DefaultValue = "2412", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "tpcType", Description = "TPC Type for transmit")]
        [QTMParameter(ArgumentName = "rateIdx", Description = "WLAN rate")]
        [QTMParameter(ArgumentName = "txMode", Description = "Transmit Mode for transmit")]
        [QTMParameter(ArgumentName = "pwr", Description = "PCDAC number on FORCED GAIN mode and Tx power in TX_PWR mode", UnitOfMeasure = "dBm in TX_PWR")]
        [QTMParameter(ArgumentName = "measuredPower", Description = "Measured Power from test equipment")]
        [QTMParameter(ArgumentName = "powerAccuracy", Description = "Measured Power - Expected power")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool MeasureTxPowerFromDUT(
            int freq
            , Phone.TCMD_TPC_TYPE tpcType
            , Phone.WLAN_DataRate rateIdx
            , Phone.WLAN_TX_Mode txMode
            , double pwr
            , out double measuredPower
            , out double powerAccuracy
            , out string errorMsg
            )
        {
            errorMsg = "";
            // Outputs start at -999.99; a failure before the reading leaves them at that value.
            measuredPower = -999.99;
            powerAccuracy = -999.99;

            try
            {
                if (tcmdCtrl == null)
                {
                    throw new AR6003CalCustomException("DUT not initialized! Please run initialize methods before turning Tx ON");
                }
                if (pMeas == null)
                {
                    throw new AR6003CalCustomException("Test equipment not initialized!");
                }

                tcmdCtrl.ContinueTX(freq, tpcType, rateIdx, txMode, pwr);
                try
                {
                    measuredPower = GetTxPowerFromTestEquip(freq, rateIdx);
                }
                finally
                {
                    tcmdCtrl.ContinueTXOff();
                }

                measuredPower = Math.Round(measuredPower, 3);
                if (tpcType == 0)
                {
                    powerAccuracy = measuredPower - pwr;
                }
                powerAccuracy = Math.Round(powerAccuracy, 3);
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Stops any ongoing transmission, restarts it with an extra tone argument chosen by band,
        /// and reads power, EVM and data rate in one instrument call. Power, accuracy and EVM are
        /// rounded to three decimals while dataRateMb is not, and powerAccuracy follows the same
        /// zero-TPC-type rule as MeasureTxPowerFromDUT. The finally block switches transmission off
        /// whether the step succeeds or fails.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "freq", Description = "frequency", DefaultValue = "2412", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "tpcType", Description = "TPC Type for transmit")]
        [QTMParameter(ArgumentName = "rateIdx", Description = "WLAN rate")]
        [QTMParameter(ArgumentName = "txMode", Description = "Transmit Mode for transmit")]
        [QTMParameter(ArgumentName = "pwr", Description = "PCDAC number on FORCED GAIN mode and Tx power in TX_PWR mode", UnitOfMeasure = "dBm in TX_PWR")]
        [QTMParameter(ArgumentName = "measuredAvgPower", Description = "Measured Power from test equipment")]
        [QTMParameter(ArgumentName = "powerAccuracy", Description = "Measured Power - Expected power")]
        [QTMParameter(ArgumentName = "avgEVM", Description = "Average EVM")]
        [QTMParameter(ArgumentName = "dataRateMb", Description = "Data Rate Mbps")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool MeasureEVMAndTxPwrFromDUT(
            int freq
            , Phone.TCMD_TPC_TYPE tpcType
            , Phone.WLAN_DataRate rateIdx
            , ChannelEstimationOption chEstimate
            , Phone.WLAN_TX_Mode txMode
            , double pwr
            , out double measuredAvgPower
            , out double powerAccuracy
            , out double avgEVM
            , out double dataRateMb
            , out string errorMsg
            )
        {
            errorMsg = "";
            measuredAvgPower = -999.99;
            powerAccuracy = -999.99;
            avgEVM = -999.99;
            dataRateMb = -999.99;

            try
            {
                if (tcmdCtrl == null)
                {
                    throw new AR6003CalCustomException("DUT not initialized! Please run initialize methods before turning Tx ON");
                }
                if (pMeas == null)
                {
                    throw new AR6003CalCustomException("Test equipment not initialized!");
                }
                // Clears any transmission left running, for example by TurnDutTxON, before
                // reconfiguring with the tone argument.
                tcmdCtrl.ContinueTXOff();

                //Tone number 10 is not supported for freqs where channel 165 lies (Refer to TIQA00117682 for more info)
                //On WLAN Bench (8490D), 7-12MHz guard interval is needed around the measurement frequency for EVM measurement. 
                //On a 40MHz channel, we can only use 0~100 tone indice for EVM measurment, wihch at least has 12MHz guard interval. 
                //On a 20MHz channel, we can only use 0~50 tone indice for EVM measurment, which is too narrow.
                if (freq > 4000)
                {
                    tcmdCtrl.ContinueTX(freq, tpcType, rateIdx, txMode, pwr, 16);
                }
                else
                {
                    tcmdCtrl.ContinueTX(freq, tpcType, rateIdx, txMode, pwr, 10);
                }
                GetTxPwrAndEVMFromTestEquip(freq, pwr, rateIdx, chEstimate, out measuredAvgPower, out avgEVM, out dataRateMb);

                measuredAvgPower = Math.Round(measuredAvgPower, 3);
                if (tpcType == 0)
                {
                    powerAccuracy = measuredAvgPower - pwr;
                }
                powerAccuracy = Math.Round(powerAccuracy, 3);
                avgEVM = Math.Round(avgEVM, 3);

                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                return false;
            }
            finally
            {
                // Runs even after the null checks above threw; a failure here, including a null
                // transport, is only logged and cannot change the returned value or errorMsg.
                try
                {
                    tcmdCtrl.ContinueTXOff();
                }
                catch (Exception exx)
                {
                    AR6003CalUtil.LogError("Exception source: {0}, message: {1}", exx.Source, exx.Message);
                }
            }
        }

        /// <summary>
        /// Reads power only, without starting or stopping the device's transmitter, so it measures
        /// a signal started earlier, for example by TurnDutTxON. HT40 rates are measured 10 MHz up,
        /// as in GetTxPowerFromTestEquip.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "freq", Description = "frequency", DefaultValue = "2412", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "rateIdx", Description = "WLAN rate")]
        [QTMParameter(ArgumentName = "measuredPower", Description = "Measured Power from test equipment")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool MeasurePower(
            int freq
            , Phone.WLAN_DataRate rateIdx
            , out double measuredPower
            , out string errorMsg)
        {
            errorMsg = "";
            measuredPower = -999.99;
            try
            {
                if (pMeas == null)
                {
                    throw new AR6003CalCustomException("Test equipment not initialized!");
                }
                measuredPower = GetTxPowerFromTestEquip(freq, rateIdx);
                measuredPower = Math.Round(measuredPower, 3);
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Leaves continuous transmission running after it returns; TurnDutTxOFF or a later
        /// measurement step stops it. Only the transport is needed, not the test equipment.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "freq", Description = "frequency", DefaultValue = "2412", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "tpcType", Description = "TPC Type for transmit")]
        [QTMParameter(ArgumentName = "rateIdx", Description = "WLAN rate")]
        [QTMParameter(ArgumentName = "txMode", Description = "Transmit Mode for transmit")]
        [QTMParameter(ArgumentName = "pwr", Description = "PCDAC number on FORCED GAIN mode and Tx power in TX_PWR mode", UnitOfMeasure = "dBm in TX_PWR")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool TurnDutTxON(
            int freq
            , Phone.TCMD_TPC_TYPE tpcType
            , Phone.WLAN_DataRate rateIdx
            , Phone.WLAN_TX_Mode txMode
            , double pwr
            , out string errorMsg)
        {
            errorMsg = "";
            try
            {
                if (tcmdCtrl == null)
                {
                    throw new AR6003CalCustomException("DUT not initialized! Please run initialize methods before turning Tx ON");
                }

                tcmdCtrl.ContinueTX(freq, tpcType, rateIdx, txMode, pwr);
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Stops continuous transmission; the error text for a missing transport matches the one
        /// used when turning it on.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool TurnDutTxOFF(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                if (tcmdCtrl == null)
                {
                    throw new AR6003CalCustomException("DUT not initialized! Please run initialize methods before turning Tx ON");
                }
                tcmdCtrl.ContinueTXOff();
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Treats each rate whose enum value is at least HT40OFFSET_MCS0_20 as HT40, so the check
        /// relies on the HT40 members being numbered after the others. Example: 5180 MHz at an HT40
        /// rate is measured at 5190 MHz, while 2412 MHz at OFDM_6Mb is measured at 2412.
        /// </summary>
        private double GetTxPowerFromTestEquip(int freq, Phone.WLAN_DataRate rateIdx)
        {
            if ((int)rateIdx >= (int)Phone.WLAN_DataRate.HT40OFFSET_MCS0_20)
            {
                return pMeas.MeasureRFPower(freq + 10, rateIdx); //for HT40 rates, the measurement is done 10MHz above the requested Freq
            }
            else
            {
                return pMeas.MeasureRFPower(freq, rateIdx);
            }
        }

        /// <summary>
        /// Applies the same HT40 frequency shift as GetTxPowerFromTestEquip to the combined power
        /// and EVM reading; the expected power is passed to the instrument unchanged. The outputs
        /// start at -999.99 and are then set by the instrument call's out parameters.
        /// </summary>
        private void GetTxPwrAndEVMFromTestEquip(int freq, double expectedPwr, Phone.WLAN_DataRate rateIdx, ChannelEstimationOption chestimate, out double avgPwr, out double avgEVM, out double dataRateMb)
        {
            avgPwr = -999.99;
            avgEVM = -999.99;
            dataRateMb = -999.99;

            if ((int)rateIdx >= (int)Phone.WLAN_DataRate.HT40OFFSET_MCS0_20)
            {
                pMeas.MeasureRFPowerAndEVM(freq + 10, expectedPwr, rateIdx, chestimate, out avgPwr, out avgEVM, out dataRateMb); //for HT40 rates, the measurement is done 10MHz above the requested Freq
            }
            else
            {
                pMeas.MeasureRFPowerAndEVM(freq, expectedPwr, rateIdx, chestimate, out avgPwr, out avgEVM, out dataRateMb);
            }
        }

        /// <summary>
        /// Creates the measurement object for equipType, then in order sets its config file, opens
        /// the instrument under the config-file name for that type, and loads station calibration
        /// for rfPathName. "PowerMeter" opens "thePM" and "WLANTestBox" opens "WLANTester". Each
        /// call replaces pMeas with a new object, so settings applied to an earlier object are not
        /// carried over by this code.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "configFileName", Description = "Test instrument Config File name", DisplayHint = DisplayHints.FILE)]
        [QTMParameter(ArgumentName = "calFileName", Description = "Station Calibration database file", DisplayHint = DisplayHints.FILE)]
        [QTMParameter(ArgumentName = "rfPathName", Description = "RF Path name on station cal")]
        [QTMParameter(ArgumentName = "equipType", Description = "Test Equipment type (power meter or WLANTestBox to be used for calibration)", DefaultValue = "PowerMeter")]
        [QTMParameter(ArgumentName = "performTestEquipReset", Description = "Optional reset for test equipment", DefaultValue = "false")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool InitializeTestEquip(
            string configFileName
            , string calFileName
            , string rfPathName
            , string equipType
            , bool performTestEquipReset
            , out string errorMsg)
        {
            errorMsg = "";
            try
            {
                SetTestEquipmentType(equipType);
                pMeas.SetConfigFileName(configFileName);
                pMeas.InitEquip(GetTestEquipName(equipType), performTestEquipReset);
                pMeas.SetCalFileNameAndPath(calFileName, rfPathName);
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0} message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0} message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Puts the device into test mode over the chosen transport, creating an FTM transport
        /// first if none was selected. The SetDut2TestMode result is returned directly, so false
        /// can come back with an empty errorMsg.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "portNum", Description = "COM port number for FTM, 65535 = Auto detect", DefaultValue = "65535")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool InitDUT(
            uint portNum
            , out string errorMsg
            )
        {
            errorMsg = "";
            try
            {
                if (tcmdCtrl == null)
                {
                    AR6003CalUtil.LogMessage("Assuming FTM as default");
                    tcmdCtrl = new FTMControlForTCMD();
                }

                return tcmdCtrl.SetDut2TestMode(portNum);
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0} message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0} message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Forwards the averaging option and count to the current instrument object, so it has to
        /// follow InitializeTestEquip, which creates that object.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "avgOption", Description = "Averaging Option", DefaultValue = "true")]
        [QTMParameter(ArgumentName = "averagingCount", Description = "Averaging count", DefaultValue = "5")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool EnableTestEquipmentAveraging(
            RFPowerMeasAbstract.AveragingOptions avgOption,
            int averagingCount,
            out string errorMsg
            )
        {
            errorMsg = "";
            try
            {
                if (pMeas == null)
                {
                    throw new AR6003CalCustomException("Initialize test equipment before enabling averaging");
                }
                pMeas.EnableAveraging(avgOption, averagingCount);
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0} message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0} message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Loads a board data bin into bdata and resets binFileFreqIndex to 0, so the next
        /// Calibrate writes its channel into the first slot. The reset happens only after the read
        /// succeeds.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "filename", Description = "Filepath from which board data info needs to be read")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool ReadBoardData(
            string filename
            , out string errorMsg
            )
        {
            errorMsg = "";

            try
            {
                if (bdata == null)
                {
                    bdata = new BoardDataWrapper();
                }

                bdata.ReadBoardData(filename);
                binFileFreqIndex = 0;
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// The value is stored without a range check and, being static, applies to every instance;
        /// each successful Calibrate writes to that slot and advances it. Example: set 3, calibrate
        /// two channels, and they land in slots 3 and 4 with the index left at 5.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "index", Description = "Bin data index for 2.4G or 5G")]
        public bool SetBinFileFreqIndex(int index)
        {
            //Set the frequency index to start writing the freq specific OLPC parmameters in the boarddata bin
            binFileFreqIndex = index;
            return true;
        }

        /// <summary>
        /// Asks the transport to copy the device's board data to fileName and returns that result;
        /// a false result leaves errorMsg empty.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "fileName", Description = "Board Data file name", DisplayHint = DisplayHints.FILE)]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool PullBoardData(
            string fileName
            , out string errorMsg)
        {
            errorMsg = "";
            try
            {
                if (tcmdCtrl == null)
                {
                    throw new AR6003CalCustomException("Initialization of DUT was not done");
                }

                return tcmdCtrl.PullBoardDataFromDut(fileName);
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0}, message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds prefix, then local time formatted as month-day-year_hour-minute-second, then
        /// postfix; the format uses dashes and an underscore with no colons or spaces. On failure
        /// only the message is logged, as there is no errorMsg output.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "prefix", Description = "Prefix string - before timestamp")]
        [QTMParameter(ArgumentName = "postfix", Description = "Postfix string - after timestamp")]
        [QTMParameter(ArgumentName = "output", Description = "Timestamped output string")]
        public bool AppendTimeStamp(
            string prefix
            , string postfix
            , out string output)
        {
            output = "";
            try
            {
                output = prefix + System.DateTime.Now.ToString(@"MM-dd-yyyy_HH-mm-ss") + postfix;
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the board data currently held in bdata, including any channels calibrated since
        /// it was loaded, to fileName.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "fileName", Description = "Complete filepath including filename", DisplayHint = DisplayHints.FILE)]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool CreateNewBoardDataFile(
            string fileName
            , out string errorMsg
            )
        {
            errorMsg = "";
            try
            {
                if (bdata == null)
                {
                    throw new AR6003CalCustomException("Run ReadBoardData first before reset");
                }
                bdata.CreateNewBoarddataBin(fileName);
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError(ex.Message);
                errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Acts on whatever bin ReadBoardData or OTPWrite last loaded into bdata; the error text is
        /// the same as in CreateNewBoardDataFile.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool ResetAllOlpcDataInBoardData(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                if (bdata == null)
                {
                    throw new AR6003CalCustomException("Run ReadBoardData first before reset");
                }
                bdata.ResetAllOlpcData();
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError(ex.Message);
                errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Calls DeInitEquip on the current instrument; pMeas is not cleared, so the null checks in
        /// the measurement steps still pass afterwards.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool DeInitializeTestEquip(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                if (pMeas == null)
                {
                    throw new AR6003CalCustomException("Initialization of testequip was not done");
                }
                pMeas.DeInitEquip();
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0} message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0} message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the transport's result for leaving test mode; tcmdCtrl stays set, so a later
        /// InitDUT reuses this transport object instead of creating an FTM one.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool DeInitDUT(out string errorMsg)
        {
            errorMsg = "";
            try
            {
                if (tcmdCtrl == null)
                {
                    throw new AR6003CalCustomException("Initialization of DUT was not done");
                }
                return tcmdCtrl.ExitDutFromTestMode();
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception source: {0} message: {1}", ex.Source, ex.Message);
                errorMsg = String.Format("Exception source: {0} message: {1}", ex.Source, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Maps equipType to the config-file equipment name. Enum.Parse is case-sensitive and
        /// throws ArgumentException for unknown names; a numeric string that is not a defined
        /// member, such as "5", passes parsing and reaches the custom exception.
        /// </summary>
        private string GetTestEquipName(string equipType)
        {
            TestEquipmentType testEquip = (TestEquipmentType)Enum.Parse(typeof(TestEquipmentType), equipType);
            switch (testEquip)
            {
                case TestEquipmentType.PowerMeter:
                    return pmEquipNameOnConfigFile;
                case TestEquipmentType.WLANTestBox:
                    return wlanTesterEquipNameOnConfigFile;
            }
            throw new AR6003CalCustomException("Unidentified test equipment option " + equipType.ToString());
        }

        /// <summary>
        /// Same parsing rules as GetTestEquipName; replaces pMeas with a new measurement object of
        /// the matching kind.
        /// </summary>
        private void SetTestEquipmentType(string equipType)
        {
            TestEquipmentType testEquip = (TestEquipmentType)Enum.Parse(typeof(TestEquipmentType), equipType);
            switch (testEquip)
            {
                case TestEquipmentType.PowerMeter:
                    pMeas = new RFPowerMeasUsingPM();
                    break;
                case TestEquipmentType.WLANTestBox:
                    pMeas = new RFPowerMeasUsingWLANBox();
                    break;
                default:
                    throw new AR6003CalCustomException("Unidentified test equipment option " + equipType.ToString());
            }
        }

        /// <summary>
        /// Calibrates one channel: checks the frequency against freqTbl, picks the 2.4 or 5 GHz
        /// rate list by the 4000 MHz split, runs CalibrateSingleChannel, saves the updated board
        /// data to bDataFileNameToUpdate and fills desiredScale. ReadBoardData, a transport and the
        /// test equipment must be set up first. Any failure switches transmission off and returns
        /// false with the message.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "frequency", UnitOfMeasure = "MHz", Description = "Frequency for calibration")]
        [QTMParameter(ArgumentName = "startPcdac", Description = "Starting PCDAC value")]
        [QTMParameter(ArgumentName = "calibrationPower", UnitOfMeasure = "dBm", Description = "Input power for calibration")]
        [QTMParameter(ArgumentName = "cckPowerDelta", Description = "CCK Power delta number")]
        [QTMParameter(ArgumentName = "ht40PowerDelta", Description = "HT40 Power delta number")]
        [QTMParameter(ArgumentName = "calTolerance", UnitOfMeasure = "dB", Description = "Calibration power tolerance")]
        [QTMParameter(ArgumentName = "bDataFileNameToUpdate", DisplayHint = DisplayHints.FILE, Description = "Board data file name to be updated")]
        [QTMParameter(ArgumentName = "measuredPower", UnitOfMeasure = "dBm", Description = "Last measured power after tweaking pcdac values")]
        [QTMParameter(ArgumentName = "olpcGainDelta", Description = "OLPC Gain Delta calculated by calibration")]
        [QTMParameter(ArgumentName = "thermVal", Description = "Therm Value readback from chip")]
        [QTMParameter(ArgumentName = "voltage", Description = "Voltage Value")]
        [QTMParameter(ArgumentName = "desiredScale", Description = "Desired Scale output array")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool Calibrate(
            int frequency
            , byte startPcdac
            , double calibrationPower
            , int cckPowerDelta
            , int ht40PowerDelta
            , double calTolerance
            , string bDataFileNameToUpdate
            , out double measuredPower
            , out int olpcGainDelta
            , out byte thermVal
            , out byte voltage
            , out byte[] desiredScale
            , out string errorMsg
            )
        {
            // These starting values remain only if the step fails before CalibrateSingleChannel
            // runs; its out parameters write straight through, so measuredPower becomes 0 as soon
            // as it starts.
            measuredPower = double.MinValue;
            olpcGainDelta = int.MinValue;
            thermVal = 0;
            voltage = 0;
            errorMsg = "";
            // Created before the try so the out array exists with seven entries even on failure;
            // both rate tables hold seven rates.
            desiredScale = CreateDesiredScaleArray(frequency);
            
            try
            {
                if (bdata == null)
                {
                    throw new AR6003CalCustomException("Run ReadBoardData first before calibration");
                }

                // Stored in the field that CalibrateSingleChannel reads as its first PCDAC.
                DEFAULT_PCDAC = startPcdac;
                // Tolerance is in dB; CalibrateSingleChannel doubles it to match its half-dB
                // units.
                CalSetup.olpcConfigData.cal_tolerance = calTolerance;
                CalSetup.olpcConfigData.minMeasPwrGood = 26.0; // after it is multiplied by 2
                CalSetup.olpcConfigData.maxMeasPwrGood = 30.0; // after it is multiplied by 2
                CalSetup.olpcConfigData.CCKPwrDelta = cckPowerDelta;
                CalSetup.olpcConfigData.HT40PwrDelta = ht40PowerDelta;
                bool retVal = false;
                BoardDataWrapper.Ar6003_calDataPerFreqOlpcExpanded olpc = new BoardDataWrapper.Ar6003_calDataPerFreqOlpcExpanded();

                // freq2id throws for a frequency missing from freqTbl, which the catch turns into
                // a false result; above 4000 MHz the 5 GHz rate list is used.
                if (frequency > 4000)
                {
                    retVal = CalibrateSingleChannel(freq2id(frequency), calibrationPower, RateIndexes4CALDesiredScale5G,
                        bDataFileNameToUpdate, out measuredPower, out olpcGainDelta, out thermVal, out voltage, out olpc);
                }
                else
                {
                    retVal = CalibrateSingleChannel(freq2id(frequency), calibrationPower, RateIndexes4CALDesiredScale2G,
                    bDataFileNameToUpdate, out measuredPower, out olpcGainDelta, out thermVal, out voltage, out olpc);
                }

                // The bin is saved after this channel's record was stored in bdata, so the file
                // holds this result plus everything already in bdata.
                bdata.CreateNewBoarddataBin(bDataFileNameToUpdate);
                // Fills desiredScale with the final bytes of the marshaled OLPC structure; the
                // returned struct is the same value that was passed in.
                olpc = CopyDesiredScaleFromOlpcData(desiredScale, olpc);

                AR6003CalUtil.LogMessage("*** Cal finished\n");
                return retVal;
            }
            catch (Exception ex)
            {
                try
                {
                    // Switching transmission off comes first, so if it throws, the log and
                    // errorMsg carry that second exception instead of the calibration one.
                    tcmdCtrl.ContinueTXOff();
                    AR6003CalUtil.LogError("Exception: " + ex.Source + " : " + ex.Message);
                    errorMsg = String.Format("Exception: " + ex.Source + " : " + ex.Message);
                    return false;
                }
                catch (Exception exx)
                {
                    AR6003CalUtil.LogError("Exception: " + exx.Source + " : " + exx.Message);
                    errorMsg = errorMsg + String.Format("Exception: " + exx.Source + " : " + exx.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Starts the device's self-initialisation through the transport; GetSelfInitResults reads
        /// results through the same transport.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool StartSelfInit(
            out string errorMsg
            )
        {
            errorMsg = "";
            try
            {
                if (tcmdCtrl == null)
                {
                    throw new AR6003CalCustomException("Initialization of DUT was not done");
                }
                tcmdCtrl.StartSelfInit();
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception: " + ex.Source + " : " + ex.Message);
                errorMsg = "Exception: " + ex.Source + " : " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Fetches the self-init arrays from the transport and formats boardFlags and selectedParam
        /// as comma-separated hex strings, truncating each double to int first. Example: boardFlags
        /// {1, 26} gives "0x1, 0x1A". The loop runs over the length of boardFlags and reads
        /// selectedParam at the same index.
        /// </summary>
        [QTMTest]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        [QTMParameter(ArgumentName = "olpcGainDiff", Description = "olpcGainDelta, diff")]
        [QTMParameter(ArgumentName = "olpcGainAbs", Description = "olpcGainDelta, absolute")]
        [QTMParameter(ArgumentName = "thermalVal", Description = "Thermal Values")]
        [QTMParameter(ArgumentName = "psatPwr", Description = "PSat power", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "olpcPwr", Description = "OLPC power", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "psatPcdac", Description = "Psat PCDAC")]
        [QTMParameter(ArgumentName = "olpcPcdac", Description = "OLPC point PCDAC")]
        [QTMParameter(ArgumentName = "boardFlags", Description = "Board Flags")]
        [QTMParameter(ArgumentName = "slope", Description = "Slope of trend line")]
        [QTMParameter(ArgumentName = "variance", Description = "Measured power variance")]
        [QTMParameter(ArgumentName = "selectedParam", Description = "Selected Param")]
        [QTMParameter(ArgumentName = "boardFlagsHex", Description = "Comma separated hex string for Board Flags")]
        [QTMParameter(ArgumentName = "selectedParamHex", Description = "Comma separated hex string for Selected Param")]
        public bool GetSelfInitResults(
              out string errorMsg
            , out double[] olpcGainDiff
            , out double[] olpcGainAbs
            , out double[] thermalVal
            , out double[] psatPwr
            , out double[] olpcPwr
            , out double[] psatPcdac
            , out double[] olpcPcdac
            , out double[] boardFlags
            , out double[] slope
            , out double[] variance
            , out double[] selectedParam
            , out string boardFlagsHex
            , out string selectedParamHex)
        {

            errorMsg = "";
            olpcGainDiff = olpcGainAbs = thermalVal = null;
            psatPwr = olpcPwr = psatPcdac = olpcPcdac = null; 
            boardFlags = slope = variance = selectedParam = null;
            boardFlagsHex = "";
            selectedParamHex = "";
            try
            {
                if (tcmdCtrl == null)
                {
                    throw new AR6003CalCustomException("Initialization of DUT was not done");
                }
                tcmdCtrl.GetSelfInitResults(out olpcGainDiff, out olpcGainAbs, out thermalVal, out psatPwr, out olpcPwr, out psatPcdac, out olpcPcdac, out boardFlags, out slope, out variance, out selectedParam);
                for (int i = 0; i < boardFlags.Length; i++)
                {
                    string separator = (i == 0) ? "0x" : ", 0x";
                    boardFlagsHex = boardFlagsHex + separator + ((int)boardFlags[i]).ToString("X");
                    selectedParamHex = selectedParamHex + separator + ((int)selectedParam[i]).ToString("X");
                }
                return true;
            }
            catch (Exception ex)
            {
                AR6003CalUtil.LogError("Exception: " + ex.Source + " : " + ex.Message);
                errorMsg = "Exception: " + ex.Source + " : " + ex.Message;
                return false;
            }
        }

        #region private methods

        /// <summary>
        /// Throws when the framework reports a stop or abort request, so a calibration loop unwinds
        /// at its next try; Calibrate's catch then switches transmission off and returns false.
        /// </summary>
        private void QTMStopOrAbortCheck()
        {
            if (QTMInfo.CheckForAnyStopAbortMsg)
            {
                throw new AR6003CalCustomException("User abort or stopped the tree");
            }
        }

        /// <summary>
        /// Frequency index table for idx2freq and freq2id: indices 0 to 13 are the 14 supported 2.4
        /// GHz frequencies and 14 to 41 the 5 GHz ones. Only frequencies listed here can be
        /// calibrated; for example 2437 MHz is index 5.
        /// </summary>
        private int[] freqTbl = new int[] {
                                             2412,
                                             2417,
                                             2422,
                                             2427,
                                             2432,
                                             2437,
                                             2442,
                                             2447,
                                             2452,
                                             2457,
                                             2462,
                                             2467,
                                             2472,
                                             2484,
                                             5170, // ch 34 and ch 36 are reserved, but not defined 
                                             5180,
                                             5190,
                                             5200,
                                             5210,
                                             5220,
                                             5230,
                                             5240,
                                             5260,
                                             5280,
                                             5300,
                                             5320,
                                             5500, // ch 100 and ch 102 skipped for unii_worldmode_supp
                                             5520,
                                             5540,
                                             5560,
                                             5580,
                                             5600,
                                             5620,
                                             5640,
                                             5660,
                                             5680,
                                             5700,
                                             5745, // ch 140 skipped
                                             5765,
                                             5785,
                                             5805,
                                             5825 //ch165 added for WLAN6006 (TIQA00117682)
                                         };

        private Channel5GMapping[] Chan5GMap = new Channel5GMapping[] {
                                                                          new Channel5GMapping(5170, 34),
                                                                          new Channel5GMapping(5180, 36),
                                                                          new Channel5GMapping(5190, 38),
                                                                          new Channel5GMapping(5200, 40),
                                                                          new Channel5GMapping(5210, 42),
                                                                          new Channel5GMapping(5220, 44),
                                                                          new Channel5GMapping(5230, 46),
                                                                          new Channel5GMapping(5240, 48),
                                                                          new Channel5GMapping(5260, 52),
                                                                          new Channel5GMapping(5280, 56),
                                                                          new Channel5GMapping(5300, 58),
                                                                          new Channel5GMapping(5320, 60),
                                                                          new Channel5GMapping(5500, 100),
                                                                          new Channel5GMapping(5520, 104),
                                                                          new Channel5GMapping(5540, 108),
                                                                          new Channel5GMapping(5560, 112),
                                                                          new Channel5GMapping(5580, 116),
                                                                          new Channel5GMapping(5600, 120),
                                                                          new Channel5GMapping(5620, 124),
                                                                          new Channel5GMapping(5640, 128),
                                                                          new Channel5GMapping(5660, 132),
                                                                          new Channel5GMapping(5680, 136),
                                                                          new Channel5GMapping(5700, 140),
                                                                          new Channel5GMapping(5745, 149),
                                                                          new Channel5GMapping(5765, 153),
                                                                          new Channel5GMapping(5785, 157),
                                                                          new Channel5GMapping(5805, 161),
                                                                          new Channel5GMapping(5825, 165)
                                                                      };

        /// <summary>
        /// Read by IsHt40PrimaryFreq: its switch matches the first three entries directly, and from
        /// the fourth entry on a frequency counts when it equals the entry minus 10 MHz, so 5270
        /// gives 5260.
        /// </summary>
        private int[] ChanHT405GTbl = new int[] {
                                                    5180,
                                                    5200,
                                                    5220,
                                                    5270,
                                                    5310,
                                                    5510,
                                                    5550,
                                                    5590,
                                                    5630,
                                                    5670,
                                                    5755,
                                                    5795
                                                };

        /// <summary>
        /// Rates calibrated at 2.4 GHz, in order. Entry 0 has to be OFDM_6Mb because
        /// CalibrateSingleChannel handles it in the PCDAC sweep and loops over the rest from index
        /// 1. OFDM_54Mb is the rate at which the thermal value is read.
        /// </summary>
        private readonly Phone.WLAN_DataRate[] RateIndexes4CALDesiredScale2G = {
                                                                             Phone.WLAN_DataRate.OFDM_6Mb,
                                                                             Phone.WLAN_DataRate.OFDM_36Mb,
                                                                             Phone.WLAN_DataRate.OFDM_54Mb,
                                                                             Phone.WLAN_DataRate.OFDM_1Mb,
                                                                             Phone.WLAN_DataRate.DSSSCCK_11Mb,
                                                                             Phone.WLAN_DataRate.MCS0,
                                                                             Phone.WLAN_DataRate.MCS7
                                                                         };

        /// <summary>
        /// 5 GHz counterpart with the same rule for entry 0; the two HT40 entries get HT40PwrDelta
        /// subtracted and are measured as HT20 rates away from the HT40 primary frequencies.
        /// </summary>
        private readonly Phone.WLAN_DataRate[] RateIndexes4CALDesiredScale5G = {
                                                                             Phone.WLAN_DataRate.OFDM_6Mb,
                                                                             Phone.WLAN_DataRate.OFDM_36Mb,
                                                                             Phone.WLAN_DataRate.OFDM_54Mb,
                                                                             Phone.WLAN_DataRate.MCS0,
                                                                             Phone.WLAN_DataRate.MCS7,
                                                                             Phone.WLAN_DataRate.HT40OFFSET_MCS0_20,
                                                                             Phone.WLAN_DataRate.HT40OFFSET_MCS7_20
                                                                         };

        /// <summary>
        /// Default OFDM_6Mb desired scale for each band, in half-dB units; CalibrateSingleChannel
        /// multiplies it by 5 to reach its tenth-unit scale, so 14 becomes 70.
        /// </summary>
        private const int DESIREDSCALE_11G_DEFAULT = 14;
        private const int DESIREDSCALE_11A_DEFAULT = 14;
        /// <summary>
        /// Tolerance, power window and power deltas shared by Calibrate and CalibrateSingleChannel.
        /// </summary>
        private CAL_CONFIG CalSetup;
        
        /// <summary>
        /// Marshals olpc into unmanaged memory, copies those bytes into a managed buffer and frees
        /// the memory, then copies the last desiredScale.Length bytes into desiredScale. With seven
        /// entries the array receives the final seven bytes of the marshaled layout, so the result
        /// depends on the structure's field order. olpc itself comes back unchanged.
        /// </summary>
        private static BoardDataWrapper.Ar6003_calDataPerFreqOlpcExpanded CopyDesiredScaleFromOlpcData(byte[] desiredScale, BoardDataWrapper.Ar6003_calDataPerFreqOlpcExpanded olpc)
        {
            int gDataSize = Marshal.SizeOf(olpc);
            byte[] gDataBuffer = new byte[gDataSize];

            IntPtr allocMem = Marshal.AllocHGlobal(Marshal.SizeOf(olpc));
            Marshal.StructureToPtr(olpc, allocMem, true);
            Marshal.Copy(allocMem, gDataBuffer, 0, Marshal.SizeOf(olpc));
            Marshal.FreeHGlobal(allocMem);

            Array.Copy(gDataBuffer, gDataBuffer.Length - desiredScale.Length, desiredScale, 0, desiredScale.Length);
            return olpc;
        }

        /// <summary>
        /// Sizes the output by band with the same 4000 MHz split as Calibrate; both rate tables
        /// hold seven rates.
        /// </summary>
        private byte[] CreateDesiredScaleArray(int frequency)
        {
            byte[] desiredScale = null;
            if (frequency > 4000)
            {
                desiredScale = new byte[RateIndexes4CALDesiredScale5G.Length];
            }
            else
            {
                desiredScale = new byte[RateIndexes4CALDesiredScale2G.Length];
            }
            return desiredScale;
        }

        /// <summary>
        /// Works in two phases. First it adjusts PCDAC at OFDM_6Mb until twice the measured power
        /// lies in the target window, giving up after 10 tries. With that PCDAC fixed it measures
        /// each remaining rate and derives its desired scale in tenths. It then fills the
        /// band-specific OLPC record, stores it in bdata at binFileFreqIndex and advances that
        /// index. It returns true or throws.
        /// </summary>
        private bool CalibrateSingleChannel(
              int freqIndex
            , double targetpower
            , Phone.WLAN_DataRate[] rateIndexes4CALDesiredScale
            , string filename
            , out double measuredPower
            , out int olpcGainDelta
            , out byte thermVal
            , out byte voltage
            , out BoardDataWrapper.Ar6003_calDataPerFreqOlpcExpanded olpc)
        {
            olpc = new BoardDataWrapper.Ar6003_calDataPerFreqOlpcExpanded();
            byte pcdac, measPcdac;
            double measPower = 0.0; //variable to hold readback power
            int delta_idx = 0, delta_t10, delta_idx_copy, delta_t5, delta_remainder;
            // Indexed by rate enum value; rates not calibrated stay 0, as do rates whose computed
            // scale came out negative.
            int[] newDesiredScale_t10 = new int[NUM_CAL_RATES];
            MeasurePwrParms testMac = new MeasurePwrParms();
            int i;


            measuredPower = 0.0;
            olpcGainDelta = 0;
            thermVal = 0;
            voltage = 0;
            voltage = MAX_MEAS_PWR;
            measPcdac = pcdac = DEFAULT_PCDAC;
            // Power is handled in half-dB steps: 13.5 dBm becomes 27, and a fraction below a half
            // step is truncated, so 13.7 also gives 27.
            int targPower = (int)(targetpower * 2.0); // this is for 0.5 display. double it for matching, and divided by 2 for display

            AR6003CalUtil.LogMessage("*****************************************************");
            AR6003CalUtil.LogMessage("Calibration running for targetPwr {0} Freq {1}", targPower, idx2freq(freqIndex));
            AR6003CalUtil.LogMessage("*****************************************************");

            // Window in half-dB units: target 27 with tolerance 1 dB gives 25 to 29.
            CalSetup.olpcConfigData.minMeasPwrGood = targPower - CalSetup.olpcConfigData.cal_tolerance * 2;
            CalSetup.olpcConfigData.maxMeasPwrGood = targPower + CalSetup.olpcConfigData.cal_tolerance * 2;
            AR6003CalUtil.LogMessage("minMeasPwrGood is {0}, maxMeasPwrGood is {1}\n", CalSetup.olpcConfigData.minMeasPwrGood, CalSetup.olpcConfigData.maxMeasPwrGood);

            for (i = 0; i < 10; i++) // up to 10 tries, first calibration: check if the power is in -35,100
            {
                QTMStopOrAbortCheck();
                // Records the PCDAC used for this reading, which the adjustment log lines print.
                measPcdac = pcdac;

                // TPC turned OFF, Transmit Mode set to OLPC
                tcmdCtrl.ContinueTX(idx2freq(freqIndex), Phone.TCMD_TPC_TYPE.TCMD_TPC_OFF, Phone.WLAN_DataRate.OFDM_6Mb, Phone.WLAN_TX_Mode.TCMD_TX_OLPC, pcdac);
                // Transmission is switched off right after the reading, so each try restarts it
                // with the current PCDAC.
                measPower = pMeas.MeasureRFPower(idx2freq(freqIndex), Phone.WLAN_DataRate.OFDM_6Mb);
                tcmdCtrl.ContinueTXOff();

                // An out-of-range reading retries with the same PCDAC and still uses up one of the
                // 10 tries.
                if (measPower < MIN_MEAS_PWR || measPower > MAX_MEAS_PWR)
                {
                    AR6003CalUtil.LogMessage("power {0} is not a good result, try again!\n", measPower);
                    continue;
                }
                else if ((2.0 * measPower) > CalSetup.olpcConfigData.maxMeasPwrGood)
                {
                    // Lowers PCDAC by the excess in half-dB steps plus 2. Example: window 25 to 29
                    // and a reading of 15.2 dBm give 30.4, excess (int)1.4 = 1, so PCDAC drops by
                    // 3, such as 65 to 62.
                    int pwrDelta = (int)(2.0 * measPower - CalSetup.olpcConfigData.maxMeasPwrGood);
                    int pwrDeltaCopy = 2;
                    pcdac -= (byte)(pwrDelta + pwrDeltaCopy);
                    AR6003CalUtil.LogMessage("\n *** Reduce pcDac by {0} ({1}) and try calibration again for better results\n", pwrDelta + pwrDeltaCopy, measPcdac);
                    continue;
                }
                else if ((2.0 * measPower) < CalSetup.olpcConfigData.minMeasPwrGood)
                {
                    // Raises PCDAC by the shortfall plus 2. Example: window 25 to 29 and a reading
                    // of 11.0 dBm give 22, shortfall 3, so PCDAC rises by 5.
                    int pwrDelta = (int)(CalSetup.olpcConfigData.minMeasPwrGood - 2.0 * measPower);
                    int pwrDeltaCopy = 2;
                    pcdac += (byte)(pwrDelta + pwrDeltaCopy);
                    AR6003CalUtil.LogMessage("\n *** Increace pcDac by {0} ({1}) and try calibration again for better results\n", pwrDelta + pwrDeltaCopy, measPcdac);
                    continue;
                }
                else
                {
                    AR6003CalUtil.LogMessage("\n *** Power value is in the range after tried {0} time(s), with pcDac is {1}\n", i, pcdac);
                    break;
                }
            }
            // i reaches 10 only when no break happened, meaning no reading landed in the window.
            if (i == 10)
            {
                AR6003CalUtil.LogMessage("Cannot hit the target power after try 10 times\n");
                throw new AR6003CalCustomException("Cannot hit the target power after try 10 times\n");
            }
            testMac.desiredScale = idx2freq(freqIndex) > 4000 ? DESIREDSCALE_11A_DEFAULT : DESIREDSCALE_11G_DEFAULT;

            // temMeasPower is the reading in tenths rounded half up, so 13.4 becomes 134; the next
            // line uses integer division, so txPower is whole dB, 13, and pwr_t2 is 26.
            int temMeasPower = (int)(measPower * 10.0 + 0.5);
            testMac.txPower = measPower = (int)temMeasPower / 10;
            testMac.olpcData.pwr_t2 = (byte)(measPower * 2); //by multypling two cover 0.5

            // Gain delta in tenths: reading in tenths minus PCDAC times 5 plus the default scale
            // times 5. Example: 134 - 62*5 + 14*5 = -106, so the gain delta assigned next is -106
            // / 5 = -21 after truncation toward zero.
            delta_idx = temMeasPower - (pcdac * 5) + (testMac.desiredScale * 5);

            // HW has an assumption that desiredscale = olpc_gain_delta + tx_power
            // where desiredscale and tx_power are in 0.5dB resolution
            // olpc_gain_delta is scaled by 5.

            testMac.olpcData.olpc_gain_delta = (char)(delta_idx / 5);
            olpcGainDelta = (int)(delta_idx / 5);
            delta_t10 = delta_idx;

            testMac.olpcData.olpc_gain_delta_t10 = delta_idx;

            // delta_t5 truncates the delta toward zero to a multiple of 5 and the remainder is
            // what is left: -106 gives -105 and -1, so the OFDM_6Mb desired scale is 70 - (-1) =
            // 71.
            delta_t5 = (delta_idx / 5) * 5;
            delta_remainder = delta_t10 - delta_t5;

            newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_6Mb] = testMac.desiredScale * 5 - delta_remainder;
            AR6003CalUtil.LogMessage("freq {0},txpower {1},pcDac {2},DesiredScale {3}\n", idx2freq(freqIndex), measPower, pcdac, newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_6Mb]);
            // Taken from the instrument object rather than from measPower, which has already been
            // cut to whole dB.
            measuredPower = Math.Round(pMeas.LastMeasuredPower, 3);

            // Starts at 1 because entry 0, OFDM_6Mb, was handled by the PCDAC sweep; each later
            // rate is measured at that fixed PCDAC.
            for (int rateIdx = 1; rateIdx < rateIndexes4CALDesiredScale.Length; rateIdx++)
            {
                Phone.WLAN_DataRate calDataRate = rateIndexes4CALDesiredScale[rateIdx];
                Phone.WLAN_DataRate adjDataRate;

                // Away from the HT40 primary frequencies an HT40 rate is transmitted as the rate
                // at the same offset from MCS0 as the HT40 rate has from HT40OFFSET_MCS0_20; the
                // result is still stored under the HT40 rate.
                if (((int)calDataRate >= (int)Phone.WLAN_DataRate.HT40OFFSET_MCS0_20) && ((int)calDataRate <= (int)Phone.WLAN_DataRate.HT40OFFSET_MCS7_20) && !IsHt40PrimaryFreq(idx2freq(freqIndex)))
                {
                    adjDataRate = (Phone.WLAN_DataRate)((int)Phone.WLAN_DataRate.MCS0 + ((int)calDataRate - (int)Phone.WLAN_DataRate.HT40OFFSET_MCS0_20));
                }
                else
                {
                    adjDataRate = calDataRate;
                }

                for (i = 0; i < 5; i++)
                {
                    QTMStopOrAbortCheck();
                    // TPC turned OFF, Transmit Mode set to OLPC
                    tcmdCtrl.ContinueTX(idx2freq(freqIndex), Phone.TCMD_TPC_TYPE.TCMD_TPC_OFF, adjDataRate, Phone.WLAN_TX_Mode.TCMD_TX_OLPC, pcdac);
                    // The 10 MHz shift follows adjDataRate, so an HT40 rate remapped to HT20 is
                    // measured at the channel frequency itself.
                    if ((int)adjDataRate >= (int)Phone.WLAN_DataRate.HT40OFFSET_MCS0_20)
                    {
                        measPower = pMeas.MeasureRFPower(idx2freq(freqIndex) + 10, adjDataRate); //for HT40 rates, the measurement is done 10MHz above the requested Freq
                    }
                    else
                    {
                        measPower = pMeas.MeasureRFPower(idx2freq(freqIndex), adjDataRate);
                    }

                    // A bad reading switches transmission off before retrying, so the next try
                    // restarts it.
                    if (measPower < MIN_MEAS_PWR || measPower > MAX_MEAS_PWR)
                    {
                        AR6003CalUtil.LogMessage("power {0} is not a good result, try again!\n", measPower);
                        tcmdCtrl.ContinueTXOff();
                        continue;
                    }

                    // OFDM_54Mb is in both rate tables, so thermVal is read once per channel,
                    // while that rate is transmitting and only after its reading was accepted.
                    if (adjDataRate == Phone.WLAN_DataRate.OFDM_54Mb)
                    {
                        thermVal = (byte)tcmdCtrl.GetThermVal();
                        AR6003CalUtil.LogMessage("thermVal under rate {0} is {1}\n", adjDataRate, thermVal);
                    }

                    tcmdCtrl.ContinueTXOff();
                    break;
                }

                // Same exhaustion rule as the first loop, with 5 tries per rate.
                if (i == 5)
                {
                    AR6003CalUtil.LogMessage("Cannot get a good target power after try 5 times\n");
                    throw new AR6003CalCustomException("Cannot get a good target power after try 5 times\n");
                }

                // calculate delta index based on target pcdac and power found
                temMeasPower = (int)(measPower * 10.0 + 0.5);
                measPower = temMeasPower / 10;

                // HW has an assumption that desiredscale = olpc_gain_delta + tx_power
                // where desiredscale and tx_power are in 0.5dB resolution
                // olpc_gain_delta is scaled by 5.

                delta_idx_copy = pcdac * 5 + delta_t5 - temMeasPower;

                // Tests calDataRate, not adjDataRate, so the HT40 delta applies even when the rate
                // was measured as HT20.
                if ((int)calDataRate >= (int)Phone.WLAN_DataRate.HT40OFFSET_MCS0_20 && (int)calDataRate <= (int)Phone.WLAN_DataRate.HT40OFFSET_MCS7_20)
                {
                    delta_idx_copy -= CalSetup.olpcConfigData.HT40PwrDelta;
                }

                // A negative result is only logged, and its slot keeps 0.
                if (delta_idx_copy < 0)
                {
                    AR6003CalUtil.LogMessage("..calculated desired scale incorrect {0}.????\n", delta_idx_copy);
                }
                else
                {
                    newDesiredScale_t10[(int)calDataRate] = delta_idx_copy;
                }
                AR6003CalUtil.LogMessage("in cal...freq {0},txPower {1},pcDac {2},desiredScale[][] {3}, newDesiredScale_t10 is {4}\n", idx2freq(freqIndex), measPower, pcdac, newDesiredScale_t10[(int)calDataRate], delta_idx_copy);
            }

            // At 5 GHz the 1M, 11M and CCK scales are set to 0. PSK averages the 6M, MCS0 and HT40
            // MCS0 scales and QAM the four higher rates, each then divided by 5. Example: 71, 80
            // and 75 sum to 226, divided by 3 is 75, divided by 5 is 15.
            if (idx2freq(freqIndex) > 4000)  // 5GHz mode
            {
                testMac.olpcData.desired_scale_1m = 0;
                testMac.olpcData.desired_scale_11m = 0;
                testMac.olpcData.desired_scale_6m = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_6Mb];
                testMac.olpcData.desired_scale_36m = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_36Mb];
                testMac.olpcData.desired_scale_54m = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_54Mb];
                testMac.olpcData.desired_scale_mcs0ht20 = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.MCS0];
                testMac.olpcData.desired_scale_mcs7ht20 = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.MCS7];
                testMac.olpcData.desired_scale_mcs0ht40 = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.HT40OFFSET_MCS0_20];
                testMac.olpcData.desired_scale_mcs7ht40 = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.HT40OFFSET_MCS7_20];
                testMac.olpcData.desired_scale_psk = (byte)((newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_6Mb] + newDesiredScale_t10[(int)Phone.WLAN_DataRate.MCS0] + newDesiredScale_t10[(int)Phone.WLAN_DataRate.HT40OFFSET_MCS0_20]) / 3 / 5);
                testMac.olpcData.desired_scale_qam = (byte)((newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_36Mb] + newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_54Mb] + newDesiredScale_t10[(int)Phone.WLAN_DataRate.MCS7] + newDesiredScale_t10[(int)Phone.WLAN_DataRate.HT40OFFSET_MCS7_20]) / 4 / 5);
                testMac.olpcData.desired_scale_cck = (byte)0;
            }
            else // 2.4GHz mode
            {
                // At 2.4 GHz the HT40 scales get the fixed values 65 and 80 rather than measured
                // ones, and PSK and QAM are plain averages of the tenth-unit scales without the
                // extra division by 5 used at 5 GHz.
                testMac.olpcData.desired_scale_1m = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_1Mb];
                testMac.olpcData.desired_scale_11m = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.DSSSCCK_11Mb];
                testMac.olpcData.desired_scale_6m = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_6Mb];
                testMac.olpcData.desired_scale_mcs0ht20 = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.MCS0];
                testMac.olpcData.desired_scale_36m = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_36Mb];
                testMac.olpcData.desired_scale_54m = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_54Mb];
                testMac.olpcData.desired_scale_mcs7ht20 = (byte)newDesiredScale_t10[(int)Phone.WLAN_DataRate.MCS7];
                testMac.olpcData.desired_scale_mcs0ht40 = 65;
                testMac.olpcData.desired_scale_mcs7ht40 = 80;
                testMac.olpcData.desired_scale_psk = (byte)((newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_6Mb] + newDesiredScale_t10[(int)Phone.WLAN_DataRate.MCS0]) / 2);
                testMac.olpcData.desired_scale_qam = (byte)((newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_36Mb] + newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_54Mb] + newDesiredScale_t10[(int)Phone.WLAN_DataRate.MCS7]) / 3);

                int cckScale;

                // CCK averages the 1M and 11M scales and subtracts CCKPwrDelta only when the
                // average exceeds it. Example: scales 90 and 84 average 87; a delta of 4 gives 83,
                // while a delta of 90 leaves 87.
                cckScale = (newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_1Mb] + newDesiredScale_t10[(int)Phone.WLAN_DataRate.DSSSCCK_11Mb]) / 2;
                if (cckScale > CalSetup.olpcConfigData.CCKPwrDelta)
                {
                    cckScale -= CalSetup.olpcConfigData.CCKPwrDelta;
                }

                testMac.olpcData.desired_scale_cck = (byte)cckScale;
                AR6003CalUtil.LogMessage("DesiredScale2G[chIdx][rate1l]:{0},DesiredScale2G[chIdx][rate11s]:{1}. chIdx:{2}, cckScale is {3}\n"
                , newDesiredScale_t10[(int)Phone.WLAN_DataRate.OFDM_1Mb], newDesiredScale_t10[(int)Phone.WLAN_DataRate.DSSSCCK_11Mb], freqIndex, cckScale);
            }

            // pcdac here is the value found by the first loop, shared by every rate of this
            // channel.
            testMac.olpcData.therm_cal_value = thermVal;
            testMac.olpcData.volt_cal_value = voltage;
            testMac.olpcData.pcdac = pcdac;

            AR6003CalUtil.LogMessage("chan {0} PAL {1} olpc_delta_t10 {2} olpc_delta {3} therm {4} volt {5} pcDac {6} power_t2 {7} offsets: cck {8} psk {9} qam {10} 1m {11} 11m {12} 6m {13} 36m {14} 54m {15} mcs0_20 {16}mcs7_20 {17} mcs0_40 {18} mcs7_40 {19}, \n",
                                            idx2freq(freqIndex), "Off", testMac.olpcData.olpc_gain_delta_t10, testMac.olpcData.olpc_gain_delta,
                                            testMac.olpcData.therm_cal_value, testMac.olpcData.volt_cal_value,
                                            testMac.olpcData.pcdac, testMac.olpcData.pwr_t2,
                                            testMac.olpcData.desired_scale_cck, testMac.olpcData.desired_scale_psk, testMac.olpcData.desired_scale_qam,
                                            testMac.olpcData.desired_scale_1m, testMac.olpcData.desired_scale_11m, testMac.olpcData.desired_scale_6m,
                                            testMac.olpcData.desired_scale_36m, testMac.olpcData.desired_scale_54m, testMac.olpcData.desired_scale_mcs0ht20,
                                            testMac.olpcData.desired_scale_mcs7ht20, testMac.olpcData.desired_scale_mcs0ht40, testMac.olpcData.desired_scale_mcs7ht40);

            // Moves the record into the board-data structure used by SetOlpcData and
            // CopyDesiredScaleFromOlpcData.
            olpc.olpcBasic.olpcGainDelta = (sbyte)testMac.olpcData.olpc_gain_delta;
            olpc.olpcBasic.thermCalVal = thermVal;
            olpc.olpcBasic.voltCalVal = voltage;
            olpc.olpcGainDelta_t10 = (short)testMac.olpcData.olpc_gain_delta_t10;
            olpc.desiredScaleCck_t10 = testMac.olpcData.desired_scale_cck;
            olpc.desiredScale6M_t10 = testMac.olpcData.desired_scale_6m;
            olpc.desiredScale36M_t10 = testMac.olpcData.desired_scale_36m;
            olpc.desiredScale54M_t10 = testMac.olpcData.desired_scale_54m;
            olpc.desiredScaleMCS0HT20_t10 = testMac.olpcData.desired_scale_mcs0ht20;
            olpc.desiredScaleMCS7HT20_t10 = testMac.olpcData.desired_scale_mcs7ht20;
            olpc.desiredScaleMCS0HT40_t10 = testMac.olpcData.desired_scale_mcs0ht40;
            olpc.desiredScaleMCS7HT40_t10 = testMac.olpcData.desired_scale_mcs7ht40;

            // The index moves on only after this write, so a channel that threw earlier leaves its
            // slot to the next calibration.
            bdata.SetOlpcData(binFileFreqIndex, idx2freq(freqIndex), olpc);
            binFileFreqIndex++;

            return true;
        }

        /// <summary>
        /// An index outside 0 to 41 throws IndexOutOfRangeException.
        /// </summary>
        private int idx2freq(int idx)
        {
            return freqTbl[idx];
        }

        /// <summary>
        /// Linear search for the exact MHz value, returning its position; 5180 gives 15.
        /// </summary>
        private int freq2id(int freq)
        {
            for (int i = 0; i < freqTbl.Length; i++)
            {
                if (freqTbl[i] == freq)
                {
                    return i;
                }
            }
            throw new ArgumentOutOfRangeException(string.Format("Input frequency: {0}MHz is not supported", freq));
        }

        private int hash5GChanIdx(int chan)
        {
            int i;
            int size = Chan5GMap.Length;
            for (i = 0; i < size; i++)
            {
                if (chan == Chan5GMap[i].freq)
                {
                    break;
                }
            }
            if (i == size) //this chan is not supported;
            {
                throw new ArgumentOutOfRangeException(string.Format("Input frequency: {0}MHz the is not supported", chan));
            }
            return i;
        }

        /// <summary>
        /// True for 5180, 5200 and 5220, and for 10 MHz below each later ChanHT405GTbl entry: 5260,
        /// 5300, 5500, 5540, 5580, 5620, 5660, 5745 and 5785. Every 2.4 GHz frequency returns
        /// false.
        /// </summary>
        private bool IsHt40PrimaryFreq(int frequency)
        {
            switch (frequency)
            {
                case 5180: return true;
                case 5200: return true;
                case 5220: return true;
                default: break;
            }

            for (var i = 3; i < ChanHT405GTbl.Length; i++)
            {
                if (frequency == ChanHT405GTbl[i] - 10)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
