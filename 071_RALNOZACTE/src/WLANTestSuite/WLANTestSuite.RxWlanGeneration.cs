/*
 * Drives a SCPI-controlled WLAN tester as a signal source for DUT receive tests. It loads
 * arbitrary waveform files into playback memory, starts generation for a list of DUT indices,
 * switches the VSG RF output, and builds and runs per-port WLAN signal generation. Each instrument
 * step calls getWLANTestBox and returns false with a logged error when the tester is null or not
 * using SCPI. Each step also turns an exception inside its instrument work into a logged false
 * result. RxWlanGeneration and RxGenerateWaveformConfigure share one pipeline: convert DUT
 * settings to per-channel SCPI arrays, scale MHz to Hz, check bandwidth, and for OFDMA ports fetch
 * RU data and substitute RU centre frequencies. Channel offsets stored by
 * RxWlanGenerationFreqOffset persist in fields, are added only by RxWlanGeneration, and are zeroed
 * by RxWlanGenerationClear.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

using QC.QMSL;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;

using WLAN = QC.QMSLPhone.Phone;
using WCN  = RALNOZA.TILib.WCNTester;


using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /*
         *  Arb TX - Load WLAN Arb I/Q waveform files(s) into the Generator(s), Memory(s)
         */
        [QTMParameter("waveFileNames", "*.txt", " ", " ", "fileName", "File name(s) of the waveform(s) to be loaded into the ARB playback memory", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.FILE)]
        [QTMParameter("wlanRate", "14", " ", " ", "WLAN_MODE", "WLAN Mode Enums", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMTest("Load WLAN I/Q waveform file(s) into the arbitrary waveform generator(s), playback memory, associated to the txChainMask")]
        [QTMParameter("samplingRateHz", "0.0", " ", " ", "Hz", "Sample rate used to generate the 'waveFileNames' waveform")]
        [QTMParameter("percentageOfFullScale", "100.0", " ", " ", "percent", "The 'waveFileNames' waveform values, percentage of the full scale")]
        [QTMParameter("waveNamesArb", "", " ", " ", "fileName", "Waveform name(s) selected in the ARB playback memory")]
        [QTMParameter("vsgChainMask", "1", " ", " ", "WLAN_CHAIN_MASK", "WLAN chain mask to transmit", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        public bool LoadWlanArbIqWaveformFiles(WCN.WLAN_RATE wlanRate, string[] waveFileNames, double samplingRateHz, double percentageOfFullScale, out string[] waveNamesArb, WLAN.WLAN_CHAIN_MASK vsgChainMask = WLAN.WLAN_CHAIN_MASK.WLAN_CHAIN_0)
        {
            // The out array starts empty so that a caller who gets false from an early return
            // still receives a non-null array rather than an unassigned one.
            waveNamesArb = new string[0];
            // ErrorMessage is reset at the start of the call, before any check can fail.
            ErrorMessage = " ";

            try
            {
                // The null check below runs on whatever getWLANTestBox leaves in WLANTestBox, and
                // it is the only guard before the interface casts that follow.
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("LoadWlanArbIqWaveformFiles() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                // The same SCPI interface cast is used for this check and for the load call, so
                // without SCPI the step returns false and nothing is sent to the instrument.
                if (!((WCN.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("LoadWlanArbIqWaveformFiles() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                ((WCN.IWCNTesterInterface_SCPI)WLANTestBox).LoadArbIqWaveformFiles((uint)vsgChainMask, wlanRate, samplingRateHz, percentageOfFullScale, waveFileNames, out waveNamesArb);
            }
            catch (System.Exception e)
            {
                // After an exception the out array is set back to empty, so a false result always
                // comes with an empty name list.
                waveNamesArb = new string[0];
                LogError("LoadWlanArbIqWaveformFiles() failed: " + e.Message);
                return false;
            }
            // True means only that the load call returned without throwing; nothing here checks
            // how many names came back in waveNamesArb.
            return true;
        }
        /*
         *  Arb TX - Load WLAN Arb I/Q waveform files(s) into the Generator(s), Memory(s)
         */
        [QTMParameter("waveFileNames", "*.wfm", " ", " ", "fileName", "File name(s) of the waveform(s) to be loaded into the ARB playback memory", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.FILE)]
        [QTMParameter("wlanRate", "14", " ", " ", "WLAN_MODE", "WLAN Mode Enums", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMTest("Load a WLAN waveform file into the arbitrary waveform generator, playback memory, associated to the txChainMask")]
        [QTMParameter("waveNameArb", "", " ", " ", "fileName", "Waveform name selected in the ARB playback memory")]
        [QTMParameter("vsgChainMask", "1", " ", " ", "WLAN_CHAIN_MASK", "WLAN chain mask to transmit", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        public bool LoadWlanArbWaveformFiles(WCN.WLAN_RATE wlanRate, string[] waveFileNames, out string[] waveNamesArb, WLAN.WLAN_CHAIN_MASK vsgChainMask = WLAN.WLAN_CHAIN_MASK.WLAN_CHAIN_0)
        {
            // Same guard sequence as the I/Q loader, but no sampling rate or full-scale percentage
            // is passed; only the chain mask bits, rate and file names reach LoadArbWaveformFiles.
            waveNamesArb = new string[0];
            ErrorMessage = " ";

            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("LoadWlanArbWaveformFiles() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                if (!((WCN.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("LoadWlanArbWaveformFiles() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                ((WCN.IWCNTesterInterface_SCPI)WLANTestBox).LoadArbWaveformFiles((uint)vsgChainMask, wlanRate, waveFileNames, out waveNamesArb);
            }
            catch (System.Exception e)
            {
                // As in the I/Q loader, a failed load leaves the caller with an empty name array.
                waveNamesArb = new string[0];
                LogError("LoadWlanArbWaveformFiles() failed: " + e.Message);
                return false;
            }
            // Returns true once the instrument load call returned without an exception.
            return true;
        }

        /*
         *  RX Generation - initiate set of DUTs
         */
        [QTMParameter("dutIndex", "0", " ", " ", "DutIndexToInitiate", "The list of DUT index(es) to Initiate", NumberOfElements = 2)]
        [QTMTest("Initiate the VSG the DUT Index(es) list")]
        public bool RxInitiateDutIndexList(params int[] dutIndex)
        {
            // Reset before the tester and argument checks so that each call starts from the same
            // message state.
            ErrorMessage = " ";

            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("RxInitiateDutIndexList() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                if (!((WCN.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("RxInitiateDutIndexList() failed: Test requires SCPI communications to run.\n");
                    return false;
                }
                // Because of params, a call with no indices passes an empty array, which fails
                // here. This check runs after the tester checks, so a missing tester is reported
                // before an empty list.
                if ((dutIndex == null) || (dutIndex.Length == 0))
                {
                    LogError("RxInitiateDutIndexList() failed: RxInitiateDutIndexList() failed: dutIndex is empty.\n");
                    return false;
                }

                ((WCN.IWCNTesterInterface_SCPI)WLANTestBox).VsgInitiateDutIndexList(dutIndex);
            }
            catch (System.Exception e)
            {
                // Any exception from the SCPI initiate call is reduced to this log line and a
                // false result.
                LogError("RxInitiateDutIndexList() failed: " + e.Message);
                return false;
            }
            // True means the whole index list was handed to VsgInitiateDutIndexList without an
            // exception.
            return true;
        }
        /*
         *  RX Generation - Enable RF output
         */
        [QTMParameter("rxChainMask", "1", " ", " ", "WLAN_CHAIN_MASK", "WLAN chain mask to transmit", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMTest("This function disables (false) or enables (true) the VSG RF output, along with the option to set number of frames, associated to the txChainMask")]
        [QTMParameter("numOfFramesZeroForContinuous", "0", " ", " ", "frameCount", "Number of frames (zero means continuous)")]
        [QTMParameter("rfEnable", "1", " ", " ", "boolean", "Enable (true) or disable (false) the RF output", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.CHECK)]
        public bool RxVsgEnable(WLAN.WLAN_CHAIN_MASK rxChainMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            // No out values here; the only visible result is the bool and any logged error.
            ErrorMessage = " ";
            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("RxVsgEnable() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                if (!((WCN.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("RxVsgEnable() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // Called on WLANTestBox directly rather than through the SCPI cast, yet the SCPI
                // check above must still pass first. The chain mask enum is cast to its numeric
                // bits. A frame count of zero means continuous output, as the parameter attribute
                // states.
                WLANTestBox.VsgEnableRfPortMask((uint)rxChainMask, rfEnable, numOfFramesZeroForContinuous);
            }
            catch (System.Exception e)
            {
                // Failures in the RF enable call are logged with the exception message and
                // reported as false.
                LogError("RxVsgEnable() failed: " + e.Message);
                return false;
            }
            return true;
        }
        /*
         *  RX Generation Configure & Initiate
         */
        /// <summary>
        /// Set the channel frequency offsets for the WlanGeneration functions "RxWlanGeneration" and "RxWlanGenerationClear"
        /// </summary>
        /// <param name="channelOffset">The WLAN channel center frequency offset in MHz</param>
        /// <param name="channel2Offset">The WLAN channel center frequency offset in MHz</param>
        [QTMTest()]
        [QTMParameter("channelOffset", "0", " ", " ", "MHz", "The WLAN channel center frequency offset in MHz")]
        [QTMParameter("channel2Offset", "0", " ", " ", "MHz", "The WLAN channel center frequency offset in MHz")]
        public void RxWlanGenerationFreqOffset(double channelOffset, double channel2Offset)
        {
            // The offsets are stored, not applied here. RxWlanGeneration adds them to its channel
            // arguments on every later call until RxWlanGenerationClear sets them back to zero.
            // Example: offset 2.5 with channel 5180 sends 5182.5 MHz into the conversion.
            RxWlanGenerationChannelOffset  = channelOffset;
            RxWlanGenerationChannel2Offset = channel2Offset;
        }
        [QTMTest("Generate a continuous WLAN signal from the arbitrary waveform generator, playback memory; associated to the phyID, chainMask, and chainMaskH")]
        [QTMParameter("phyId", "0", " ", " ", "phyId", "The PHY identifier in a DUT", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("channel", "5180", " ", " ", "MHz", "The WLAN channel center frequency in MHz")]
        [QTMParameter("channel2", "0", " ", " ", "MHz", "The second 80+80 WLAN channel center frequency in Hz")]
        [QTMParameter("cbState", "0", " ", " ", "WLAN_Gen6_ChannelBondingState", "The Channel Bonding State/Primary Channel to indicate 20/40/80/160 MHz", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("rate", "10", " ", " ", "WLAN_UniversalDataRate", "The WLAN signal data rate", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("rateBw", "0", " ", " ", "WLAN_UniversalRateBW", "The SCPI 802.11 standard and channel bandwidth", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("nss", "1", " ", " ", "WLAN_UniversalNSS", "The WLAN signal number of spatial streams", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("chainMask", "1", " ", " ", "WLAN_CHAIN_MASK2", "The Tx ChainMask for Phy A0, A1, or B to turn on", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("chainMaskH", "0", " ", " ", "WLAN_CHAIN_MASK2", "The Tx ChainMask for Phy A0 to turn on for both A0 and A1", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("powerLevel", "-20.0", " ", " ", "dBm", "The expected signal average power level from the DUT port in dBm")]
        [QTMParameter("ldpcRate", "0", " ", " ", "type", "The WLAN signal forward error correction type: false = BCC, true = LPDC", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.CHECK)]
        [QTMParameter("stbcMode", "0", " ", " ", "status", "The WLAN signal space time block coding status flag: OFF|ON", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.CHECK)]
        [QTMParameter("guardInterval", "2", " ", " ", "WLAN_UniversalGuardInterval", "The WLAN guard interval: long training field type + guard interval duration nSec", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("linkDirection", "1", " ", " ", "LINK_DIRECTION", "The WLAN signal link direction", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("ppduType", "0", " ", " ", "PPDU_TYPE", "The WLAN signal PLCP Protocol Data Unit (PPDU) type", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.ENUM_LIST)]
        [QTMParameter("dualCarrierModulation", "0", " ", " ", "state", "The WLAN signal dual sub-carrier modulation status flag", DisplayHint = RALNOZA.QTMDotNetKernelInterface.DisplayHints.CHECK)]
        [QTMParameter("sweepCount", "0", " ", " ", "count", "The number of times the waveform generation is repeated, zero (0) is continuous")]
        [QTMParameter("errorQueue", "", " ", " ", "error", "The instrument error queue content: error numbers and error descriptions")]
        public bool RxWlanGeneration(WLAN.WLAN_UniversalPhyID phyId, double channel, double channel2, WLAN.WLAN_Gen6_ChannelBondingState cbState, WLAN.WLAN_UniversalDataRate rate, WLAN.WLAN_UniversalRateBW rateBw, WLAN.WLAN_UniversalNSS nss, WLAN.WLAN_CHAIN_MASK2 chainMask, WLAN.WLAN_CHAIN_MASK2 chainMaskH,  double powerLevel, bool ldpcRate, bool stbcMode, WLAN.WLAN_UniversalGuardInterval guardInterval,
                                     WCN.LINK_DIRECTION linkDirection, WCN.PPDU_TYPE ppduType, bool dualCarrierModulation, int sweepCount, out string[] errorQueue)
        {
            // Fixed to false in this path, while RxGenerateWaveformConfigure takes the same flag
            // as a parameter.
            bool peDisambiguity = false;  // only for WLAN REV6, REM6, and REX
            // The error queue starts empty so that every early false return hands back a non-null
            // array.
            errorQueue = new string[0]; ErrorMessage = " ";

            // The offsets are added before any tester check, in MHz like the inputs. With channel2
            // = 0 and a channel2 offset of 80, the second frequency becomes 80.
            channel  = channel  + RxWlanGenerationChannelOffset;
            channel2 = channel2 + RxWlanGenerationChannel2Offset;
            // Logs the frequencies after the offsets, which are the values the conversion below
            // actually receives.
            QTALogMgr.Debug("RxWlanGeneration() Adjusted Freq1: " + channel + " Freq2: " + channel2);

            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("RxWlanGeneration() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                if (!((WCN.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("RxWlanGeneration() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // Runs the rate parameter checks, but in this method its return value is not acted
                // on, unlike in RxGenerateWaveformConfigure.
                CheckRateParametersError(rate, ldpcRate, stbcMode);

                // Always zero in this path; it is passed through to the parameter conversion
                // unchanged.
                uint greenfieldHe = 0;

                // These out arrays are filled by the conversion below. After unit scaling and, for
                // OFDMA ports, RU frequency substitution, they go to the instrument's generate
                // call.
                uint dutRxPortMask;
                WCN.WLAN_STANDARD[] dutChMode;
                double[] dutChInCenterFreqHz;
                uint[] dutChInPowerMask;
                int[] channelLength;
                int[] channelStreamCount;
                double[] dutChPowerAboveFirstPortdB;
                int[] dutChBandwidth;
                bool[] dutAssignPower;
                WCN.LINK_DIRECTION[] dutLinkDirection;
                WCN.PPDU_TYPE[] dutPpduType;
                WCN.FORWARD_ERROR_CORRECTION[] dutChForwardErrorCorrection;
                bool[] dutChStbcMode;
                bool[] dutChDualCarrierModulation;
                double[] dutChInSecondaryFreq;
                double[] dutChHeErSingleStream; //JIRA 17565
                // Turns the single set of DUT settings into per-channel SCPI arrays and a receive
                // port mask. On false this method returns false without logging anything of its
                // own.
                bool scpiChannelWaveformParameters = ConvertDutToScpiChannelWaveformParameters(phyId, channel, channel2, cbState, rate, rateBw, nss, chainMask, chainMaskH, greenfieldHe, powerLevel, ldpcRate, stbcMode, guardInterval,
                                                                                               linkDirection, ppduType, dualCarrierModulation, peDisambiguity, out dutRxPortMask, out dutChMode, out dutChInCenterFreqHz,
                                                                                               out dutChInPowerMask, out channelLength, out channelStreamCount, out dutChPowerAboveFirstPortdB, out dutChBandwidth, out dutAssignPower,
                                                                                               out dutLinkDirection, out dutPpduType, out dutChForwardErrorCorrection, out dutChStbcMode, out dutChDualCarrierModulation,
                                                                                               out dutChInSecondaryFreq, out dutChHeErSingleStream);
                if (!scpiChannelWaveformParameters)
                {
                    return false;
                }
                // The generate call takes a list of sweep counts, so the single value is wrapped;
                // zero means continuous, per the parameter attribute.
                int[] sweepCountList = new int[] { sweepCount };

                // A zero mask means no receive port is active, so there would be nothing to
                // generate.
                if ((dutRxPortMask == 0))
                {
                    LogError("RxWlanGeneration() failed: dutRxPortMask = zero");
                    return false;
                }
                // Stream counts are required for each channel; a null or empty array stops
                // generation before any scaling is done.
                if ((channelStreamCount == null) || (channelStreamCount.Length == 0))
                {
                    LogError("RxWlanGeneration() failed: channelStreamCount = null");
                    return false;
                }

                // convert units: MHz to Hz
                int rxChannelCount;
                // rxChannelCount is derived from the port mask by MaskActiveCount. It bounds every
                // per-port loop below and is the length passed to FillArrayElements.
                MaskActiveCount(dutRxPortMask, out rxChannelCount);

                int i, j, k;

                // Only the entries the converter returned are scaled. Example: 5180 MHz becomes
                // 5.18E+9 Hz.
                int rxArrayCount = dutChInCenterFreqHz.Length;
                double[] dutRxCentreFreqHz = new double[rxArrayCount];
                for (i = 0; i < rxArrayCount; i++)
                {
                    dutRxCentreFreqHz[i] = dutChInCenterFreqHz[i] * 1.0E+6;
                }
                // The loop after these calls reads entries 0 to rxChannelCount - 1 of this array
                // and of dutChMode. Both must therefore be at least that long once
                // FillArrayElements returns.
                FillArrayElements(rxChannelCount, ref dutRxCentreFreqHz, null);

                FillArrayElements(rxChannelCount, ref dutChMode, null);

                // Only ports whose bit is set in dutRxPortMask are bandwidth-checked. In this
                // loop, bit i is paired with array entry i by position.
                for (i = 0; i < rxChannelCount; i++)
                {
                    if ((dutRxPortMask >> i & 0x1) != 0)
                    {
                        CheckWlanBandwidthError(dutChMode[i], dutRxCentreFreqHz[i]);
                    }
                }

                // Secondary 80 MHz
                int secRxArrayCount = dutChInSecondaryFreq.Length;
                // Same MHz-to-Hz scaling for the second segment of an 80+80 channel. Example: 5775
                // MHz becomes 5.775E+9 Hz.
                double[] secRxFreqExHz = new double[secRxArrayCount];
                for (i = 0; i < secRxArrayCount; i++)
                {
                    secRxFreqExHz[i] = dutChInSecondaryFreq[i] * 1.0E+6;
                }

                FillArrayElements(rxChannelCount, ref secRxFreqExHz, null);

                // The RU mask stays zero and the RU arrays empty unless some channel mode is
                // OFDMA.
                uint dutRuMask = 0;
                double[] dutRuCentreFreqHz;
                string[] dutRuType;
                string[] dutRuLoc;
                string[] dutRuMod;
                uint[] dutRuSta;
                int[] dutRuChIndex;
                WCN.CodingType[] dutRuCoding;
                bool[] dutRuDcmMode;
                double[] dutRuStaPowerdB;
                int[] dutRuAid;
                int[] dutRuCid;
                int[] dutRuArray; //JIRA 23454

                // OFDMA is detected from the text of each mode's enum name. One matching entry
                // among the first rxChannelCount is enough to take the RU path.
                bool isOfdma = false;
                for (i = 0; i < rxChannelCount; i++)
                {
                    if (dutChMode[i].ToString().Contains("OFDMA"))
                    {
                        isOfdma = true;
                        break;
                    }
                }

                if (isOfdma)
                {
                    // Set bits in this mask mark ports that are both active and in an OFDMA mode.
                    // Each bit keeps its position from the port mask.
                    int dutRxOfdmaPortMask = 0;
                    int bit = 1;

                    // j advances only on active ports, so the j-th mode entry is matched to the
                    // j-th set bit. Example: port mask 0b011 with the second mode OFDMA gives an
                    // OFDMA port mask of 0b010.
                    j = 0;
                    for (i = 0; i < rxChannelCount; i++)
                    {
                        if ((dutRxPortMask >> i & 0x1) != 0)
                        {
                            if (dutChMode[j++].ToString().Contains("OFDMA"))
                            {
                                dutRxOfdmaPortMask = dutRxOfdmaPortMask | (bit << i);
                            }
                        }
                    }

                    // Get RU Data
                    GetScpiRuDataFromToneWizard(phyId, (uint)dutRxOfdmaPortMask, out dutRuMask, out dutRuCentreFreqHz, out dutRuType, out dutRuLoc, out dutRuMod, 
                                                out dutRuSta, out dutRuAid, out dutRuCid, out dutRuCoding, out dutRuDcmMode, 
                                                out dutRuStaPowerdB, out dutRuChIndex, out dutRuArray, false);

                    // A zero RU mask from the tone wizard is treated as a failed RU lookup, and
                    // generation stops.
                    if (dutRuMask == 0)
                    {
                        LogError("RxWlanGeneration() failed: OFDMA Tone Wizard problem");
                        return false;
                    }
                    // Inject RU centre frequencies
                    j = 0;
                    // j counts active ports already passed and k counts RU-mask bits already
                    // passed. Together they pair the k-th RU frequency with the j-th active port.
                    // Example: port mask 0b011, RU mask 0b010. At i=0 only j moves, to 1. At i=1,
                    // dutRxCentreFreqHz[1] takes dutRuCentreFreqHz[0].
                    k = 0;
                    for (i = 0; i < rxChannelCount; i++)
                    {
                        // Only ports in both masks get an RU centre frequency; the others keep the
                        // channel frequency scaled above.
                        if (   ((bit << i) & dutRxPortMask & dutRuMask) != 0 )
                        {
                            dutRxCentreFreqHz[j] = dutRuCentreFreqHz[k];
                        }

                        // The counters move after the assignment, so at each step they equal the
                        // number of set bits below position i in their mask.
                        if (((bit << i) & dutRxPortMask) != 0)
                        {
                            j++;
                        }
                        if (((bit << i) & dutRuMask) != 0)
                        {
                            k++;
                        }
                    }
                }
                else
                {
                    // On the non-OFDMA path, a zero RU mask and empty, non-null RU arrays are
                    // passed, so the generate call gets no RU data.
                    dutRuMask = 0;
                    dutRuCentreFreqHz = new double[0];
                    dutRuType       = new string[0]; dutRuLoc   = new string[0]; dutRuMod = new string[0];
                    dutRuSta        = new uint[0];   dutRuAid   = new int[0];    dutRuCid = new int[0];
                    dutRuCoding     = new WCN.CodingType[0];
                    dutRuDcmMode    = new bool[0];
                    dutRuStaPowerdB = new double[0];
                    dutRuChIndex    = new int[0];
                }

                int rxPortCount;
                // Maps the PHY and both chain masks to the instrument PHY index used by the
                // generate call. The generate call also passes the shared WlanTestSharedInfo.pll
                // and gap values as they stand at call time.
                int txSoftPhyId = ((WCN.IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentPhyDutIndex((int)phyId, (uint)chainMask, (uint)chainMaskH, out rxPortCount);
                ((WCN.IWCNTesterInterface_SCPI)WLANTestBox).RxGenerateWaveform(txSoftPhyId, dutRxPortMask, dutChMode, dutRxCentreFreqHz, dutChInPowerMask, channelLength, channelStreamCount, dutChPowerAboveFirstPortdB, dutChBandwidth, dutAssignPower,
                                               dutLinkDirection, dutPpduType, dutChForwardErrorCorrection, dutChStbcMode, dutChDualCarrierModulation, dutRuMask, dutRuCentreFreqHz, dutRuType, dutRuLoc, dutRuSta,
                                               dutRuCid, dutRuCoding, dutRuAid, dutRuDcmMode, dutRuStaPowerdB, dutRuChIndex, secRxFreqExHz, dutChHeErSingleStream,
                                               sweepCountList, WlanTestSharedInfo.pll, WlanTestSharedInfo.gap, out errorQueue);

                // More than two queue entries is treated as an instrument error and logged. The
                // method still goes on to return true, so callers must read errorQueue to see
                // these errors.
                if (errorQueue.Length > 2)
                {
                    QTALogMgr.Error("RxWlanGeneration() failed: Instrument error queue");
                    QTALogMgr.LogHeader("RxWlanGeneration() failed: Instrument error queue");
                    QTALogMgr.Debug("RxWlanGeneration() failed: Instrument error queue");
                    // Each entry is written at error, log and debug levels so it appears in every
                    // log output.
                    for (i = 0; i < errorQueue.Length; i++)
                    {
                        QTALogMgr.Error(errorQueue[i]);
                        QTALogMgr.Log(errorQueue[i]);
                        QTALogMgr.Debug(errorQueue[i]);
                    }
                }
            }
            catch (System.Exception e)
            {
                // An exception from the rate check, the conversion, the tone wizard or the
                // generate call ends up here.
                LogError("RxWlanGeneration() failed: " + e.Message);
                return false;
            }
            // True means the generate call completed without an exception, whatever the error
            // queue holds.
            return true;
        }
        /// <summary>
        /// Clear the RX generation instrument flags.
        /// </summary>
        [QTMTest("Clear the RX generation instrument flags.  Used by: RxWlanGeneration")]
        public bool RxWlanGenerationClear()
        {
            // Resets the message before clearing the stored offsets and the instrument flags.
            ErrorMessage = " ";
            // The offsets are zeroed before the tester checks, so they are cleared even when the
            // step then fails.
            RxWlanGenerationChannelOffset  = 0;
            RxWlanGenerationChannel2Offset = 0;

            try
            {
                // Same tester and SCPI guards as the other steps; only
                // RxGenerateWaveformClearFlags is sent after them.
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("RxWlanGenerationClear() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                if (!((WCN.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("RxWlanGenerationClear() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                ((WCN.IWCNTesterInterface_SCPI)WLANTestBox).RxGenerateWaveformClearFlags();
            }
            catch (System.Exception e)
            {
                // Exceptions from clearing the instrument flags become a logged false result, with
                // the offsets already zeroed.
                LogError("RxWlanGenerationClear() failed: " + e.Message);
                return false;
            }
            // True means the clear-flags call returned without throwing.
            return true;
        }

        /*
         *  RX Generation - Configure Waveform
         */

        public bool RxGenerateWaveformConfigure(WLAN.WLAN_UniversalPhyID phyId, double channel, double channel2, WLAN.WLAN_Gen6_ChannelBondingState cbState, WLAN.WLAN_UniversalDataRate rate, WLAN.WLAN_UniversalRateBW rateBw, WLAN.WLAN_UniversalNSS nss, WLAN.WLAN_CHAIN_MASK2 chainMask, WLAN.WLAN_CHAIN_MASK2 chainMaskH, double powerLevel, bool ldpcRate, bool stbcMode, WLAN.WLAN_UniversalGuardInterval guardInterval,
                                                WCN.LINK_DIRECTION linkDirection, WCN.PPDU_TYPE ppduType, bool dualCarrierModulation, bool peDisambiguity, out string scpiStream, bool streamWithoutFreqPower = false)
        {
            // Unlike RxWlanGeneration, this method neither resets ErrorMessage nor adds the stored
            // channel offsets; channel and channel2 are used as given. scpiStream stays empty on
            // every false return, because it is only assigned by the final call.
            scpiStream = "";

            try
            {
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("RxGenerateWaveformConfigure() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                if (!((WCN.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("RxGenerateWaveformConfigure() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                // Here a true result from the rate check counts as an error and stops
                // configuration, with no log line from this method.
                bool CheckRuSuEr = CheckRateParametersError(rate, ldpcRate, stbcMode);
                if (CheckRuSuEr)
                    return false;

                // Always zero in this path, as in RxWlanGeneration.
                uint greenfieldHe = 0;
                
                uint dutRxPortMask;
                WCN.WLAN_STANDARD[] dutChMode;
                double[] dutChInCenterFreqHz;
                uint[] dutChInPowerMask;
                int[] channelLength;
                int[] channelStreamCount;

                double[] dutChPowerAboveFirstPortdB;
                int[] dutChBandwidth;
                bool[] dutAssignPower;
                WCN.LINK_DIRECTION[] dutLinkDirection;
                WCN.PPDU_TYPE[] dutPpduType;
                WCN.FORWARD_ERROR_CORRECTION[] dutChForwardErrorCorrection;
                bool[] dutChStbcMode;
                bool[] dutChDualCarrierModulation;
                double[] dutChInSecondaryFreq;
                double[] dutChHeErSingleStream; //JIRA 17565

                // Same conversion as RxWlanGeneration, except that peDisambiguity comes from the
                // caller here.
                bool scpiChannelWaveformParameters = ConvertDutToScpiChannelWaveformParameters(phyId, channel, channel2, cbState, rate, rateBw, nss, chainMask, chainMaskH, greenfieldHe, powerLevel, ldpcRate, stbcMode, guardInterval,
                                                                                               linkDirection, ppduType, dualCarrierModulation, peDisambiguity, out dutRxPortMask, out dutChMode, out dutChInCenterFreqHz,
                                                                                               out dutChInPowerMask, out channelLength, out channelStreamCount, out dutChPowerAboveFirstPortdB, out dutChBandwidth, out dutAssignPower,
                                                                                               out dutLinkDirection, out dutPpduType, out dutChForwardErrorCorrection, out dutChStbcMode, out dutChDualCarrierModulation,
                                                                                               out dutChInSecondaryFreq, out dutChHeErSingleStream);
                if (!scpiChannelWaveformParameters)
                {
                    return false;
                }

                // A zero port mask means there is no active receive port to configure.
                if ((dutRxPortMask == 0))
                {
                    LogError("RxGenerateWaveformConfigure() failed: dutRxPortMask = zero");
                    return false;
                }
                // Per-channel stream counts must be present before any scaling is done.
                if ((channelStreamCount == null) || (channelStreamCount.Length == 0))
                {
                    LogError("RxGenerateWaveformConfigure() failed: channelStreamCount = null");
                    return false;
                }
                // convert units: MHz to Hz
                int rxChannelCount;
                // Bounds the per-port loops and the FillArrayElements calls, exactly as in
                // RxWlanGeneration.
                MaskActiveCount(dutRxPortMask, out rxChannelCount);

                int i, j, k;

                // MHz-to-Hz scaling of the returned channel centres; for example, 2412 MHz becomes
                // 2.412E+9 Hz.
                int rxArrayCount = dutChInCenterFreqHz.Length;
                double[] dutRxCentreFreqHz = new double[rxArrayCount];
                for (i = 0; i < rxArrayCount; i++)
                {
                    dutRxCentreFreqHz[i] = dutChInCenterFreqHz[i] * 1.0E+6;
                }
                FillArrayElements(rxChannelCount, ref dutRxCentreFreqHz, null);

                FillArrayElements(rxChannelCount, ref dutChMode, null);

                // Bandwidth is checked only for ports whose bit is set in the port mask, pairing
                // bit i with entry i.
                for (i = 0; i < rxChannelCount; i++)
                {
                    if ((dutRxPortMask >> i & 0x1) != 0)
                    {
                        CheckWlanBandwidthError(dutChMode[i], dutRxCentreFreqHz[i]);
                    }
                }

                // Secondary 80 MHz
                int secRxArrayCount = dutChInSecondaryFreq.Length;
                // Scales the secondary 80 MHz segment frequencies to Hz before padding them to
                // rxChannelCount.
                double[] secRxFreqExHz = new double[secRxArrayCount];
                for (i = 0; i < secRxArrayCount; i++)
                {
                    secRxFreqExHz[i] = dutChInSecondaryFreq[i] * 1.0E+6;
                }

                FillArrayElements(rxChannelCount, ref secRxFreqExHz, null);

                uint dutRuMask = 0;
                double[] dutRuCentreFreqHz;
                string[] dutRuType;
                string[] dutRuLoc;
                string[] dutRuMod;
                uint[] dutRuSta;
                int[] dutRuChIndex;
                WCN.CodingType[] dutRuCoding;
                bool[] dutRuDcmMode;
                double[] dutRuStaPowerdB;
                int[] dutRuAid;
                int[] dutRuCid;
                int[] dutRuArray; //JIRA 23454

                // Any mode whose enum name contains OFDMA switches the RU path on.
                bool isOfdma = false;
                for (i = 0; i < rxChannelCount; i++)
                {
                    if (dutChMode[i].ToString().Contains("OFDMA"))
                    {
                        isOfdma = true;
                        break;
                    }
                }

                if (isOfdma)
                {
                    int dutRxOfdmaPortMask = 0;
                    int bit = 1;

                    // j walks the mode array only on active ports, building the OFDMA port mask in
                    // port-bit positions.
                    j = 0; k = 0;
                    for (i = 0; i < rxChannelCount; i++)
                    {
                        if ((dutRxPortMask >> i & 0x1) != 0)
                        {
                            if (dutChMode[j++].ToString().Contains("OFDMA"))
                            {
                                dutRxOfdmaPortMask = dutRxOfdmaPortMask | (bit << i);
                            }
                        }
                    }

                    // Get RU Data
                    GetScpiRuDataFromToneWizard(phyId, (uint)dutRxOfdmaPortMask, out dutRuMask, out dutRuCentreFreqHz, out dutRuType, out dutRuLoc, out dutRuMod, 
                                               out dutRuSta, out dutRuAid, out dutRuCid, out dutRuCoding, out dutRuDcmMode, 
                                               out dutRuStaPowerdB, out dutRuChIndex, out dutRuArray, false);

                    // A zero RU mask from the tone wizard ends configuration with false and an
                    // empty scpiStream.
                    if (dutRuMask == 0)
                    {
                        LogError("RxGenerateWaveformConfigure() failed: OFDMA Tone Wizard problem");
                        return false;
                    }
                    // Inject RU centre frequencies
                    j = 0; k = 0; int l = 0;
                    // l counts RU-mask bits already passed and indexes dutRuCentreFreqHz, while j
                    // counts active ports and indexes dutRxCentreFreqHz.
                    for (i = 0; i < rxChannelCount; i++)
                    {
                        if (((bit << i) & dutRxPortMask & dutRuMask) != 0)
                        {
                             dutRxCentreFreqHz[j] = dutRuCentreFreqHz[l];
                        }

                        if (((bit << i) & dutRxPortMask) != 0)
                        {
                            j++;
                        }
                        if (((bit << i) & dutRuMask) != 0)
                        {
                            l++;
                        }
                    }
                }
                else
                {
                    // No OFDMA channel: zero RU mask with empty RU arrays, as in RxWlanGeneration.
                    dutRuMask = 0;
                    dutRuCentreFreqHz = new double[0];
                    dutRuType = new string[0]; dutRuLoc = new string[0]; dutRuMod = new string[0];
                    dutRuSta  = new uint[0];   dutRuAid = new int[0];    dutRuCid = new int[0];
                    dutRuCoding     = new WCN.CodingType[0];
                    dutRuDcmMode    = new bool[0];
                    dutRuStaPowerdB = new double[0];
                    dutRuChIndex    = new int[0];
                }

                int rxPortCount;
                // The configure call is made instead of RxGenerateWaveform, and its string result
                // becomes scpiStream. streamWithoutFreqPower is passed through, and no sweep count
                // list is supplied.
                int txSoftPhyId = ((WCN.IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentPhyDutIndex((int)phyId, (uint)chainMask, (uint)chainMaskH, out rxPortCount);
                scpiStream = ((WCN.IWCNTesterInterface_SCPI)WLANTestBox).RxGenerateWaveformConfigure(txSoftPhyId, dutRxPortMask, dutChMode, dutRxCentreFreqHz, dutChInPowerMask, channelLength, channelStreamCount, dutChPowerAboveFirstPortdB,
                                                                     dutChBandwidth, dutAssignPower, dutLinkDirection, dutPpduType, dutChForwardErrorCorrection, dutChStbcMode, dutChDualCarrierModulation,
                                                                     dutRuMask, dutRuCentreFreqHz, dutRuType, dutRuLoc, dutRuSta, dutRuCid, dutRuCoding, dutRuAid, dutRuDcmMode, dutRuStaPowerdB, dutRuChIndex,
                                                                     secRxFreqExHz, dutChHeErSingleStream, WlanTestSharedInfo.pll, WlanTestSharedInfo.gap, streamWithoutFreqPower);

            }
            catch (System.Exception e)
            {
                // An exception here leaves scpiStream empty, since the configure call never
                // returned a value.
                LogError("RxGenerateWaveformConfigure() failed: " + e.Message);
                return false;
            }
            // True means scpiStream holds whatever text the instrument layer returned.
            return true;
        }

        /// <summary>
        /// After the 'RxGenerateWaveform', initiate the generation.
        /// </summary>
        [QTMTest("After the 'RxGenerateWaveform', initiate the generation.  Used by: RxGenerateWaveform")]
        private bool RxWlanGenerationInitiate()
        {
            // Private, so it can only be called from inside WLANTestSuite, even though it carries
            // a QTMTest attribute.
            ErrorMessage = " ";

            try
            {
                // Same tester and SCPI guards as the public steps, applied before
                // RxGenerateWaveformInitiate is sent.
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("RxWlanGenerationInitiate() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                if (!((WCN.IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("RxWlanGenerationInitiate() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                ((WCN.IWCNTesterInterface_SCPI)WLANTestBox).RxGenerateWaveformInitiate();
            }
            catch (System.Exception e)
            {
                // A failed initiate is logged with the exception message and returns false.
                LogError("RxWlanGenerationInitiate() failed: " + e.Message);
                return false;
            }
            // True means the initiate call returned without an exception.
            return true;
        }
    }
}
