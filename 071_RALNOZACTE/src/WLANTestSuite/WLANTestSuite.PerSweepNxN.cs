/*
 * Runs WLAN receiver packet error rate (PER) sweeps on a multi-chain DUT, stepping a tester signal
 * generator from a start power to a stop power. Each public test checks the power range and step
 * first. It then sets up the DUT through WlanTestSharedInfo.Dut and the tester through
 * WLANTestBox_MIMO, and measures PER once per power step. The per-step PER, RSSI and power values
 * go into parallel lists. From these it returns RSSI-minus-power deltas and the lowest and highest
 * powers that pass perLimit. The second test takes universal rate, bandwidth and NSS enums and a
 * split 8-bit chain mask, configures a generated waveform once before its loop, and also returns
 * pilot EVM per stream. The private helper runs a coarse search with findPERpower_NxN, then a fine
 * one that starts from the coarse result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.CTE.WlanDutControl;
using QC.QMSLPhone;
using static QC.QMSLPhone.Phone;
using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /// <summary>
        /// These attributes declare the test's inputs with default text values, and its outputs
        /// with lower and upper limits. The outputs are allMeasuredPERs, allPerPowers,
        /// allMeasuredRssi, allRssiPowerDelta, minPassPerPower and maxPassPerPower, and the out
        /// parameters below must keep these names.
        /// </summary>
        [QTMParameter("startPower", "", " ", " ", "dBm", "PER Search Start Power")]
        [QTMParameter("stopPower", "", " ", " ", "dBm", "PER Search Stop Power")]
        [QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter("channelBonding", "none", " ", " ", "WLAN_Gen6_ChannelBondingState", "ChannelBondingState Enums")]
        [QTMParameter("pktCount", "2000", " ", " ", "", "number of packets for PER sweep")]
        [QTMParameter("stepSize", "0.5", " ", " ", "dB", "step size for PER search")]
        [QTMParameter("rxChainMask", "3", " ", " ", "", "Rx ChainMask to turn on")]
        [QTMParameter("perLimit", "10", " ", " ", "", "PER limit to compute min and max passed power")]
        [QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]


        [QTMParameter(ArgumentName = "allMeasuredPERs", TestList = "WlanPerSweepTest",
            Description = "Measured PER at various Per Power", LowerLimit = "0", UpperLimit = "10", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "allPerPowers", TestList = "WlanPerSweepTest",
            Description = "Power at which reported PERs are measured", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "allMeasuredRssi", TestList = "WlanPerSweepTest",
            Description = "RSSI at various PER powers;", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "allRssiPowerDelta", TestList = "WlanPerSweepTest",
            Description = "RSSI - Power delta;", LowerLimit = "-10", UpperLimit = "10", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "minPassPerPower", Description = "Minimum power at which PER is lower than per Limit", LowerLimit = "-100", UpperLimit = "-65")]
        [QTMParameter(ArgumentName = "maxPassPerPower", Description = "Maximum power at which PER is lower than per Limit", LowerLimit = "-10", UpperLimit = "0")]

        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [QTMParameter("channel2", "0", " ", " ", "", "WLAN Channel or FreqMHz for 80p80")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]

        [QTMTest]
        public Boolean WlanPerSweepTest_NxN(double startPower, double stopPower, uint channel, WLAN_RATE rate, QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState channelBonding,
            int pktCount, double stepSize, int rxChainMask, double perLimit, bool LDPC, bool STBC, int msecDelaybeforePktSend,
            out double[] allMeasuredPERs, out double[] allPerPowers, out int[] allMeasuredRssi, out double[] allRssiPowerDelta,
            out double minPassPerPower, out double maxPassPerPower, WLAN_Action rxFilterMode = WLAN_Action.ACTION_FALSE, string rxMacAddress = "010000C0FFEE",
            uint channel2 = 0, AntennaSetting antenna = AntennaSetting.ANTENNA0, bool vsgOnePort = false)
        {

            // The generator port mask follows the DUT receive chain mask unless vsgOnePort is set,
            // in which case only bit 0 is used. For example, rxChainMask 3 drives ports 0 and 1,
            // but with vsgOnePort it becomes 1.
            uint vsgChainMask = vsgOnePort ? 1u : (uint)rxChainMask;
            // Every out parameter gets a placeholder before the try block. This is required
            // because C# needs out parameters assigned before any return. Any early false return,
            // whether from the catch or the unsupported-tester check, leaves these 999 and 999.99
            // values in the outputs.
            allMeasuredRssi = new int[] { 999 };
            allMeasuredPERs = new double[] { 999.99 };
            allPerPowers = new double[] { 999.99 };
            allRssiPowerDelta = new double[] { 999.99 };
            minPassPerPower = 999.99;
            maxPassPerPower = 999.99;
            errorMessage = "";
            // The shared adjacent-frequency value is set from the bonding state before anything
            // can fail, so it is updated even when the test later returns false.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(channelBonding);

            try
            {
                // Both ends of the sweep are compensated before the direction check, so the check
                // and the loop see the same adjusted values.
                startPower = Compensate80p80VsgPower(startPower, rate);
                stopPower = Compensate80p80VsgPower(stopPower, rate);

                // Rejects any step that cannot reach stopPower, because the loop below only ends
                // when power reaches or passes stopPower. For example, start -60, stop -80 and
                // step 0.5 moves away from stop forever, so it throws. A step of 0 is allowed only
                // when start equals stop, which gives exactly one measurement.
                if (((startPower < stopPower) && (stepSize < 0)) || ((startPower > stopPower) && (stepSize > 0))
                    || ((startPower != stopPower) && (stepSize == 0)))
                {
                    throw new WLANCustomException("Check startPower (" + startPower.ToString() + "), stopPower(" + stopPower.ToString() +
                        ") and stepSize (" + stepSize.ToString() + ") parameters. \n StepSize will result in a loop that will run forever");
                }

                // Rate enum values 223 through 262 are shifted down by 40 for the DUT only; for
                // example, 230 becomes 190. The unshifted rate is still passed to the tester and
                // to each measurement.
                WLAN_RATE dut_rate = ((int)rate >= 223 && (int)rate <= 262) ? (WLAN_RATE)((int)rate - 40) : rate;

                // The DUT is configured in a fixed order: rate, receive filter and MAC, antenna,
                // then channel, bonding and receive chains. All four calls happen before any
                // packets are sent.
                WlanTestSharedInfo.Dut.SetUpRate((uint)dut_rate);
                WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode, rxMacAddress);
                WlanTestSharedInfo.Dut.SetUpAntenna(antenna);
                WlanTestSharedInfo.Dut.SetUpRx(channel, channelBonding, rxChainMask);

                // These three lists grow together, once per sweep point, so the same index in each
                // refers to the same power step.
                List<double> measuredPER = new List<double>();
                List<double> measuredPERTestPower = new List<double>();
                List<int> measuredRssi = new List<int>();
                // PER vs power table heading

                RALNOZA.TestResource.QTALogMgr.Log(string.Format(
                    "Freq\tFreq2\trate\tchain\tPower\tPER\tBad/Total\trssi",
                    ""));
                 RALNOZA.TestResource.QTALogMgr.Log(string.Format(
                    "---------\t---------\t---------\t---------\t---------\t------\t--------------\t------", ""));

                // power is the current generator level. It starts at the compensated startPower
                // and moves by stepSize after each measurement.
                double power = startPower;
                // The abort check runs once here, before the instrument is set up. The loop below
                // does not call it again.
                checkAbort();

                // These buffers are replaced through the out arguments when MAC override is
                // supported. Otherwise they stay as unused zero arrays.
                byte[] address = new byte[6];
                byte[] bssid = new byte[6];
                // The MIMO tester must be fetched before WLANTestBox_MIMO is used below. It also
                // comes before the cast of WLANTestBox.
                getWLANTestBox_MIMO();
                IWCNTesterInterface_SCPI SCPItester_MIMO = null;
                try
                {
                    // A direct cast throws when the tester does not implement the SCPI interface.
                    // The catch treats that as fatal only when _rxCalTableLoaded is true, because
                    // only that branch later calls SCPItester_MIMO. Otherwise the variable stays
                    // null and is never used.
                    SCPItester_MIMO = (IWCNTesterInterface_SCPI)WLANTestBox;
                }
                catch
                {
                    if(_rxCalTableLoaded)
                    {
                        RALNOZA.TestResource.QTALogMgr.Error("WlanPerSweepTest_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                        // This early return writes no LogError entry, and the outputs keep their
                        // placeholder values.
                        return false;
                    }
                }
                // When the tester can override its MAC address, the DUT's receive MAC is read back
                // and programmed as the tester's first address. The bssid read back with it is not
                // used further.
                if (caps.macAddressOverrideSupported)
                {
                    WlanTestSharedInfo.Dut.RetriveDutRxMacAddressBssid(out address, out bssid);
                    WLANTestBox_MIMO.SetMacAddress1(address);
                }

                // Rate, LDPC and STBC are checked together before the generator is configured with
                // those settings.
                CheckRateParametersError(rate, LDPC, STBC);

                // Run power sweep
                double[] freqMhz = new double[4];
                // A shift of 0 selects the plain frequency lookup. Any other value selects the
                // bonded lookup. The value -1 also selects the bonded lookup, but is turned into a
                // zero shift by the next line.
                double newFreq = GetRxcbStateFreqShift(channelBonding, rate);

                if (newFreq != 0)
                {
                    // For example, -1 becomes 0, so the bonded lookup runs with no offset. A value
                    // such as 10 is kept and added to every frequency below.
                    newFreq = (newFreq == -1) ? 0 : newFreq;
                    // For rates with one or two spatial streams, the generator mask is cut to bits
                    // 0 and 1. For example, 15 becomes 3.
                    if (rxRateSS(rate) <= 2)
                    {
                        vsgChainMask = vsgChainMask & 3;
                    }
                    // For a secondary bonding state the two channel arguments are swapped, so
                    // channel2 is passed first to the frequency lookup.
                    if (cbStateSecondary(channelBonding))
                    {
                        GetFreq(channel2, channel, rxChainMask, out freqMhz, true);
                    }
                    else
                    {
                        GetFreq(channel, channel2, rxChainMask, out freqMhz, true);
                    }
                }
                else
                {
                    GetFreq(channel, channel2, rxChainMask, out freqMhz, false);
                }

                // The same shift is added to all four frequency entries, whatever the chain mask.
                for (int i = 0; i < freqMhz.Length; i++)
                {
                    freqMhz[i] += newFreq;
                }

                // portBonding stays all zeros unless channel2 is set. In that case the rate is
                // first replaced by its 80+80 form, and that form is used for the rest of the
                // sweep, including the log lines and the measurements.
                UInt32[] portBonding = new UInt32[4];
                if (channel2 != 0)
                {
                    rate = GetRate80p80(rate);
                    GetPortBonding80p80((uint)rxChainMask, rate, channel2, out portBonding);
                }

                // The LDPC and STBC modulation mode is set on the generator ports before the rate
                // and port mask are set.
                WLANTestBox_MIMO.SetVsgModulationModePortMask(vsgChainMask, LDPC, convertBoolToStbcEnable(STBC));

      
                // Without a loaded calibration table, the basic MIMO interface sets the rate and
                // port mask. With one, the SCPI overload also receives the 80+80 port bonding.
                if (_rxCalTableLoaded==false)
                {
                    WLANTestBox_MIMO.SetVsgModulationPortMask(vsgChainMask, rate);
                }
                else
                {
                    SCPItester_MIMO.SetVsgModulationPortMask(vsgChainMask, rate, portBonding);
                }

                    // The loop body runs at least once, and the stop test happens after the point
                    // is recorded, so the last power can overshoot stopPower. For example, start
                    // -80, stop -70 and step 3 measures -80, -77, -74, -71 and -68, then stops.
                    do
                {
                    // Each measurement uses the current power, the possibly shifted rate, the
                    // generator mask and the port bonding. Only power changes between iterations.
                    ResultsPER tempResult = IMMeasurePer_NxN(pktCount, power, channel, channel2, rxChainMask, channelBonding, rate, LDPC, STBC, msecDelaybeforePktSend, vsgChainMask, portBonding);

                    // print current results to log
                    RALNOZA.TestResource.QTALogMgr.Log(string.Format("{0:0}\t{1:0}\t{2:0}\t{3:0}\t{4:0.00}\t{5:0.00}\t{6:0}/{7:0}\t\t{8:0}\t",
                        chanId2FreqMhz((int)channel),
                        chanId2FreqMhz((int)channel2),
                        (int)rate,
                        rxChainMask,
                        power,
                        tempResult.PacketErrorRatio,
                        tempResult.NumberOfBadPkts, tempResult.NumberOfXmitPkts,
                        tempResult.rssi));
                        
                    // All three lists are appended together, which keeps their lengths equal.
                    measuredPER.Add(tempResult.PacketErrorRatio);
                    measuredRssi.Add(tempResult.rssi);
                    measuredPERTestPower.Add(power);
                    // Math.Sign(0) is 0, so a zero step takes the ascending branch. The earlier
                    // check guarantees start equals stop in that case, so the loop breaks on the
                    // first pass.
                    if (Math.Sign(stepSize) >= 0)
                    {
                        if (power >= stopPower)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (power <= stopPower)
                        {
                            break;
                        }
                    }
                    power += stepSize;


                } while (true);


                // The lists become the returned arrays, replacing the one-element placeholders.
                allPerPowers = measuredPERTestPower.ToArray();
                allMeasuredPERs = measuredPER.ToArray();
                allMeasuredRssi = measuredRssi.ToArray();
                // The delta is RSSI minus generator power. For example, an RSSI of -62 at -60 dBm
                // gives -2.
                allRssiPowerDelta = new double[allPerPowers.Length];
                // The lengths always match here because the lists were filled together. The else
                // branch only logs a message and leaves the delta array at zeros.
                if (allPerPowers.Length == allMeasuredRssi.Length)
                {
                    for (int i = 0; i < allPerPowers.Length; i++)
                    {
                        allRssiPowerDelta[i] = allMeasuredRssi[i] - allPerPowers[i];
                    }
                }
                else
                    LogError(String.Format("Size of allPerPowers={0:0} and allMeasuredRssi={1:0} is not the same !",
                        allPerPowers.Length, allMeasuredRssi.Length));

                // Both pass powers come from the raw power and PER lists with perLimit. They do
                // not use the RSSI data.
                minPassPerPower = findMinPerPowerThatPassed(measuredPERTestPower, measuredPER, perLimit);
                maxPassPerPower = findMaxPerPowerThatPassed(measuredPERTestPower, measuredPER, perLimit);
                return true;
            }
            catch (System.Exception err)
            {
                // Every exception in the try block is logged with its message and turned into a
                // false return. This includes the range check, the tester calls and the
                // measurements. The outputs keep the values assigned before the throw.
                LogError("WlanPerSweepTest_NxN() failed: " + err.Message);
                return false;
            }
        }

        
        /// <summary>
        /// These attributes describe the second test's inputs and outputs: the universal rate,
        /// bandwidth and NSS enums, split chain masks, waveform options, and eight pilot EVM
        /// outputs, one per spatial stream.
        /// </summary>
        [QTMParameter(ArgumentName = "allMeasuredPERs", TestList = "WlanPerSweepTest",
            Description = "Measured PER at various Per Power", LowerLimit = "0", UpperLimit = "10", UnitOfMeasure = "%")]
        [QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMParameter("phy165Mode", "0", " ", " ", "PHY Mode for 165MHz", "Applicable to 165MHz BW only", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("startPower", "", " ", " ", "dBm", "PER Search Start Power")]
        [QTMParameter("stopPower", "", " ", " ", "dBm", "PER Search Stop Power")]
        [QTMParameter("pktCount", "2000", " ", " ", "", "number of packets for PER sweep")]
        [QTMParameter("stepSize", "0.5", " ", " ", "dB", "step size for PER search")]
        [QTMParameter("perLimit", "10", " ", " ", "", "PER limit to compute min and max passed power")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]

        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("channel", "5180", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [QTMParameter("rate", "RATE_6Mbps", " ", " ", "", "Data Rate")]
        [QTMParameter("rateBw", "RateBW_CCK", " ", " ", "", "Data rate bandwidth")]
        [QTMParameter("nss", "1", " ", " ", "", "Number of Spatial Stream")]
        [QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]
        [QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [QTMParameter("vsgOnePort", "false", " ", " ", "", "VSG is one port")]
        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [QTMParameter("vsgGuardInterval", "LTF_Mode0_GI_800", " ", " ", "", "VSG long train field: 0|1|2|4. Guard interval in uSec: 0.0|0.4|0.8|1.6|3.2")]

        [QTMTest]
        [QTMParameter(ArgumentName = "allPerPowers", TestList = "WlanPerSweepTest",
            Description = "Power at which reported PERs are measured", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "allMeasuredRssi", TestList = "WlanPerSweepTest",
            Description = "RSSI at various PER powers;", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "allRssiPowerDelta", TestList = "WlanPerSweepTest",
            Description = "RSSI - Power delta;", LowerLimit = "-10", UpperLimit = "10", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "minPassPerPower", Description = "Minimum power at which PER is lower than per Limit", LowerLimit = "-100", UpperLimit = "-65")]
        [QTMParameter(ArgumentName = "maxPassPerPower", Description = "Maximum power at which PER is lower than per Limit", LowerLimit = "-10", UpperLimit = "0")]
        [QTMParameter(ArgumentName = "pilotEvm0", Description = "pilotEvm NSS1", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dB", TestList = "WlanPerSweepTest")]
        [QTMParameter(ArgumentName = "pilotEvm1", Description = "pilotEvm NSS2", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dB", TestList = "WlanPerSweepTest")]
        [QTMParameter(ArgumentName = "pilotEvm2", Description = "pilotEvm NSS3", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dB", TestList = "WlanPerSweepTest")]
        [QTMParameter(ArgumentName = "pilotEvm3", Description = "pilotEvm NSS4", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dB", TestList = "WlanPerSweepTest")]
        [QTMParameter(ArgumentName = "pilotEvm4", Description = "pilotEvm NSS5", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dB", TestList = "WlanPerSweepTest")]
        [QTMParameter(ArgumentName = "pilotEvm5", Description = "pilotEvm NSS6", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dB", TestList = "WlanPerSweepTest")]
        [QTMParameter(ArgumentName = "pilotEvm6", Description = "pilotEvm NSS7", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dB", TestList = "WlanPerSweepTest")]
        [QTMParameter(ArgumentName = "pilotEvm7", Description = "pilotEvm NSS8", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dB", TestList = "WlanPerSweepTest")]

        [QTMParameter("ppduType", "0", " ", " ", "PPDU_TYPE", "The WLAN signal PLCP Protocol Data Unit (PPDU) type", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("dualCarrierModulation", "false", " ", " ", "state", "The WLAN signal dual sub-carrier modulation status flag", DisplayHint = DisplayHints.NORMAL | DisplayHints.NORMAL)]
        [QTMParameter("enANI", "false", " ", " ", "state", "Enable ANI", DisplayHint = DisplayHints.NORMAL | DisplayHints.NORMAL)]
        public Boolean WlanPerSweepTest_NxN2(double startPower, double stopPower, int pktCount, double stepSize, double perLimit, int msecDelaybeforePktSend,
                    WLAN_UniversalPhyID phyId, double channel, double channel2, QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, WLAN_UniversalDataRate rate,
                    WLAN_UniversalRateBW rateBw, WLAN_UniversalNSS nss, WLAN_CHAIN_MASK2 chainMask, 
                    WLAN_CHAIN_MASK2 chainMaskH, AntennaSetting antenna, bool LDPC, bool STBC, bool vsgOnePort,
                    QC.QMSLPhone.Phone.WLAN_Action rxFilterMode, string rxMacAddress,  WLAN_UniversalGuardInterval vsgGuardInterval,
                    out double[] allMeasuredPERs, out double[] allPerPowers, out int[] allMeasuredRssi, out int[] allRssiPowerDelta,
                    out double minPassPerPower, out double maxPassPerPower, out int[] pilotEvm0, out int[] pilotEvm1, out int[] pilotEvm2, out int[] pilotEvm3,
                    out int[] pilotEvm4, out int[] pilotEvm5, out int[] pilotEvm6, out int[] pilotEvm7, PPDU_TYPE ppduType, bool dualCarrierModulation, bool enANI, PHY165Mode phy165Mode)
        {
            // The two 4-bit masks are packed into one value: chainMask in bits 0–3 and chainMaskH
            // in bits 4–7. For example, chainMask 3 and chainMaskH 1 give 0x13, which is 19.
            uint chainMask2 = (uint)chainMask | (((uint)chainMaskH) << 4);
            // The generator mask is the packed value unless vsgOnePort is set, in which case only
            // bit 0 is used.
            uint txChainMask = vsgOnePort ? 1u : chainMask2;


            // These placeholders, and the one-element zero pilot EVM arrays below, are what a
            // false return leaves in the outputs.
            allMeasuredRssi = new int[] { 999 };
            allRssiPowerDelta = new int[] { 999 };
            allMeasuredPERs = new double[] { 999.99 };
            allPerPowers = new double[] { 999.99 };
            minPassPerPower = 999.99;
            maxPassPerPower = 999.99;
            errorMessage = "";
            pilotEvm0 = new int[1];
            pilotEvm1 = new int[1];
            pilotEvm2 = new int[1];
            pilotEvm3 = new int[1];
            pilotEvm4 = new int[1];
            pilotEvm5 = new int[1];
            pilotEvm6 = new int[1];
            pilotEvm7 = new int[1];
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);

            //Clear all waveform flags
            IWCNTesterInterface_SCPI clearFlagsTester = WLANTestBox as IWCNTesterInterface_SCPI;
            // The as cast gives null instead of throwing, so testers without the SCPI interface
            // skip clearing the waveform flags. This step runs before the try block.
            if (clearFlagsTester != null)
            {
                clearFlagsTester.RxGenerateWaveformClearFlags();
            }

            try
            {
                // Compensation here uses the rate bandwidth instead of the rate, and is done
                // before the range check for the same reason as in the first test.
                startPower = Compensate80p80VsgPower2(startPower, rateBw);
                stopPower = Compensate80p80VsgPower2(stopPower, rateBw);

                if (((startPower < stopPower) && (stepSize < 0)) || ((startPower > stopPower) && (stepSize > 0))
                    || ((startPower != stopPower) && (stepSize == 0)))
                {

                    throw new WLANCustomException("Check startPower (" + startPower.ToString() + "), stopPower(" + stopPower.ToString() +
                        ") and stepSize (" + stepSize.ToString() + ") parameters. \n StepSize will result in a loop that will run forever");
                }

                // The DUT rate is set from phy, rate, bandwidth, NSS, PPDU type, dual-carrier and
                // ANI values. Filter mode and antenna follow.
                WlanTestSharedInfo.Dut.SetUpRate2(2, (uint)phyId, (uint)rate, (uint)rateBw, (uint)nss, (uint)ppduType, dualCarrierModulation, enANI);
                WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode, rxMacAddress);
                WlanTestSharedInfo.Dut.SetUpAntenna(antenna);

                // PER, power and RSSI lists are filled together, one entry per sweep point.
                List<double> measuredPER = new List<double>();
                List<double> measuredPERTestPower = new List<double>();
                List<int> measuredRssi = new List<int>();

                // Data EVM for each of the eight streams is collected into its own list.
                List<int> evm0 = new List<int>();
                List<int> evm1 = new List<int>();
                List<int> evm2 = new List<int>();
                List<int> evm3 = new List<int>();
                List<int> evm4 = new List<int>();
                List<int> evm5 = new List<int>();
                List<int> evm6 = new List<int>();
                List<int> evm7 = new List<int>();
                // Pilot EVM for each of the eight streams is collected into its own list. These
                // become the pilotEvm0 to pilotEvm7 outputs.
                List<int> pevm0 = new List<int>();
                List<int> pevm1 = new List<int>();
                List<int> pevm2 = new List<int>();
                List<int> pevm3 = new List<int>();
                List<int> pevm4 = new List<int>();
                List<int> pevm5 = new List<int>();
                List<int> pevm6 = new List<int>();
                List<int> pevm7 = new List<int>();

                // PER vs power table heading

                RALNOZA.TestResource.QTALogMgr.Log(string.Format(
                  "Freq\tFreq2\trate\trateBw\tNss\tchain\tPower\tPER\tBad/Total\trssi", ""));
                // The second heading line supplies the dashes under the ten columns written by
                // each point's log line.
                RALNOZA.TestResource.QTALogMgr.Log(string.Format(
                  "---------\t---------\t---------\t---------\t---------\t---------\t---------\t------\t--------------\t------", ""));

                // The sweep starts at the compensated start power and moves by stepSize after each
                // point.
                double power = startPower;
                // The abort check runs once here, before the MIMO tester is set up.
                checkAbort();

                // These buffers are replaced through the out arguments only when MAC override is
                // supported.
                byte[] address = new byte[6];
                byte[] bssid = new byte[6];
                // The MIMO tester is fetched before WLANTestBox_MIMO is used by the MAC setup
                // below.
                getWLANTestBox_MIMO();
                try
                {
                    // The cast only tests whether the tester supports the SCPI interface, since
                    // the variable is discarded when the block ends. The catch fails the test only
                    // when a calibration table is loaded.
                    IWCNTesterInterface_SCPI SCPItester_MIMO = (IWCNTesterInterface_SCPI)WLANTestBox;
                }
                catch
                {
                    if (_rxCalTableLoaded)
                    {
                        RALNOZA.TestResource.QTALogMgr.Error("WlanPerSweepTest_NxN2() failed: MIMO function is not support by this test instrument/library.\n");
                        // This early return writes no LogError entry, and the outputs keep their
                        // placeholder values.
                        return false;
                    }
                }
                // With MAC override support, the DUT's receive MAC address is programmed as the
                // tester's first address.
                if (caps.macAddressOverrideSupported)
                {
                    WlanTestSharedInfo.Dut.RetriveDutRxMacAddressBssid(out address, out bssid);
                    // Only the address is sent to the tester; the bssid read back with it is not
                    // used.
                    WLANTestBox_MIMO.SetMacAddress1(address);
                }

                // This method uses eight port-bonding entries. They stay zero unless channel2 is
                // set, and then they come from the packed chain mask and the rate bandwidth.
                UInt32[] portBonding = new UInt32[8];
                if (channel2 != 0)
                {
                    GetPortBonding80p802(chainMask2, rateBw, (uint)channel2, out portBonding);
                }

                // Run power sweep

                double gainSetting = -40.0;
                // The waveform is configured starting from the uninitialized link state and a
                // fixed gain setting of -40.
                LINK_DIRECTION waveformStatus = LINK_DIRECTION.UNINIT;
                //Set up vsg generate waveform
                string waveformErrorMessage;
                // The waveform is configured once for the whole sweep, with the generator mask
                // split into its low and high nibbles. For example, 0x13 gives 3 and 1. A false
                // result throws, which the catch below turns into a logged false return.
                if (!RxGenerateWaveformConfigure(phyId, channel, channel2, cbState, rate, rateBw, nss,
                    (WLAN_CHAIN_MASK2)(txChainMask & 0xF), (WLAN_CHAIN_MASK2)((txChainMask >> 4) & 0xF), gainSetting, LDPC,
                    STBC, vsgGuardInterval, waveformStatus, ppduType, dualCarrierModulation, false, out waveformErrorMessage, true))
                {
                    throw new WCNCustomException("RxGenerateWaveformConfigure() failed");
                }

                // As in the first test, the body runs at least once, and the last point may
                // overshoot stopPower by less than one step.
                do
                {
                    // Each measurement gets both the split and the packed chain masks, the PHY
                    // mode cast to an unsigned value, the port bonding, and the message from the
                    // waveform setup.
                    ResultsPER tempResult = IMMeasurePer_NxN2(phyId, chainMask, chainMaskH, pktCount, power, channel, channel2, chainMask2, cbState, (uint)phy165Mode,
                        rate, rateBw, nss, LDPC, STBC, msecDelaybeforePktSend, txChainMask, portBonding, waveformErrorMessage);

                    // print current results to log
                    RALNOZA.TestResource.QTALogMgr.Log(string.Format("{0:0}\t{1:0}\t{2:0}\t{3:0}\t{4:0}\t{5:0}\t{6:0.00}\t{7:0.00}\t{8:0}/{9:0}\t\t{10:0}\t",
                        chanId2FreqMhz((int)channel),
                        chanId2FreqMhz((int)channel2),
                        (int)rate, (int)rateBw, (int)nss, chainMask2,
                        power,
                        tempResult.PacketErrorRatio,
                        tempResult.NumberOfBadPkts, tempResult.NumberOfXmitPkts,
                        tempResult.rssi));
                        
                    // The PER, RSSI and power lists are appended together, so their indexes stay
                    // aligned with the EVM lists.
                    measuredPER.Add(tempResult.PacketErrorRatio);
                    measuredRssi.Add(tempResult.rssi);
                    measuredPERTestPower.Add(power);
                    {
                        // One data EVM and one pilot EVM value is recorded per stream at every
                        // step, whatever the NSS. This keeps the sixteen lists the same length as
                        // the power list.
                        evm0.Add(tempResult.evm0);
                        evm1.Add(tempResult.evm1);
                        evm2.Add(tempResult.evm2);
                        evm3.Add(tempResult.evm3);
                        evm4.Add(tempResult.evm4);
                        evm5.Add(tempResult.evm5);
                        evm6.Add(tempResult.evm6);
                        evm7.Add(tempResult.evm7);
                        pevm0.Add(tempResult.pilotevm0);
                        pevm1.Add(tempResult.pilotevm1);
                        pevm2.Add(tempResult.pilotevm2);
                        pevm3.Add(tempResult.pilotevm3);
                        pevm4.Add(tempResult.pilotevm4);
                        pevm5.Add(tempResult.pilotevm5);
                        pevm6.Add(tempResult.pilotevm6);
                        pevm7.Add(tempResult.pilotevm7);
                    }
                    // A zero step takes this branch and ends after one point, because the range
                    // check requires start to equal stop in that case.
                    if (Math.Sign(stepSize) >= 0)
                    {
                        if (power >= stopPower)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (power <= stopPower)
                        {
                            break;
                        }
                    }
                    // The step is added only after the stop test, so the recorded powers are
                    // startPower plus whole multiples of stepSize.
                    power += stepSize;


                } while (true);
 

                // The lists become the returned arrays, replacing the placeholders.
                allPerPowers = measuredPERTestPower.ToArray();
                allMeasuredPERs = measuredPER.ToArray();
                allMeasuredRssi = measuredRssi.ToArray();
                // Here the delta is an integer and the power is truncated toward zero before
                // subtracting. For example, an RSSI of -62 at -60.5 dBm gives -62 - (-60) = -2.
                allRssiPowerDelta = new int[allPerPowers.Length];
                // The lengths always match because the lists were filled together. The else branch
                // only logs a message and leaves the deltas at zero.
                if (allPerPowers.Length == allMeasuredRssi.Length)
                {
                    for (int i = 0; i < allPerPowers.Length; i++)
                    {
                        allRssiPowerDelta[i] = allMeasuredRssi[i] - (int)allPerPowers[i];
                    }
                }
                else
                    LogError(String.Format("Size of allPerPowers={0:0} and allMeasuredRssi={1:0} is not the same !",
                        allPerPowers.Length, allMeasuredRssi.Length));

                // The pass powers are worked out from the power and PER lists with perLimit, in
                // the same way as in the first test.
                minPassPerPower = findMinPerPowerThatPassed(measuredPERTestPower, measuredPER, perLimit);
                maxPassPerPower = findMaxPerPowerThatPassed(measuredPERTestPower, measuredPER, perLimit);

                 int[] result0 = evm0.ToArray();
                 int[] result1 = evm1.ToArray();
                 int[] result2 = evm2.ToArray();
                 int[] result3 = evm3.ToArray();
                 int[] result4 = evm4.ToArray();
                 int[] result5 = evm5.ToArray();
                 int[] result6 = evm6.ToArray();
                 int[] result7 = evm7.ToArray();
                // Each pilot EVM output has one entry per sweep point, in power order, and
                // replaces its one-element placeholder.
                pilotEvm0 = pevm0.ToArray();
                pilotEvm1 = pevm1.ToArray();
                pilotEvm2 = pevm2.ToArray();
                pilotEvm3 = pevm3.ToArray();
                pilotEvm4 = pevm4.ToArray();
                pilotEvm5 = pevm5.ToArray();
                pilotEvm6 = pevm6.ToArray();
                pilotEvm7 = pevm7.ToArray();
                return true;
            }
            catch (System.Exception err)
            {
                // Exceptions from any step, including a failed waveform setup and a bad range, are
                // logged with their message and returned as false.
                LogError("WlanPerSweepTest_NxN2() failed: " + err.Message);
                return false;
            }
        }


        // find PER power with course and find power with fine steps
        private PER_SearchResults PER_loop_NxN(double startPower, double stopPower, int coursePktCount, int finePktCount, int channel, int channel2, int rxChain,
                        WLAN_RATE dataRate, QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, double coarseStepSize, double fineStepSize,
                        bool LDPC, bool STBC, int msecDelaybeforePktSend, uint vsgPortMask, UInt32[] portBonding)
        {
            // A blank line and a column heading are logged so the search's per-step rows,
            // including the result column, line up under it.
            RALNOZA.TestResource.QTALogMgr.Log(" ");
            RALNOZA.TestResource.QTALogMgr.Log(string.Format("Freq\tFreq2\trate\tchain\tPower\tPER\tBad/Total\trssi\tresult", ""));
            RALNOZA.TestResource.QTALogMgr.Log(string.Format("---------\t---------\t---------\t---------\t---------\t-------\t-----------\t-------\t---------", ""));
            // The coarse search runs from startPower toward stopPower with the coarse step and the
            // coarse packet count.
            PER_SearchResults SearchResults = findPERpower_NxN(startPower, stopPower, coarseStepSize, coursePktCount, channel, channel2, rxChain,
                                                dataRate, cbState, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding);
            // The fine search runs only when the coarse one passed. It restarts at the coarse pass
            // power, goodPower, and uses the fine step and packet count. If the coarse search
            // failed, its result is returned unchanged.
            if (SearchResults.pass)
                SearchResults = findPERpower_NxN(SearchResults.goodPower, stopPower, fineStepSize, finePktCount, channel, channel2, rxChain,
                                                dataRate, cbState, LDPC, STBC, msecDelaybeforePktSend, vsgPortMask, portBonding);
            // The caller gets either the fine result or the failed coarse result. In both cases
            // the pass field shows whether a passing power was found.
            return SearchResults;
        }
    }

}
