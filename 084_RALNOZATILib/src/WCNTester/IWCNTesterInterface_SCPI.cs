using System.Collections.Generic;
using System.Diagnostics;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Wireless Connectivity Network Tester interface specification definition
    /// for WLAN WiFi over SCPI
    /// </summary>
    public interface IWCNTesterInterface_SCPI :
        IWCNTesterInterface_WLAN,
        IWCNTesterInterface_BT_WLAN,
        IWCNTester
    {

        /// <summary>
        /// Reset the WiFi VSG to power-on state, e.g. *RST.
        /// For WiFi, the DUT index is converted to the following ChainMask:
        /// 0x1 = 'Master1Mgt'
        /// 0x2 = 'Slave1Mgt'
        /// 0x3 = 'Master1Mgt|Slave1Mgt'
        /// </summary>
        /// <param name="dutChainMask"></param>
        void WlanVsgReset(ChainMask dutChainMask);

        /// <summary>
        /// Reset the WiFi VSA to power-on state, e.g. *RST.
        /// For WiFi, the DUT index is converted to the following ChainMask:
        /// 0x1 = 'Master1Mgt'
        /// 0x2 = 'Slave1Mgt'
        /// 0x3 = 'Master1Mgt|Slave1Mgt'
        /// </summary>
        /// <param name="dutChainMask"></param>
        void WlanVsaReset(ChainMask dutChainMask);

        /// <summary>
        /// Get or set the WiFi 80+80MHz power offset in dB.
        /// </summary>
        /// <returns>The WiFi 80+80MHz power offset in dB.</returns>
        double Wlan80p80PowerOffsetDb();

        /// <summary>
        /// Get or set the WiFi 80+80MHz power offset in dB.
        /// </summary>
        /// <param name="powerOffsetDb">The WiFi 80+80MHz power offset in dB.</param>
        void Wlan80p80PowerOffsetDb(double powerOffsetDb);

        /// <summary>
        /// Set the maximum limit of the VSA trigger level in dBm.
        /// </summary>
        /// <param name="vsaTriggerLevelLimitMaxDbm"></param>
        void WlanVsaTriggerLevelLimitMaxDbm(double vsaTriggerLevelLimitMaxDbm = -20d);

        /// <summary>
        /// Set the VSA reference level headspace in dBr.
        /// </summary>
        /// <param name="vsaRefLevelHeadspaceDbr"></param>
        void WlanVsaRefLevelHeadspaceDbr(double vsaRefLevelHeadspaceDbr = 10d);

        /// <summary>
        /// Setup one or more DUT indexes to be initallized to use as the VSA channel for wifi
        /// measurements. Only needs to be called once at the start of testing.
        /// </summary>
        void VsaInitiateDutIndexList(params int[] dutIndexes);

        /// <summary>
        /// Setup one or more DUT indexes to be initallized to use as the VSG channel for wifi
        /// signal generation.
        /// </summary>
        void VsgInitiateDutIndexList(params int[] dutIndexes);

        /// <summary>
        /// Generate one or more ARB waveform files based on wave package files.
        /// </summary>
        /// <param name="dutPortMask">Specify one more DUT+port in a mask to generate the waveform.</param>
        /// <param name="rate"></param>
        /// <param name="channelFreqHz">Channel center frequency in Hz. If generating ARB waveforms for a specific frequency, rerun this function.</param>
        /// <param name="powerLevelDbm">Power level in dBm that the ARB waveform will be generated at. If wanting ARB waveforms at different power levels, then rerun this function.</param>
        /// <param name="waveFileNames"></param>
        /// <param name="samplingRateHz"></param>
        /// <param name="percentageOfFullScale"></param>
        /// <param name="rfBlankingMarkers"></param>
        /// <param name="alcHoldMarkers"></param>
        /// <param name="waveNamesArb"></param>
        void VsgGenerateArbWaveformFiles(
            uint dutPortMask,
            WLAN_RATE rate,
            double channelFreqHz,
            double powerLevelDbm,
            string[] waveFileNames,
            double samplingRateHz,
            double percentageOfFullScale,
            int[] rfBlankingMarkers,
            int[] alcHoldMarkers,
            out string[] waveNamesArb);

        /// <summary>
        /// Load one or more ARB waveform files into the VSG in a single call.
        /// </summary>
        /// <param name="dutPortMask"></param>
        /// <param name="rate"></param>
        /// <param name="waveFileNames">list of wave files to load.</param>
        /// <param name="waveNamesArb">list of uploaded waveform names in the VSG</param>
        void LoadArbWaveformFiles(
            uint dutPortMask,
            WLAN_RATE rate,
            string[] waveFileNames,
            out string[] waveNamesArb);

        /// <summary>
        /// Load one or more ARB IQ waveform files into the VSG in a single call.
        /// </summary>
        /// <param name="dutPortMask"></param>
        /// <param name="rate"></param>
        /// <param name="samplingRateHz"></param>
        /// <param name="percentageOfFullScale"></param>
        /// <param name="waveFileNames">list of wave files to load.</param>
        /// <param name="waveNamesArb">list of uploaded waveform names in the VSG</param>
        void LoadArbIqWaveformFiles(
            uint dutPortMask,
            WLAN_RATE rate,
            double samplingRateHz,
            double percentageOfFullScale,
            string[] waveFileNames,
            out string[] waveNamesArb);

        /// <summary>
        /// This function runs 'Generate Waveform' without putting anything in the buffer of the VSG . This implies that api trigger is stopped and it's streaming over rf. The function
        /// currently requires that initialization has already been done.
        /// </summary>
        /// <param name="phyIdentifier"></param>
        /// <param name="dutPortMask">Specify one more DUT+port in a mask to generate the waveform. Supports upto 5 dut close loop system.</param>
        /// <param name="wlanStandard">TDLS mode / Normal Rx mode</param>
        /// <param name="channelBandwidthHz">Channel BW in Hz</param>
        /// <param name="channelPortBonding">Channel Bonding factor</param>
        /// <param name="channelModulationCodingScheme">Channel CCK/OFDM/HT/VHT/HE/EHT data rate modulation schemes (HE and EHT to also include the LDPC extra symbol calculation)</param>
        /// <param name="channelStreamCount">Channel MIMO Numbers</param>
        /// <param name="channelGuardIntervalUsec">Guard interval</param>
        /// <param name="channelLinkDirection">(TDLS mode / Normal Rx mode)</param>
        /// <param name="channelPpduType">(16T18 mode / mu ppdu mode)</param>
        /// <param name="channelForwardErrorCorrection">(BCC vs LDPC)</param>
        /// <param name="channelDualCarrierModulation">True/False (VHT / HE)</param>
        /// <param name="channelPeDisambiguity">True/False (VHT / HE)</param>
        /// <param name="channelFreqHz">Channel Frequency in Hz</param>
        /// <param name="channelPowerLevelDbm">Channel Pwr levesl in dBm</param>
        /// <param name="vsgSweepCount">use 0 for 1 shot playback without re-trigger</param>
        /// <param name="vsgPll">PLL period in us</param>
        /// <param name="vsgGap">GAP period in us</param>
        void RxGenerateWaveform(
            int phyIdentifier,
            uint dutPortMask,
            WLAN_STANDARD[] wlanStandard,
            double[] channelBandwidthHz,
            uint[] channelPortBonding,
            int[] channelModulationCodingScheme,
            int[] channelStreamCount,
            double[] channelGuardIntervalUsec,
            int[] channelLongTrainingFieldType,
            bool[] channelSpaceTimeBlockCoding,
            LINK_DIRECTION[] channelLinkDirection,
            PPDU_TYPE[] channelPpduType,
            FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
            bool[] channelDualCarrierModulation,
            bool[] channelPeDisambiguity,
            uint ruPortMask,
            double[] ruChannelBandwidthHz,
            string[] ruTonePlan,
            string[] ruRxMacAddress,
            uint[] ruAssociationIdentifier,
            int[] ruSpatialStreamCount,
            CodingType[] ruForwardErrorCorrection,
            int[] ruModulationCodingScheme,
            bool[] ruDualCarrierModulation,
            double[] ruPowerBoostFactor,
            int[] ruPayloadLen,
            double[] channelFreqHz,
            double[] channelPowerLevelDbm,
            int[] vsgSweepCount,
            int vsgPll,
            int vsgGap,
            out string[] errorQueue);

        /// <summary>
        /// This sets or queries the active 'Generate Waveform' configuration on the VSG considering the dutPortMask passed in. The function
        /// currently requires that initialization has already been done.
        /// </summary>
        /// <returns>Configure result</returns>
        /// <param name="phyIdentifier"></param>
        /// <param name="dutPortMask">Specify one more DUT+port in a mask to generate the waveform. Supports upto 5 dut close loop system.</param>
        /// <param name="wlanStandard">Wlan Standard</param>
        /// <param name="channelBandwidthHz">Channel BW in Hz</param>
        /// <param name="channelPortBonding">Channel Bonding factor</param>
        /// <param name="channelModulationCodingScheme">Channel CCK/OFDM/HT/VHT/HE/EHT data rate modulation schemes (HE and EHT to also include the LDPC extra symbol calculation)</param>
        /// <param name="channelStreamCount">Channel MIMO Numbers</param>
        /// <param name="channelGuardIntervalUsec">Guard interval</param>
        /// <param name="channelLinkDirection">(TDLS mode / Normal Rx mode)</param>
        /// <param name="channelPpduType">(16T18 mode / mu ppdu mode)</param>
        /// <param name="channelForwardErrorCorrection">(BCC vs LDPC)</param>
        /// <param name="channelDualCarrierModulation">True/False (VHT / HE)</param>
        /// <param name="channelPeDisambiguity">True/False (VHT / HE)</param>
        /// <param name="channelFreqHz">Channel Frequency in Hz</param>
        /// <param name="channelPowerLevelDbm">Channel Pwr levesl in dBm</param>
        /// <param name="vsgPll">PLL period in us</param>
        /// <param name="vsgGap">GAP period in us</param>
        string RxGenerateWaveformConfigure(
            int phyIdentifier,
            uint dutPortMask,
            WLAN_STANDARD[] wlanStandard,
            double[] channelBandwidthHz,
            uint[] channelPortBonding,
            int[] channelModulationCodingScheme,
            int[] channelStreamCount,
            double[] channelGuardIntervalUsec,
            int[] channelLongTrainingFieldType,
            bool[] channelSpaceTimeBlockCoding,
            LINK_DIRECTION[] channelLinkDirection,
            PPDU_TYPE[] channelPpduType,
            FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
            bool[] channelDualCarrierModulation,
            bool[] channelPeDisambiguity,
            uint ruPortMask,
            double[] ruChannelBandwidthHz,
            string[] ruTonePlan,
            string[] ruRxMacAddress,
            uint[] ruAssociationIdentifier,
            int[] ruSpatialStreamCount,
            CodingType[] ruForwardErrorCorrection,
            int[] ruModulationCodingScheme,
            bool[] ruDualCarrierModulation,
            double[] ruPowerBoostFactor,
            int[] ruPayloadLen,
            double[] channelFreqHz,
            double[] channelPowerLevelDbm,
            int vsgPll,
            int vsgGap,
            bool streamWithoutFreqPower = false);

        /// <summary>
        /// This function initiates with stream and takes the vsgSweepCount from configure function. This function needs configure function to be ran before running.
        /// The function currently requires that initialization has already been done.
        /// </summary>
        void RxGenerateWaveformInitiate();

        /// <summary>
        /// This function runs 'Generate Waveform' and puts the resulting files into wave buffer of the VSG . This implies that api trigger will be continue to
        /// function. The function currently requires that initialization has already been done.
        /// </summary>
        /// <param name="dutPortMask">Specify one more DUT+port in a mask to generate the waveform. Supports upto 5 dut close loop system.</param>
        /// <param name="rate">Rate strings</param>
        /// <param name="portBonding">Channel Bonding factor</param>
        /// <param name="channelFreqHz">Channel Frequency in Hz</param>
        /// <param name="powerLevelDbm">Channel Pwr levesl in dBm</param>
        /// <param name="sweepCount">use 0 for 1 shot playback without re-trigger</param>
        /// <param name="waveFileNames">User given freefrom filename</param>
        /// <param name="waveNamesArb">Return generated file names</param>
        void RxGenerateWaveformFiles(
            uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            int[] sweepCount, 
            string[] waveFileNames,
            out string[] waveNamesArb);

        /// <summary>
        /// This function runs 'Generate Waveform' and streams OTA STF/LTF based on the vsgSweepCount setting . This implies that api trigger will be stopped and it's streaming over rf. 
        /// The function currently requires that RxGenerateWaveformInitiate has already been successfully done.
        /// </summary>
        /// <param name="phyIdentifier"></param>
        /// <param name="dutPortMask">Specify one more DUT+port in a mask to generate the waveform. Testing optimized for single DUT and single port only.</param>
        /// <param name="channelFreqHz">Channel Frequency in Hz</param>
        /// <param name="channelPowerLevelDbm">Channel Pwr levesl in dBm</param>
        void RxGenerateWaveformFreqPower(
            int phyIdentifier,
            uint dutPortMask,
            double[] channelFreqHz,
            double[] channelPowerLevelDbm);

        /// <summary>
        /// This function initiates the freq+powe sending logic after clearing the flags and does a queue check to ensure no error.
        /// The function currently requires that initialization has already been done.
        /// </summary>
        /// <param name="phyIdentifier"></param>
        /// <param name="dutPortMask">Specify one more DUT+port in a mask to generate the waveform. Testing optimized for single DUT and single port only.</param>
        /// <param name="channelFreqHz">Channel Frequency in Hz</param>
        /// <param name="channelPowerLevelDbm">Channel Pwr levesl in dBm</param>
        /// <param name="prefixScpiStream">Use to denote which Technology, board and other prefixes</param>
        /// <param name="vsgSweepCount">default is 100 - use 0 for 1 shot playback without re-trigger</param>
        void RxGenerateWaveformFreqPowerInitiate(
            int phyIdentifier,
            uint dutPortMask,
            double[] channelFreqHz,
            double[] channelPowerLevelDbm,
            string prefixScpiStream = "",
            int vsgSweepCount = 100);

        /// <summary>
        /// Clears the state flags used by the split configure, initiate and frequency-power flow of
        /// 'Generate Waveform'. Per the RxGenerateWaveformFreqPowerInitiate summary, flags are
        /// cleared before that step sends anything.
        /// </summary>
        void RxGenerateWaveformClearFlags();

        /// <summary>
        /// Opens the socket link to the hardware that carries the SCPI traffic.
        /// </summary>
        void ScpiOpenSocketToHw();

        /// <summary>
        /// Reports whether SCPI is the active protocol. Callers can check it before using the Scpi
        /// methods.
        /// </summary>
        bool ScpiProtocolEnabled();

        /// <summary>
        /// Sends a query and reads back the instrument error queue. errorNumber and
        /// errorDescription are parallel arrays, with one entry per queued error. The timeout is in
        /// milliseconds and defaults to 5000, which is 5 s.
        /// </summary>
        bool ScpiQueryErrors(
            string query,
            out string errorQuery,
            out int[] errorNumber,
            out string[] errorDescription,
            long timeoutMsec = 5000L);

        /// <summary>
        /// Parses an arbitrary-block response into integer, single or double arrays. resultsType
        /// selects which of the three outputs is meant to carry the data.
        /// </summary>
        void ScpiQueryParseArbitraryBlock(
            string query,
            DataResultsType resultsType,
            out int[] intResults,
            out float[] singleResults,
            out double[] doubleResults,
            long timeoutMsec = 5000L);

        /// <summary>
        /// Parses a response that is separated by resultsSeparatorCharacter into doubles.
        /// resultsSelectedElementsIndex is a string that picks a subset into
        /// resultsSelectedElements. By default it is empty.
        /// </summary>
        void ScpiQueryParseDoubles(
            string query,
            out string resultsQuery,
            out double[] results,
            out double[] resultsSelectedElements,
            char resultsSeparatorCharacter = ',',
            string resultsSelectedElementsIndex = "",
            long timeoutMsec = 5000L);

        /// <summary>
        /// Parses a response into objects and can also write the raw response and the parsed
        /// results to files. When the default empty names are used, no file names are given.
        /// </summary>
        string ScpiQueryParseResponse(
            string query,
            out object[] results,
            string responseFileName = "",
            string resultsFileName = "",
            char resultsSeparatorCharacter = ',',
            long timeoutMsec = 5000L);

        /// <summary>
        /// General parser with one output per element type. resultsType selects which output is
        /// meant to carry the data.
        /// </summary>
        void ScpiQueryParseResults(
            string query,
            DataResultsType resultsType,
            out string resultsQuery,
            out string[] textResults,
            out sbyte[] int8Results,
            out byte[] uint8Results,
            out short[] int16Results,
            out ushort[] uint16Results,
            out int[] int32Results,
            out uint[] uint32Results,
            out long[] int64Results,
            out ulong[] uint64Results,
            out decimal[] decimal128Results,
            out float[] singleResults,
            out double[] doubleResults,
            out object[] resultsSelectedElements,
            char resultsSeparatorCharacter = ',',
            string resultsSelectedElementsIndex = "",
            long timeoutMsec = 5000L);

        /// <summary>
        /// Runs a query and saves the result to a file. Binary blocks are read in network
        /// (big-endian) byte order by default. The X-axis start and stop values default to 0 and 0,
        /// and a date-time stamp is appended to the file name by default.
        /// </summary>
        string ScpiQuerySaveFile(
            string query,
            DataResultsType resultsType,
            out string resultsQuery,
            char asciiResultsSeparatorCharacter = ',',
            ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Network_BigEndian,
            string filePathName = "",
            bool fileAppendDateTimeStamp = true,
            double fileXaxisStartValue = 0d,
            double fileXaxisStopValue = 0d,
            bool fileDataInColumn = false,
            char fileRowSeparatorCharacter = ',',
            long timeoutMsec = 5000L);

        /// <summary>
        /// Sends a query and returns the response text. responseQuery gives the caller the query
        /// text alongside the response.
        /// </summary>
        string ScpiQueryText(string query, out string responseQuery, long timeoutMsec = 5000L);

        /// <summary>
        /// Repeats the query until the response equals matchResponse or the timeout passes, and
        /// returns whether a match was found. With the defaults it polls every 250 ms for up to
        /// 5000 ms, so there is room for about 20 attempts.
        /// </summary>
        bool ScpiQueryUntilMatch(string query, string matchResponse, long timeoutMsec = 5000L, long intervalMsec = 250L);

        /// <summary>
        /// Runs a script file. The query echoes, response text and error queue are returned as
        /// arrays. The timeout and interval defaults match those of ScpiQueryUntilMatch.
        /// </summary>
        void ScpiRunScriptFile(
            string scriptFilePathName,
            out string[] responseQuery,
            out string[] responseText,
            out string[] errorQueue,
            long timeoutMsec = 5000L,
            long intervalMsec = 250L);

        /// <summary>
        /// Sends each string in the array as a command. No responses are read.
        /// </summary>
        void ScpiSendCommands(string[] commands);

        /// <summary>
        /// Sends the commands that are listed in a file.
        /// </summary>
        void ScpiSendCommandsFile(string commandsFilePathName);

        /// <summary>
        /// Sends file data as the payload of a command. The byte order of a binary block is
        /// big-endian by default. interleavedDataStream is false by default.
        /// </summary>
        void ScpiSendDataFile(
            string command,
            DataResultsType dataFormat,
            string filePathName = "",
            char fileRowSeparatorCharacter = ',',
            char asciiDataSeparatorCharacter = ',',
            ArbitraryBlockByteOrder arbitraryBlockByteOrder = ArbitraryBlockByteOrder.Network_BigEndian,
            bool interleavedDataStream = false);

        /// <summary>
        /// Builds a single program message from a header, data items and data suffixes. The
        /// separators are nullable characters, by default a space after the header, a comma between
        /// data items and a space before a suffix. A null separator presumably leaves that
        /// separator out.
        /// </summary>
        void ScpiSendProgramMessage(
            string programHeader,
            string[] programData,
            string[] programDataSuffix,
            char? programHeaderPostSeparatorCharacter = ' ',
            char? programDataPostSeparatorCharacter = ',',
            char? programDataSuffixPreSeparatorCharacter = ' ');

        /// <summary>
        /// Sends a message as raw text without reading a reply.
        /// </summary>
        void ScpiSendText(string message);

        /// <summary>
        /// Chooses the communication type with a flag. The values that true and false select are
        /// defined by the implementation.
        /// </summary>
        void ScpiSetCommunicationType(bool communicationType);

        /// <summary>
        /// formType is false by default. removeLeadingRootColon, when true, drops the leading ':'
        /// from command headers. It is also false by default.
        /// </summary>
        void ScpiSetFormType(bool formType = false, bool removeLeadingRootColon = false);

        /// <summary>
        /// Tracing is off by default. It uses the System.Diagnostics TraceLevel values.
        /// </summary>
        void ScpiSetTraceLevel(TraceLevel tracingLevel = TraceLevel.Off);

        /// <summary>
        /// frequencyHz and pathLossDb are parallel arrays that define one table. The table is later
        /// attached to DUT ports by name through the SetDut...PathLossCorrectionTable methods.
        /// </summary>
        void CreatePathLossCorrectionTable(string correctionTableName, double[] frequencyHz, double[] pathLossDb);

        /// <summary>
        /// Returns the DUT indexes currently configured on the instrument.
        /// </summary>
        void GetDutIndexes(out int[] dutIndexes);

        /// <summary>
        /// The three GetTerminalsRf methods return catalog lists. An index into those lists is what
        /// SetVsaRoutingIndex and SetVsgRoutingIndex take as terminalsCatalogIndexes.
        /// </summary>
        void GetTerminalsRfDirections(out string[] directionList);

        void GetTerminalsRfLabels(out string[] labelList);

        void GetTerminalsRfTechnologies(out string[] technologyList);

        /// <summary>
        /// Runs instrument self-calibration and allows up to timeMaxSec, which is 600 s or 10
        /// minutes by default.
        /// </summary>
        void InstrumentSelfCal(long timeMaxSec = 600L);

        /// <summary>
        /// Applies terminal routing from XML and returns separate port masks for the VSA and the
        /// VSG. The routing config file can be set beforehand with SetExternalRoutingConfigFile.
        /// The timeout defaults to 6000 ms.
        /// </summary>
        void RouteTerminalsXml(
            out uint dutPortMaskForVsa,
            out uint dutPortMaskForVsg,
            bool systemPreset = false,
            long timeoutMsec = 6000L);

        /// <summary>
        /// Single-index form of SetDutIndexes.
        /// </summary>
        void SetDutIndex(int dutIndex);

        void SetDutIndexes(params int[] dutIndexes);

        /// <summary>
        /// Attaches a table by name to the blocker path of a single DUT and port pair.
        /// </summary>
        void SetDutRxBlockerPathLossCorrectionTable(string correctionTableName, int dutIndex, int rfPortIndex);

        /// <summary>
        /// The three arrays are parallel. Entry i attaches table i to DUT i and port i on the
        /// receive path.
        /// </summary>
        void SetDutRxPathLossCorrectionTable(string[] correctionTableName, int[] dutIndex, int[] rfPortIndex);

        /// <summary>
        /// Transmit version of SetDutRxPathLossCorrectionTable, with the same parallel-array rule.
        /// </summary>
        void SetDutTxPathLossCorrectionTable(string[] correctionTableName, int[] dutIndex, int[] rfPortIndex);

        void SetExternalRoutingConfigFile(string configurationFilePath);

        /// <summary>
        /// carrierOffsetFreqHz and limitUpperdBr are parallel arrays. The limits are in dB relative
        /// to the carrier. The table name is what is passed in the maskLimitTableNames arguments of
        /// the measure methods.
        /// </summary>
        void DefineMaskLimitsTable(string maskLimitTableName, double[] carrierOffsetFreqHz, double[] limitUpperdBr);

        /// <summary>
        /// Overloads: one port returns flat float traces. A port mask returns jagged float arrays,
        /// one per port. A ChainMask returns jagged double arrays.
        /// </summary>
        void GetIqTraces(int dutPort, out float[] iTrace, out float[] qTrace);

        void GetIqTraces(uint dutPortMask, out float[][] iTrace, out float[][] qTrace);

        void GetIqTraces(ChainMask txChainMask, out double[][] iTrace, out double[][] qTrace);

        /// <summary>
        /// Resolves a PHY value and its low and high port masks to a DUT index, and also returns
        /// the PHY identifier used by the Rx and Tx calls that take phyIdentifier.
        /// </summary>
        int GetPhyDutIndex(int phyIdValue, uint phyLowPortMask, uint phyHighPortMask, out int phyIdentifier);

        /// <summary>
        /// Counts the ports set in the low and high masks for a PHY. The total is returned
        /// separately.
        /// </summary>
        void GetPhyPortCount(
            int phyIdValue,
            uint phyLowPortMask,
            uint phyHighPortMask,
            out int phyLowPortCount,
            out int phyHighPortCount,
            out int phyTotalPortCount);

        /// <summary>
        /// Returns one total port mask per PHY. phyIdValue is parallel to the returned array.
        /// </summary>
        uint[] GetPhyTotalPortMasks(out int[] phyIdValue);

        /// <summary>
        /// Jagged outputs with one inner array per port in dutPortMask. Power, frequency and limit
        /// arrays at the same port index describe the same trace.
        /// </summary>
        void GetSpectralMaskTraces(
            uint dutPortMask,
            out double[][] spectralMaskTracePowerDbm,
            out double[][] spectralMaskTraceFreqHz,
            out double[][] spectralMaskTraceLimit);

        /// <summary>
        /// Jagged outputs with one inner array per port in dutPortMask. Power and frequency are
        /// paired by index.
        /// </summary>
        void GetSpectrumTraces(uint dutPortMask, out double[][] tracePowerDbm, out double[][] traceFreqHz);

        /// <summary>
        /// Frequencies are in MHz here, while the TxMeasure methods take Hz. A single power level
        /// applies to every entry in portBonding.
        /// </summary>
        void MeasureEvmPortMask(
            ChainMask txChainMask,
            WLAN_RATE rate,
            uint[] portBonding,
            double[] channelFreqMhz,
            double powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int vsaAverages,
            ChannelEstimationOption chEstimationMethod,
            ChainOrStream channelEVM,
            out double[] evmDb,
            out double evmRateMb,
            out double[] avgTxPowerDbm);

        /// <summary>
        /// A mask measurement in the older style that takes its path loss as an explicit array.
        /// cckRemoveInBandSegments defaults to false, whereas the TxMeasure methods default
        /// wlanRemoveInBandSegments to true.
        /// </summary>
        void MeasureMask(
            ChainMask txChainMask,
            WLAN_RATE rate,
            uint[] portBonding,
            double[] channelFreqMhz,
            double powerLevelDbm,
            double[] pathLossArray,
            double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval,
            WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
            string[] maskLimitTableNames,
            out double[] marginsViolationPct,
            out double[] avgTxPowerDbm,
            out double[][] marginsDbr,
            out double[][] marginsFreqHz,
            bool cckRemoveInBandSegments = false);

        /// <summary>
        /// Overload with a single power level and per-channel frequencies in MHz.
        /// </summary>
        void MeasurePower(
            ChainMask txChainMask,
            WLAN_RATE rate,
            uint[] portBonding,
            double[] channelFreqMhz,
            double powerLevelDbm,
            TriggerType triggerType,
            double[] pathLossDb,
            double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval,
            out double[] powerAvgEachBurst,
            out double[] powerPkEachBurst);

        /// <summary>
        /// Overload with a single frequency in MHz and per-channel power levels. vsaAverages
        /// defaults to 1.
        /// </summary>
        void MeasurePower(
            WLAN_RATE rate,
            double channelFreqMhz,
            double[] powerLevelDbm,
            ChainMask txChainMask,
            TriggerType triggerType,
            double[] pathLossDb,
            double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval,
            out double[] powerAvgEachBurst,
            out double[] powerPkEachBurst,
            int vsaAverages = 1);

        /// <summary>
        /// Spectrum, flatness and LO leakage per chain. Flatness subcarrier numbers are paired with
        /// flatness values by index.
        /// </summary>
        void MeasureSpectrum(
            ChainMask txChainMask,
            WLAN_RATE rate,
            uint[] portBonding,
            double[] channelFreqMhz,
            double powerLevelDbm,
            double[] pathLossDb,
            double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval,
            out double[] spectrumPower,
            out int[] spectralFlatnessSubcarrierNumber,
            out double[] spectralFlatnessDb,
            out double[] loLeakageDbm);

        /// <summary>
        /// Queries operation complete so that the caller waits until pending WLAN operations
        /// finish.
        /// </summary>
        void QueryWlanOperationComplete();

        /// <summary>
        /// Writes the I/Q traces for each port in dutPortMask to the given names. A date-time stamp
        /// is added by default. Returns the names that were written.
        /// </summary>
        string[] SaveIqTracesBlock(
            uint dutPortMask,
            string[] iqFileName,
            bool fileAppendDateTimeStamp = true,
            bool dataInColumns = false,
            char rowSeparatorCharacter = ',');

        /// <summary>
        /// Sets the PHY whose measurement is read back and returns its DUT index. The int return
        /// value is defined by the implementation.
        /// </summary>
        int SetInstrumentMeasuredPhyDutIndex(int phyIdValue, out int dutIndex);

        /// <summary>
        /// The overload without an out parameter sets the same PHY but leaves out the DUT index.
        /// </summary>
        int SetInstrumentPhyDutIndex(int phyIdValue, uint phyLowPortMask, uint phyHighPortMask);

        int SetInstrumentPhyDutIndex(int phyIdValue, uint phyLowPortMask, uint phyHighPortMask, out int dutIndex);

        /// <summary>
        /// Four parallel arrays, one entry per PHY. This form takes port counts rather than masks.
        /// Returns whether the setup succeeded.
        /// </summary>
        bool SetPhyDutIndex(int[] phyIdValue, int[] phyLowPortMaskCount, int[] phyHighPortMaskCount, int[] phyDutIndex);

        /// <summary>
        /// Routes the VSA for dutPortMask to catalog terminals. The technology defaults to "WLAN"
        /// here, while SetVsgRfConfigureEnable expects ":WLAN" with a leading colon.
        /// </summary>
        void SetVsaRoutingIndex(
            uint dutPortMask,
            int[] terminalsCatalogIndexes,
            long timeoutMsec = 6000L,
            string technology = "WLAN");

        /// <summary>
        /// Overloads: the rate-based form, or the per-channel standard, bandwidth and MCS form.
        /// vsgSweepCount defaults to 100. Bandwidth is in MHz here, while RxGenerateWaveform takes
        /// Hz.
        /// </summary>
        void SetVsgModulationPortMask(uint dutPortMask, WLAN_RATE rate, uint[] portBonding);

        void SetVsgModulationPortMask(
            int phyIdentifier,
            uint dutPortMask,
            WLAN_STANDARD[] wlanStandard,
            double[] channelBandwidthMhz,
            uint[] channelPortBonding,
            int[] channelModulationCodingScheme,
            int[] channelStreamCount,
            int vsgSweepCount = 100);

        /// <summary>
        /// numOfFramesZeroForContinuous set to 0 plays continuously. Any other value is a frame
        /// count.
        /// </summary>
        void SetVsgRfConfigureEnable(
            uint dutPortMask,
            bool rfEnable,
            int numOfFramesZeroForContinuous,
            string technology = ":WLAN");

        /// <summary>
        /// Routing for the VSG, with the same catalog indexes and defaults as SetVsaRoutingIndex.
        /// </summary>
        void SetVsgRoutingIndex(
            uint dutPortMask,
            int[] terminalsCatalogIndexes,
            long timeoutMsec = 6000L,
            string technology = "WLAN");

        /// <summary>
        /// Sets the I/G bit of the WLAN MAC address for the ports in dutPortMask. It is set to true
        /// by default.
        /// </summary>
        void SetWlanMacAddressIgBit(uint dutPortMask, bool IgBit = true);

        /// <summary>
        /// Per-entry arrays. Entry i of each input describes one channel measurement, and results
        /// return in the same order.
        /// </summary>
        void TxMeasureEvm(
            uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            ChannelEstimationOption[] chEstimationMethod,
            ChainOrStream[] evmType,
            out double[] evmDb,
            out double[] evmRateMbps,
            out double[] avgTxPowerDbm);

        /// <summary>
        /// Extends TxMeasureEvm with min and max statistics, I/Q imbalance, frequency and clock
        /// error, and LO leakage. The inputs are the same.
        /// </summary>
        void TxMeasureEvmPower(
            uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            ChannelEstimationOption[] chEstimationMethod,
            ChainOrStream[] evmType,
            out double[] evmDb,
            out double[] evmMinDb,
            out double[] evmMaxDb,
            out double[] evmRateMbps,
            out double[] avgTxPowerDbm,
            out double[] avgTxPowerMinDbm,
            out double[] avgTxPowerMaxDbm,
            out double[] ampImbDb,
            out double[] phaseImbDeg,
            out double[] carrierFreqErrorPpm,
            out double[] symbolClockErrorPpm,
            out double[] loLeakageDbc);

        /// <summary>
        /// Adds peak power and spectral-mask margins to TxMeasureEvmPower. Margins are jagged, with
        /// one array per entry.
        /// </summary>
        void TxMeasureEvmPowerMask(
            uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            ChannelEstimationOption[] chEstimationMethod,
            ChainOrStream[] evmType,
            WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p,
            string[] maskLimitTableNames,
            out double[] evmDb,
            out double[] evmMinDb,
            out double[] evmMaxDb,
            out double[] evmRateMbps,
            out double[] avgTxPowerDbm,
            out double[] avgTxPowerMinDbm,
            out double[] avgTxPowerMaxDbm,
            out double[] pkTxPowerDbm,
            out double[] pkTxPowerMinDbm,
            out double[] pkTxPowerMaxDbm,
            out double[] ampImbDb,
            out double[] phaseImbDeg,
            out double[] carrierFreqErrorPpm,
            out double[] symbolClockErrorPpm,
            out double[] loLeakageDbc,
            out double[] marginsViolationPct,
            out double[][] marginsDbr,
            out double[][] marginsFreqHz,
            bool cckRemoveInBandSegments = false);

        /// <summary>
        /// Adds spectral flatness to TxMeasureEvmPowerMask. Subcarrier numbers and flatness values
        /// are paired by index.
        /// </summary>
        void TxMeasureEvmPowerMaskFlatness(
            uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            ChannelEstimationOption[] chEstimationMethod,
            ChainOrStream[] evmType,
            WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p,
            string[] maskLimitTableNames,
            out double[] evmDb,
            out double[] evmMinDb,
            out double[] evmMaxDb,
            out double[] evmRateMbps,
            out double[] avgTxPowerDbm,
            out double[] avgTxPowerMinDbm,
            out double[] avgTxPowerMaxDbm,
            out double[] pkTxPowerDbm,
            out double[] pkTxPowerMinDbm,
            out double[] pkTxPowerMaxDbm,
            out double[] ampImbDb,
            out double[] phaseImbDeg,
            out double[] carrierFreqErrorPpm,
            out double[] symbolClockErrorPpm,
            out double[] loLeakageDbc,
            out double[] marginsViolationPct,
            out double[][] marginsDbr,
            out double[][] marginsFreqHz,
            out int[] spectralFlatnessSubcarrierNumber,
            out double[] spectralFlatnessDb,
            bool cckRemoveInBandSegments = false);

        /// <summary>
        /// returnActivePorts is false by default. Removal of in-band segments is on by default.
        /// </summary>
        void TxMeasureMaskMargins(
            uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p,
            string[] maskLimitTableNames,
            out double[] avgTxPowerDbm,
            out double[] marginsViolationPct,
            out double[][] marginsDbr,
            out double[][] marginsFreqHz,
            bool wlanRemoveInBandSegments = true,
            bool returnActivePorts = false);

        /// <summary>
        /// Power only, with average and peak power and their min and max per entry.
        /// </summary>
        void TxMeasurePower(
            uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            out double[] avgTxPowerDbm,
            out double[] avgTxPowerMinDbm,
            out double[] avgTxPowerMaxDbm,
            out double[] pkTxPowerDbm,
            out double[] pkTxPowerMinDbm,
            out double[] pkTxPowerMaxDbm);

        /// <summary>
        /// Note the lowercase dBm in the name avgTxPowerdBm. The value is average power in dBm,
        /// like the other outputs.
        /// </summary>
        void TxMeasureSpectralFlatnessPowerLeakage(
            uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            out double[] avgTxPowerdBm,
            out int[] spectralFlatnessSubcarrierNumber,
            out double[] spectralFlatnessDb,
            out double[] loLeakageDbm);

        /// <summary>
        /// A single entry point in which testSelection chooses what is measured. Outputs that are
        /// not selected are still out parameters and must be declared by the caller. errorQueue
        /// carries instrument errors.
        /// </summary>
        void TxMeasureWlan(
            TxWlanMeasure testSelection,
            uint dutPortMask,
            WLAN_RATE[] rate,
            uint[] portBonding,
            double[] channelFreqHz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            ChannelEstimationOption[] chEstimationMethod,
            ChainOrStream[] evmType,
            WLAN_P_TRANSMIT_POWER_CLASS[] powerClass11p,
            string[] maskLimitTableName,
            out double[] evmDb,
            out double[] evmMinDb,
            out double[] evmMaxDb,
            out double[] evmRateMbps,
            out double[] avgTxPowerDbm,
            out double[] avgTxPowerMinDbm,
            out double[] avgTxPowerMaxDbm,
            out double[] pkTxPowerDbm,
            out double[] pkTxPowerMinDbm,
            out double[] pkTxPowerMaxDbm,
            out double[] ampImbDb,
            out double[] phaseImbDeg,
            out double[] carrierFreqErrorPpm,
            out double[] symbolClockErrorPpm,
            out double[] loLeakageDbc,
            out double[] marginsViolationPct,
            out double[][] marginsDbr,
            out double[][] marginsFreqHz,
            out double[] marginsEndpointStartFreqHz,
            out double[] marginsEndpointStopFreqHz,
            out double[][] spectralMaskTracePowerDbm,
            out double[][] spectralMaskTraceFreqHz,
            out double[][] spectralMaskTraceLimit,
            out int[] spectralFlatnessSubcarrierNumber,
            out double[] spectralFlatnessDb,
            out string[] errorQueue,
            bool wlanRemoveInBandSegments = true);

        /// <summary>
        /// Per-channel form driven by the full PHY configuration: standard, bandwidth, MCS, guard
        /// interval, FEC and resource units. It returns channel scalars only.
        /// </summary>
        void TxMeasureWlanCh(
            int phyIdentifier,
            TxWlanMeasurement testSelection,
            uint dutPortMask,
            WLAN_STANDARD[] wlanStandard,
            double[] channelBandwidthHz,
            uint[] channelPortBonding,
            int[] channelModulationCodingScheme,
            int[] channelStreamCount,
            double[] channelGuardIntervalUsec,
            int[] channelLongTrainingFieldType,
            bool[] channelSpaceTimeBlockCoding,
            LINK_DIRECTION[] channelLinkDirection,
            PPDU_TYPE[] channelPpduType,
            FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
            bool[] channelDualCarrierModulation,
            bool[] channelPeDisambiguity,
            uint ruPortMask,
            double[] ruChannelBandwidthHz,
            string[] ruTonePlan,
            string[] ruTxMacAddress,
            uint[] ruAssociationIdentifier,
            int[] ruSpatialStreamCount,
            CodingType[] ruForwardErrorCorrection,
            int[] ruModulationCodingScheme,
            bool[] ruDualCarrierModulation,
            double[] ruPowerBoostFactor,
            double[] channelFreqHz,
            double[] channelPowerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            ChannelEstimationOption[] channelEstimationMethod,
            CfoEstimationOption[] cfoEstimationMethod,
            ChainOrStream[] channelEvmType,
            WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p,
            string[] maskLimitTableName,
            out double[] chEvmDb,
            out double[] chEvmMinDb,
            out double[] chEvmMaxDb,
            out double[] chEvmRateMbps,
            out double[] chAmpImbDb,
            out double[] chPhaseImbDeg,
            out double[] chCarrierFreqErrorPpm,
            out double[] chSymbolClockErrorPpm,
            out double[] chLoLeakageDbc,
            out double[] chAvgTxPowerDbm,
            out double[] chAvgTxPowerMinDbm,
            out double[] chAvgTxPowerMaxDbm,
            out double[] chPeakTxPowerDbm,
            out double[] chPeakTxPowerMinDbm,
            out double[] chPeakTxPowerMaxDbm,
            out double[] chSpectralMaskMarginsViolationPct,
            out int[] chSpectralFlatnessSubcarrierNumber,
            out double[] chSpectralFlatnessDb,
            out string[] errorQueue);

        /// <summary>
        /// TxMeasureWlanCh plus per-resource-unit results. Unlike TxMeasureWlanCh, it takes no
        /// channelPeDisambiguity input.
        /// </summary>
        void TxMeasureWlanChRu(
            int phyIdentifier,
            TxWlanMeasurement testSelection,
            uint dutPortMask,
            WLAN_STANDARD[] wlanStandard,
            double[] channelBandwidthHz,
            uint[] channelPortBonding,
            int[] channelModulationCodingScheme,
            int[] channelStreamCount,
            double[] channelGuardIntervalUsec,
            int[] channelLongTrainingFieldType,
            bool[] channelSpaceTimeBlockCoding,
            LINK_DIRECTION[] channelLinkDirection,
            PPDU_TYPE[] channelPpduType,
            FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
            bool[] channelDualCarrierModulation,
            uint ruPortMask,
            double[] ruChannelBandwidthHz,
            string[] ruTonePlan,
            string[] ruTxMacAddress,
            uint[] ruAssociationIdentifier,
            int[] ruSpatialStreamCount,
            CodingType[] ruForwardErrorCorrection,
            int[] ruModulationCodingScheme,
            bool[] ruDualCarrierModulation,
            double[] ruPowerBoostFactor,
            double[] channelFreqHz,
            double[] channelPowerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            ChannelEstimationOption[] channelEstimationMethod,
            CfoEstimationOption[] cfoEstimationMethod,
            ChainOrStream[] channelEvmType,
            WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p,
            string[] maskLimitTableName,
            out double[] chEvmDb,
            out double[] chEvmMinDb,
            out double[] chEvmMaxDb,
            out double[] chEvmRateMbps,
            out double[] chAmpImbDb,
            out double[] chPhaseImbDeg,
            out double[] chCarrierFreqErrorPpm,
            out double[] chSymbolClockErrorPpm,
            out double[] chLoLeakageDbc,
            out double[] chAvgTxPowerDbm,
            out double[] chAvgTxPowerMinDbm,
            out double[] chAvgTxPowerMaxDbm,
            out double[] chPeakTxPowerDbm,
            out double[] chPeakTxPowerMinDbm,
            out double[] chPeakTxPowerMaxDbm,
            out double[] chSpectralMaskMarginsViolationPct,
            out int[] chSpectralFlatnessSubcarrierNumber,
            out double[] chSpectralFlatnessDb,
            out string[] ruAllocationTP,
            out double[] ruEvmDb,
            out double[] ruEvmMinDb,
            out double[] ruEvmMaxDb,
            out double[] ruEvmRateMbps,
            out double[] ruAmpImbDb,
            out double[] ruPhaseImbDeg,
            out double[] ruAvgTxPowerDbm,
            out double[] ruAvgTxPowerMinDbm,
            out double[] ruAvgTxPowerMaxDbm,
            out string[] errorQueue);

        /// <summary>
        /// Sets up a transmit measurement without running it. Run it with TxMeasureWlanInitiate and
        /// read the results with the TxMeasureWlanQuery methods. Extra inputs compared with
        /// TxMeasureWlanCh are pre-FEC padding, LDPC extra symbol, packet extension and RU payload
        /// length.
        /// </summary>
        void TxMeasureWlanConfigure(
            int phyIdentifier,
            TxWlanMeasurement testSelection,
            uint dutPortMask,
            WLAN_STANDARD[] wlanStandard,
            double[] channelBandwidthHz,
            uint[] channelPortBonding,
            int[] channelModulationCodingScheme,
            int[] channelStreamCount,
            double[] channelGuardIntervalUsec,
            int[] channelLongTrainingFieldType,
            bool[] channelSpaceTimeBlockCoding,
            LINK_DIRECTION[] channelLinkDirection,
            PPDU_TYPE[] channelPpduType,
            FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
            bool[] channelDualCarrierModulation,
            bool[] channelPeDisambiguity,
            int[] channelPreFecPad,
            int[] channelLdpcExtraSymbol,
            int[] channelPacketExt,
            uint ruPortMask,
            double[] ruChannelBandwidthHz,
            string[] ruTonePlan,
            string[] ruTxMacAddress,
            uint[] ruAssociationIdentifier,
            int[] ruSpatialStreamCount,
            CodingType[] ruForwardErrorCorrection,
            int[] ruModulationCodingScheme,
            bool[] ruDualCarrierModulation,
            double[] ruPowerBoostFactor,
            int[] ruPayloadLen,
            int[] ruPacketExt,
            double[] channelFreqHz,
            double[] channelPowerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            ChannelEstimationOption[] channelEstimationMethod,
            CfoEstimationOption[] cfoEstimationMethod,
            ChainOrStream[] channelEvmType,
            WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p,
            string[] maskLimitTableName,
            out string[] errorQueue);

        /// <summary>
        /// Clears the flags for the TxMeasureWlanConfigure and TxMeasureWlanInitiate pair. This is
        /// the transmit counterpart of RxGenerateWaveformClearFlags.
        /// </summary>
        void TxMeasureWlanConfigureClearFlags();

        /// <summary>
        /// Starts the measurement set up by TxMeasureWlanConfigure, which takes no arguments of its
        /// own. Results are then read with the TxMeasureWlanQuery methods using the same
        /// phyIdentifier.
        /// </summary>
        void TxMeasureWlanInitiate();

        /// <summary>
        /// Returns per-channel scalar results for one PHY, together with the configuration they
        /// were measured with. That lets a caller pair each result with its channel without keeping
        /// its own copy.
        /// </summary>
        void TxMeasureWlanQueryChannels(
            int phyIdentifier,
            out TxWlanMeasurement testSelection,
            out uint dutPortMask,
            out WLAN_STANDARD[] wlanStandard,
            out double[] channelBandwidthHz,
            out uint[] channelPortBonding,
            out double[] channelFreqHz,
            out double[] channelPowerLevelDbm,
            out ChainOrStream[] channelEvmType,
            out double[] chEvmDb,
            out double[] chEvmMinDb,
            out double[] chEvmMaxDb,
            out double[] chEvmRateMbps,
            out double[] chAmpImbDb,
            out double[] chPhaseImbDeg,
            out double[] chCarrierFreqErrorPpm,
            out double[] chSymbolClockErrorPpm,
            out double[] chLoLeakageDbc,
            out double[] chAvgTxPowerDbm,
            out double[] chAvgTxPowerMinDbm,
            out double[] chAvgTxPowerMaxDbm,
            out double[] chPeakTxPowerDbm,
            out double[] chPeakTxPowerMinDbm,
            out double[] chPeakTxPowerMaxDbm,
            out double[] chSpectralMaskMarginsViolationPct,
            out int[] chSpectralFlatnessSubcarrierNumber,
            out double[] chSpectralFlatnessDb,
            out string[] errorQueue);

        /// <summary>
        /// Returns spectral-mask margins and traces per channel. Margins, frequencies and traces
        /// are jagged arrays with one inner array per channel. wlanRemoveInBandSegments defaults to
        /// true here, the same as in TxMeasureWlan.
        /// </summary>
        void TxMeasureWlanQueryMargins(
            int phyIdentifier,
            out TxWlanMeasurement testSelection,
            out uint dutPortMask,
            out WLAN_STANDARD[] wlanStandard,
            out double[] channelBandwidthHz,
            out uint[] channelPortBonding,
            out double[] channelFreqHz,
            out double[] channelPowerLevelDbm,
            out ChainOrStream[] channelEvmType,
            out WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p,
            out string[] maskLimitTableName,
            out double[] chAvgTxPowerDbm,
            out double[] chAvgTxPowerMinDbm,
            out double[] chAvgTxPowerMaxDbm,
            out double[] chSpectralMaskMarginsViolationPct,
            out double[][] chSpectralMaskMarginsDbr,
            out double[][] chSpectralMaskMarginsFreqHz,
            out double[] chSpectralMaskMarginsEndpointStartFreqHz,
            out double[] chSpectralMaskMarginsEndpointStopFreqHz,
            out double[][] chSpectralMaskTracePowerDbm,
            out double[][] chSpectralMaskTraceFreqHz,
            out double[][] chSpectralMaskTraceLimit,
            out string[] errorQueue,
            bool wlanRemoveInBandSegments = true);

        /// <summary>
        /// Returns per-resource-unit results for one PHY. Unlike the other query methods, this one
        /// also returns a per-unit average power delta.
        /// </summary>
        void TxMeasureWlanQueryResourceUnits(
            int phyIdentifier,
            out string[] ruAllocationTP,
            out double[] ruEvmDb,
            out double[] ruEvmMinDb,
            out double[] ruEvmMaxDb,
            out double[] ruEvmRateMbps,
            out double[] ruAmpImbDb,
            out double[] ruPhaseImbDeg,
            out double[] ruAvgTxPowerDbm,
            out double[] ruAvgTxPowerDeltaDbm,
            out double[] ruAvgTxPowerMinDbm,
            out double[] ruAvgTxPowerMaxDbm,
            out string[] errorQueue);

        /// <summary>
        /// Returns channel and resource-unit scalars in a single call. It combines the
        /// QueryChannels and QueryResourceUnits outputs, leaving out the per-unit power delta.
        /// </summary>
        void TxMeasureWlanQueryScalars(
            int phyIdentifier,
            out TxWlanMeasurement testSelection,
            out uint dutPortMask,
            out WLAN_STANDARD[] wlanStandard,
            out double[] channelBandwidthHz,
            out uint[] channelPortBonding,
            out double[] channelFreqHz,
            out double[] channelPowerLevelDbm,
            out ChainOrStream[] channelEvmType,
            out double[] chEvmDb,
            out double[] chEvmMinDb,
            out double[] chEvmMaxDb,
            out double[] chEvmRateMbps,
            out double[] chAmpImbDb,
            out double[] chPhaseImbDeg,
            out double[] chCarrierFreqErrorPpm,
            out double[] chSymbolClockErrorPpm,
            out double[] chLoLeakageDbc,
            out double[] chAvgTxPowerDbm,
            out double[] chAvgTxPowerMinDbm,
            out double[] chAvgTxPowerMaxDbm,
            out double[] chPeakTxPowerDbm,
            out double[] chPeakTxPowerMinDbm,
            out double[] chPeakTxPowerMaxDbm,
            out double[] chSpectralMaskMarginsViolationPct,
            out int[] chSpectralFlatnessSubcarrierNumber,
            out double[] chSpectralFlatnessDb,
            out string[] ruAllocationTP,
            out double[] ruEvmDb,
            out double[] ruEvmMinDb,
            out double[] ruEvmMaxDb,
            out double[] ruEvmRateMbps,
            out double[] ruAmpImbDb,
            out double[] ruPhaseImbDeg,
            out double[] ruAvgTxPowerDbm,
            out double[] ruAvgTxPowerMinDbm,
            out double[] ruAvgTxPowerMaxDbm,
            out string[] errorQueue);

        /// <summary>
        /// Takes the SCPI command text that a list-mode step sends, so that a list-mode failure can
        /// be reported against that command.
        /// </summary>
        void CheckForListModeError(string scpiCommand);

        /// <summary>
        /// Configures a receive (VSG) list sequence from pairs of parameter values and parameter
        /// kinds. The two lists are passed as separate arguments, so callers should keep them the
        /// same length and in the same order. The return value is a long whose meaning is left to
        /// the implementation.
        /// </summary>
        long ConfigureScpiRxWlanList(List<ListWlan> listWlanParameter, List<ListWlanEnum> listWlanParameterEnum);

        /// <summary>
        /// Transmit (VSA) version of the list configuration. It has the same pairing rule for the
        /// two lists and the same long return value as the receive version.
        /// </summary>
        long ConfigureScpiTxWlanList(List<ListWlan> listWlanParameter, List<ListWlanEnum> listWlanParameterEnum);

        void InitiateScpiRxWlanList();

        void InitiateScpiTxWlanList();

        /// <summary>
        /// Starts the configure step of a receive list sequence. It is declared apart from
        /// InitiateScpiRxWlanList, so callers can configure once and then initiate more than once.
        /// </summary>
        void InitiateScpiRxWlanListConfigure();

        /// <summary>
        /// Transmit version of the list configure step. It is kept apart from
        /// InitiateScpiTxWlanList for the same reason as the receive version.
        /// </summary>
        void InitiateScpiTxWlanListConfigure();

        /// <summary>
        /// Reads back results of a transmit list sequence, with one mask per segment. Each output
        /// is a flat array rather than an array per port.
        /// </summary>
        void QueryScpiTxWlanList(
            uint[] segmentPortMask,
            out double[] evmDb,
            out double[] evmRateMbps,
            out double[] ampImbDb,
            out double[] phaseImbDeg,
            out double[] carrierFreqErrorPpm,
            out double[] symbolClockErrorPpm,
            out double[] loLeakageDbc,
            out double[] txPowerAvgDbm,
            out double[] marginsViolationPct);

    }
}
