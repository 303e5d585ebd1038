/*
 * Each public method here is a test step, described by its QTMTest and QTMParameter attributes,
 * that forwards its arguments to the shared dut field and returns true only if that call returns
 * without throwing. Any exception is logged through QTALogMgr.Error and turned into a false
 * return. WlanCombinedCal sets the phy id before running the combined calibration, and it
 * preallocates every output array first. The three TPCPremeasurement steps pass their arguments
 * straight through. SetUpDutTxDetails2 and SetUpRx2 both build a packed chain value from two
 * masks, then configure transmit or receive on the same dut.
 */
using System;
using System.Linq;
using RALNOZA.CTE.WlanDutControl;
using QC.QMSL;
using System.IO;
using System.Threading;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TestResource;
using RALNOZA.TILib.LibraryManager;
using System.Text.RegularExpressions;
using RALNOZA.QTMDotNetKernelInterface;
using QMSLPhone = QC.QMSLPhone.Phone;
using System.Net.Sockets;

namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {

        /// <summary>
        /// The NumberOfElements values on these attributes (32, 112 and 16) match the array sizes
        /// that the method body allocates for the outputs. Keep the attribute counts and the
        /// allocations in step whenever either one changes.
        /// </summary>
        [QTMParameter("cbGroup", "0", " ", " ", "", "Combined group")]
        [QTMTest]
        [QTMParameter("havePreResult", "0", " ", " ", "", "Have pre result")]
        [QTMParameter(
            ArgumentName = "preResultMagTx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "preResultMagTx",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "preResultMagRx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "preResultMagRx",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "preResultPhaseTx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "preResultPhaseTx",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "preResultPhaseRx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "preResultPhaseRx",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]


        [QTMParameter(
            ArgumentName = "clOffset",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "clOffset",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "clCorr_R",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "clCorr_R",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "clCorr_I",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "clCorr_I",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "txCorr_R",
            DefaultValue = "0",
            NumberOfElements = 112,
            Description = "txCorr_R",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "txCorr_I",
            DefaultValue = "0",
            NumberOfElements = 112,
            Description = "txCorr_I",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "rxCorr_R",
            DefaultValue = "0",
            NumberOfElements = 112,
            Description = "txCorr_R",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "rxCorr_I",
            DefaultValue = "0",
            NumberOfElements = 112,
            Description = "rxCorr_I",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]

        [QTMParameter(
            ArgumentName = "oclCorr_R",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "oclCorr_R",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]

        [QTMParameter(
            ArgumentName = "oclCorr_I",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "oclCorr_I",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]

        [QTMParameter(
            ArgumentName = "otxCorr_R",
            DefaultValue = "0",
            NumberOfElements = 112,
            Description = "otxCorr_R",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]

        [QTMParameter(
            ArgumentName = "otxCorr_I",
            DefaultValue = "0",
            NumberOfElements = 112,
            Description = "otxCorr_I",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]


        [QTMParameter(
            ArgumentName = "orxCorr_R",
            DefaultValue = "0",
            NumberOfElements = 112,
            Description = "otxCorr_R",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]

        [QTMParameter(
            ArgumentName = "orxCorr_I",
            DefaultValue = "0",
            NumberOfElements = 112,
            Description = "orxCorr_I",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]


        [QTMParameter(
            ArgumentName = "otxGainIdx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "otxGainIdx",
            IOType = ParameterIOType.Output)]

        [QTMParameter(
            ArgumentName = "otxDacGain",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "otxDacGain",
            IOType = ParameterIOType.Output)]


        [QTMParameter(
            ArgumentName = "orxGainIdx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "orxGainIdx",
            IOType = ParameterIOType.Output)]


        [QTMParameter(
            ArgumentName = "opreResultMagTx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "opreResultMagTx",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]


        [QTMParameter(
            ArgumentName = "opreResultMagRx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "opreResultMagRx",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]

        [QTMParameter(
            ArgumentName = "opreResultPhaseTx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "opreResultPhaseTx",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]

        [QTMParameter(
            ArgumentName = "opreResultPhaseRx",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "opreResultPhaseRx",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Output)]



        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("calMode", "0", " ", " ", "", "cal mode")]
        [QTMParameter("bandCode", "5", " ", " ", "", "Band")]
        [QTMParameter("freq", "5180", " ", " ", "", "Frequency")]
        [QTMParameter("dynBw", "0", " ", " ", "", "dynamic bandwidth")]
        [QTMParameter("nPlaybackTone", "0", " ", " ", "", "Number of playback tones")]
        [QTMParameter("lenPlaybackTone", "0", " ", " ", "", "Length of palyback")]
        [QTMParameter("playbackToneIdx", "0", " ", " ", "", "Playback tone index")]
        [QTMParameter("playbackToneLen", "0", " ", " ", "", "Playback tone length")]
        [QTMParameter(
            ArgumentName = "playbackTones",
            DefaultValue = "0",
            NumberOfElements = 32,
            Description = "Playback tone",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]


        [QTMParameter(
            ArgumentName = "calToneList",
            DefaultValue = "0",
            NumberOfElements = 16,
            Description = "calToneList",
            LowerLimit = "",
            UpperLimit = "",
            IOType = ParameterIOType.Input)]
        [QTMParameter("initCal", "0", " ", " ", "", "Init Cal")]
        [QTMParameter("iteration", "0", " ", " ", "", "Iteration")]
        [QTMParameter("clLoc", "0", " ", " ", "", "Cl location")]
        [QTMParameter("isRunCalTx", "0", " ", " ", "", "Cal Tx")]
        [QTMParameter("chain", "0", " ", " ", "", "chainmask")]
        [QTMParameter("combine", "0", " ", " ", "", "Combine")]
        [QTMParameter("homeChan", "0", " ", " ", "", "Home Channel")]
        [QTMParameter("synth", "0", " ", " ", "", "synth")]
        [QTMParameter("verbose", "0", " ", " ", "", "verbose")]
        [QTMParameter("maxOffset", "0", " ", " ", "", "Max offset")]
        [QTMParameter("dbs", "0", " ", " ", "", "dbs")]
        [QTMParameter("iqIter", "0", " ", " ", "", "IQiteration")]
        [QTMParameter("clIter", "0", " ", " ", "", "Cl iteration")]
        [QTMParameter("numGains", "0", " ", " ", "", "Number of Tx gain")]
        [QTMParameter("dbStep", "0", " ", " ", "", "db step")]
        public bool WlanCombinedCal(
            PhyID phyId,
            uint cbGroup,
            BAND_CODE bandCode,
            uint freq,
            uint dynBw,
            uint chain,// Tx Channel
            uint nPlaybackTone,// No. calibration sample set
            uint lenPlaybackTone,// Calibration sample set length
            uint playbackToneIdx,
            uint playbackToneLen,
            byte[] playbackTones,// Packet format (used for the offline cal)
            ushort[] calToneList,// Unused(!) OBW
            uint initCal,
            uint iteration,
            uint clLoc,
            uint isRunCalTx,
            uint combine,
            uint homeChan,
            uint synth,
            uint verbose,
            uint maxOffset,
            uint dbs,
            uint iqIter,
            uint clIter,
            uint numGains,
            uint dbStep,
            uint calMode,// Unused for combined freq calibration regular cal mode = 0
            uint havePreResult,
            uint[] preResultMagTx,
            uint[] preResultMagRx,
            uint[] preResultPhaseTx,
            uint[] preResultPhaseRx,
            uint[] clOffset,
            short[] clCorr_R,
            short[] clCorr_I,
            short[] txCorr_R,
            short[] txCorr_I,
            short[] rxCorr_R,
            short[] rxCorr_I,
            out short[] oclCorr_R,
            out short[] oclCorr_I,
            out short[] otxCorr_R,
            out short[] otxCorr_I,
            out short[] orxCorr_R,
            out short[] orxCorr_I,
            out uint[] otxGainIdx,
            out uint[] otxDacGain,
            out uint[] orxGainIdx,
            out uint[] opreResultMagTx,
            out uint[] opreResultMagRx,
            out uint[] opreResultPhaseTx,
            out uint[] opreResultPhaseRx
            )
        {
            // The out arrays are allocated before anything can fail, because C# requires every out
            // parameter to be assigned before any return. This includes the early false returns
            // below, so the caller always gets zero-filled arrays of the declared sizes rather
            // than unassigned outputs.
            oclCorr_R = new short[32];
            oclCorr_I = new short[32];

            // The tx and rx correction outputs hold 112 entries each, while the cl correction,
            // gain and pre-result outputs hold 32. These sizes mirror the NumberOfElements of the
            // matching Output attributes.
            otxCorr_R = new short[112];
            otxCorr_I = new short[112];

            orxCorr_R = new short[112];
            orxCorr_I = new short[112];

            // The gain index and DAC gain outputs are plain uint arrays. They are only filled in
            // by CombinedCal's out arguments, which replace the whole array rather than writing
            // into these allocations.
            otxGainIdx = new uint[32];
            otxDacGain = new uint[32];
            orxGainIdx = new uint[32];


            // The pre-result outputs have the same layout as the preResult inputs, 32 entries
            // each. The caller can pass them back in on a later run together with havePreResult.
            opreResultMagTx = new uint[32];
            opreResultMagRx = new uint[32];
            opreResultPhaseTx = new uint[32];
            opreResultPhaseRx = new uint[32];


            // Setting the phy id is a separate step that can fail on its own. When it fails, the
            // calibration is never attempted and the outputs stay as the zero arrays allocated
            // above.
            try
            {
                // phyId is applied to dut here and is also passed as the first argument to
                // CombinedCal. Both uses take the same value, so the calibration runs on the phy
                // that was just selected.
                dut.SetPhyId(phyId);
            }
            catch (Exception e)
            {
                // The message prefix tells a phy selection failure apart from a calibration
                // failure in the log, since both return the same false.
                QTALogMgr.Error("Set phyId failed: " + e.Message);
                return false;
            }


            //Calling the CombinedCal
            try
            {
                // Every input is forwarded unchanged and in its declared order, and the outputs
                // are passed as out so the callee writes straight into this method's out
                // locations. If this call throws, each output keeps whatever was last written to
                // it: the zero arrays from above, unless the callee had already replaced that one.
                dut.CombinedCal(phyId, cbGroup, bandCode,
             freq,
             dynBw,
             chain,// Tx Channel
             nPlaybackTone,// No. calibration sample set
             lenPlaybackTone,// Calibration sample set length
             playbackToneIdx,
                                playbackToneLen,
                                playbackTones,// Packet format (used for the offline cal)
                                calToneList,// Unused(!) OBW
                                initCal,
                                iteration,
                                clLoc,
                                isRunCalTx,
                                combine,
                                homeChan,
                                synth,
                                verbose,
                                maxOffset,
                                dbs,
                                iqIter,
                                clIter,
                                numGains,
                                dbStep,
                                calMode,// Unused for combined freq calibration regular cal mode = 0
                                havePreResult,
                     preResultMagTx,
                     preResultMagRx,
                     preResultPhaseTx,
                     preResultPhaseRx,
                     clOffset,
                           clCorr_R,
                         clCorr_I,
                         txCorr_R,
                         txCorr_I,
                         rxCorr_R,
                         rxCorr_I,
                                out oclCorr_R,
                                out oclCorr_I,
                                out otxCorr_R,
                                out otxCorr_I,
                                out orxCorr_R,
                                out orxCorr_I,
                                out otxGainIdx,
                                out otxDacGain,
                                out orxGainIdx,
                                out opreResultMagTx,
                                out opreResultMagRx,
                                out opreResultPhaseTx,
                                out opreResultPhaseRx);
            }
            catch (Exception e)
            {
                // Only the exception message is logged; the stack trace and exception type are
                // dropped. The step then reports failure with false.
                QTALogMgr.Error("CombinedCal failed: " + e.Message);
                return false;
            }

            // True means both the phy selection and the calibration returned without an exception.
            // The calibration data reaches the caller only through the out arrays.
            return true;
        }


        /// <summary>
        /// The default is a loopback address with a port, given as one "host:port" string. It is
        /// handed to EnableTpcPreMeasure as is, with no parsing or validation here.
        /// </summary>
        [QTMParameter("ipPort", "127.0.0.1:2389", " ", " ", "", "IP Address with Port Number for Sever")]
        [QTMTest]
        public bool TPCPremeasurementEnable(string ipPort)
        {
            // Any exception from the enable call, including one caused by a malformed ipPort, is
            // caught and becomes a false return.
            try
            {
                // Whether this call opens a connection, and what state it leaves, depends on dut.
                // This step only reports whether the call threw.
                dut.EnableTpcPreMeasure(ipPort);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("EnableTpcPreMeasure() failed: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This takes no parameters and is the counterpart of TPCPremeasurementEnable. It follows
        /// the same pattern: one forwarded call, with any exception logged and returned as false.
        /// </summary>
        [QTMTest]
        public bool TPCPremeasurementDisable()
        {
            try
            {
                dut.DisableTpcPreMeasure();
            }
            catch (Exception e)
            {
                QTALogMgr.Error("DisableTpcPreMeasure() failed: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// qPort, freq and chainMask are passed to CallRfSwitch unchanged, in that order. Note that
        /// the QTMParameter attributes list them in a different order from the method signature.
        /// </summary>
        [QTMTest]
        [QTMParameter("chainMask", "1", " ", " ", "", "Chain Mask")]
        [QTMParameter("qPort", "1", " ", " ", "", "Qcmbr Port")]
        [QTMParameter("freq", "5180", " ", " ", "", "Center frequency")]
        public bool TPCPremeasurementInsert(int qPort, uint freq, uint chainMask)
        {
            try
            {
                dut.CallRfSwitch(qPort, freq, chainMask);
            }
            catch (Exception e)
            {
                // The logged name is this wrapper's own name, not CallRfSwitch, so a search of the
                // log by step name finds it.
                QTALogMgr.Error("TPCPremeasurementInsert() failed: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only parameters that have a QTMParameter attribute carry test-plan defaults, such as a
        /// power level of 10 and a 500 ms settling delay. The out txPower has no attribute.
        /// </summary>
        [QTMParameter("powerLevel", "10", " ", " ", "", "Tx power in dBm")]
        [QTMParameter("nPacket", "0", " ", " ", "", "Number of Packets, 0 = continuous")]
        [QTMParameter("AIFSN", "0", " ", " ", "", "interframe spacing value")]
        [QTMParameter("dutTxSettlingDelayMs", "500", " ", " ", "ms", "Delay in ms after set power for DUT for tx settling time")]
        [QTMParameter("scramblerDisable", "False", " ", " ", "", "Enable/Disable Scrambler")]
        [QTMParameter("ackRequest", "False", " ", " ", "", "Request ACK from RX")]
        [QTMParameter("guardInterval", "LTF_Mode0_GI_800", " ", " ", "", "Guard Interval")]
        [QTMParameter("ppduType", "0", " ", " ", "PPDU_TYPE", "The WLAN signal PLCP Protocol Data Unit (PPDU) type", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("dualCarrierModulation", "false", " ", " ", "state", "The WLAN signal dual sub-carrier modulation status flag", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("phy165Mode", "0", " ", " ", "PHY Mode for 165MHz", "Applicable to 165MHz BW only", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("broadcastMode", "True", " ", " ", "", "Broadcast/unicast")]

        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("channel", "5180", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [QTMParameter("rate", "RATE_6Mbps", " ", " ", "", "Data Rate")]
        [QTMParameter("rateBw", "RateBW_CCK", " ", " ", "", "Data rate bandwidth")]
        [QTMParameter("nss", "1", " ", " ", "", "Number of Spatial Stream")]
        [QTMParameter("pwrMode", "TxPowerAuto", " ", " ", "", "Power Mode")]
        [QTMParameter("txMode", "ContTx99", " ", " ", "", "Tx Mode")]
        [QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]
        [QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]
        [QTMTest]
        [QTMParameter("gain", "3", " ", " ", "", "Gain (RF gain for WCN) for open loop power control mode")]
        [QTMParameter("digitalGain", "0", " ", " ", "", "Digital gain for WCN for open loop power control mode")]
        [QTMParameter("PAcfg", "0", " ", " ", "", "PA configuration")]
        [QTMParameter("payLoadSize", "1500", " ", " ", "", "payload size")]
        [QTMParameter("ldpcRate", "False", " ", " ", "", "True if this is an 11n or 11ac LDPC rate")]
        [QTMParameter("stbcMode", "False", " ", " ", "", "True if this is a STBC mode")]
        [QTMParameter("aggregation", "1", " ", " ", "", "aggregation")]
        [QTMParameter("dpdMode", "Disabled", " ", " ", "", "DPD mode")]
        [QTMParameter("HC_Enable", "Disabled", " ", " ", "", "Enables Heavy Clipping for more than 2 streams")]
        [QTMParameter("ifs", "1", " ", " ", "", "interframe space, currently not in use")]
        [QTMParameter("dutyCycle", "10", " ", " ", "", "0 ~ 100%, dutyCycle percentage")]
        [QTMParameter("nPattern", "4", " ", " ", "", "data frame data pattern enum. if >=6, data frame will be user defined in pattern with length of nPattern")]
        [QTMParameter("pattern", "0", " ", " ", "", "Used when nPattern >=6, user defined data pattern with length of nPattern, currently not in use")]
        public bool SetUpDutTxDetails2(
            QMSLPhone.WLAN_UniversalPhyID phyId,
            double channel,
            double channel2,
            QMSLPhone.WLAN_Gen6_ChannelBondingState cbState,
            QMSLPhone.WLAN_UniversalDataRate rate,
            QMSLPhone.WLAN_UniversalRateBW rateBw,
            QMSLPhone.WLAN_UniversalNSS nss,
            TxPowerMode pwrMode,
            QMSLPhone.WLAN_TX_Mode txMode,
            QMSLPhone.WLAN_CHAIN_MASK2 chainMask,
            QMSLPhone.WLAN_CHAIN_MASK2 chainMaskH,
            double powerLevel,
            uint gain,
            int digitalGain,
            uint PAcfg,
            uint payLoadSize,
            bool ldpcRate,
            bool stbcMode,
            uint aggregation,
            DPDSetting dpdMode,
            HCSetting HC_Enable,
            int ifs,
            uint dutyCycle,
            TxDataPattern nPattern,
            byte[] pattern,
            uint nPacket,
            bool broadcastMode,
            uint AIFSN,
            int dutTxSettlingDelayMs,
            bool scramblerDisable,
            bool ackRequest,
            QMSLPhone.WLAN_UniversalGuardInterval guardInterval,
            PPDU_TYPE ppduType,
            bool dualCarrierModulation,
            PHY165Mode phy165Mode,
            out double[] txPower
            )
        {
            // The version value 2 is fixed and goes first in the SetUpTxDetail2 call. Callers
            // cannot change it.
            uint version = 2;

            // chainMask fills the low four bits and chainMaskH is shifted into the next four. For
            // example, masks that cast to 3 and 1 give 3 | (1 << 4) = 19 (0x13). The two masks
            // stay separate only while chainMask fits in four bits; higher bits would merge with
            // chainMaskH.
            uint chain = (uint)chainMask |
                                    ((uint)(chainMaskH) << 4);

            // txPower is given a one-element array that holds the requested power. This is the
            // value the caller sees if the method returns before SetUpTxDetail2 assigns its own
            // out txPower.
            txPower = new double[1];
            txPower[0] = powerLevel;

            try
            {
                // The enum values are logged as their integer values, not their names. This debug
                // line is written before any validation, so it also appears for calls that are
                // later rejected.
                QTALogMgr.Debug("freq: " + channel.ToString() + " freq2: " + channel2.ToString() + " Rate: " + ((int)rate).ToString() + " ChainMask: " + ((int)chainMask).ToString());

                // Which gain fields get logged depends on pwrMode. ForcedDesiredGain and
                // TxPowerAuto log gain, digitalGain and PAcfg; ForcedGLUTIndex logs only gain.
                // Every other mode logs the target powerLevel instead.
                if ((pwrMode == TxPowerMode.ForcedDesiredGain) || (pwrMode == TxPowerMode.TxPowerAuto))
                    QTALogMgr.Debug("gain: " + gain.ToString() + " digitalGain: " + digitalGain.ToString() + " PAcfg: " + PAcfg.ToString());
                else if (pwrMode == TxPowerMode.ForcedGLUTIndex)
                    QTALogMgr.Debug("gain: " + gain.ToString());
                else
                    QTALogMgr.Debug("powerLevel: " + powerLevel.ToString());

                // dutyCycle is unsigned, so only values above 100 are rejected; for example, 101
                // throws and 100 passes. The thrown PhoneException is caught by the catch below,
                // so a rejection logs two error lines and returns false without configuring the
                // DUT.
                if (dutyCycle < 0 || dutyCycle > 100)
                {
                    QTALogMgr.Error("dutyCycle parameter should be set within 0 to 100 precent");
                    throw new QC.QMSLPhone.PhoneException("dutyCycle parameter should be set within 0 to 100 precent");
                }

                // phyId, phy165Mode and ppduType are cast to uint, and phy165Mode is passed right
                // after cbState rather than at the end. The packed chain value replaces the two
                // masks, and dutTxSettlingDelayMs is not passed at all. On success, the out
                // txPower replaces the array preset above.
                dut.SetUpTxDetail2(version, (uint)phyId, channel, channel2, cbState, (uint)phy165Mode, rate, rateBw, nss, pwrMode, txMode, chain,
                    powerLevel, gain, digitalGain, PAcfg, payLoadSize, ldpcRate, stbcMode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, nPacket,
                    broadcastMode, AIFSN, scramblerDisable, ackRequest, guardInterval, (uint)ppduType, dualCarrierModulation, out txPower);

                // The delay is logged before sleeping, so the gap between this line and the next
                // log entry shows how long the wait took.
                QTALogMgr.Debug("Waiting for dutTxSettlingDelayMs = " + dutTxSettlingDelayMs + "ms");
                // The sleep runs only after SetUpTxDetail2 succeeds, and it blocks the calling
                // thread for the whole delay. In Thread.Sleep, -1 waits forever and other negative
                // values throw ArgumentOutOfRangeException, which the catch below turns into
                // false.
                Thread.Sleep(dutTxSettlingDelayMs);
            }
            catch (Exception e)
            {
                // This catch covers the duty cycle check, the setup call and the sleep, so all
                // three fail the same way.
                QTALogMgr.Error("SetUpDutTxDetails2() failed: " + e.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// rxMacAddress names PromiscuousMode as its parent. In the test plan the address therefore
        /// sits under that setting, whose description gives 0 as promiscuous and 1 as filter mode.
        /// </summary>
        [QTMParameter("phy165Mode", "0", " ", " ", "PHY Mode for 165MHz", "Applicable to 165MHz BW only", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter(
            ArgumentName = "rxMacAddress",
            Description = "RX MAC Filter Address",
            DefaultValue = "010000C0FFEE",
            ParentName = "PromiscuousMode")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter("nfcal", "False", " ", " ", "", "True to enable Noise Floor Cal")]
        [QTMParameter("DTIM", "False", " ", " ", "", "True to low power synth")]

        [QTMParameter("enANI", "False", " ", " ", "state", "Enable ANI", DisplayHint = DisplayHints.CHECK)]
        [QTMTest]

        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("channel", "5180", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [QTMParameter("rate", "RATE_6Mbps", " ", " ", "", "Data Rate")]
        [QTMParameter("rateBw", "RateBW_CCK", " ", " ", "", "Data rate bandwidth")]
        [QTMParameter("nss", "1", " ", " ", "", "Number of Spatial Stream")]
        [QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]
        [QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]

        [QTMParameter("PromiscuousMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]

        public bool SetUpRx2(
            QMSLPhone.WLAN_UniversalPhyID phyId,
            double channel,
            double channel2,
            QMSLPhone.WLAN_Gen6_ChannelBondingState cbState,
            QMSLPhone.WLAN_UniversalDataRate rate,
            QMSLPhone.WLAN_UniversalRateBW rateBw,
            QMSLPhone.WLAN_UniversalNSS nss,
            QMSLPhone.WLAN_CHAIN_MASK2 chainMask,
            QMSLPhone.WLAN_CHAIN_MASK2 chainMaskH,
            QMSLPhone.WLAN_Action PromiscuousMode,
            string rxMacAddress,
            AntennaSetting antenna,
            bool nfcal,
            bool DTIM,
            bool enANI,
            PHY165Mode phy165Mode
            )
        {
            // This is the same fixed version value as in the transmit setup. It is passed to
            // SetUpRate2 only.
            uint version = 2;
            // misc is always 0 here and is passed as the last argument to ResetRxPacketCounts2.
            int misc = 0;
            // Unlike SetUpDutTxDetails2, this step has no ppduType parameter. It uses the type's
            // default value, converted by the uint cast in the SetUpRate2 call.
            PPDU_TYPE ppduType = new PPDU_TYPE();
            // Dual carrier modulation is always off for receive setup. The chain value is packed
            // the same way as in SetUpDutTxDetails2, with chainMask in the low four bits and
            // chainMaskH shifted left by four.
            bool DcmPresent = false; uint chain = (uint)chainMask |
                                                       ((uint)(chainMaskH) << 4);
            // All five calls run in order inside one try. If one throws, the rest are skipped, but
            // the settings already applied stay on the DUT; the method does not undo them.
            try
            {
                // The antenna is selected first, before filtering, noise floor and rate setup, and
                // the packet count reset comes last.
                dut.SetUpAntenna(antenna);
                // The MAC address string goes to dut with the PromiscuousMode action, unchanged
                // and not checked here.
                dut.SetUpRxFilterMode(PromiscuousMode, rxMacAddress);
                // nfcal and DTIM are applied together in one call.
                dut.SetNFECAL(nfcal, DTIM);
                // The rate enums are cast to uint in the same order as the parameters: phy, rate,
                // rate bandwidth, then spatial streams. They are followed by the default ppdu
                // type, the DCM flag and enANI.
                dut.SetUpRate2(version, (uint)phyId, (uint)rate, (uint)rateBw, (uint)nss, (uint)ppduType, DcmPresent, enANI);
                // The double channels are truncated toward zero by the uint cast, so 5180.0
                // becomes 5180 and 5182.5 becomes 5182. chain is passed as int, and phy165Mode
                // again follows cbState, matching its position in the transmit setup.
                dut.ResetRxPacketCounts2((uint)channel, (uint)channel2, cbState, (uint)phy165Mode, (int)chain, misc);
            }
            catch (Exception e)
            {
                // As in the other steps, only the exception message is logged before the false
                // return.
                QTALogMgr.Error("SetupRx2() failed: " + e.Message);
                return false;
            }

            return true;
        }
    }
}
