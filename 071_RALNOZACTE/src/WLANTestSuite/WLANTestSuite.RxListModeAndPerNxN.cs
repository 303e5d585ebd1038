/*
 * Provides three WLAN receive test entry points and a setter for shared VSG packet settings on the
 * partial test suite class. The list-mode test checks its timing arguments and parses a CSV into
 * the static ListWlan settings. It then configures the DUT and the SCPI tester, waits for both,
 * runs the list for its active-segment time, and finally checks completion and errors. The two PER
 * tests configure the DUT, fetch the MIMO tester, copy the DUT MAC when supported, and build
 * carrier frequencies, port masks and the VSG waveform. They then measure PER once when start and
 * stop power are equal, or else run a coarse/fine power search. State is shared through
 * WlanTestSharedInfo (Dut, AdjFreq, pll, gap) and the static ListWlan fields.
 */
using static QC.QMSLPhone.Phone;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using RALNOZA.CTE.WlanDutControl;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.WCNTester;
using Attribute = System.Attribute;
using Math = System.Math;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /// <summary>
        /// Returns true only when every step below runs without throwing; any failed precondition
        /// or exception returns false after logging.
        /// </summary>
        public bool RxWlanListModeTest_(string csvFileNamePath, int measurementOffsetMsec, int measurementDurationMsec, int segmentDurationMsec, int vsgNumPackets,
                                        out double[] perPercent, out double[] perPowerDbm, out double[] rssiDbm )
        {
            // Out parameters must be assigned before any return, so they start as empty arrays and
            // every early false return leaves callers with non-null arrays.
            perPercent = new double[0];
            perPowerDbm = new double[0];
            rssiDbm = new double[0];

            try
            {
                // getWLANTestBox fills WLANTestBox; a null result means the tester was never
                // initialized, so the test stops here.
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    QTALogMgr.Error("RxWlanListModeTest() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }

                // This is a direct cast, so a tester that does not implement
                // IWCNTesterInterface_SCPI throws InvalidCastException, which the catch below
                // turns into false.
                if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
                {
                    QTALogMgr.Error("RxWlanListModeTest() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // Offset, duration and segment length must each be strictly positive; zero or
                // negative values are rejected one by one with their own message.
                if (measurementOffsetMsec <= 0)
                {
                    QTALogMgr.Error("Failed RxWlanListModeTest(): measurementOffsetMsec <= zero (0).\n");
                    return false;
                }
                if (measurementDurationMsec <= 0)
                {
                    QTALogMgr.Error("Failed RxWlanListModeTest(): measurementDurationMsec <= zero (0).\n");
                    return false;
                }
                if (segmentDurationMsec <= 0)
                {
                    QTALogMgr.Error("Failed RxWlanListModeTest(): segmentDurationMsec <= zero (0).\n");
                    return false;
                }

                // Each segment must hold offset plus duration plus this 400 ms processing margin;
                // for example offset 100 and duration 500 need a segment of at least 1000 ms, so a
                // 900 ms segment is rejected.
                int minimumProcessTimeMsec = 400;
                if ((measurementOffsetMsec + measurementDurationMsec + minimumProcessTimeMsec) > segmentDurationMsec)
                {
                    QTALogMgr.Error("Failed RxWlanListModeTest(): measurementOffsetMsec + measurementDurationMsec + minimumProcessTimeMsec > segmentDurationMsec.\n");
                    return false;
                }

                //Construct RX
                List<ListWlan> ListWlanParams = new List<ListWlan>();

                // These static ListWlan fields are shared state that the CSV parser and the tester
                // configuration read. The loops below use ListCount after parsing as the segment
                // count and index ListWlanParams with it, so it must not exceed the parsed list
                // length.
                ListWlan.ListCount = 0;
                ListWlan.MeasurementOffsetMsec = measurementOffsetMsec;
                ListWlan.MeasurementDurationMsec = measurementDurationMsec;
                ListWlan.SegmentDurationMsec = segmentDurationMsec;
                ListWlan.VsaNumAverages = 0;
                ListWlan.VsgNumPackets = vsgNumPackets;

                List<ListWlanEnum> wlanSetting = new List<ListWlanEnum>();

                List<WlanTestSharedInfo.ListWlanPhoneEnum> ListActionParams = new List<WlanTestSharedInfo.ListWlanPhoneEnum>();

                char delimiter = ',';

                // Parse CSV File
                WlanTestSharedInfo.GetRxWlanListCsvParameters(csvFileNamePath, ListWlanParams, wlanSetting, ListActionParams, delimiter);

                // Compute duration of each segment
                int listModeSleepDurationMsec = 0;
                // Adds one segment duration for each segment whose Operation is non-zero; for
                // example five segments with three active and a 1000 ms segment give 3000 ms of
                // sleep.
                for (int i = 0; i < ListWlan.ListCount; i++)
                {
                    listModeSleepDurationMsec += ListWlanParams[i].Operation != 0 ? segmentDurationMsec : 0;
                }

                // A zero total means no segment is active, so there is nothing to run or measure.
                if (listModeSleepDurationMsec == 0)
                {
                    QTALogMgr.Error("Failed RxWlanListModeTest(): listModeSleepDurationMsec = zero (0).\n");
                    return false;
                }

                //Setup for List Mode
                long dutResponseTimeInMs = WlanTestSharedInfo.Dut.SetUpListMode();

                // Send List Mode Configuration to test equipment
                var timer = Stopwatch.StartNew();
                // The stopwatch starts before the instrument is configured, so the time spent here
                // can be subtracted from the DUT's reported setup time.
                long instResponseTimeInMs = ((IWCNTesterInterface_SCPI)WLANTestBox).ConfigureScpiRxWlanList(ListWlanParams, wlanSetting);
                ((IWCNTesterInterface_SCPI)WLANTestBox).InitiateScpiRxWlanListConfigure();

                //wait for DUT configuration and STOP messages to complete before moving to RX
                long waitTimeInMs = Math.Max(dutResponseTimeInMs - timer.ElapsedMilliseconds, instResponseTimeInMs);
                // The wait is the larger of the DUT time still remaining and the instrument
                // response time; for example DUT 800, elapsed 300 and instrument 200 give max(500,
                // 200) = 500 ms. Zero or negative values skip the sleep.
                if ( waitTimeInMs > 0 )
                {
                    Thread.Sleep( (int)waitTimeInMs );
                }
                timer.Stop();

                ((IWCNTesterInterface_SCPI)WLANTestBox).QueryWlanOperationComplete();
                ((IWCNTesterInterface_SCPI)WLANTestBox).CheckForListModeError("ListModeConfiguration");

                ((IWCNTesterInterface_SCPI)WLANTestBox).InitiateScpiRxWlanList();
                // The DUT list is started only after the tester list has been initiated. The
                // thread then sleeps for the summed active-segment time so the list can finish
                // before completion is queried.
                WlanTestSharedInfo.Dut.ListModeGo(measurementOffsetMsec, measurementDurationMsec, segmentDurationMsec);

                // Add sleep time equal to list duration
                Thread.Sleep(listModeSleepDurationMsec);

                // DUT STOPS LIST MODE IF SET TO OPC
                WlanTestSharedInfo.Dut.SetUpListModeOPC();

                // Query instrument for Status and Error
                ((IWCNTesterInterface_SCPI)WLANTestBox).QueryWlanOperationComplete();

                // Holds one entry per segment, sized from ListCount: the segment's PortMask when
                // it is active, and 0 when it is inactive.
                uint[] portMasks = new uint[(int)ListWlan.ListCount];

                for (int i = 0; i < ListWlan.ListCount; i++)
                {
                    portMasks[i] = ListWlanParams[i].Operation != 0 ?
                                        ListWlanParams[i].PortMask : (uint)0;
                }

                // Check for Error in Statistics on Rx
                ((IWCNTesterInterface_SCPI)WLANTestBox).CheckForListModeError("ListModeTest");

            }
            catch (Exception ex)
            {
                // On failure the outputs are reset to empty arrays, so the result does not depend
                // on which step threw.
                perPercent = new double[0];
                perPowerDbm = new double[0];
                rssiDbm = new double[0];

                // Exceptions are logged and reported as false rather than passed to the caller.
                LogError("RxWlanListModeTest() failed: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Measures receive PER for an NxN chain mask with legacy WLAN_RATE values. Outputs start
        /// as -999 or 0 sentinels. The DUT is set up for rate, filter, antenna and Rx, and the
        /// tester gets carrier frequencies, port masks and modulation. PER is then measured once at
        /// startPower when startPower equals stopPower; otherwise the coarse/fine search supplies
        /// PER, RSSI and the reported power. rssiPowerDelta is RSSI minus that power.
        /// </summary>
        [QTMParameter(ArgumentName = "PerPower", Description = "Power at which reported PER is measured", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanPerTest")]
        [QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]
        [QTMParameter(ArgumentName = "PER", Description = "PER at Per Power; must define Upper Limit", LowerLimit = "0", UpperLimit = "10", TestList = "WlanPerTest")]
        [QTMTest]
        [QTMParameter(ArgumentName = "rssi", Description = "RSSI at Per Power;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanPerTest")]
        [QTMParameter(ArgumentName = "rssiPowerDelta", Description = "RSSI - PerPower;", LowerLimit = "-10", UpperLimit = "10", TestList = "WlanPerTest")]
        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter("startPower", "", " ", " ", "dBm", "PER Search Start Power")]
        [QTMParameter("stopPower", "", " ", " ", "dBm", "PER Search Stop Power")]
        [QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter("channelBonding", "none", " ", " ", "WLAN_Gen6_ChannelBondingState", "ChannelBondingState Enums")]
        [QTMParameter("coursePktCount", "2000", " ", " ", "", "number of packets for PER coarse search loop")]
        [QTMParameter("finePktCount", "10000", " ", " ", "", "number of packets for PER fine search loop")]
        [QTMParameter("coarseStepSize", "2.0", " ", " ", "dB", "step size for PER coarse search loop")]
        [QTMParameter("fineStepSize", "0.5", " ", " ", "dB", "step size for PER fine search loop")]
        [QTMParameter("rxChainMask", "3", " ", " ", "", "Rx ChainMask to turn on")]
        [QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        public bool WlanPerTest_NxN(double startPower, double stopPower, uint channel, WLAN_RATE rate, WLAN_Gen6_ChannelBondingState channelBonding,
                                    int coursePktCount, int finePktCount, double coarseStepSize, double fineStepSize, WLAN_CHAIN_MASK rxChainMask,
                                    bool LDPC, bool STBC, int msecDelaybeforePktSend,
                                    out double PER, out double PerPower, out int rssi, out double rssiPowerDelta,
                                    WLAN_Action rxFilterMode = WLAN_Action.DISABLE, string rxMacAddress = "010000C0FFEE",
                                    uint channel2 = 0, AntennaSetting antenna = AntennaSetting.ANTENNA0, bool vsgOnePort = false)
        {
            // With vsgOnePort the VSG drives only mask 1; otherwise it uses the DUT Rx mask, so
            // rxChainMask 3 gives 3, or 1 when vsgOnePort is set.
            uint VsgChainMask = (vsgOnePort ? 1u : (uint)rxChainMask);
            // The -999 sentinels stay in place when an exception occurs before a result is stored;
            // the method then returns false.
            PER = -999;
            PerPower = -999;
            rssi = 0;
            rssiPowerDelta = 0;
            errorMessage = "";

            // This runs outside the try block, so an exception here reaches the caller instead of
            // becoming a false return.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(channelBonding);

            try
            {
                // compensate start and stop power for 80+80
                startPower = Compensate80p80VsgPower(startPower, rate);
                // Both limits are compensated before use, so every power in the search is a
                // compensated value. In the single-power case PerPower reports the compensated
                // startPower.
                stopPower = Compensate80p80VsgPower(stopPower, rate);

                // Rate values 223 through 262 are shifted down by 40 (230 becomes 190) and only
                // the shifted value goes to the DUT. The rate variable itself is unchanged and is
                // what the tester modulation and PER calls receive.
                WLAN_RATE rateForVsg = ((int)rate >= 223 && (int)rate <= 262)
                    ? (WLAN_RATE)((int)rate - 40)  // convert DUP6 rates to normal rates for Dut
                    : rate;
                WlanTestSharedInfo.Dut.SetUpRate((uint)rateForVsg);
                WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode, rxMacAddress);
                WlanTestSharedInfo.Dut.SetUpAntenna(antenna);
                // Rx setup comes after rate, filter and antenna, using the channel, bonding state
                // and full Rx chain mask.
                WlanTestSharedInfo.Dut.SetUpRx(channel, channelBonding, (int)rxChainMask);

                byte[] macAddress = new byte[6];
                byte[] bssid = new byte[6];

                getWLANTestBox_MIMO();
                IWCNTesterInterface_SCPI wlanTestboxSCPI = null;
                try
                {
                    // If the cast throws, the method returns false only when the Rx cal table is
                    // loaded. Otherwise it continues with wlanTestboxSCPI null, which is only used
                    // in the cal-table branch further down.
                    wlanTestboxSCPI = (IWCNTesterInterface_SCPI)WLANTestBox;
                }
                catch
                {
                    if (_rxCalTableLoaded)
                    {
                        QTALogMgr.Error("WlanPerTest_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                        return false;
                    }
                }

                // When the tester can override the MAC address, the DUT's Rx MAC is read and
                // programmed into the tester.
                if (caps.macAddressOverrideSupported)
                {
                    WlanTestSharedInfo.Dut.RetriveDutRxMacAddressBssid(out macAddress, out bssid);
                    WLANTestBox_MIMO.SetMacAddress1(macAddress);
                }

                // The rate, LDPC and STBC combination is checked before any frequency or VSG
                // setup.
                CheckRateParametersError(rate, LDPC, STBC);

                double[] carrierFreq = new double[4];

                // A zero shift uses the plain frequency lookup. Any non-zero value selects the
                // bonded lookup, with -1 meaning the bonded lookup without an offset; for example
                // -1 becomes 0, while any other value is added to every carrier.
                double freqShift = GetRxcbStateFreqShift(channelBonding, rate);
                if (freqShift != 0d)
                {
                    freqShift = freqShift == -1 ? 0 : freqShift;
                    // For rates with at most two spatial streams, only the low two VSG mask bits
                    // are kept, so 0xF becomes 0x3.
                    if (rxRateSS(rate) <= 2)
                    {
                        VsgChainMask = VsgChainMask & 0x03;
                    }

                    // For secondary bonding states, channel2 and channel are passed in swapped
                    // order to the frequency lookup.
                    if (cbStateSecondary(channelBonding))
                    {
                        GetFreq(channel2, channel, (int)rxChainMask, out carrierFreq, true);
                    }
                    else
                    {
                        GetFreq(channel, channel2, (int)rxChainMask, out carrierFreq, true);
                    }
                }
                else
                {
                    GetFreq(channel, channel2, (int)rxChainMask, out carrierFreq, false);
                }

                // Update frequency with frequency shift if necessary
                for (int i = 0; i < carrierFreq.Length; i++)
                {
                    // The shift is added to all four carriers; it is zero when no shift applies.
                    carrierFreq[i] += freqShift;
                }

                // The mask stays all zeros unless channel2 is set.
                uint[] portMask = new uint[4];
                if (channel2 != 0)
                {
                    // Rate is replaced by its 80+80 form only here, after the DUT was already set
                    // up, so only the VSG and PER calls see the 80+80 rate.
                    rate = GetRate80p80(rate);      // if channel2, switch rate to 80p80 version
                    GetPortBonding80p80((uint)rxChainMask, rate, channel2, out portMask);
                }

                WLANTestBox_MIMO.SetVsgModulationModePortMask(VsgChainMask, LDPC, convertBoolToStbcEnable(STBC));

                // Without a loaded Rx cal table, modulation is set through the MIMO interface with
                // no port mask; with one, the SCPI overload also receives portMask.
                if (_rxCalTableLoaded == false)
                {
                    WLANTestBox_MIMO.SetVsgModulationPortMask(VsgChainMask, rate);
                }
                else
                {
                    wlanTestboxSCPI.SetVsgModulationPortMask(VsgChainMask, rate, portMask);
                }

                // Exact equality selects a single measurement at startPower using finePktCount;
                // any difference runs the search between the two powers.
                if ( startPower == stopPower )
                {
                    //Measure the DUT's PER at a single Tx power
                    ResultsPER foundResults = IMMeasurePer_NxN(finePktCount, startPower, channel, channel2, (int)rxChainMask, channelBonding, rate,
                                                                LDPC, STBC, msecDelaybeforePktSend, VsgChainMask, portMask);
                    PER = foundResults.PacketErrorRatio;
                    rssi = foundResults.rssi;
                    PerPower = startPower;
                }
                else
                {
                    //Find the DUT's PER vs Tx Power
                    PER_SearchResults foundResults = PER_loop_NxN(startPower, stopPower, coursePktCount, finePktCount,
                            (int)channel, (int)channel2, (int)rxChainMask, rate, channelBonding, coarseStepSize, fineStepSize,
                            LDPC, STBC, msecDelaybeforePktSend, VsgChainMask, portMask);

                    // The search's goodPower becomes the reported PerPower, together with the PER
                    // and RSSI measured there.
                    PER = foundResults.measuredPER;
                    rssi = foundResults.rssi;
                    PerPower = foundResults.goodPower;
                }
                // The int RSSI minus the double power stays fractional; for example rssi -70 and
                // PerPower -72.5 give 2.5.
                rssiPowerDelta = rssi - PerPower;
            }
            catch (Exception ex)
            {
                LogError("WlanPerTest_NxN() failed: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores payload length and gap in the shared WlanTestSharedInfo fields; per the parameter
        /// descriptions, 0 means reset. No value is validated and the method always returns true.
        /// </summary>
        [QTMTest]
        [QTMParameter("gap", "0", " ", " ", "us", "Gap in us, 0 = Reset")]
        [QTMParameter("payloadLength", "0", " ", " ", "Bytes", "Payload length in bytes, 0 = Reset")]
        public bool WlanSetVSGParameters(int payloadLength, int gap)
        {
            WlanTestSharedInfo.pll = payloadLength;
            WlanTestSharedInfo.gap = gap;
            return true;
        }

        /// <summary>
        /// Measures receive PER with universal rate, bandwidth and NSS values across split chain
        /// masks. It generates a VSG waveform file at a fixed power and passes that file and the
        /// port masks to either a single-power measurement or a coarse/fine search. Unlike the
        /// legacy variant, it returns the RSSI-to-power delta as an integer.
        /// </summary>
        [QTMParameter("channel", "5180", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [QTMParameter("phy165Mode", "0", " ", " ", "PHY Mode for 165MHz", "Applicable to 165MHz BW only", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        [QTMParameter("startPower", "", " ", " ", "dBm", "PER Search Start Power")]
        [QTMParameter("stopPower", "", " ", " ", "dBm", "PER Search Stop Power")]
        [QTMParameter("coursePktCount", "2000", " ", " ", "", "number of packets for PER coarse search loop")]
        [QTMParameter("finePktCount", "10000", " ", " ", "", "number of packets for PER fine search loop")]
        [QTMParameter("coarseStepSize", "2.0", " ", " ", "dB", "step size for PER coarse search loop")]
        [QTMParameter("fineStepSize", "0.5", " ", " ", "dB", "step size for PER fine search loop")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("rate", "RATE_6Mbps", " ", " ", "", "Data Rate")]
        [QTMParameter("rateBw", "RateBW_CCK", " ", " ", "", "Data rate bandwidth")]
        [QTMParameter("nss", "1", " ", " ", "", "Number of Spatial Stream")]
        [QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]
        [QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMParameter("vsgOnePort", "false", " ", " ", "", "VSG is one port")]
        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [QTMParameter("vsgGuardInterval", "LTF_Mode0_GI_800", " ", " ", "", "VSG long train field: 0|1|2|4. Guard interval in uSec: 0.0|0.4|0.8|1.6|3.2")]
        [QTMParameter(ArgumentName = "PER", Description = "PER at Per Power; must define Upper Limit", LowerLimit = "0", UpperLimit = "10", TestList = "WlanPerTest")]
        [QTMParameter(ArgumentName = "PerPower", Description = "Power at which reported PER is measured", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanPerTest")]
        [QTMParameter(ArgumentName = "rssi", Description = "RSSI at Per Power;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanPerTest")]
        [QTMParameter(ArgumentName = "rssiPowerDelta", Description = "RSSI - PerPower;", LowerLimit = "-10", UpperLimit = "10", TestList = "WlanPerTest")]
        [QTMParameter("ppduType", "0", " ", " ", "PPDU_TYPE", "The WLAN signal PLCP Protocol Data Unit (PPDU) type", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("dualCarrierModulation", "false", " ", " ", "state", "The WLAN signal dual sub-carrier modulation status flag", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("enANI", "false", " ", " ", "state", "Enable ANI", DisplayHint = DisplayHints.NORMAL)]
        public bool WlanPerTest_NxN2(double startPower, double stopPower,
                                     int coursePktCount, int finePktCount, double coarseStepSize, double fineStepSize, int msecDelaybeforePktSend,
                                     WLAN_UniversalPhyID phyId, double channel, double channel2, WLAN_Gen6_ChannelBondingState cbState,
                                     WLAN_UniversalDataRate rate, WLAN_UniversalRateBW rateBw, WLAN_UniversalNSS nss,
                                     WLAN_CHAIN_MASK2 chainMask, WLAN_CHAIN_MASK2 chainMaskH, AntennaSetting antenna,
                                     bool LDPC, bool STBC, bool vsgOnePort,
                                     WLAN_Action rxFilterMode, string rxMacAddress, WLAN_UniversalGuardInterval vsgGuardInterval,
                                     out double PER, out double PerPower,
                                     out int rssi, out int rssiPowerDelta,
                                     PPDU_TYPE ppduType, bool dualCarrierModulation, bool enANI, PHY165Mode phy165Mode)
        {
            // chainMaskH fills the upper nibble above chainMask; for example chainMask 3 and
            // chainMaskH 1 give 0x13.
            uint rxChainMask = (uint)chainMask | ((uint)chainMaskH << 4);
            // A single VSG port is used only when vsgOnePort is set and the stream count is NSS1;
            // otherwise the VSG uses the full combined mask.
            uint VsgChainMask = (vsgOnePort && (nss == WLAN_UniversalNSS.NSS1) ? 1u : rxChainMask);

            PER = -999;
            PerPower = -999;
            rssi = 0;
            rssiPowerDelta = 0;
            errorMessage = "";

            // This runs outside the try block, so an exception here reaches the caller rather than
            // returning false.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);
            try
            {
                // compensate start and stop power for 80+80
                startPower = Compensate80p80VsgPower2(startPower, rateBw);
                stopPower = Compensate80p80VsgPower2(stopPower, rateBw);


                // The DUT receives the universal phy, rate, bandwidth, NSS and PPDU settings in
                // one call.
                WlanTestSharedInfo.Dut.SetUpRate2(2u, (uint)phyId, (uint)rate, (uint)rateBw, (uint)nss, (uint)ppduType, dualCarrierModulation, enANI);
                WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode, rxMacAddress);
                WlanTestSharedInfo.Dut.SetUpAntenna(antenna);

                byte[] macAddress = new byte[6];
                byte[] bssid = new byte[6];

                getWLANTestBox_MIMO();
                IWCNTesterInterface_SCPI wlanTestboxSCPI = null;
                try
                {
                    wlanTestboxSCPI = (IWCNTesterInterface_SCPI)WLANTestBox;
                }
                catch
                {
                    if (_rxCalTableLoaded)
                    {
                        QTALogMgr.Error("WlanPerTest_NxN2() failed: MIMO function is not support by this test instrument/library.\n");
                        return false;
                    }
                }
                // Waveform flags are cleared only when the SCPI interface is available.
                if (wlanTestboxSCPI != null)
                {
                    wlanTestboxSCPI.RxGenerateWaveformClearFlags();
                }

                if (caps.macAddressOverrideSupported)
                {
                    WlanTestSharedInfo.Dut.RetriveDutRxMacAddressBssid(out macAddress, out bssid);
                    WLANTestBox_MIMO.SetMacAddress1(macAddress);
                }

                // This variant uses eight mask entries; they stay zero unless channel2 is
                // non-zero.
                uint[] portMask = new uint[8];
                if (channel2 != 0)
                {
                    GetPortBonding80p802(rxChainMask, rateBw, (uint)channel2, out portMask);
                }

                // The waveform is configured at this fixed -40 dBm level on the Tx link direction;
                // the measurement calls take the actual test power separately.
                double vsgPower = -40d;
                LINK_DIRECTION vsgPath = LINK_DIRECTION.WLAN_TX;

                //ConfigureRxGenerateWaveform
                string dataFilePath;
                // The combined VSG mask is split back into its low and high nibbles, so 0x13
                // becomes 3 and 1. A false result throws and is reported as a false return.
                if (!RxGenerateWaveformConfigure(phyId, channel, channel2, cbState, rate, rateBw, nss,
                                                 (WLAN_CHAIN_MASK2)(int)(VsgChainMask & 0x0F),
                                                 (WLAN_CHAIN_MASK2)(int)((VsgChainMask & 0xF0) >> 4),
                                                 vsgPower, LDPC, STBC, vsgGuardInterval, vsgPath,
                                                 ppduType, dualCarrierModulation, false, out dataFilePath, true))
                {
                    throw new WCNCustomException("RxGenerateWaveformConfigure() failed");
                }

                if (startPower == stopPower)
                {
                    //Measure the DUT's PER at a single Tx power + over ridding the power and the generate waveform file for the next loop/call
                    ResultsPER foundResults = IMMeasurePer_NxN2(phyId, chainMask, chainMaskH, finePktCount, startPower, channel, channel2, rxChainMask,
                                                                cbState, (uint)phy165Mode, rate, rateBw, nss,
                                                                LDPC, STBC, msecDelaybeforePktSend, VsgChainMask, portMask, dataFilePath);
                    PER = foundResults.PacketErrorRatio;
                    rssi = foundResults.rssi;
                    PerPower = startPower;
                }
                else
                {
                    //Find the DUT's PER vs Tx Power
                    PER_SearchResults foundResults = PER_loop_NxN2(
                            phyId, chainMask, chainMaskH,
                            startPower, stopPower, coursePktCount, finePktCount,
                            channel, channel2, (int)rxChainMask, rate, rateBw, nss, cbState, (uint)phy165Mode, coarseStepSize, fineStepSize,
                            LDPC, STBC, msecDelaybeforePktSend, VsgChainMask, portMask, dataFilePath);

                    // The search's goodPower becomes PerPower, alongside its measured PER and
                    // RSSI.
                    PER = foundResults.measuredPER;
                    rssi = foundResults.rssi;
                    PerPower = foundResults.goodPower;
                }
                // PerPower is cast to int, which truncates toward zero, so -72.5 becomes -72 and
                // rssi -70 gives a delta of 2.
                rssiPowerDelta = rssi - (int)PerPower;
            }
            catch (Exception ex)
            {
                LogError("WlanPerTest_NxN2() failed: " + ex.Message);
                return false;
            }

            return true;
        }
    }
}
