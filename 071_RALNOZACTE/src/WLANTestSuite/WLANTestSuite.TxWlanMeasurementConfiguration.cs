/*
 * Configures and then starts a transmit WLAN measurement on an SCPI-capable tester, through the
 * suite's shared WLANTestBox. TxWlanMeasurementConfiguration turns the DUT-side settings into
 * per-channel SCPI arrays and checks each active channel's bandwidth. When any active stream uses
 * an OFDMA standard, it also fetches resource-unit data from a tone wizard query. It then sends
 * everything to the instrument in one configure call. TxWlanMeasurementInitiate must be called
 * afterwards to start the configured measurement. Both methods refresh the tester first, refuse to
 * run without SCPI, and turn every failure, thrown or detected, into a logged error and a false
 * return.
 */
using System;
using System.Numerics;
using System.Linq;
// add namespaces 
using System.Xml;                               // xml library
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using RALNOZA.TILib.WCNTester;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        //======================================================================================================================
        [QTMParameter("testSelect", "1", " ", " ", "test", "The selected test(s) to measure and return results", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("phyId", "0", " ", " ", "phyId", "The PHY identifier in a DUT", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("channel", "5180", " ", " ", "MHz", "The WLAN channel center frequency in MHz")]
        [QTMParameter("channel2", "0", " ", " ", "MHz", "The second 80+80 WLAN channel center frequency in Hz")]
        [QTMParameter("cbState", "0", " ", " ", "WLAN_Gen6_ChannelBondingState", "The Channel Bonding State/Primary Channel to indicate 20/40/80/160 MHz", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("rate", "10", " ", " ", "WLAN_UniversalDataRate", "The WLAN signal data rate", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("rateBw", "0", " ", " ", "WLAN_UniversalRateBW", "The SCPI 802.11 standard and channel bandwidth", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("nss", "1", " ", " ", "WLAN_UniversalNSS", "The WLAN signal number of spatial streams", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("chainMask", "1", " ", " ", "WLAN_CHAIN_MASK2", "The Tx ChainMask for Phy A0, A1, or B to turn on", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("chainMaskH", "0", " ", " ", "WLAN_CHAIN_MASK2", "The Tx ChainMask for Phy A0 to turn on for both A0 and A1", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("powerLevel", "10.0", " ", " ", "dBm", "The expected signal average power level from the DUT port in dBm")]
        [QTMParameter("ldpcRate", "0", " ", " ", "type", "The WLAN signal forward error correction type: false = BCC, true = LPDC", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("stbcMode", "0", " ", " ", "status", "The WLAN signal space time block coding status flag: OFF|ON", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("guardInterval", "2", " ", " ", "WLAN_UniversalGuardInterval", "The WLAN guard interval: long training field type + guard interval duration nSec", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("linkDirection", "1", " ", " ", "LINK_DIRECTION", "The WLAN signal link direction", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("ppduType", "0", " ", " ", "PPDU_TYPE", "The WLAN signal PLCP Protocol Data Unit (PPDU) type", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("dualCarrierModulation", "0", " ", " ", "state", "The WLAN signal dual sub-carrier modulation status flag", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("triggerLevelOffsetDbr", "-20.0", " ", " ", "dBr", "The offset of the vsaTriggerLevelDbm to the expected signal average power level from the DUT port in dBr")]
        [QTMParameter("numAverages", "3", " ", " ", "unitless", "The number of samples to average from the signal burst")]
        [QTMParameter("channelEstimationMethod", "1", " ", " ", "method", "The WLAN channel estimation method", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("cfoEstimationMethod", "1", " ", " ", "method", "The WLAN carrier frequency offset estimation method", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("channelEvmType", "1", " ", " ", "type", "The EVM and Power calculation type: per stream or per chain", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("txPowerClass11p", "0", " ", " ", "class", "The transmit power class for the 802.11P mask margins", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("maskLimitTableName", "", " ", " ", "name", "The name of the user defined mask limit table")]
        [QTMParameter("displayMode", "1", " ", " ", "mode", "The output parameters display mode: display all ports with data or display only active ports with data", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("errorQueue", "", " ", " ", "error", "The instrument error queue content: error numbers and error descriptions")]
        [QTMParameter("preFecPad", "AUTO", " ", " ", "state", "OFDMA pre-FEC padding factor property", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("ldpcExtraSymbol", "AUTO", " ", " ", "state", "OFDMA LDPC extra symbol segment property", DisplayHint = DisplayHints.CHECK)]
        [QTMParameter("packetExt", "0", " ", " ", "state", "OFDMA Packet Extension property")]
        [QTMParameter("dsssEvmMeasurementMethod", "Standard2016", " ", " ", " ", "DSSS EVM Measurement Method Enums")]
        [QTMTest("Configure the setup for a TX WLAN measurement; associated to the phyID, chainMask, and chainMaskH")]
        public bool TxWlanMeasurementConfiguration(DisplayPortResults displayMode, TxWlanMeasurement testSelect, Phone.WLAN_UniversalPhyID phyId, double channel, double channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw, Phone.WLAN_UniversalNSS nss, Phone.WLAN_CHAIN_MASK2 chainMask, Phone.WLAN_CHAIN_MASK2 chainMaskH, double powerLevel, bool ldpcRate, bool stbcMode, Phone.WLAN_UniversalGuardInterval guardInterval, LINK_DIRECTION linkDirection, PPDU_TYPE ppduType, bool dualCarrierModulation, double triggerLevelOffsetDbr, int numAverages, ChannelEstimationOption channelEstimationMethod, CfoEstimationOption cfoEstimationMethod, ChainOrStream channelEvmType, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, string maskLimitTableName, CTE.WlanDutControl.PreFecPad preFecPad, CTE.WlanDutControl.LDPCExtraSymbol ldpcExtraSymbol, int packetExt, DsssEvmMeasurementMethod dsssEvmMeasurementMethod, out string[] errorQueue)
        {
            // invalid SCPI things to trip
            const uint mimoOfdmaMidamble = 0;           // TM isn't using (and may not be compatible with OFDMA)
            const bool enableTxFreqTracking = false;    // defunct
            //
            errorQueue = new string[0];
            // ErrorMessage is reset at entry so that text from an earlier call does not carry over
            // into this run.
            ErrorMessage = " ";
            try
            {
                // The tester reference is fetched again on every call, so the null and SCPI checks
                // that follow always test the current instance.
                this.getWLANTestBox();
                if (this.WLANTestBox == null)
                {
                    LogError("TxWlanMeasurementConfiguration() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                else if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasurementConfiguration() failed: Test requires SCPI communications to run.\n");
                    return false;
                }
                // Convert parameters
                uint tmpDutTxPortMask;
                // These outputs of ConvertDutToScpiChannelWaveformParameters are the per-channel
                // SCPI columns; the rest of the method only reshapes or checks them before passing
                // them on.
                WLAN_STANDARD[] standard;
                double[] centerFreqMHz;
                uint[] channelIndex;
                int[] channelNumber, channelNumberSegment2;
                double[] chBandwidthHz;
                int[] channelMcs;
                bool[] guardIntervalLong;
                LINK_DIRECTION[] channelLinkDirection;
                PPDU_TYPE[] channelPpduType;
                FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection;
                bool[] channelStbcMode, channelDualCarrierMode;
                double[] channelPowerLevel, channelPowerLimit;
                //
                bool active = this.ConvertDutToScpiChannelWaveformParameters(phyId, channel, channel2, cbState, rate, rateBw, nss, chainMask, chainMaskH, mimoOfdmaMidamble, powerLevel, ldpcRate, stbcMode, guardInterval, linkDirection, ppduType, dualCarrierModulation, enableTxFreqTracking, out tmpDutTxPortMask, out standard, out centerFreqMHz, out channelIndex, out channelNumber, out channelNumberSegment2, out chBandwidthHz, out channelMcs, out guardIntervalLong, out channelLinkDirection, out channelPpduType, out channelForwardErrorCorrection, out channelStbcMode, out channelDualCarrierMode, out channelPowerLevel, out channelPowerLimit);
                // A false result from the conversion ends the method with false before any array
                // is read, so nothing is sent to the instrument.
                if(!active) { return false; }
                // OFDMA properties for every channel
                int[] preFecPads = new int[channelPowerLimit.Length];
                int[] ldpcExtraSymbols = new int[channelPowerLimit.Length];
                int[] packetExtensions = new int[channelPowerLimit.Length];
                // Pre-FEC padding, LDPC extra symbol and packet extension are single settings
                // copied into every slot, one per entry of channelPowerLimit, so that they line up
                // with the other per-channel columns.
                for (int port = 0; port < channelPowerLimit.Length; port++)
                {
                    preFecPads[port] = (int)preFecPad;
                    ldpcExtraSymbols[port] = (int)ldpcExtraSymbol;
                    packetExtensions[port] = packetExt;
                }
                //
                double[] expectedPlus = { triggerLevelOffsetDbr };
                // The trigger offset, averaging count, estimation options, EVM type, power class
                // and mask table name are each wrapped as a one-element array, because the
                // configure call takes these settings in array form.
                int[] expectedAvg = { numAverages };
                ChannelEstimationOption[] chEstOption = { channelEstimationMethod };
                CfoEstimationOption[] cfoEstOption = { cfoEstimationMethod };
                // The EVM type is translated by comparison rather than by a direct cast: Chain
                // becomes 1 and any other value becomes 0 of the tester library's ChainOrStream.
                TILib.WCNTester.ChainOrStream[] chanEvmType = { (TILib.WCNTester.ChainOrStream)(channelEvmType == ChainOrStream.Chain ? 1 : 0) };
                WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClasses = { txPowerClass11p };
                string[] maskLimitTableNames = { maskLimitTableName };
                //=================
                if (tmpDutTxPortMask == 0) { LogError("TxWlanMeasurementConfiguration() failed: dutTxPortMask = zero"); return false; }
                // With the zero port-mask check above, this rejects a conversion that produced no
                // second-segment channel numbers, null or empty, before any per-stream loop runs.
                if ((channelNumberSegment2 == null) || (channelNumberSegment2.Length == 0)) { LogError("TxWlanMeasurementConfiguration() failed: channelStreamCount = null"); return false; }
                int activeStreams;
                // activeStreams bounds every per-stream loop below, both for the bit positions
                // tested in tmpDutTxPortMask and for the indexes read from standard and
                // centerFreqHz.
                MaskActiveCount(tmpDutTxPortMask, out activeStreams);
                // The upper-case name of the test selection is used only at the end, where a
                // substring match on EVM decides whether the DSSS EVM method is set.
                string scpiTestSelect = testSelect.ToString().ToUpper();                // helps detect if EVM is used
                // convert all the MHz -> Hz
                int lengthCF = centerFreqMHz.Length;
                double[] centerFreqHz = new double[lengthCF];
                int index;
                for (index = 0; index < lengthCF; index++)
                {
                    // Example: a 5180 MHz entry becomes 5.18e9 Hz.
                    centerFreqHz[index] = centerFreqMHz[index] * 1e6;
                }
                // force the first two parameters to contain values for all streams
                FillArrayElements(activeStreams, ref centerFreqHz);
                FillArrayElements(activeStreams, ref standard);

                // check input channel bandwidth
                for(index=0; index < activeStreams; index++)
                {
                    // Here the same index picks both the bit of tmpDutTxPortMask and the array
                    // slot, so only channels whose port bit is set are checked.
                    if((tmpDutTxPortMask>>index &1) != 0)
                    {
                        CheckWlanBandwidthError(standard[index], centerFreqHz[index]);
                    }
                }
                // power levels
                int lengthCPL = channelPowerLevel.Length;
                double[] chPowerLevelDbm = new double[lengthCPL];
                for (index = 0; index < lengthCPL; index++)
                {
                    chPowerLevelDbm[index] = channelPowerLevel[index] * 1e6;
                }
                // The power, limit and OFDMA property arrays go through the same FillArrayElements
                // step as the frequencies before they are handed to the configure call.
                FillArrayElements(activeStreams, ref chPowerLevelDbm);
                FillArrayElements(activeStreams, ref channelPowerLimit);
                FillArrayElements(activeStreams, ref preFecPads);
                FillArrayElements(activeStreams, ref ldpcExtraSymbols);
                FillArrayElements(activeStreams, ref packetExtensions);

                // RU query section
                uint scpiRuMask = 0;                                                    // needed for Tone Wizard RU query
                double[] ruCenterFreqMHzTW;                                             // output tone wizard Hz
                string[] ruAllocationsTW;                                               // output tone wizard string
                string[] ruPilotConfigTW;                                               // output tone wizard string
                string[] ruSpatialConfigTW;                                             // output tone wizard string
                uint[] ruToneAllocationsTW;                                             // output tone wizard indexes
                int[] ruSizesTW;                                                        // output tone wizard indexes
                CodingType[] ruCodingTypesTW;                                           // output tone wizard enums
                int[] ruStartToneTW;                                                    // output tone wizard int
                bool[] ruSpatialStreamsTW;                                              // output tone wizard flags
                double[] ruToneOffsetHzTW;                                              // output tone wizard Hz
                int[] ruDutInputPortsTW, ruDutOutputPortsTW;                            // output tone wizard ports
                bool ofdmAck = false;
                // OFDMA is detected from the text of the standard's enum name, so any active
                // standard whose name contains OFDMA sends the method down the tone wizard path.
                for (index = 0; index < activeStreams; index++)
                {
                    if (standard[index].ToString().Contains("OFDMA"))
                    { ofdmAck = true; break; }
                }
                // Tone Wizard query - perform the relevant OFDMA power average and PAPR calculation
                if (ofdmAck)
                {
                    // ofdmaMask holds bit positions of DUT ports, but standard is read with
                    // streamIndex, which advances only on set port bits. Example: port mask 0b11,
                    // activeStreams 2, standard[1] OFDMA and standard[0] not, gives ofdmaMask
                    // 0b10.
                    uint ofdmaMask = 0;
                    uint mask = 1;
                    int streamIndex = 0;
                    for (index = 0; index < activeStreams; index++)
                    {
                        if ((tmpDutTxPortMask >> index & 1) != 0)
                        {
                            if (standard[streamIndex++].ToString().Contains("OFDMA"))
                            { ofdmaMask |= mask << index;  }
                        }
                    }
                    // The tone wizard gets the PHY and the OFDMA port mask. It returns the RU mask
                    // it handled together with parallel RU columns, which are later passed to the
                    // configure call in the order of that mask's bits.
                    GetScpiRuDataFromToneWizard(phyId, ofdmaMask, out scpiRuMask, out ruCenterFreqMHzTW, out ruAllocationsTW, out ruPilotConfigTW, out ruSpatialConfigTW, out ruToneAllocationsTW, out ruSizesTW, out ruStartToneTW, out ruCodingTypesTW, out ruSpatialStreamsTW, out ruToneOffsetHzTW, out ruDutInputPortsTW, out ruDutOutputPortsTW, true);   // pass the ofdmaMask & streamMask to Tone Wizard
                    // A zero RU mask means the tone wizard gave no usable RU, so the method fails
                    // rather than configure OFDMA with empty RU data.
                    if (scpiRuMask == 0) { LogError("TxWlanMeasurementConfiguration() failed: OFDMA Tone Wizard problem"); return false; }
                    // Need to contract the freq column from cfA & cfB to just the RU related frequencies
                    //  -> for all ofdma streams in the active array set the frequencies to what we need from the ru mask
                    index = 0;
                    uint index2 = 0;
                    // Three counters walk the masks together: index3 is the bit position, index is
                    // the slot among set port bits, and index2 is the slot among set RU bits.
                    // Example: port mask 0b11 and RU mask 0b10 leave centerFreqHz[0] as it was and
                    // set centerFreqHz[1] from RU entry 0.
                    for (int index3 = 0; index3 < activeStreams; index3++)
                    {
                        if((mask << index3 & tmpDutTxPortMask & scpiRuMask) !=0)            // if the port mask and the scpi contain the bit
                        {
                            // Only a channel that is both an active port and an RU port takes the
                            // tone wizard's RU center frequency; other channels keep the value
                            // converted earlier.
                            centerFreqHz[index] = ruCenterFreqMHzTW[index2];
                        }
                        if ((mask << index3 & scpiRuMask) != 0)                 // if it's the scpi bit
                        {
                            index2++;                                                       //for OFDMMA, we concern the active RU and active stream only
                        }
                        // index advances on port bits whether or not an RU matched, so it keeps
                        // pointing at the compacted channel slot for the next set port bit.
                        if ((mask << index3 & tmpDutTxPortMask) != 0) { index++; }
                    }
                }
                else
                {
                    // Without OFDMA, every RU output is given an empty array so that the variables
                    // are assigned before the configure call, and the zero RU mask goes with them.
                    scpiRuMask = 0x00;
                    ruCenterFreqMHzTW = new double[0] { };
                    ruAllocationsTW = new string[0] { };
                    ruPilotConfigTW = new string[0] { };
                    ruSpatialConfigTW = new string[0] { };
                    ruToneAllocationsTW = new uint[0] { };
                    ruSizesTW = new int[0] { };
                    ruStartToneTW = new int[0] { };
                    ruCodingTypesTW = new CodingType[0] { };
                    ruSpatialStreamsTW = new bool[0] { };
                    ruToneOffsetHzTW = new double[0] { };
                    ruDutInputPortsTW = new int[0] { };
                    ruDutOutputPortsTW = new int[0] { };
                }
                // The instrument PHY index used in the configure call is derived from phyId and
                // both chain masks. That call sends all channel, RU and measurement columns at
                // once and fills errorQueue with the instrument's error queue.
                TxWlanMeasurement testSelectWLAN = testSelect;       // now that the variable has done OFDMA tone wizard work assign it for the SCPI write command
                //============================
                // address the instrument and DUT
                int tempPhyID, dutInstrumentPhyId = ((IWCNTesterInterface_SCPI)this.WLANTestBox).SetInstrumentPhyDutIndex((int)phyId, (uint)chainMask, (uint)chainMaskH, out tempPhyID);          // return the instrument mirror PHY index
                //============================
                ((IWCNTesterInterface_SCPI)this.WLANTestBox).TxMeasureWlanConfigure(dutInstrumentPhyId, testSelectWLAN, tmpDutTxPortMask, standard, centerFreqHz, channelIndex, channelNumber, channelNumberSegment2, chBandwidthHz, channelMcs, guardIntervalLong, channelLinkDirection, channelPpduType, channelForwardErrorCorrection, channelStbcMode, channelDualCarrierMode, preFecPads, ldpcExtraSymbols, packetExtensions, scpiRuMask, ruCenterFreqMHzTW, ruAllocationsTW, ruSpatialConfigTW, ruToneAllocationsTW, ruStartToneTW, ruCodingTypesTW, ruSizesTW, ruSpatialStreamsTW, ruToneOffsetHzTW, ruDutInputPortsTW, ruDutOutputPortsTW, chPowerLevelDbm, channelPowerLimit, expectedPlus, expectedAvg, chEstOption, cfoEstOption, chanEvmType, txPowerClasses, maskLimitTableNames, out errorQueue);

                // set 11b EVM measurement method
                for(index=0; index<activeStreams; index++)
                {
                    // The DSSS EVM method is set at most once, and only when an active stream uses
                    // an 11B standard and the selected test names EVM.
                    if (standard[index].ToString().Contains("11B") && scpiTestSelect.Contains("EVM"))
                    {
                        WLANTestBox.SetDsssPeakEvmMeaurementMethod(dsssEvmMeasurementMethod);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the instrument calls, is logged with its
                // message and reported as false, so callers should check the return value rather
                // than catch.
                LogError("TxWlanMeasurementConfiguration() failed: " + ex.Message);
                return false;
            }
            // true means the configuration call completed without an exception; the instrument's
            // own errors, if any, are returned only through errorQueue.
            return true;
        }

        //======================================================================================================================
        [QTMTest("After the 'TxWlanMeasurementConfiguration', initiate the measurement.  Used by: TxWlanMeasurementConfiguration, TxWlanMeasurementQueryChannels, TxMeasureWlanQueryMargins, TxWlanMeasurementQueryResourceUnits, TxWlanMeasurementQueryScalars")]
        public bool TxWlanMeasurementInitiate()
        {
            // The measurement starts from whatever configuration TxWlanMeasurementConfiguration
            // last sent, so that method has to run first.
            this.ErrorMessage = " ";
            try
            {
                // The same null and SCPI guards as in the configuration method apply, so a tester
                // that is missing or not using SCPI gives false without sending the initiate
                // command.
                this.getWLANTestBox();
                if (this.WLANTestBox == null)
                {
                    LogError("TxWlanMeasurementInitiate() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                else if (!((IWCNTesterInterface_SCPI)this.WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasurementInitiate() failed: Test requires SCPI communications to run.\n");
                    return false;
                }
                ((IWCNTesterInterface_SCPI)this.WLANTestBox).TxMeasureWlanInitiate();
            }
            catch (Exception ex)
            {
                // An exception while starting is logged and reported as false, just as in the
                // configuration method.
                LogError("TxWlanMeasurementInitiate() failed: " + ex.Message);
                return false;
            }
            // true only means the initiate command was issued without an exception; the results
            // are read afterwards by the query methods.
            return true;
        }



        //======================================================================================================================
        
    }



}
