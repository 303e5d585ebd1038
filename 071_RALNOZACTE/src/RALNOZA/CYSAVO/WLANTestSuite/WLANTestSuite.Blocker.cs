/*
 * Runs WLAN receiver blocker tests, in which a second signal generator, the blocker VSG, transmits
 * an interfering signal while the WLAN test box sends packets the device must receive, and the
 * packet error rate is measured. InitializeBlocker connects the blocker instrument, sets its port
 * routing and path-loss tables, and stores the config path, resource ID and blocker station-cal
 * path in fields that the test methods read later, so it is expected to run before them.
 * WlanBlockerTest sets up the device and then either measures once at a fixed blocker power or
 * calls BlockerPer_loop for a coarse-then-fine power search. WlanBlockerTest_NxN reuses it through
 * the shared isNxN flag, and DisconnectBlocker turns the blocker output off and closes the
 * connection.
 */
using RALNOZA.CTE.WlanDutControl;
using RALNOZA.TILib.WCNTester;
using QC.QMSLPhone;
using RALNOZA.TestResource;
using System;
using System.Threading;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.CYSAVO.WlanDutControl;
using System.IO;
using WLAN_Gen6_ChannelBondingState = QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState;
using WLAN_CHAIN_MASK = QC.QMSLPhone.Phone.WLAN_CHAIN_MASK;
using WLAN_Action = QC.QMSLPhone.Phone.WLAN_Action;

using RALNOZA.CTE.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        #region Conversion methods
        /// <summary>
        /// Reads the int as a four-bit mask in which bit 0 is chain A, bit 1 chain B, bit 2 chain C
        /// and bit 3 chain D. For example, 11 = 8 + 2 + 1 gives ChainABD.
        /// </summary>
        private ChainMask convertIntToTILibChainMask(int inMask)
        {
            switch (inMask)
            {
                case 1:
                    return ChainMask.tilib_ChainA;
                case 2:
                    return ChainMask.tilib_ChainB;
                case 3:
                    return ChainMask.tilib_ChainAB;
                case 4:
                    return ChainMask.tilib_ChainC;
                case 5:
                    return ChainMask.tilib_ChainAC;
                case 6:
                    return ChainMask.tilib_ChainBC;
                case 7:
                    return ChainMask.tilib_ChainABC;
                case 8:
                    return ChainMask.tilib_ChainD;
                case 9:
                    return ChainMask.tilib_ChainAD;
                case 10:
                    return ChainMask.tilib_ChainBD;
                case 11:
                    return ChainMask.tilib_ChainABD;
                case 12:
                    return ChainMask.tilib_ChainCD;
                case 13:
                    return ChainMask.tilib_ChainACD;
                case 14:
                    return ChainMask.tilib_ChainBCD;
                case 15:
                    return ChainMask.tilib_ChainABCD;
                // Any value outside 1 to 15, including 0 and negative numbers, falls back to chain
                // A alone rather than raising an error.
                default:
                    return ChainMask.tilib_ChainA;
            }
        }

        /// <summary>
        /// true selects stream mode and false selects chain mode.
        /// </summary>
        private ChainOrStream convertBoolToChainOrStream(bool inVal)
        {
            if (inVal)
                return ChainOrStream.tilib_Stream;
            else
                return ChainOrStream.tilib_Chain;
        }

        /// <summary>
        /// Maps the bool directly to the STBC enable or disable value.
        /// </summary>
        private STBC_Enable convertBoolToStbcEnable(bool inVal)
        {
            if (inVal)
                return STBC_Enable.tilib_STBC_Enable;
            else
                return STBC_Enable.tilib_STBC_Disable;
        }

        #endregion

        #region supporting methods
        /// <summary>
        /// Finds the blocker power at which the measured PER crosses the limit, using two passes of
        /// findBlkrPERpower. The coarse pass steps from blockerStartPower with coarseStepSize and
        /// coarsePktCount. The fine pass uses fineStepSize and finePktCount. The three raw lists
        /// return every measured point of both passes in the order they were taken.
        /// </summary>
        private PER_SearchResults BlockerPer_loop(double blockerStartPower,
            double blockerStopPower,
            uint blockerChannel,
            WLAN_RATE blockerRate,
            double coarseStepSize,
            double fineStepSize,
            double desiredRxPower,
            uint channel,
            uint channel2,
            WLAN_RATE rate,
            WLAN_Gen6_ChannelBondingState cbState,
            int coarsePktCount,
            int finePktCount,
            int rxChain,
            bool LDPC,
            bool STBC,
            int msecDelaybeforePktSend,
            string blkWaveFileName,
            out List<double> rawPerValues,
            out List<int> rawRssiValues,
            out List<double> rawBlkrPwrValues,
            bool vsgOnePort = false)
        {
            // The out lists are created before any measurement, so callers always get non-null
            // lists even when the coarse pass fails.
            rawPerValues = new List<double>();
            rawBlkrPwrValues = new List<double>();
            rawRssiValues = new List<int>();

            QTALogMgr.Log(" ");
            // Column header for the per-step table written to the log during the search.
            QTALogMgr.Log("Freq\tFreq2\trate\tchain\tBlkrFreq BlkrPwr  PER  Bad/Total  rssi  result");
            QTALogMgr.Log("----\t-----\t----\t-----\t-------- -------  ---  ---------  ----  ------");

            // Each search pass fills these with its own points, and they are then appended to the
            // cumulative raw lists.
            List<double> perValues;
            List<double> blkrPwrValues;
            List<int> rssiValues;

            //coarse search
            PER_SearchResults searchResults = findBlkrPERpower(blockerStartPower, blockerStopPower, blockerChannel, blockerRate, coarseStepSize, coarsePktCount, desiredRxPower, channel, channel2, rate, cbState, rxChain, LDPC, STBC, msecDelaybeforePktSend, blkWaveFileName, out perValues, out rssiValues, out blkrPwrValues, vsgOnePort);
            // Coarse points go first, so in the combined lists the fine points always follow the
            // coarse ones.
            rawPerValues.AddRange(perValues);
            rawRssiValues.AddRange(rssiValues);
            rawBlkrPwrValues.AddRange(blkrPwrValues);

            // The fine pass runs only when the coarse result reports pass. Otherwise the coarse
            // result is returned as it is, and the raw lists hold only coarse points.
            if (searchResults.pass)
            {
                //fine search, starting one coarse step below the power found
                QTALogMgr.Log("----\t-----\t----\t-----\t-------- -------  ---  ---------  ----  ------");
                // Backing off one coarse step makes the fine pass re-cover the last coarse
                // interval. For example, a coarse goodPower of -40 dBm with a 2 dB step starts the
                // fine pass at -42 dBm and moves in 0.5 dB steps toward blockerStopPower.
                searchResults = findBlkrPERpower(searchResults.goodPower - coarseStepSize, blockerStopPower, blockerChannel, blockerRate, fineStepSize, finePktCount, desiredRxPower, channel, channel2, rate, cbState, rxChain, LDPC, STBC, msecDelaybeforePktSend, blkWaveFileName, out perValues, out rssiValues, out blkrPwrValues, vsgOnePort);
                rawPerValues.AddRange(perValues);
                rawRssiValues.AddRange(rssiValues);
                rawBlkrPwrValues.AddRange(blkrPwrValues);
            }

            // After a passing coarse pass, the fine result replaces the coarse one, so PER, RSSI
            // and goodPower come from the finer search.
            return searchResults;
        }
        #endregion

        #region QTMTest methods
        /// <summary>
        /// Connects the blocker VSG and prepares it for later blocker tests. Any exception is
        /// logged and turns into a false return.
        /// </summary>
        [QTMTest]
        [QTMParameter("testerConfigFileName", "", " ", " ", "", "Tester config file name with the blocker instrument part of it", DisplayHint = (DisplayHints.ENUM_LIST))]
        [QTMParameter("blockerResourceID", "", " ", " ", "", "Blocker VSG Resource ID name")]
        [QTMParameter("blockerStationCalPathName", "", " ", " ", "", "Station cal path name for blocker VSG")]
        public bool InitializeBlocker(string testerConfigFileName, string blockerResourceID, string blockerStationCalPathName)
        {
            errorMessage = "";
            string blkrTesterVersion;
            uint WaitTimeMs_PORT;
            uint TerminalTimeMs_PORT;
            string[] CalDevice;
            double[] FreqArray;
            double[] PathLossArray;
            int[] StreamNoArray;  
            int[] PortId;

            try
            {
                // The blocker's config path, resource ID and station-cal path are kept in fields.
                // WlanBlockerTest and WlanBlockerSendRxPacketsTest read the cal path from here
                // when they look up the blocker path loss.
                this.blkrTesterConfigFilePath = testerConfigFileName;             //added for blocker instrument
                ResourceManager.ConfigFileName = testerConfigFileName;
                this.blkrTesterResourceID = blockerResourceID;                    //added for blocker instrument
                this.blkrStationCalPathName = blockerStationCalPathName;          //added for blocker instrument
                // The fields above are assigned before the test box is obtained, and the
                // instrument is connected only after that.
                getBlockerTestBox(true);
                //only connect to the blocker instrument
                BlockerTestBox.ConnectToTester();

                // Later steps such as terminal routing and the path-loss table calls go through
                // SCPI, so without SCPI the method stops here and returns false.
                if (!BlockerTestBox.generator.ScpiProtocolEnabled())
                {
                    QTALogMgr.Error("Test requires SCPI communications to run.\n");
                    return false;
                }

                // The blocker's version is read and written to the debug log only. It does not
                // affect the setup.
                blkrTesterVersion = BlockerTestBox.GetTesterVersion();
                QTALogMgr.Debug("Blocker VSG version: " + blkrTesterVersion);  

                //set RF Path Based Routing 
                WLANTestBox.SetRFPortRouting(RFPortRouting.tilib_SpecifiedCalDevice);

                //route terminals: only use the blocker testbox, mainly for the switches
                BlockerTestBox.generator.RouteTerminalsXml(out WaitTimeMs_PORT, out TerminalTimeMs_PORT, true, 600000);

                // All four DUT ports are mapped to the single correction device "BLK", each with
                // one stream. PortId and StreamNoArray are matched index by index.
                CalDevice = new string[]  { "BLK", "BLK", "BLK", "BLK" };
                FreqArray = new double[] { 2.4e9, 6e9 };
                // A new double array is all zeros, so the "BLK" table applies zero correction at
                // both 2.4 GHz and 6 GHz. The blocker path loss is instead passed explicitly to
                // EnableBlockerVSGContinuous by the test methods.
                PathLossArray = new double[2];
                StreamNoArray = new int[]{ 1,1,1,1};
                PortId = new int[]  { 1,2,3,4 };

                // The correction table has to exist under the "BLK" name before the next call can
                // refer to it for the port mapping.
                BlockerTestBox.generator.CreatePathLossCorrectionTable(CalDevice[0], FreqArray, PathLossArray);
                // Binds the four DUT ports to the "BLK" table created just above.
                BlockerTestBox.generator.SetDutRxPathLossCorrectionTable(CalDevice, StreamNoArray, PortId);

                // The blocker output is left off after initialization, so no interference is
                // present until a test turns it on.
                DisableBlockerVSG();

            }
            catch (Exception ex)
            {
                // Exceptions from any step, including connection and routing, are caught here. The
                // method then returns false, and the steps that had already run are not undone.
                LogError(ex.Message);
                return false;
            }

       
            return true;
        }

        /// <summary>
        /// The output is disabled before the disconnect, so the generator does not keep
        /// transmitting once the connection is closed.
        /// </summary>
        [QTMTest]
        public bool DisconnectBlocker()
        {
            errorMessage = "";
            
            try
            {
                DisableBlockerVSG();
                BlockerTestBox.DisconnectToTester();
                return true;
            }
            catch (Exception ex)
            {
                LogError(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Measures device receive performance with a blocker present. If blockerStartPower equals
        /// blockerStopPower, it measures PER once at that fixed power. Otherwise it searches for
        /// the blocker power where PER crosses the limit. In both cases blockerRejection is the
        /// reported blocker power minus desiredRxPower. It returns false on any exception and keeps
        /// the sentinel outputs in that case.
        /// </summary>
        [QTMParameter(ArgumentName = "blkWaveFileName", DefaultValue = "", NumberOfElements = 1, UnitOfMeasure = "fileName",
            Description = "File name of the blocker's waveform to be loaded into the ARB playback memory",
             DisplayHint = DisplayHints.ENUM_LIST, LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "rssi", Description = "RSSI at Blocker Per Power;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "blockerRejection", Description = "Blocker Rejection;", LowerLimit = "0", UpperLimit = "100", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "rawPerValues", Description = "Raw Per values measured;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "rawBlockerPowerValues", Description = "Raw Blocker power values ;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "rawRssiValues", Description = "Raw RSSI values;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]    
        [QTMParameter(ArgumentName = "rxMacAddress", DefaultValue = "010000C0FFEE", Description = "RX MAC Filter Address", ParentName = "rxFilterMode")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter("vsgOnePort", "False", " ", " ", "", "DUT Combiner/Splitter to one instrument port", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter(ArgumentName = "PER", Description = "PER at Blocker VSG Power where limit was hit; must define Upper Limit", LowerLimit = "0", UpperLimit = "10", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "blockerPerPower", Description = "Blocker VSG Power at which reported PER is measured", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter("STBC", "False", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]
        [QTMTest]
        [QTMParameter("blockerStartPower", "-90", " ", " ", "dBm", "Blocker VSG start Power for Per search with Blocker", ParentName = "Blocker_VSG")]
        [QTMParameter("blockerStopPower", "-10", " ", " ", "dBm", "Blocker VSG stop Power for Per search with Blocker", ParentName = "Blocker_VSG")]
        [QTMParameter("blockerChannel", "7", " ", " ", "", "Blocker VSG WLAN Channel or FreqMHz", ParentName = "Blocker_VSG")]
        [QTMParameter("blockerRate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "Blocker VSG WLAN Rate Enums", ParentName = "Blocker_VSG")]
        [QTMParameter("coarseStepSize", "2.0", " ", " ", "dB", "step size for PER coarse search loop with Blocker", ParentName = "Blocker_VSG")]
        [QTMParameter("fineStepSize", "0.5", " ", " ", "dB", "step size for PER fine search loop with Blocker", ParentName = "Blocker_VSG")]
        [QTMParameter("desiredRxPower", "-67", " ", " ", "dBm", "Fixed power level that DUT will expect on the desired channel at the Rx antenna")]
        [QTMParameter("channel", "7", " ", " ", "", "Desired channel  or FreqMHz on which DUT is expecting packets and WLANTestBox is transmitting")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "Desired rate at which DUT is expecting packets and WLANTestBox is transmitting")]
        [QTMParameter("channelBonding", "none", " ", " ", "WLAN_Gen6_ChannelBondingState", "ChannelBondingState Enums")]
        [QTMParameter("coarsePktCount", "200", " ", " ", "", "number of packets for PER coarse search loop")]
        [QTMParameter("finePktCount", "1000", " ", " ", "", "number of packets for PER fine search loop")]
        [QTMParameter("rxChainMask", "1", " ", " ", "", "Rx ChainMask to turn on")]
        [QTMParameter("LDPC", "False", " ", " ", "", "VSG Tx LDPC mode packets")]
        public bool WlanBlockerTest(double blockerStartPower, 
            double blockerStopPower,
            uint blockerChannel, 
            WLAN_RATE blockerRate,                           //options: RATE_11A_36,  RATE_11B_1,  RATE_11N_HT20_MCS7
            double coarseStepSize, 
            double fineStepSize, 
            double desiredRxPower, 
            uint channel, 
            WLAN_RATE rate,                                  //options: RATE_11A_36,  RATE_11B_1,  RATE_11N_HT20_MCS7
            WLAN_Gen6_ChannelBondingState channelBonding, 
            int coarsePktCount, 
            int finePktCount, 
            WLAN_CHAIN_MASK rxChainMask,
            bool LDPC,
            bool STBC,
            int msecDelaybeforePktSend,
            string blkWaveFileName,
            out double PER,
            out double blockerPerPower,
            out int rssi,
            out double blockerRejection,
            out double[] rawPerValues,
            out double[] rawBlockerPowerValues,
            out int[] rawRssiValues,
            WLAN_Action rxFilterMode = WLAN_Action.DEACTIVATE,
            string rxMacAddress = "010000C0FFEE",
            uint channel2 = 0,
            AntennaSetting antenna = AntennaSetting.ANTENNA0,
            bool vsgOnePort = false)
        {
            // With vsgOnePort set, the measurement chain mask collapses to 1 because all device
            // ports share one instrument port. The device itself is still set up with the full
            // rxChainMask.
            uint uiRxChainMask = (vsgOnePort) ? 1 : (uint)rxChainMask;

            // These are sentinel values: -999 for PER and rejection, 999 for power, and 0 for
            // RSSI. Callers see them if the method fails before results are written.
            PER = blockerRejection = -999;      
            blockerPerPower = 999;
            rssi = 0;
            // Each raw output starts as a one-element array holding -999. The single-power branch
            // later overwrites element 0 of each array in place.
            double[] invalidResultInArray = new double[1] { -999 };
            rawPerValues = invalidResultInArray;
            rawBlockerPowerValues = new double[1] { -999 };
            rawRssiValues = new int[1] { -999 };
            errorMessage = "";
            try
            {
                getBlockerTestBox();
                getWLANTestBox();
                WlanTestSharedInfo.checkDutHandle();
                // Rate enum values from 223 to 262 are shifted down by 40 before device setup. For
                // example, 230 becomes 190. Only SetUpRate gets the shifted value, and the
                // measurement calls still receive the original rate.
                WLAN_RATE rateToUse = (((int)rate >= 223) && ((int)rate <= 262)) ? (WLAN_RATE)((int)rate - 40) : rate;

                // Device setup order is rate, receive filter, antenna, then receiver channel,
                // bonding and chain mask. All of it happens before the blocker is turned on.
                WlanTestSharedInfo.Dut.SetUpRate((uint)rateToUse);
                WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode, rxMacAddress);
                WlanTestSharedInfo.Dut.SetUpAntenna(antenna);
                WlanTestSharedInfo.Dut.SetUpRx(channel, channelBonding, (int)rxChainMask);

                // Equal start and stop powers mean there is no range to search, so one measurement
                // is taken at that blocker power.
                if (blockerStartPower == blockerStopPower)
                {              
                    //singleBlkPer, blockerPerPower, blockerRejection               
                    double blockPathLoss = QTAStationCalMgr.GetPathLoss(blkrStationCalPathName, chanId2FreqMhz((int)blockerChannel));
                    // The blocker is disabled before it is re-enabled, so it starts from a known
                    // off state with the new power, channel and waveform.
                    DisableBlockerVSG();

                    // A null or empty file name uses the blocker's own generated signal at
                    // blockerRate. A file name plays that waveform from ARB memory instead. The
                    // trailing 0 is the packet count, which here means continuous transmission.
                    if (blkWaveFileName == null || blkWaveFileName == "")
                    {
                        EnableBlockerVSGContinuous(blockerStartPower, blockerChannel, blockerRate, blockPathLoss, 0);
                    }
                    else
                    {
                        string blkWaveNamesArb = "";
                        EnableBlockerVSGContinuous(blockerStartPower, blockerChannel, blockerRate, blockPathLoss, 0, blkWaveFileName, out blkWaveNamesArb);
                    }

                    // The adjacent frequency is derived from the bonding state and stored in
                    // shared info before the PER measurement.
                    WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(channelBonding);
                    ResultsPER resultsPER;
                    // isNxN is set only by WlanBlockerTest_NxN, so a direct call always takes the
                    // SISO branch.
                    if (!this.isNxN)
                    {
                        // The SISO chain number is 1-based, and the minus 1 turns it into a
                        // 0-based index into RxCalPathName.
                        WlanTestSharedInfo.PathNameIndex = (int)WlanTestSharedInfo.GetSISOChainNumber(rxChainMask) - 1;
                        // When the receive cal table is loaded, the path loss passed in is 0.
                        // Otherwise it is looked up from station cal at the desired channel's
                        // frequency.
                        double pathLoss = _rxCalTableLoaded ? 0 : QTAStationCalMgr.GetPathLoss(RxCalPathName[WlanTestSharedInfo.PathNameIndex], chanId2FreqMhz((int)channel));
                        // The single-power measurement always uses finePktCount. coarsePktCount is
                        // used only in the search branch.
                        resultsPER = IMMeasurePer(finePktCount, desiredRxPower, (uint)channel, (int)rxChainMask, channelBonding, pathLoss, rate, msecDelaybeforePktSend, uiRxChainMask);
                    }
                    else
                    {
                        // The indices stay all zero unless channel2 is non-zero, which marks a
                        // non-contiguous 80+80 setup.
                        uint[] isNxN_leftAPindex = new uint[4] { 0, 0, 0, 0 };
                        // For 80+80, the rate is converted first, and the port bonding is then
                        // derived from the converted rate, the chain mask and channel2.
                        if (channel2 != 0)
                        {
                            rate = GetRate80p80(rate);
                            GetPortBonding80p80((uint)rxChainMask, rate, channel2, out isNxN_leftAPindex);
                        }
                        // The NxN path takes no path-loss argument, unlike the SISO call above. It
                        // also passes the LDPC and STBC flags.
                        resultsPER = IMMeasurePer_NxN(finePktCount, desiredRxPower, (uint)channel, channel2, (int)rxChainMask, channelBonding, rate, LDPC, STBC, msecDelaybeforePktSend, uiRxChainMask, isNxN_leftAPindex);
                    }

                    // The blocker is switched off as soon as the measurement ends, before the
                    // results are copied.
                    DisableBlockerVSG();
                    // The single point is reported both as the scalar output and as element 0 of
                    // the matching raw array. No pass or fail check is applied to it here.
                    PER = rawPerValues[0] = resultsPER.PacketErrorRatio;
                    rssi = rawRssiValues[0] = resultsPER.rssi;
                    // With no search, the reported blocker power is simply the fixed start power.
                    blockerPerPower = rawBlockerPowerValues[0] = blockerStartPower;
              
                }
                else
                {
                    //measure blockerRejection, blockerPerPower, PER
                    List<double> perList;
                    List<int> rssiList;
                    List<double> blkrPwrList;
                    // The search branch passes rxChainMask as an int. vsgOnePort is handed down to
                    // the search calls as is.
                    PER_SearchResults searchResults = BlockerPer_loop(blockerStartPower, blockerStopPower, blockerChannel, blockerRate, coarseStepSize, fineStepSize, desiredRxPower, channel, channel2, rate, channelBonding, coarsePktCount, finePktCount, (int)rxChainMask, LDPC, STBC, msecDelaybeforePktSend, blkWaveFileName, out perList, out rssiList, out blkrPwrList, vsgOnePort);
                    PER = searchResults.measuredPER;
                    rssi = searchResults.rssi;
                    // goodPower from the final pass, which is fine when the coarse pass passed and
                    // coarse otherwise, becomes the reported blocker power.
                    blockerPerPower = searchResults.goodPower;
                    // The raw arrays are replaced by the search's full point lists, so their
                    // length equals the number of power steps measured.
                    rawPerValues = perList.ToArray();
                    rawRssiValues = rssiList.ToArray();
                    rawBlockerPowerValues = blkrPwrList.ToArray();
                }
                // Rejection is in dB relative to the desired signal. For example, a blocker power
                // of -40 dBm with desiredRxPower of -67 dBm gives 27.
                blockerRejection = blockerPerPower - desiredRxPower;
            }
            catch (Exception ex)
            {
                // Failures from device setup, instrument calls or the search all end here. The
                // output values set so far are kept.
                LogError("WlanBlockerTest() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same blocker test through the NxN measurement branch of WlanBlockerTest by
        /// setting isNxN around the call. It forwards every parameter unchanged.
        /// </summary>
        [QTMParameter(ArgumentName = "blkWaveFileName", DefaultValue = "", NumberOfElements = 1, UnitOfMeasure = "fileName",
Description = "File name of the blocker's waveform to be loaded into the ARB playback memory",
 DisplayHint = DisplayHints.ENUM_LIST, LowerLimit = "", UpperLimit = "")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter(ArgumentName = "PER", Description = "PER at Blocker VSG Power where limit was hit; must define Upper Limit", LowerLimit = "0", UpperLimit = "10", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "blockerPerPower", Description = "Blocker VSG Power at which reported PER is measured", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "rssi", Description = "RSSI at Blocker Per Power;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter("blockerStartPower", "-90", " ", " ", "dBm", "Blocker VSG start Power for Per search with Blocker", ParentName = "Blocker_VSG")]
        [QTMParameter("blockerStopPower", "-10", " ", " ", "dBm", "Blocker VSG stop Power for Per search with Blocker", ParentName = "Blocker_VSG")]
        [QTMParameter("vsgOnePort", "False", " ", " ", "", "DUT Combiner/Splitter to one instrument port", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("blockerRate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "Blocker VSG WLAN Rate Enums", ParentName = "Blocker_VSG")]
        [QTMParameter("coarseStepSize", "2.0", " ", " ", "dB", "step size for PER coarse search loop with Blocker", ParentName = "Blocker_VSG")]
        [QTMParameter("fineStepSize", "0.5", " ", " ", "dB", "step size for PER fine search loop with Blocker", ParentName = "Blocker_VSG")]
        [QTMParameter("desiredRxPower", "-67", " ", " ", "dBm", "Fixed power level that DUT will expect on the desired channel at the Rx antenna")]
        [QTMParameter("channel", "7", " ", " ", "", "Desired channel  or FreqMHz on which DUT is expecting packets and WLANTestBox is transmitting")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "Desired rate at which DUT is expecting packets and WLANTestBox is transmitting")]
        [QTMParameter("channelBonding", "none", " ", " ", "WLAN_Gen6_ChannelBondingState", "ChannelBondingState Enums")]
        [QTMParameter("coarsePktCount", "200", " ", " ", "", "number of packets for PER coarse search loop")]
        [QTMParameter("finePktCount", "1000", " ", " ", "", "number of packets for PER fine search loop")]
        [QTMParameter("rxChainMask", "3", " ", " ", "", "Rx ChainMask to turn on")]
        [QTMParameter("LDPC", "False", " ", " ", "", "VSG Tx LDPC mode packets")]
        [QTMParameter("STBC", "False", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]
        [QTMParameter("blockerChannel", "7", " ", " ", "", "Blocker VSG WLAN Channel or FreqMHz", ParentName = "Blocker_VSG")]
        [QTMParameter(ArgumentName = "blockerRejection", Description = "Blocker Rejection;", LowerLimit = "0", UpperLimit = "100", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "rawPerValues", Description = "Raw Per values measured;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "rawBlockerPowerValues", Description = "Raw Blocker power values ;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter(ArgumentName = "rawRssiValues", Description = "Raw RSSI values;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanBlockerTest")]
        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]    
        [QTMParameter(ArgumentName = "rxMacAddress", DefaultValue = "010000C0FFEE", Description = "RX MAC Filter Address", ParentName = "rxFilterMode")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMTest]
        public bool WlanBlockerTest_NxN(double blockerStartPower, 
            double blockerStopPower, 
            uint blockerChannel, 
            WLAN_RATE blockerRate, 
            double coarseStepSize, 
            double fineStepSize, 
            double desiredRxPower, 
            uint channel, 
            WLAN_RATE rate, 
            WLAN_Gen6_ChannelBondingState channelBonding,
            int coarsePktCount, 
            int finePktCount, 
            WLAN_CHAIN_MASK rxChainMask, 
            bool LDPC,
            bool STBC,
            int msecDelaybeforePktSend,
            string blkWaveFileName,
            out double PER,
            out double blockerPerPower,
            out int rssi,
            out double blockerRejection,
            out double[] rawPerValues,
            out double[] rawBlockerPowerValues,
            out int[] rawRssiValues,
            WLAN_Action rxFilterMode=WLAN_Action.DEACTIVATE,
            string rxMacAddress = "010000C0FFEE",
            uint channel2=0,
            AntennaSetting antenna=AntennaSetting.ANTENNA0,
            bool vsgOnePort = false)
        {
            // This flag sends the shared WlanBlockerTest down its NxN measurement branch. It is
            // set back when this method returns.
            isNxN = true;
            // C# requires out parameters to be assigned on every return path, including the catch
            // path taken if the forwarded call throws. The sentinels satisfy that rule.
            PER = blockerRejection = -999;
            blockerPerPower = 999;
            rssi = 0;
            double[] invalidResultInArray = new double[1] { -999 };
            // Both raw double outputs point to the same sentinel array here. The forwarded call
            // replaces them with its own arrays.
            rawPerValues = rawBlockerPowerValues = invalidResultInArray;
            rawRssiValues = new int[1] { -999 };

            try
            {
                // The result and all outputs come straight from WlanBlockerTest, which does its
                // own logging and returns false on its own errors.
                return WlanBlockerTest(blockerStartPower, blockerStopPower, blockerChannel, blockerRate, coarseStepSize, fineStepSize, desiredRxPower, channel, rate, channelBonding, coarsePktCount, finePktCount, rxChainMask, LDPC, STBC, msecDelaybeforePktSend, blkWaveFileName, out PER, out blockerPerPower, out rssi, out blockerRejection, out rawPerValues, out rawBlockerPowerValues, out rawRssiValues, rxFilterMode, rxMacAddress, channel2, antenna, vsgOnePort);
            }
            catch (Exception ex)
            {
                LogError("WlanBlockerTest_NxN() failed: " + ex.Message);
                return false;
            }
            finally
            {
                // Resetting in finally means an exception cannot leave isNxN set, so a later
                // direct WlanBlockerTest call still takes the SISO branch.
                isNxN = false;
            }
        }


        /// <summary>
        /// QTMTest to transmit a waveform on the blocker's channel/center-frequency for a certain number of packets (mainly used for CCA or Medium Busy support)
        /// </summary>
        [QTMParameter(ArgumentName = "blkWaveNamesArb", Description = "Name of the waveform in the ARB playback memory", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "fileName")]
        [QTMTest]
        [QTMParameter("Power", "", " ", " ", "dBm", "Blocker Power Level")]
        [QTMParameter("numPackets", "", " ", " ", "", "Number of packets to send, 0: continous sending, 1: turn off")]
        [QTMParameter("channel", "5210", " ", " ", "", "WLAN Channel or FreqMHz for QCxx & ARxx")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter(ArgumentName = "blkWaveFileName", DefaultValue = "", NumberOfElements = 1, UnitOfMeasure = "fileName",
Description = "File name of the blocker's waveform to be loaded into the ARB playback memory",
 DisplayHint = DisplayHints.ENUM_LIST, LowerLimit = "", UpperLimit = "")]
        public bool WlanBlockerSendRxPacketsTest(double Power, int numPackets, uint channel, WLAN_RATE rate, string blkWaveFileName, out string blkWaveNamesArb)
        {
            // Starts the blocker transmitting on its own. It can either run continuously or send a
            // fixed number of packets and then switch off.
            errorMessage = "";
            // The out name is set before the try, so it stays empty when no waveform file is given
            // or when an error occurs.
            blkWaveNamesArb = "";
            try
            {
                // The blocker path loss comes from the station-cal path stored by
                // InitializeBlocker, evaluated at this channel's frequency.
                double blockPathLoss = QTAStationCalMgr.GetPathLoss(blkrStationCalPathName, chanId2FreqMhz((int)channel));

                // Any previous blocker output is turned off first, including a continuous one left
                // running by an earlier call with numPackets 0.
                DisableBlockerVSG();

                if (blkWaveFileName == null || blkWaveFileName == "")
                {
                    // Unlike WlanBlockerTest, this call passes the channel already converted to
                    // MHz through chanId2FreqMhz.
                    EnableBlockerVSGContinuous(Power, (uint)chanId2FreqMhz((int)channel), rate, blockPathLoss, numPackets);
                }
                else
                {
                    // The ARB waveform name returned by the enable call is given back to the
                    // caller and logged.
                    EnableBlockerVSGContinuous(Power, (uint)chanId2FreqMhz((int)channel), rate, blockPathLoss, numPackets, blkWaveFileName, out blkWaveNamesArb);
                    QTALogMgr.Log("Use waveform as : " + blkWaveNamesArb);
                }

                // For numPackets of 0 or less, the method returns right away and leaves the
                // blocker running.
                if (numPackets > 0)
                {
                    // The 50 ms pause comes before the first VSGSentDone poll, so the check does
                    // not run the instant transmission starts.
                    Thread.Sleep(50);
                    // 100 polls spaced 10 ms apart allow about one second, plus the initial 50 ms,
                    // for the burst to finish.
                    int timeout = 100;
                    // When the counter reaches zero, the loop throws. The catch then logs the
                    // error and returns false without running the disable below.
                    while (!BlockerTestBox.VSGSentDone())
                    {
                        Thread.Sleep(10);
                        timeout--;
                        if (timeout <= 0)
                        {
                            throw new WLANCustomException("Error: timed out waiting for VSG to idle");
                        }
                    }
                    // The output is disabled only after the generator reports that it has finished
                    // sending.
                    DisableBlockerVSG();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the idle timeout, is logged and turns into a false
                // return.
                LogError("WlanSendRxPacketsTest() failed: " + ex.Message);
                return false;
            }
            return true;
        }

        #endregion QTMTest methods

    }
}
