/*
 * Runs two receive tests and provides the helpers they use. The first sweeps the tester's signal
 * power from a start value to a stop value into a device under test (DUT) set to receive only,
 * logging PER and RSSI at each step, then derives RSSI-minus-power deltas and the lowest and
 * highest power that meet a PER limit. The second measures device-to-device PER: it sets every
 * attenuator, configures each receiving DUT, then starts the transmitting DUT, waits, and reads
 * each receiver's report. Each device is addressed by calling ActivateDut on it and then issuing
 * WlanTestSharedInfo.Dut calls, so the order of activation and configuration matters.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.AgilentAttenuatorSwitchDriver;
using RALNOZA.CTE.WlanDutControl;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        // PER Sweep with adjust RSSI to Transmit Power
        [QTMParameter("rate", "RATE_6Mbps", " ", " ", "", "Data Rate")]
        [QTMParameter("perLimit", "10", " ", " ", "", "PER limit to compute min and max passed power")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]
        [QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [QTMParameter("startPower", "", " ", " ", "dBm", "PER Search Start Power")]
        [QTMParameter("stopPower", "", " ", " ", "dBm", "PER Search Stop Power")]
        [QTMParameter("pktCount", "2000", " ", " ", "", "number of packets for PER sweep")]
        [QTMParameter("stepSize", "0.5", " ", " ", "dB", "step size for PER search")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("channel", "5180", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [QTMTest]
        [QTMParameter("rateBw", "RateBW_CCK", " ", " ", "", "Data rate bandwidth")]
        [QTMParameter("nss", "1", " ", " ", "", "Number of Spatial Stream")]
        [QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]
        [QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter(ArgumentName = "allMeasuredRssi", Description = "RSSI at various PER powers;", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dBm", TestList = "WlanPerSweepTest")]
        [QTMParameter("phy165Mode", "0", " ", " ", "PHY Mode for 165MHz", "Applicable to 165MHz BW only", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("vsgOnePort", "false", " ", " ", "", "VSG is one port")]
        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [QTMParameter("vsgGuardInterval", "LTF_Mode0_GI_800", " ", " ", "", "VSG long train field: 0|1|2|4. Guard interval in uSec: 0.0|0.4|0.8|1.6|3.2")]
        [QTMParameter(ArgumentName = "allMeasuredPERs", Description = "Measured PER at various Per Power", LowerLimit = "0", UpperLimit = "10", UnitOfMeasure = "%", TestList = "WlanPerSweepTest")]
        [QTMParameter(ArgumentName = "allPerPowers", Description = "Power at which reported PERs are measured", LowerLimit = "-100", UpperLimit = "0", UnitOfMeasure = "dBm", TestList = "WlanPerSweepTest")]
        [QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMParameter(ArgumentName = "allRssiPowerDelta", Description = "RSSI - Power delta;", LowerLimit = "-10", UpperLimit = "10", UnitOfMeasure = "dBm", TestList = "WlanPerSweepTest")]
        [QTMParameter(ArgumentName = "minPassPerPower", Description = "Minimum power at which PER is lower than per Limit", LowerLimit = "-100", UpperLimit = "-65")]
        [QTMParameter(ArgumentName = "maxPassPerPower", Description = "Maximum power at which PER is lower than per Limit", LowerLimit = "-10", UpperLimit = "0")]
        [QTMParameter("ppduType", "0", " ", " ", "PPDU_TYPE", "The WLAN signal PLCP Protocol Data Unit (PPDU) type", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("dualCarrierModulation", "false", " ", " ", "state", "The WLAN signal dual sub-carrier modulation status flag", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("enANI", "false", " ", " ", "state", "Enable ANI", DisplayHint = DisplayHints.CHECK)]

        public bool WlanPerSweepTest_OfdmaDl(double startPower, double stopPower, int pktCount,
       double stepSize, double perLimit, int msecDelaybeforePktSend,
       Phone.WLAN_UniversalPhyID phyId, /* Phy 1 = PhyA and 2 = PhyB*/
       double channel,   // center freq (MHz)
       double channel2,   // center freq (MHz) for 80+80MHz only
       Phone.WLAN_Gen6_ChannelBondingState cbState, //Channel Bonding
       Phone.WLAN_UniversalDataRate rate,
       Phone.WLAN_UniversalRateBW rateBw,
       Phone.WLAN_UniversalNSS nss, Phone.WLAN_CHAIN_MASK2 chainMask, Phone.WLAN_CHAIN_MASK2 chainMaskH,
       AntennaSetting antenna,
       bool LDPC, // LDPC mode for tx
       bool STBC, // STBC mode for rx
       bool vsgOnePort, // VSG Configured as One Port
       Phone.WLAN_Action rxFilterMode, // 0: promiscuous Mode; 1: filter Mode, -1: no change. target specific
       string rxMacAddress, // target specific
       Phone.WLAN_UniversalGuardInterval vsgGuardInterval, // command paramter: target specific
       out double[] allMeasuredPERs,
       out double[] allPerPowers,
       out int[] allMeasuredRssi, //rssi in dBm
       out int[] allRssiPowerDelta,
       out double minPassPerPower,  //The minPower that pass perlimit
       out double maxPassPerPower,  //The maxPower that pass perlimit
       PPDU_TYPE ppduType, bool dualCarrierModulation, bool enANI, PHY165Mode phy165Mode)
        {
            // The shift binds tighter than the OR, so chainMaskH occupies bits 4-7 and chainMask
            // the low bits; for example, chainMask 3 with chainMaskH 1 gives 0x13 (19).
            uint iChMask = (uint)chainMask | (uint)chainMaskH << 4;
            // A one-port VSG is driven on port 1 only; otherwise the VSG mask matches the combined
            // DUT mask. It is split back into low and high nibbles when the waveform is
            // configured.
            uint iChMaskVsg = vsgOnePort ? 1u : iChMask;

            // Out parameters must be assigned before any return, so they start at sentinel values.
            // Any failure path that returns before they are reassigned reports these sentinels.
            allMeasuredRssi = new int[] { 999 };
            allRssiPowerDelta = new int[] { 999 };
            allMeasuredPERs = new double[] { 999.99 };
            allPerPowers = new double[] { 999.99 };
            minPassPerPower = 999.99;
            maxPassPerPower = 999.99;
            errorMessage = "";
            // The adjacent frequency shared with other tests is derived from the bonding state
            // before any DUT or tester setup.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);
            // Clear waveform flags. so the waveform will always be regenerated
            if (this.WLANTestBox is IWCNTesterInterface_SCPI)
                ((IWCNTesterInterface_SCPI)this.WLANTestBox).RxGenerateWaveformClearFlags();
            // Every exception below, including the parameter check's own throw, ends in the catch,
            // which logs the message and returns false.
            try
            {
                //Adjust for 80+80Mhz compensation
                startPower = Compensate80p80VsgPower2(startPower, rateBw);
                // Both bounds are compensated before the step check, so the check and the loop's
                // stop test use the compensated values.
                stopPower = Compensate80p80VsgPower2(stopPower, rateBw);

                // Rejects a step whose sign moves power away from stopPower; the loop below would
                // otherwise never reach its break. A stepSize of 0 passes this check only when
                // startPower equals stopPower, and the sweep then ends after one step.
                if ((startPower < stopPower) && (stepSize < 0) || (startPower > stopPower) && (stepSize > 0)
                    || (startPower != stopPower) && (stepSize == 0))
                {
                    throw new WLANCustomException(string.Format("Check startPower ({0}), stopPower({1}) and stepSize ({2}) parameters. \n StepSize will result in a loop that will run forever",
                            startPower, stopPower, stepSize));
                }
                {
                    // configure DUT to receive only; no loading any test SW modules
                    WlanTestSharedInfo.Dut.SetUpRate2(3u, (uint)phyId, (uint)rate, (uint)rateBw, (uint)nss, (uint)ppduType, dualCarrierModulation, enANI);
                    // The filter mode and MAC address are applied after the rate setup; the
                    // receive MAC address is used only in filter mode.
                    WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode, rxMacAddress);
                    // Antenna selection is the last DUT receive setting applied before the tester
                    // is configured.
                    WlanTestSharedInfo.Dut.SetUpAntenna(antenna);
                    // These lists grow in lockstep, one entry per sweep step, so the same index
                    // refers to the same power point in each.
                    List<double> perList = new List<double>();
                    List<double> powerList = new List<double>();
                    List<int> rssiList = new List<int>();
                    List<int> cKvalue = new List<int>();
                    List<int> nv11 = new List<int>();
                    List<int> nv12 = new List<int>();
                    List<int> nv22 = new List<int>();
                    List<int> n11_val = new List<int>();
                    List<int> n11_phaseerr = new List<int>();
                    List<int> n11_scale = new List<int>();
                    List<int> n21_val = new List<int>();
                    List<int> n21_phase_err = new List<int>();
                    List<int> n21_scale = new List<int>();
                    List<int> n31_val = new List<int>();
                    List<int> n31_phaseerr = new List<int>();
                    List<int> n31_scale = new List<int>();
                    List<int> n41_val = new List<int>();
                    List<int> n41_phaseerr = new List<int>();
                    List<int> n41_scale = new List<int>();

                    // Writes the column header for the tab-separated rows logged once per step in
                    // the loop.
                    QTALogMgr.Log(string.Format("Freq\tFreq2\trate\trateBw\tNss\tchain\tPower\tPER\tBad/Total\trssi",
                            channel, channel2, rate, rateBw, nss, iChMask));
                    QTALogMgr.Log(string.Format("---------\t---------\t---------\t---------\t---------\t---------\t---------\t------\t--------------\t------"));

                    double power = startPower;
                    // The abort check runs once here, before tester setup begins; the loop below
                    // does not repeat it.
                    checkAbort();
                    byte[] dutMacAddressReceiver = new Byte[6];
                    byte[] dutMacAddressBssid = new Byte[6];
                    ResultsPER pktReport;
                    // setup parameters needed for VSG waveform generation
                    getWLANTestBox_MIMO();
                    // The cast result itself is not used. A failed cast makes the test return
                    // false only when _rxCalTableLoaded is set; otherwise execution continues to
                    // the MAC and waveform setup.
                    try
                    {
                        var test_mimo_inst = (IWCNTesterInterface_SCPI)this.WLANTestBox;
                    }
                    catch
                    {
                        if (_rxCalTableLoaded)
                        {
                            QTALogMgr.Error("WlanPerSweepTest_OfdmaDl() failed: MIMO function is not support by this test instrument/library.\n");
                            return false;
                        }
                    }
                    // When the capability is present, the DUT's receiver address is read and sent
                    // to the tester, replacing the zeroed buffers allocated above.
                    if (caps.macAddressOverrideSupported)
                    {
                        // The following is for signaling BSSID to Tester; each tester may need different implementation
                        WlanTestSharedInfo.Dut.RetriveDutRxMacAddressBssid(out dutMacAddressReceiver, out dutMacAddressBssid);
                        WLANTestBox_MIMO.SetMacAddress1(dutMacAddressReceiver);
                    }
                    // All offsets are zero unless a second channel is given, in which case
                    // GetPortBonding80p802 supplies them for the 80+80 MHz case.
                    uint[] chainOffset = new uint[8] { 0u, 0u, 0u, 0u, 0u, 0u, 0u, 0u };

                    // update VSG port bonding for 80+80Mhz in case vsg_cal_exist=1
                    if (channel2 != 0)
                    {
                        // Port bonding depends on the combined DUT mask, the bandwidth and the
                        // second center frequency.
                        GetPortBonding80p802(iChMask, rateBw, (uint)channel2, out chainOffset);
                    }

                    // signal packet reception starting; VSG would start tx signal
                    // Let system redo waveform generation.
                    double comp_power = -40;
                    // The waveform is generated only once, before the loop, at a fixed -40 dBm
                    // reference power with the receive link direction. Each step then reuses
                    // rxFilename and sets only the power.
                    LINK_DIRECTION link_dir = LINK_DIRECTION.RX_DIR;
                    string rxFilename;
                    // The VSG mask is passed as two chain masks: the low nibble as the main mask
                    // and bits 4-7 as the high mask.
                    if (!RxGenerateWaveformConfigure(phyId, channel, channel2, cbState, rate, rateBw, nss, (Phone.WLAN_CHAIN_MASK2)(int)(iChMaskVsg & 0xf), (Phone.WLAN_CHAIN_MASK2)(int)((iChMaskVsg >> 4) & 0xf),
                                    comp_power, LDPC, STBC, vsgGuardInterval, link_dir, ppduType, dualCarrierModulation, false, out rxFilename, true))
                    {
                        throw new WCNCustomException("RxGenerateWaveformConfigure() failed");
                    }

                    // Power advances only after a step is measured and recorded, and the exit
                    // tests come after the recording, so the first point is always startPower. For
                    // example, start -80, stop -79.2 and step 0.5 measure -80, -79.5 and -79; the
                    // last point passes the stop value.
                    for (; ; power += stepSize)
                    {
                        // IMMeasurePer performs set Power control for Tester
                        pktReport = IMMeasurePer_OfdmaDl(phyId, chainMask, chainMaskH,
                           pktCount, power, channel, channel2, iChMask, cbState, (uint)phy165Mode, rate, rateBw, nss, LDPC, STBC,
                           msecDelaybeforePktSend, iChMaskVsg, chainOffset, rxFilename);
                        // Logs one row per step with the frequencies, rate settings, mask, power,
                        // PER, bad and total packet counts, and RSSI.
                        QTALogMgr.Log(string.Format("{0:0}\t{1:0}\t{2:0}\t{3:0}\t{4:0}\t{5:0}\t{6:0.00}\t{7:0.00}\t{8:0}/{9:0}\t\t{10:0}\t",
                            chanId2FreqMhz((int)channel), chanId2FreqMhz((int)channel2), (uint)rate, (uint)rateBw, (uint)nss, iChMask,
                            power, pktReport.PacketErrorRatio, pktReport.NumberOfBadPkts, pktReport.NumberOfXmitPkts, pktReport.rssi));

                        // The PER, RSSI and power entries added here feed the output arrays and
                        // the pass-power searches after the loop.
                        perList.Add(pktReport.PacketErrorRatio);
                        rssiList.Add(pktReport.rssi);
                        powerList.Add(power);
                        // The report's evm and pilotevm fields are also collected per step, in the
                        // same order as the steps.
                        cKvalue.Add(pktReport.evm0);
                        nv11.Add(pktReport.evm1);
                        nv12.Add(pktReport.evm2);
                        nv22.Add(pktReport.evm3);
                        n11_val.Add(pktReport.evm4);
                        n11_phaseerr.Add(pktReport.evm5);
                        n11_scale.Add(pktReport.evm6);
                        n21_val.Add(pktReport.evm7);
                        n21_phase_err.Add(pktReport.pilotevm0);
                        n21_scale.Add(pktReport.pilotevm1);
                        n31_val.Add(pktReport.pilotevm2);
                        n31_phaseerr.Add(pktReport.pilotevm3);
                        n31_scale.Add(pktReport.pilotevm4);
                        n41_val.Add(pktReport.pilotevm5);
                        n41_phaseerr.Add(pktReport.pilotevm6);
                        n41_scale.Add(pktReport.pilotevm7);

                        // The step's sign picks the exit test: a falling sweep stops once power is
                        // at or below stopPower, and a rising one once it is at or above. A zero
                        // step takes the rising branch, which is allowed only when start equals
                        // stop, so it ends after one point.
                        if (Math.Sign(stepSize) < 0)
                        {
                            if (power <= stopPower) break;
                        }
                        else if (power >= stopPower) break;
                    }
                    // Fillup the following measurement results
                    allPerPowers = powerList.ToArray();
                    allMeasuredPERs = perList.ToArray();
                    allMeasuredRssi = rssiList.ToArray();
                    // A delta is computed for each sweep point, aligned by index with the powers
                    // and RSSI values.
                    allRssiPowerDelta = new int[allPerPowers.Length];
                    if (allPerPowers.Length == allMeasuredRssi.Length)
                    {
                        for (int i = 0; i < allPerPowers.Length; i++)
                        {
                            // The cast truncates the power toward zero; for example, RSSI -62 at
                            // power -60.5 gives -62 - (-60) = -2.
                            allRssiPowerDelta[i] = allMeasuredRssi[i] - (int)(allPerPowers[i]);
                        }
                    }
                    else
                    {
                        // On a length mismatch, the deltas stay at zero and only an error is
                        // logged; the test still continues and can return true.
                        LogError(string.Format("Size of allPerPowers={0:0} and allMeasuredRssi={1:0} is not the same !", allPerPowers.Length, allMeasuredRssi.Length));
                    }
                    // Find minPassPower
                    minPassPerPower = findMinPerPowerThatPassed(powerList, perList, perLimit);
                    // Find maxPassPower
                    maxPassPerPower = findMaxPerPowerThatPassed(powerList, perList, perLimit);


                    int[] cIInt = cKvalue.ToArray();
                    int[] cQInt = nv11.ToArray();
                    int[] eVMsquared = nv12.ToArray();
                    int[] pilotevm0 = nv22.ToArray();
                    int[] pilotevmmean = n11_val.ToArray();
                    int[] phaseErrOnPilot = n11_phaseerr.ToArray();

                    int[] lowIqImb = n11_scale.ToArray();
                    int[] mohsinD = n21_val.ToArray();
                    int[] mohsinN = n21_phase_err.ToArray();

                    int[] ltfD = n21_scale.ToArray();
                    int[] ltfN = n31_val.ToArray();
                    int[] ltfPhaseErr = n31_phaseerr.ToArray();

                    int[] ltfFOEOfst = n31_scale.ToArray();
                    int[] snrOnLtf = n41_val.ToArray();
                    int[] residue = n41_phaseerr.ToArray();

                    int[] freqOffsetInRxPSD = n41_scale.ToArray();

                    return (true);
                }
            }
            catch (Exception e)
            {
                // Outputs reassigned before the exception keep their new values; the others keep
                // their sentinels.
                LogError("WlanPerSweepTest_OfdmaDl() failed: " + e.Message);
                return (false);
            }
        }

        /// <summary>
        /// Switches the shared Phone instance to the named resource and reports the outcome as a
        /// bool rather than throwing.
        /// </summary>
        private bool ActivateDut(string dutIdStr)
        {
            try
            {
                Phone phone = Phone.PhoneInstance;
                // The identifier is upper-cased before activation. A null identifier throws here,
                // and that is also caught and turned into false.
                dutIdStr = dutIdStr.ToUpper();
                // A false result from activation is converted into an exception, so it shares the
                // single catch that logs the error and returns false.
                if (!(phone.activateResource(dutIdStr)))
                    throw new PhoneException("Could not activate resource : %s " + dutIdStr);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Test failed:" + e.Message);
                return false;
            }

            return true;
        }

        [QTMParameter("attenuation", "", " ", " ", "dB", "Attenuation")]
        [QTMTest]
        public void SetAttenuation(string attResourceId, int attenuation)
        {
            // Stores the handle in the attInterface field, so the most recent call determines
            // which attenuator the field refers to. The as-cast yields null if the instrument is
            // missing or of a different type.
            attInterface = ResourceManager.GetAnInstrument(attResourceId, this) as
                                RALNOZA.TILib.AgilentAttenuatorSwitchDriver.IAgilentAttenuatorSwitchDriver;
            if (attInterface == null)
                throw new WLANCustomException("SetAttenuation failed. Could not get attenuator handle; Null .");
            // The value is split by decimal digit: the ones go to location 1 and the tens to
            // location 2. For example, 37 dB sets 7 and 3; integer division truncates, so -37 sets
            // -7 and -3.
            attInterface.AttenuatorSetLevelDB(AttenuatorLocation.AttenuatorLocation1, attenuation % 10);
            attInterface.AttenuatorSetLevelDB(AttenuatorLocation.AttenuatorLocation2, attenuation / 10);

        }



        [QTMParameter("pwrMode", "TxPowerAuto", " ", " ", "", "Power Mode")]
      
        
        [QTMParameter("powerLevel", "10", " ", " ", "", "Tx power in dBm")]
        [QTMParameter("gain", "3", " ", " ", "", "Gain (RF gain for WCN) for open loop power control mode")]
        [QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz")]
        [QTMParameter("channelBonding", "none", " ", " ", "WLAN_Gen6_ChannelBondingState", "ChannelBondingState Enums")]
        [QTMParameter("digitalGain", "0", " ", " ", "", "Digital gain for WCN for open loop power control mode")]
        [QTMParameter("PAcfg", "0", " ", " ", "", "PA configuration")]
        [QTMParameter("payLoadSize", "1500", " ", " ", "", "payload size")]
        [QTMParameter("short11b_nGuard", "False", " ", " ", "", "True for 11b short preamble or 11n short guard")]
        [QTMParameter("ldpcRate", "False", " ", " ", "", "True if this is an 11n or 11ac LDPC rate")]
        [QTMParameter("stbcMode", "False", " ", " ", "", "True if this is a STBC mode")]
        [QTMParameter("aggregation", "1", " ", " ", "", "aggregation")]
        [QTMParameter("dpdMode", "Disabled", " ", " ", "", "DPD mode")]
        [QTMParameter("HC_Enable", "Disabled", " ", " ", "", "Enables Heavy Clipping for more than 2 streams")]
        [QTMParameter("ifs", "1", " ", " ", "", "interframe space, currently not in use")]
        [QTMParameter("dutyCycle", "10", " ", " ", "", "dutyCycle percentage, currently not in use")]
        [QTMParameter("nPattern", "4", " ", " ", "", "data frame data pattern enum. if >=6, data frame will be user defined in pattern with length of nPattern")]
        [QTMParameter("pattern", "0", " ", " ", "", "Used when nPattern >=6, user defined data pattern with length of nPattern, currently not in use")]
        [QTMParameter("nPacket", "0", " ", " ", "", "Number of Packets, 0 = continuous")]
        [QTMParameter("broadcastMode", "True", " ", " ", "", "Broadcast/unicast")]
        [QTMParameter("AIFSN", "0", " ", " ", "", "interframe spacing value")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]
        [QTMParameter("rxRate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter("rxChainMask", "3", " ", " ", "", "Rx ChainMask to turn on")]
        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [QTMParameter(ArgumentName = "PerAttenuation", Description = "Attenuation at which reported PER is measured", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanPerTest")]
        [QTMParameter(ArgumentName = "PER", Description = "PER at Per Power; must define Upper Limit", LowerLimit = "0", UpperLimit = "10", TestList = "WlanPerTest")]
        [QTMParameter(ArgumentName = "rssi", Description = "RSSI at Per Power;", LowerLimit = "-100", UpperLimit = "0", TestList = "WlanPerTest")]
        [QTMParameter("channel2", "0", " ", " ", "", "WLAN Channel or FreqMHz for secondary channel")]
        [QTMParameter("txRate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter("txMode", "ContTx99", " ", " ", "", "Tx Mode")]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx ChainMask to turn on")]
        [QTMTest]
        [QTMParameter("dutIpAddress", "127.0.0.1", " ", " ", "", "BFer and BFee Dut IP address")]
        [QTMParameter("attConfigName", "", " ", " ", "", "Attenuator config file", DisplayHint = DisplayHints.FILE)]
        [QTMParameter("attResourceId", "Attenuator1,Attenuator2,Attenuator3,Attenuator4", " ", " ", "", "Attenuator Resource ID")]
        [QTMParameter("attenuation", "0", " ", " ", "dB", "PER search Start Attenuation")]
        [QTMParameter("bfMode", "0", " ", " ", "", "Beam Forming Type")]
        [QTMParameter("bfDuration", "0", " ", " ", "", "Beam Forming Duration")]
        [QTMParameter("bfGroup", "1", " ", " ", "", "grouped subcarriers")]
        [QTMParameter("bfCodebook", "0", " ", " ", "", "Code Book")]
        public bool WlanPerD2DTest(string[] dutIpAddress,
           // Attenuator COnfig -> for D2D Attenuation tests
        string attConfigName,
        string[] attResourceId, 
        int attenuation, // Attenuation level

           // BF Mode  
        BF_Mode bfMode,
        BF_Duration bfDuration,
        BF_GROUP bfGroup,
        BF_CODEBOOK bfCodebook,

           // Remaining TxTest Params
        uint channel, //WLAN Channel
        uint channel2,
        Phone.WLAN_DataRate txRate,
        Phone.WLAN_Gen6_ChannelBondingState channelBonding,
        TxPowerMode pwrMode, // power mode
        Phone.WLAN_TX_Mode txMode,
        Phone.WLAN_CHAIN_MASK txChainMask,
        double powerLevel,
        uint gain,
        int digitalGain,
        uint PAcfg,
        uint payLoadSize,
        bool short11b_nGuard,
        bool ldpcRate, bool stbcMode,
        uint aggregation,
        DPDSetting dpdMode,
        HCSetting HC_Enable,
        int ifs,
        uint dutyCycle,
        TxDataPattern nPattern, // data symbol filled in with fixed pattern
        byte[] pattern, // specify fixed pattern; valid for nPattern > value_numbers[nPattern-1]=6
        uint nPacket, bool broadcastMode, uint AIFSN,
        int msecDelaybeforePktSend,
        WLAN_RATE rxRate,
        Phone.WLAN_CHAIN_MASK rxChainMask,
        Phone.WLAN_Action rxFilterMode, // 0: promiscuous Mode; 1: filter Mode, -1: no change. target specific
        string[] rxMacAddress, // target specific
        out double[] PerAttenuation,
        out double[] PER,
        out int[] rssi)

        {
            // Address 0 is the transmitting DUT and each later address is a receiver. Three
            // addresses give two receivers, with results stored at receiver index 0 and 1.
            int nBf = dutIpAddress.Length - 1;
            PER = new double[nBf];
            PerAttenuation = new double[nBf];
            rssi = new int[nBf];
            
            // The adjacent frequency is derived from the bonding state, as in the sweep test,
            // before any attenuator or DUT setup.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(channelBonding);
            int mm;
            
            // Each receiver's PER and attenuation are pre-filled with -999 and RSSI with 0, so a
            // failed run reports these values.
            for (mm = 0; mm < nBf; mm++)
            {
                PER[mm] = -999;
                PerAttenuation[mm] = -999;
                rssi[mm] = 0;
            }
            errorMessage = "";
            // A single address (a transmitter with no receiver) gives zero receivers and fails
            // here before any instrument is touched.
            if (nBf < 1)
            {
                LogError("WlanPerD2DTest() failed: Number of BFee must be equal or greater than 1");
                return false;
            }
            double tempTxPower = powerLevel; //AGC/Open-Loop Power
            
            try
            {

                // setting Attenuation for the D2D Attenuation measurements
                ResourceManager.ConfigFileName = attConfigName;
                
                // The same attenuation is applied to every listed attenuator resource.
                for (int j = 0; j < attResourceId.Length; j++)
                {
                    SetAttenuation(attResourceId[j], attenuation);
                }

                //setting up rx
                for (int i = 0; i < nBf; i++)
                {
                    // Receivers are configured before the transmitter, so their counters are reset
                    // before any packets are sent. The receiver at address index 1+i uses
                    // rxMacAddress[i], so rxMacAddress needs one entry per receiver.
                    if (!ActivateDut(dutIpAddress[1 + i]))
                        throw new WLANCustomException("Could not activate resource : " + dutIpAddress[1 + i]);
                    WlanTestSharedInfo.Dut.SetUpRate((uint)rxRate);
                    WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode, rxMacAddress[i]);
                    // The channel, bonding, receive mask and beamforming group and codebook are
                    // applied together with the packet-count reset.
                    WlanTestSharedInfo.Dut.ResetRxPacketCountsBF(channel, channelBonding, (int)rxChainMask, bfMode, bfGroup, bfCodebook);

                }
                
                // setting up tx
                if (!ActivateDut(dutIpAddress[0]))
                    throw new WLANCustomException("Could not activate resource : " + dutIpAddress[0]);
                // The transmitter is configured last, with the beamforming mode and duration. Its
                // achieved power comes back in tempTxPower.
                WlanTestSharedInfo.Dut.SetUpTxDetailBF(channel, channel2, 
                                                channelBonding, txRate, pwrMode, txMode, txChainMask, 
                                                powerLevel, gain, digitalGain, PAcfg, payLoadSize,
                                                short11b_nGuard, ldpcRate, stbcMode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle,
                                                nPattern, pattern, broadcastMode, nPacket, AIFSN, out tempTxPower, bfMode, bfDuration);

                // A fixed 500 ms wait is the only delay between starting transmission and reading
                // the receiver reports.
                System.Threading.Thread.Sleep(500);
                for (int i = 0; i < nBf; i++)
                {
                    // Each receiver is activated again because the shared DUT was last switched to
                    // the transmitter.
                    if (!ActivateDut(dutIpAddress[1 + i]))
                        throw new WLANCustomException("Could not activate resource : " + dutIpAddress[1 + i]);
                    double rssiD;
                    uint Signaldetected, FcsCorrect;
                    WlanTestSharedInfo.Dut.GetRxReportBF((int)rxChainMask, out Signaldetected, out FcsCorrect, out rssiD);
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                    // value; for example, -62.5 becomes -62.
                    rssi[i] = Convert.ToInt32(rssiD);
                    // PER counts packets not detected out of nPacket; the long cast keeps the
                    // difference signed. For example, 1000 sent and 950 detected gives 5%.
                    PER[i] = ((long)nPacket - Signaldetected) * 100.0 / nPacket;
                    // Every receiver records the same attenuation, the one applied to all
                    // attenuators before the test.
                    PerAttenuation[i] = attenuation;
                }
               
            }
            catch (Exception e)
            {
                // Any failure in attenuator, DUT or report handling ends here. Receivers not yet
                // read keep their -999 and 0 values.
                LogError("WlanPerD2DTest() failed: " + e.Message);
                return (false);
            }
            return (true);
        }
    }
}
