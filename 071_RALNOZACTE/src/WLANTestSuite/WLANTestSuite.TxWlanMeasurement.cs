using System;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;
using static QC.QMSLPhone.Phone;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        #region Transmitter Methods

        /// <summary>
        /// Does the VSA data capture and returns the selected test results; associated to the phyID, chainMask, and chainMaskH
        /// </summary>
        /// <example>
        /// Error = False
        /// parameters:
        /// <code>
        /// <para>                    displayMode = 1 (display all - default)</para>
        /// <para>                    testSelect = 4 (EVM Only)</para>
        /// <para>                    phyId = 2 (Phy A0)</para>
        /// <para>                    channel = 5180 (5 GHz band channel36)</para>
        /// <para>                    channel2 = 0 (ignored for bandwidths other than 80+80)</para>
        /// <para>                    cbState = 0 (20 MHz)</para>
        /// <para>                    rate = 5 (MCS 5)</para>
        /// <para>                    rateBw = 29 (802.11n 20 MHz bandwidth)</para>
        /// <para>                    nss = 0 (One Tx Chain Output Enabled)</para>
        /// <para>                    chainMask = 1 (chainMask = 1)</para>
        /// <para>                    chainMaskH = 0 (not used for 160 MHz bandwidth)</para>
        /// <para>                    powerLevel = 10 (+10 dBm)</para>
        /// <para>                    ldpcRate = 0 (BCC)</para>
        /// <para>                    stbcMode = 0 (ON)</para>
        /// <para>                    guardInterval = 0 (SGI)</para>
        /// <para>                    linkDirection = 1 (Uplink)</para>
        /// <para>                    triggerLevelOffsetDbr = -20 (-20 dB)</para>
        /// <para>                    numAverages = 2 (number of time domain captures to use for evm and power calculations)</para>
        /// <para>                    channelEstimationMethod = 1 (Simple Average enabled)</para>
        /// <para>                    cfoEstimationMethod = 1 (standerd carrier frequency offset limits enabled)</para>
        /// <para>                    channelEvmType = 1 (error per stream)</para>
        /// <para>                    txPowerClass11p = 0 (Class A)</para>
        /// <para>                    maskLimitTableName = 'limit table name'</para>
        /// outputs:
        /// <para>                    chEvmDb = [-32] dB</para>
        /// <para>                    chEvmMinDb = [-38] dB</para>
        /// <para>                    chEvmMaxDb = [-27] dB</para>
        /// <para>                    chEvmRateMbps = [65] Mbps</para>
        /// <para>                    chAmpImbDb = [-5] dB</para>
        /// <para>                    chPhaseImbDeg = [-5] Degrees</para>
        /// <para>                    chCarrierFreqErrorPpm = [-5] ppm</para>
        /// <para>                    chSymbolClockErrorPpm = [-5] ppm</para>
        /// <para>                    chLoLeakageDbc = [-30] dBc</para>
        /// <para>                    chAvgTxPowerDbm, = [10] dBm</para>
        /// <para>                    chAvgTxPowerMinDbm = [9] dBm</para>
        /// <para>                    chAvgTxPowerMaxDbm = [11] dBm</para>
        /// <para>                    chAvgTxPowerDeltaDb = [0.1] dB</para>
        /// <para>                    chPeakTxPowerDbm = [13] dBm</para>
        /// <para>                    chPeakTxPowerMinDbm = [12] dBm</para>
        /// <para>                    chPeakTxPowerMaxDbm = [14] dBm</para>
        /// <para>                    chSpectralMaskMarginsPass = [True] state</para>
        /// <para>                    chSpectralMaskMarginsViolationPct = [0] %</para>
        /// <para>                    chSpectralFlatnessSubcarrierNumber = [-32] carrierNumber</para>
        /// <para>                    chSpectralFlatnessDb = [0.5] dB</para>
        /// <para>                    </para>
        /// </code>
        /// </example>        
        /// <param name="displayMode">The output parameters display mode</param>
        /// <param name="testSelect">The selected test(s) to measure and return results</param>
        /// <param name="phyId">The PHY identifier in a DUT</param>
        /// <param name="channel">The WLAN channel center frequency in MHz</param>
        /// <param name="channel2">The second 80+80 WLAN channel center frequency in Hz</param>
        /// <param name="cbState">The Channel Bonding State/Primary Channel</param>
        /// <param name="rate">The WLAN signal data rate</param>
        /// <param name="rateBw">The SCPI 802.11 standard and channel bandwidth</param>
        /// <param name="nss">The WLAN signal number of spatial streams</param>
        /// <param name="chainMask">The Tx ChainMask (consecutive from LSB) for a single Phy to turn on ChainOutput</param>
        /// <param name="chainMaskH">The Tx ChainMask (consecutive from LSB) for Phy A to turn on a higher ChainOutput</param>
        /// <param name="powerLevel">The expected signal average power level from the DUT port in dBm</param>
        /// <param name="ldpcRate">The WLAN signal forward error correction type: false = BCC, true = LPDC</param>
        /// <param name="stbcMode">The WLAN signal space time block coding status flag: OFF|ON</param>
        /// <param name="guardInterval">The WLAN guard interval: color bits + GI duration nSec</param>
        /// <param name="linkDirection">The WLAN signal link direction</param>
        /// <param name="ppduType">The WLAN signal PLCP Protocol Data Unit (PPDU) type</param>
        /// <param name="dualCarrierModulation">The WLAN signal dual sub-carrier modulation status flag</param>
        /// <param name="triggerLevelOffsetDbr">The offset of the vsaTriggerLevelDbm to the expected signal average power level from the DUT port in dBr</param>
        /// <param name="numAverages">The number of samples to average from the signal burst</param>
        /// <param name="channelEstimationMethod">The WLAN channel estimation method</param>
        /// <param name="cfoEstimationMethod">The WLAN carrier frequency offset estimation method</param>
        /// <param name="channelEvmType">The EVM and Power calculation type: per stream or per chain</param>
        /// <param name="txPowerClass11p">The transmit power class for the 802.11P mask margins</param>
        /// <param name="maskLimitTableName">The name of the user defined mask limit table</param>
        /// <param name="chEvmDb">The EVM statistical arithmetic mean: RMS for OFDM, Peak for DSSS, in dB</param>
        /// <param name="chEvmMinDb">The EVM statistical arithmetic minimum in dB</param>
        /// <param name="chEvmMaxDb">The EVM statistical arithmetic maximum in dB</param>
        /// <param name="chEvmRateMbps">The WLAN signal data rate in Mbps</param>
        /// <param name="chAmpImbDb">The Amplitude Imbalance error in dB</param>
        /// <param name="chPhaseImbDeg">The Phase Imbalance error in degrees</param>
        /// <param name="chCarrierFreqErrorPpm">The Carrier Frequency error in ppm</param>
        /// <param name="chSymbolClockErrorPpm">The Symbol Clock error in ppm</param>
        /// <param name="chLoLeakageDbc">The Local Oscillator Leakage in dBc</param>
        /// <param name="chAvgTxPowerDbm">The Average TX Power statistical arithmetic mean in dBm</param>
        /// <param name="chAvgTxPowerMinDbm">The Average TX Power statistical arithmetic minimum in dBm</param>
        /// <param name="chAvgTxPowerMaxDbm">The Average TX Power statistical arithmetic maximum in dBm</param>
        /// <param name="chAvgTxPowerDeltaDb">The delta between requested and measured TX power in dB</param>
        /// <param name="chPeakTxPowerDbm">The Peak TX Power statistical arithmetic mean in dBm</param>
        /// <param name="chPeakTxPowerMinDbm">The Peak TX Power statistical arithmetic minimum in dBm</param>
        /// <param name="chPeakTxPowerMaxDbm">The Peak TX Power statistical arithmetic maximum in dBm</param>
        /// <param name="chSpectralMaskMarginsPass">The Pass/Fail of the WLAN Mask Margins segments for all the tested ports</param>
        /// <param name="chSpectralMaskMarginsViolationPct">The percentage of how many of the Mask Margins segments, out of the total tested, are outside of the spec</param>
        /// <param name="chSpectralFlatnessSubcarrierNumber">The margin subcarrier index (from a negative to a positive value) with maximum deviation from average power</param>
        /// <param name="chSpectralFlatnessDb">The maximum spectral power deviation in dB from the average power measured for the subcarriers</param>
        /// <param name="errorQueue">The instrument error queue content: error numbers and error descriptions</param>
        /// <returns>false if parameter conversion or WCN calls failed</returns>
        [QTMParameter("chPeakTxPowerMaxDbm", "", " ", " ", "dBm", "The Peak TX Power statistical arithmetic maximum in dBm")]
        [QTMParameter("channelEvmType", "1", " ", " ", "type", "The EVM and Power calculation type: per stream or per chain", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("errorQueue", "", " ", " ", "error", "The instrument error queue content: error numbers and error descriptions")]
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
        [QTMParameter("ldpcRate", "0", " ", " ", "type", "The WLAN signal forward error correction type: false = BCC, true = LPDC", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("stbcMode", "0", " ", " ", "status", "The WLAN signal space time block coding status flag: OFF|ON", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("guardInterval", "2", " ", " ", "WLAN_UniversalGuardInterval", "The WLAN guard interval: long training field type + guard interval duration nSec", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("linkDirection", "1", " ", " ", "LINK_DIRECTION", "The WLAN signal link direction", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("ppduType", "0", " ", " ", "PPDU_TYPE", "The WLAN signal PLCP Protocol Data Unit (PPDU) type", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("dualCarrierModulation", "0", " ", " ", "state", "The WLAN signal dual sub-carrier modulation status flag", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("triggerLevelOffsetDbr", "-20.0", " ", " ", "dBr", "The offset of the vsaTriggerLevelDbm to the expected signal average power level from the DUT port in dBr")]
        [QTMParameter("numAverages", "3", " ", " ", "unitless", "The number of samples to average from the signal burst")]
        [QTMParameter("channelEstimationMethod", "1", " ", " ", "method", "The WLAN channel estimation method", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("cfoEstimationMethod", "1", " ", " ", "method", "The WLAN carrier frequency offset estimation method", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("displayMode", "1", " ", " ", "mode", "The output parameters display mode: display all ports with data or display only active ports with data", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("txPowerClass11p", "0", " ", " ", "class", "The transmit power class for the 802.11P mask margins", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("maskLimitTableName", "", " ", " ", "name", "The name of the user defined mask limit table")]
        [QTMParameter("chEvmDb", "", " ", " ", "dB", "The EVM statistical arithmetic mean: RMS for OFDM, Peak for DSSS, in dB")]
        [QTMParameter("chEvmMinDb", "", " ", " ", "dB", "The EVM statistical arithmetic minimum in dB")]
        [QTMParameter("chEvmMaxDb", "", " ", " ", "dB", "The EVM statistical arithmetic maximum in dB")]
        [QTMParameter("chEvmRateMbps", "", " ", " ", "Mbps", "The WLAN signal data rate in Mbps")]
        [QTMParameter("chAmpImbDb", "", " ", " ", "dB", "The Amplitude Imbalance error in dB")]
        [QTMParameter("chPhaseImbDeg", "", " ", " ", "Degrees", "The Phase Imbalance error in degrees")]
        [QTMParameter("chCarrierFreqErrorPpm", "", " ", " ", "ppm", "The Carrier Frequency error in ppm")]
        [QTMParameter("chSymbolClockErrorPpm", "", " ", " ", "ppm", "The Symbol Clock error in ppm")]
        [QTMParameter("chLoLeakageDbc", "", " ", " ", "dBc", "The Local Oscillator Leakage in dBc")]
        [QTMParameter("chAvgTxPowerDbm", "", " ", " ", "dBm", "The Average TX Power statistical arithmetic mean in dBm")]
        [QTMParameter("chAvgTxPowerMinDbm", "", " ", " ", "dBm", "The Average TX Power statistical arithmetic minimum in dBm")]
        [QTMParameter("chAvgTxPowerMaxDbm", "", " ", " ", "dBm", "The Average TX Power statistical arithmetic maximum in dBm")]
        [QTMParameter("chAvgTxPowerDeltaDb", "", " ", " ", "dB", "The delta between requested and measured TX power in dB")]
        [QTMParameter("chPeakTxPowerDbm", "", " ", " ", "dBm", "The Peak TX Power statistical arithmetic mean in dBm")]
        [QTMParameter("chPeakTxPowerMinDbm", "", " ", " ", "dBm", "The Peak TX Power statistical arithmetic minimum in dBm")]
        [QTMTest("Does the VSA data capture and returns the selected test results; associated to the phyID, chainMask, and chainMaskH")]
        [QTMParameter("chSpectralMaskMarginsPass", "", " ", " ", "status", "The Pass/Fail of the WLAN Mask Margins segments for all the tested ports")]
        [QTMParameter("chSpectralMaskMarginsViolationPct", "", " ", " ", "%", "The percentage of how many of the Mask Margins segments, out of the total tested, are outside of the spec")]
        [QTMParameter("chSpectralFlatnessSubcarrierNumber", "", " ", " ", "carrierNumber", "The margin subcarrier index (from a negative to a positive value) with maximum deviation from average power")]
        [QTMParameter("chSpectralFlatnessDb", "", " ", " ", "dB", "The maximum spectral power deviation in dB from the average power measured for the subcarriers")]
        private bool TxWlanMeasurement(
#region Function Parameters
DisplayPortResults displayMode, TxWlanMeasurement testSelect, WLAN_UniversalPhyID phyId, double channel, double channel2, WLAN_Gen6_ChannelBondingState cbState, WLAN_UniversalDataRate rate,
WLAN_UniversalRateBW rateBw, WLAN_UniversalNSS nss, WLAN_CHAIN_MASK2 chainMask, WLAN_CHAIN_MASK2 chainMaskH, double powerLevel, bool ldpcRate, bool stbcMode, WLAN_UniversalGuardInterval guardInterval,
LINK_DIRECTION linkDirection, PPDU_TYPE ppduType, bool dualCarrierModulation, double triggerLevelOffsetDbr, int numAverages, ChannelEstimationOption channelEstimationMethod,
CfoEstimationOption cfoEstimationMethod, ChainOrStream channelEvmType, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, string maskLimitTableName, out double[] chEvmDb, out double[] chEvmMinDb, out double[] chEvmMaxDb,
out double[] chEvmRateMbps, out double[] chAmpImbDb, out double[] chPhaseImbDeg, out double[] chCarrierFreqErrorPpm, out double[] chSymbolClockErrorPpm, out double[] chLoLeakageDbc,
out double[] chAvgTxPowerDbm, out double[] chAvgTxPowerMinDbm, out double[] chAvgTxPowerMaxDbm, out double[] chAvgTxPowerDeltaDb, out double[] chPeakTxPowerDbm, out double[] chPeakTxPowerMinDbm,
out double[] chPeakTxPowerMaxDbm, out bool chSpectralMaskMarginsPass, out double[] chSpectralMaskMarginsViolationPct, out int[] chSpectralFlatnessSubcarrierNumber, out double[] chSpectralFlatnessDb,
out string[] errorQueue
#endregion
)
        {


#region Function implementation
            #region Initialization of OUT params
            // Every output starts as an empty array, and the mask result starts as failed. Any
            // early return therefore leaves non-null outputs.
            chEvmDb = new double[0];
            chEvmMinDb = new double[0];
            chEvmMaxDb = new double[0];
            chEvmRateMbps = new double[0];
            chAmpImbDb = new double[0];
            chPhaseImbDeg = new double[0];
            chCarrierFreqErrorPpm = new double[0];
            chSymbolClockErrorPpm = new double[0];
            chLoLeakageDbc = new double[0];
            chAvgTxPowerDbm = new double[0];
            chAvgTxPowerMinDbm = new double[0];
            chAvgTxPowerMaxDbm = new double[0];
            chAvgTxPowerDeltaDb = new double[0];
            chPeakTxPowerDbm = new double[0];
            chPeakTxPowerMinDbm = new double[0];
            chPeakTxPowerMaxDbm = new double[0];
            chSpectralMaskMarginsPass = false;
            chSpectralMaskMarginsViolationPct = new double[0];
            chSpectralFlatnessSubcarrierNumber = new int[0];
            chSpectralFlatnessDb = new double[0];
            errorQueue = new string[0];
            #endregion

            #region Variable Declaration

            uint dutPortMaskIn, dutTxPortMask; 
            WLAN_STANDARD[] standard;
            double[] freq;
            uint[] maskWaveformType;
            int[] channelGroupID, channelStreamCount;
            double[] txPowerSet11pDbm;
            int[] burstRepetition;
            bool[] isTimeChPeakPower;
            LINK_DIRECTION[] linkDirectionWlan;
            PPDU_TYPE[] ppduTypeEnum;
            FORWARD_ERROR_CORRECTION[] ldpcRateEnum;
            bool[] dualCarrierModulationFlag, stbcFlag;
            double[] estPowerMeasTimeOffset, txPowerSet11nAcAxDbm;

            bool triggerLevelModeIsAuto = false;
            #endregion
            #endregion
            // Cleared so that a message from an earlier test does not carry over.
            ErrorMessage = " ";
            try
            {
               
                #region Function logic
                #region Check WCN Test Box Instance
                getWLANTestBox();
                if (WLANTestBox == null)
                {
                    LogError("TxWlanMeasurement() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                // All instrument calls below go through the SCPI interface, so the test stops
                // unless SCPI communication is enabled.
                if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasurement() failed: Test requires SCPI communications to run.\n");
                    return false;
                }

                #endregion

                #region Convert Call Flow to SCPI
                //For DUT
                dutPortMaskIn = 0;
                // Turns the DUT call-flow settings into per-port SCPI waveform arrays. A failed
                // conversion ends the test with false.
                if (ConvertDutToScpiChannelWaveformParameters(
                    phyId, channel, channel2, cbState, rate, rateBw, nss, chainMask, chainMaskH, dutPortMaskIn, powerLevel, ldpcRate, stbcMode, guardInterval, linkDirection,
                    ppduType, dualCarrierModulation, triggerLevelModeIsAuto, out dutTxPortMask, out standard, out freq, out maskWaveformType, out channelGroupID,
                    out channelStreamCount, out txPowerSet11pDbm, out burstRepetition, out isTimeChPeakPower, out linkDirectionWlan, out ppduTypeEnum,
                    out ldpcRateEnum, out dualCarrierModulationFlag, out stbcFlag, out estPowerMeasTimeOffset, out txPowerSet11nAcAxDbm) == false) { return false; }

                // The instrument takes these settings as arrays. Each gets a single element, so
                // the same value applies to the whole measurement.
                double[] triggerLevelOffsetDb = new double[1];
                triggerLevelOffsetDb[0] = triggerLevelOffsetDbr;
                int[] numAverageSignalBursts = new int[1] { numAverages };
                ChannelEstimationOption[] chEstOption = new ChannelEstimationOption[1] { channelEstimationMethod };
                CfoEstimationOption[] cfoEstOption = new CfoEstimationOption[1] { cfoEstimationMethod };
                // Maps the test-suite enum onto the library enum. Chain maps to Chain, and any
                // other value becomes Stream.
                RALNOZA.TILib.WCNTester.ChainOrStream[] evmCalcType = new RALNOZA.TILib.WCNTester.ChainOrStream[1] { (channelEvmType == ChainOrStream.Chain) ? RALNOZA.TILib.WCNTester.ChainOrStream.Chain : RALNOZA.TILib.WCNTester.ChainOrStream.Stream };
                WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p = new WLAN_P_TRANSMIT_POWER_CLASS[1] { txPowerClass11p };
                string[] maskTableName = new string[1] { maskLimitTableName };

                // A zero port mask means no transmit port is enabled, so there is nothing to
                // measure.
                if (dutTxPortMask == 0)
                {
                    LogError("TxWlanMeasurement() failed: dutTxPortMask = zero");
                    return false;
                }
                else if (channelStreamCount == null || channelStreamCount.Length == 0)
                {
                    LogError("TxWlanMeasurement() failed: channelStreamCount = null");
                    return false;
                }
                #endregion

                #region Mask Active port data and fill Unspecified antenna paths
                int activePortCnt = MaskActiveCount(dutTxPortMask, out int numUsedPorts);

                // Upper-cased once, so the later Contains("EVM") checks do not depend on the
                // enum's casing.
                String tempSelect = testSelect.ToString().ToUpper();
                int sLen = freq.Length;
                double[] freqHz = new double[sLen];
                for (int i = 0; i < sLen; ++i)
                {
                    // Channel frequencies arrive in MHz and the instrument takes Hz. For example,
                    // 5180 becomes 5.18e9.
                    freqHz[i] = freq[i] * 1e6;
                }
                // Pads the per-port arrays out to numUsedPorts so they can be indexed by port.
                FillArrayElements(numUsedPorts, ref freqHz);
                FillArrayElements(numUsedPorts, ref standard);

                for (int i = 0; i < numUsedPorts; i++)
                {
                    // The bandwidth is checked only for ports enabled in dutTxPortMask.
                    if (((dutTxPortMask >> i) & 1) != 0)
                    {
                        CheckWlanBandwidthError(standard[i], freqHz[i]);
                    }
                }

                int sLen2 = estPowerMeasTimeOffset.Length;
                double[] estPowerMeasTimeOffsetNsec = new double[sLen2];
                for (int i = 0; i < sLen2; ++i)
                {
                    // Each offset is scaled by 1e6 before being sent. For example, 0.5 becomes
                    // 500000.
                    estPowerMeasTimeOffsetNsec[i] = estPowerMeasTimeOffset[i] * 1e6;
                }
                FillArrayElements(numUsedPorts, ref estPowerMeasTimeOffsetNsec);
                FillArrayElements(numUsedPorts, ref txPowerSet11nAcAxDbm);

                #endregion
                #region OFDMA Tone Wizard Processing
                uint ruActiveMask = 0;
                double[] ruFreq;
                string[] ruStandard, ruRate, ruBandwidth;
                uint[] ruStartSubcarrier;
                int[] ruSize, ruNumber;
                CodingType[] ruCoding;
                bool[] ruDcm;
                double[] ruTonePower;
                int[] ruPpeThValue, ruAidValue;
                bool ofdma = false;
                // The OFDMA path runs if any used port has an OFDMA standard.
                for (int i = 0; i < numUsedPorts; i++)
                    if (standard[i].ToString().Contains("OFDMA"))
                    { ofdma = true; break; }
                if (ofdma)
                {
                    uint mask = 0x00;
                    uint temp = 0x01;
                    // Builds a port bitmask of the OFDMA ports. j moves through standard only on
                    // ports set in dutTxPortMask, so bit i is set when the j-th enabled port's
                    // standard contains "OFDMA". For example, dutTxPortMask = 0b101 with an OFDMA
                    // standard[1] gives mask = 0b100.
                    for (int i = 0, j = 0; i < numUsedPorts; i++)
                    {
                        if (((dutTxPortMask >> i) & 0x01) != 0)
                        {
                            if (standard[j++].ToString().Contains("OFDMA"))
                                mask |= temp << i;
                        }
                    }
                    // The Tone Wizard supplies the resource-unit data only for the ports set in
                    // mask.
                    GetScpiRuDataFromToneWizard(phyId, mask,
                        out ruActiveMask, out ruFreq, out ruStandard, out ruRate, out ruBandwidth,
                        out ruStartSubcarrier, out ruSize, out ruNumber, out ruCoding, out ruDcm, out ruTonePower,
                        out ruPpeThValue, out ruAidValue, true);
                    // A zero active mask means the Tone Wizard returned no resource units, so the
                    // measurement cannot be set up.
                    if (ruActiveMask == 0) { LogError("TxWlanMeasurement() failed: OFDMA Tone Wizard problem"); return false; }

                    // Copies each Tone Wizard frequency into the matching slot of freqHz. j counts
                    // ports set in dutTxPortMask and k counts ports set in ruActiveMask, because
                    // both freqHz and ruFreq hold one entry per set bit. For example, with
                    // dutTxPortMask = 0b1011 and ruActiveMask = 0b1010, freqHz[1] = ruFreq[0] and
                    // freqHz[2] = ruFreq[1], and freqHz[0] keeps its channel frequency.
                    for (int i = 0, j = 0, k = 0; i < numUsedPorts; i++)
                    {
                        if ((((temp << i) & dutTxPortMask) & ruActiveMask) != 0)
                            freqHz[j] = ruFreq[k];

                        if (((temp << i) & dutTxPortMask) != 0)
                            j++;
                        if (((temp << i) & ruActiveMask) != 0)
                            k++;
                    }
                }
                else
                {
                    #region fill in ofdma(ru) related data that are not need in this function
                    // Outside OFDMA, empty resource-unit arrays and a zero active mask are still
                    // passed, because the measurement call requires them.
                    ruActiveMask = 0;
                    ruFreq = new double[0];
                    ruStandard = new string[0];
                    ruRate = new string[0];
                    ruBandwidth = new string[0];
                    ruStartSubcarrier = new uint[0];
                    ruSize = new int[0];
                    ruNumber = new int[0];
                    ruCoding = new CodingType[0];
                    ruDcm = new bool[0];
                    ruTonePower = new double[0];
                    #endregion
                }
                #endregion
                #region Call SCPI function WlanMeas and Bit MSK data
                Int32 SCPIerrNumber;
                int phyDutIndex;
                var temp_TxWlanMeasurement = testSelect;
                // Resolves the instrument's DUT index from the PHY and both chain masks. The
                // measurement below is addressed by that index.
                phyDutIndex = ((IWCNTesterInterface_SCPI)WLANTestBox).SetInstrumentPhyDutIndex((int)phyId, (uint)chainMask, (uint)chainMaskH, out SCPIerrNumber);
                ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureWlanCh(phyDutIndex, temp_TxWlanMeasurement, dutTxPortMask, standard, freqHz, maskWaveformType,
                    channelGroupID, channelStreamCount, txPowerSet11pDbm, burstRepetition,
                    isTimeChPeakPower, linkDirectionWlan, ppduTypeEnum, ldpcRateEnum, dualCarrierModulationFlag, stbcFlag, ruActiveMask, ruFreq, 
                    ruStandard, ruBandwidth, ruStartSubcarrier, ruNumber, ruCoding, ruSize, ruDcm, ruTonePower, estPowerMeasTimeOffsetNsec, txPowerSet11nAcAxDbm, triggerLevelOffsetDb, numAverageSignalBursts, chEstOption, cfoEstOption,
                    evmCalcType, powerClass11p, maskTableName, out chEvmDb, out chEvmMinDb, out chEvmMaxDb, out chEvmRateMbps,
                    out chAmpImbDb, out chPhaseImbDeg, out chCarrierFreqErrorPpm, out chSymbolClockErrorPpm, out chLoLeakageDbc, 
                    out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, out chPeakTxPowerDbm, out chPeakTxPowerMinDbm, out chPeakTxPowerMaxDbm,
                    out chSpectralMaskMarginsViolationPct, out chSpectralFlatnessSubcarrierNumber, out chSpectralFlatnessDb, out errorQueue);

                #region Mask unused ch...
                // The sentinel arrays hold one unused-port indicator per used port. They are the
                // fallback for any result the instrument did not return.
                double[] powerSpecialValueArray = new double[numUsedPorts];
                int[] maskSpecialValue = new int[numUsedPorts];
                for (int index = 0; index < numUsedPorts; ++index)
                {
                    powerSpecialValueArray[index] = _qsprUnUsedPortIndicator;
                    // The integer copy of the indicator is for chSpectralFlatnessSubcarrierNumber,
                    // which is an int array.
                    maskSpecialValue[index] = (int)_qsprUnUsedPortIndicator;
                }

                if (chAvgTxPowerDbm.Length != 0)
                {
                    // Power deltas are computed only when the selection is not EVM-only, or when
                    // EVM is calculated per chain. In every other case each port reports the
                    // unused-port indicator.
                    if (!tempSelect.Contains("EVM") || ((int)channelEvmType == (int)ChainOrStream.Chain))
                    {
                        int sLenPow = chAvgTxPowerDbm.Length;
                        int numDecPoints = 4;
                        chAvgTxPowerDeltaDb = new double[sLenPow];
                        for (int i = 0; i < sLenPow; ++i)
                        {
                            // A port gets the unused-port indicator when it is off in
                            // dutTxPortMask, or when the measured or requested power has a
                            // magnitude above 990. Values that large are treated as placeholders,
                            // not real power. Otherwise the delta is rounded to 4 decimals, with
                            // midpoints away from zero. For example, 9.87654 dBm measured minus 10
                            // dBm requested gives -0.1235 dB.
                            if (((dutTxPortMask >> i) & 0x01) == 0
                                || (Math.Abs(chAvgTxPowerDbm[i]) > 990 || Math.Abs(txPowerSet11nAcAxDbm[i]) > 990))
                                chAvgTxPowerDeltaDb[i] = _qsprUnUsedPortIndicator;
                            else
                                chAvgTxPowerDeltaDb[i] = Math.Round(chAvgTxPowerDbm[i] - txPowerSet11nAcAxDbm[i], numDecPoints, MidpointRounding.AwayFromZero);
                        }
                    }
                    else
                        chAvgTxPowerDeltaDb = powerSpecialValueArray;
                }
                else
                    chAvgTxPowerDeltaDb = powerSpecialValueArray;

                if (chSpectralMaskMarginsViolationPct.Length != 0)
                {
                    chSpectralMaskMarginsPass = true;
                    int sLenMask = chSpectralMaskMarginsViolationPct.Length;
                    for (int i = 0; i < sLenMask; ++i)
                    {
                        // The mask passes only if every port enabled in dutTxPortMask has a
                        // violation percentage of exactly 0. Ports outside the mask are ignored.
                        if ((((dutTxPortMask >> i) & 0x01) != 0) && (chSpectralMaskMarginsViolationPct[i] != 0))
                            chSpectralMaskMarginsPass = false;
                    }
                }
                else
                    chSpectralMaskMarginsPass = false;

                if (chEvmDb == null || chEvmDb.Length == 0)
                {
                    // When no EVM results came back, every EVM-related output is set to the same
                    // sentinel array object. All of them then read as unused on every port.
                    chLoLeakageDbc = chSymbolClockErrorPpm = chCarrierFreqErrorPpm = chPhaseImbDeg = chAmpImbDb = chEvmRateMbps = chEvmMaxDb = chEvmMinDb = chEvmDb = powerSpecialValueArray;
                }
                if (chAvgTxPowerDbm == null || chAvgTxPowerDbm.Length == 0)
                {
                    // Without average power there is nothing to compute a delta from, so the delta
                    // array is overwritten as well.
                    chAvgTxPowerDeltaDb = chAvgTxPowerDbm = powerSpecialValueArray;
                }
                if (chAvgTxPowerMinDbm == null || chAvgTxPowerMinDbm.Length == 0)
                {
                    chAvgTxPowerMaxDbm = chAvgTxPowerMinDbm = powerSpecialValueArray;
                }
                if (chPeakTxPowerDbm == null || chPeakTxPowerDbm.Length == 0)
                {
                    chPeakTxPowerMaxDbm = chPeakTxPowerMinDbm = chPeakTxPowerDbm = powerSpecialValueArray;
                }
                if (chSpectralFlatnessDb == null || chSpectralFlatnessDb.Length == 0)
                {
                    // The subcarrier number is an int array, so it takes the integer copy of the
                    // indicator.
                    chSpectralFlatnessSubcarrierNumber = maskSpecialValue;
                    chSpectralFlatnessDb = powerSpecialValueArray;
                }

                // Results are compacted to the active ports only when ACTIVE_ONLY is requested and
                // some port within numUsedPorts is unused. When every used port is active there is
                // nothing to move.
                if ((displayMode == DisplayPortResults.ACTIVE_ONLY) && (numUsedPorts != activePortCnt))
                {
                    // The same condition as the delta calculation, so EVM arrays are compacted
                    // only in the modes where they are per port.
                    if (!tempSelect.Contains("EVM") || ((int)channelEvmType == (int)ChainOrStream.Chain))
                    {
                        BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chEvmDb);
                        BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chEvmMinDb);
                        BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chEvmMaxDb);
                        BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chEvmRateMbps);
                    }
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chAmpImbDb);
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chPhaseImbDeg);
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chCarrierFreqErrorPpm);
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chSymbolClockErrorPpm);
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chLoLeakageDbc);

                    // Average power and its delta are compacted under the same condition under
                    // which the delta was filled per port.
                    if (!tempSelect.Contains("EVM") || ((int)channelEvmType == (int)ChainOrStream.Chain))
                    {
                        BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chAvgTxPowerDbm);
                        BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chAvgTxPowerMinDbm);
                        BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chAvgTxPowerMaxDbm);
                        BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chAvgTxPowerDeltaDb);
                    }
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chPeakTxPowerDbm);
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chPeakTxPowerMinDbm);
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chPeakTxPowerMaxDbm);
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chSpectralMaskMarginsViolationPct);
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chSpectralFlatnessSubcarrierNumber);
                    BitMaskDataMoveToActiveMaskData(dutTxPortMask, activePortCnt, numUsedPorts, ref chSpectralFlatnessDb);
                }
                // The instrument error queue is logged only when it holds more than two entries.
                // The header and every entry are written to the error, main and debug logs.
                if (errorQueue.Length > 2)
                {
                    QTALogMgr.Error("TxWlanMeasurement() failed: Instrument error queue");
                    QTALogMgr.LogHeader("TxWlanMeasurement() failed: Instrument error queue");
                    QTALogMgr.Debug("TxWlanMeasurement() failed: Instrument error queue");
                    for (int i = 0; i < errorQueue.Length; i++)
                    {
                        QTALogMgr.Error(errorQueue[i]);
                        QTALogMgr.Log(errorQueue[i]);
                        QTALogMgr.Debug(errorQueue[i]);
                    }
                }


                #endregion
                #endregion
            }
            catch (Exception e)
            {
                    // Any exception from the instrument or the conversion is logged with its
                    // message, and the test returns false.
                    LogError("TxWlanMeasurement() failed: " + e.Message);
                    return false;
            }
            #endregion
            return true;
        }
        #endregion
    }
}
