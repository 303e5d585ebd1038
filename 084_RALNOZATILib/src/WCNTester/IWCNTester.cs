/*
 * Defines the shared vocabulary and the layered interfaces for wireless connectivity testers.
 * Enums fix packet types, chain masks, estimation options and data formats to set integers, and a
 * struct carries list-mode transmit results. IWCNTester holds connect, disconnect, version and
 * port routing. IWCNTesterInterface_BT_WLAN adds signal generator and waveform control, and
 * IWCNTesterInterface_BLE extends it as the base for the BLEHS, BT_NS and BT_Signaling interfaces,
 * with BT_QHS on top of BT_NS. IWCNTesterInterface_FM builds directly on IWCNTester. Measurements
 * return several values at once through out parameters.
 */
namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Implicit numbering gives BCC 0, LDPC 1, Null 2 and Coding_OFDM 3, so the explicit HT = 4
    /// only restates the next value. A new member added after Coding_OFDM would also take 4 and
    /// equal HT.
    /// </summary>
    public enum CodingType { BCC, LDPC, Null,
 Coding_OFDM,
 HT = 4};

    /// <summary>
    /// Members carry explicit hexadecimal codes instead of a running sequence, so a cast to int
    /// yields those codes; for example, BT_2_DH5 gives 0x2E (46). Reordering these members does not
    /// change any explicit value.
    /// </summary>
    public enum BTPacketType
    {
        BT_DH1 = 0x04, BT_DH3 = 0xB, BT_DH5 = 0xF,
        BT_2_DH1 = 0x24, BT_2_DH3 = 0x2A, BT_2_DH5 = 0x2E,
        BT_3_DH1 = 0x28, BT_3_DH3 = 0x2B, BT_3_DH5 = 0x2F,
        CW = 0x63, BT_Longest = 0x30, BT_OFF = 0x31,
        /// <summary>
        /// DM1 and DM3 have no initializer and follow BT_OFF, so they take 0x32 and 0x33. Moving
        /// them would change those numbers.
        /// </summary>
        DM1,
        DM3, 
        /// <summary>
        /// Capture classes of the older drivers: any EDR packet, and LE 1M.
        /// </summary>
        EDR = 0x40, LE1M = 0x41,
    }

    /// <summary>
    /// Only 1 and 3 are named, so an unassigned field or default(CfoEstimationOption) holds 0,
    /// which matches no member.
    /// </summary>
    public enum CfoEstimationOption
    {
        preambleOnly = 1,
        fullpacketEstimate = 3,
    }

    /// <summary>
    /// preambleOnly and fullpacketEstimate repeat the numbers used in CfoEstimationOption. The
    /// members after them count on from 3, so LTSEQUENCE is 4 and previouslyProvided is 10, while 0
    /// and 2 have no name.
    /// </summary>
    public enum ChannelEstimationOption
    {
        preambleOnly = 1,
        fullpacketEstimate = 3,
        LTSEQUENCE,
        LTSIGNAL,
        NORMAL,
        Default,
        _unspecified,
        none,
        previouslyProvided,
        /// <summary>
        /// PreambleOnly shares value 1 with preambleOnly. The names differ only in case and compare
        /// equal.
        /// </summary>
        PreambleOnly = preambleOnly
    }

    /// <summary>
    /// The explicit 0 makes Loopback the value of an unset BTTestType.
    /// </summary>
    public enum BTTestType
    {
        Loopback = 0,
        TxMode = 1,
    }

    /// <summary>
    /// The values are codes, not bit flags: BR_EDR_LE1M_LE2M is 9, while OR-ing BR_EDR, LE1M and
    /// LE2M (1|2|3) gives 3. The values 5, 6 and 8 are unnamed.
    /// </summary>
    public enum BTTxListModeType
    {
        BR_EDR_LE1M = 0,
        BR_EDR = 1,
        LE1M = 2,
        LE2M = 3,
        LELR8 = 4,
        LE1M_LE2M_LELR8 = 7, // Not for VSA based
        BR_EDR_LE1M_LE2M = 9, // Not for VSA based
        BR_EDR_LE1M_LE2M_LELR8 = 10, // Not for VSA based
        /// <summary>
        /// The list-mode setups of the older IQxel driver.
        /// </summary>
        NonsignalingMode = 11,
        BREDRConfigurationMode1 = 12,
        BREDRConfigurationMode2 = 13,
    }

    /// <summary>
    /// NONE is -1, so BCC and LDPC keep 0 and 1, the same numbers they have in CodingType. An
    /// uninitialized value is therefore BCC, not NONE.
    /// </summary>
    public enum FORWARD_ERROR_CORRECTION
    {
        NONE=-1,
        BCC, LDPC
    }

    /// <summary>
    /// Network_BigEndian is 0 and is therefore the value of an unset field.
    /// </summary>
    public enum ArbitraryBlockByteOrder { Network_BigEndian, Windows_LittleEndian };

    /// <summary>
    /// De-emphasis and pre-emphasis run in the same order with values 0 to 3. A cast between
    /// FM_DEEMPHASIS and FM_PREEMPHASIS therefore maps NONE to NONE and 75US to 75US.
    /// </summary>
    public enum FM_DEEMPHASIS { DE_EMPHASIS_NONE, DE_EMPHASIS_25US, DE_EMPHASIS_50US, DE_EMPHASIS_75US };

    public enum FM_PREEMPHASIS { PRE_EMPHASIS_NONE = 0, PRE_EMPHASIS_25US, PRE_EMPHASIS_50US, PRE_EMPHASIS_75US}

    public enum FM_VSG_AM_STATE { AM_OFF, AM_ON}

    public enum FM_VSG_MOD_STATE { MOD_OFF, MOD_ON}

    public enum FM_VSG_RDS_STATE { RDS_OFF, RDS_ON}

    /// <summary>
    /// LP_AIM is pinned to 0, and WCNSS_AUDIO_LOGS and UPRED_FILE follow as 1 and 2.
    /// GetAudioMeasurementConfig reports one of these through its out parameter.
    /// </summary>
    public enum FM_AUDIOCAPTURESOURCE { LP_AIM=0, WCNSS_AUDIO_LOGS,
 UPRED_FILE }

    public enum FM_VSG_STEREO_STATE { STEREO_OFF, STEREO_ON}

    public enum FM_VSG_INTERFERER_STATE { INTERFERER_MOD_OFF, INTERFERER_MOD_ON}
    public enum ACPChannelOption { ThreeChannels, AllChannels,
 Channel21 }

    /// <summary>
    /// This is the selector that LE_MeasureInbandEmissionAllChannels takes.
    /// </summary>
    public enum ACPChannelMode { LOW,MID,HIGH }

    /// <summary>
    /// A value type that MeasureBTTXListMode returns whole. Every field starts at 0.0, so a field
    /// the producer does not write reads as 0.0 and looks like a measured zero. The suffix of each
    /// field names the packet or PHY it belongs to.
    /// </summary>
    public struct BTListMode_TXResults
    {
        public double AveragePower_DH1;
        public double AveragePower_DH5;
        public double AveragePower_2DH5;
        public double AveragePower_3DH5;
        public double AveragePower_LE1M;
        public double AveragePower_LE2M;
        public double AveragePower_LELR8;
        public double FreqOffset_GFSK; // special case for BLE on BT
        // 20 dB Bandwidth results
        public double Bandwidth_20dB;
        // GFSK modulation character results
        public double DeltaF1_GFSK;
        public double DeltaF2Max_GFSK;
        public double DeltaF2AVG_GFSK;
        public double FreqDrift_GFSK;
        public double MaxDriftRate_GFSK;
        // EDR modulation accuracy results
        public double DEVM_Peak_2DH5;
        public double DEVM_AVG_2DH5;
        public double DEVM_Peak_3DH5;
        public double DEVM_AVG_3DH5;
        // LE 1M DeltaF1 and DeltaF2 Max Result
        public double DeltaF1_LE1M;
        public double DeltaF2_LE1M;
        public double FreqOffset_LE1M;
        public double FreqDrift_LE1M;
        public double MaxDriftRate_LE1M;
        // LE 2M DeltaF1 and DeltaF2 Max Result
        public double DeltaF1_LE2M;
        public double DeltaF2_LE2M;
        public double FreqOffset_LE2M;
        public double FreqDrift_LE2M;
        public double MaxDriftRate_LE2M;

        // LE LRS DeltaF1
        public double DeltaF1_LELR8;
        public double FreqOffset_LELR8;
        public double FreqDrift_LELR8;
        public double MaxDriftRate_LELR8;
    }

    /// <summary>
    /// Only two values exist, 0 and 1. DisplayAvailable_Results is 0, and every other alias is 1.
    /// Because the names share values, two case labels naming aliases of the same value in one
    /// switch will not compile.
    /// </summary>
    public enum DisplayPortResults { Display_All_Port_Results = 0, Display_Active_Port_Results = 1,
        ACTIVE_ONLY = Display_Active_Port_Results,
        ActiveDut = Display_Active_Port_Results,
        ActivePortsWithData = Display_Active_Port_Results,
        DISPLAY_ACTIVE_MASK_ONLY = Display_Active_Port_Results,
        DisplayAvailable_Results = Display_All_Port_Results,
        RESULTS_ACTIVE_PORTS = Display_Active_Port_Results
    }

    /// <summary>
    /// Numbering runs from text = -1 through decimal_128bit = 10 by implicit steps, so those values
    /// are list positions, not bit widths. Only singlePrecision_32bit = 32 and
    /// doublePrecision_64bit = 64 equal their widths. The short names at the end are aliases; for
    /// example, Int32 is 4 while Float is 32.
    /// </summary>
    public enum DataResultsType
    {
        text = -1,
        integer_8bit,
        unsignedInteger_8bit,
        integer_16bit,
        unsignedInteger_16bit,
        integer_32bit,
        unsignedInteger_32bit,
        integer_48bit,
        uinteger_48bit,
        integer_64bit,
        unsignedInteger_64bit,
        decimal_128bit,
        singlePrecision_32bit= 32,
        doublePrecision_64bit=64,
        ASCII = text,
        Bytes = unsignedInteger_8bit,
        Double = doublePrecision_64bit,
        Float = singlePrecision_32bit,
        Int16 = integer_16bit,
        Int32 = integer_32bit,
        Int64 = integer_64bit,
        Int8 = integer_8bit
    }
    /// <summary>
    /// Chain_1 to Chain_4 are the single bits 1, 2, 4 and 8, and each Chains_ member is their
    /// bitwise OR; for example, Chains_1_3_4 = 1|4|8 = 13. Test for one chain with (mask &amp;
    /// ChainMask.Chain_3) != 0.
    /// </summary>
    public enum ChainMask
    {
        NotSpecified = 0,
        Chain_1 = 1,
        Chain_2 = 2,
        Chain_3 = 4,
        Chain_4 = 8,
        Chains_1_2 = Chain_1 | Chain_2,
        Chains_1_2_3 = Chain_1 | Chain_2 | Chain_3,
        Chains_1_2_3_4 = Chain_1 | Chain_2 | Chain_3 | Chain_4,
        Chains_1_3 = Chain_1 | Chain_3,
        Chains_1_3_4 = Chain_1 | Chain_3 | Chain_4,
        Chains_2_3 = Chain_2 | Chain_3,
        Chains_2_3_4 = Chain_2 | Chain_3 | Chain_4,
        Chains_3_4 = Chain_3 | Chain_4,
        Chains_1_4 = Chain_1 | Chain_4,
        Chains_2_4 = Chain_2 | Chain_4,
        Chains_1_2_4 = Chain_1 | Chain_2 | Chain_4,
        /// <summary>
        /// Chain_5 continues the bit series at 16.
        /// </summary>
        Chain_5 = 16,
        eChainMask0,
        /// <summary>
        /// Each CBM_ name with an explicit value aliases a Chains_ value. CBM_3 is Chains_1_2_3 =
        /// 7, and CBM_2 and CBM_2X2_BITMASK are both 3. The four CBM_3X3_BITMASK names cover all
        /// four three-chain combinations.
        /// </summary>
        CBM_1 = Chain_1,
        CBM_2 = Chains_1_2,
        CBM_2X2_BITMASK = Chains_1_2,
        CBM_3 = Chains_1_2_3,
        CBM_3X3_BITMASK_def1 = Chains_1_2_3,
        CBM_3X3_BITMASK_def2 = Chains_1_2_4,
        CBM_3X3_BITMASK_def3 = Chains_1_3_4,
        CBM_3X3_BITMASK_def4 = Chains_2_3_4,
        CBM_3_2_def1,
        CBM_3_2_def2,
        CBM_4 = Chains_1_2_3_4,
        CBM_4X4_BITMASK = Chains_1_2_3_4,
        CBM_4_2_def1,
        CBM_4_2_def2,
        CBM_4_2_def3,
        /// <summary>
        /// The letters A to D in the tilib_ names stand for Chain_1 to Chain_4, so tilib_ChainACD
        /// equals Chains_1_3_4 = 13.
        /// </summary>
        tilib_ChainA = Chain_1,
        tilib_ChainAB = Chains_1_2,
        tilib_ChainABC = Chains_1_2_3,
        tilib_ChainABCD = Chains_1_2_3_4,
        tilib_ChainABD = Chains_1_2_4,
        tilib_ChainAC = Chains_1_3,
        tilib_ChainACD = Chains_1_3_4,
        tilib_ChainAD = Chains_1_4,
        tilib_ChainB = Chain_2,
        tilib_ChainBC = Chains_2_3,
        tilib_ChainBCD = Chains_2_3_4,
        tilib_ChainBD = Chains_2_4,
        tilib_ChainC = Chain_3,
        tilib_ChainCD = Chains_3_4,
        tilib_ChainD = Chain_4
    }
    public enum DsssEvmMeasurementMethod { Standard1999, Standard2007, Standard2016,
 DSSS_DraftStd802_11_2012_05_1_Rev_Method,
 MIN_IDEAL }
    /// <summary>
    /// Stream is 0, so an unset ChainOrStream means Stream. The upper-case and tilib_ names are
    /// aliases of the same two values.
    /// </summary>
    public enum ChainOrStream
    {
        Stream,Chain,
        STREAM = Stream,
        tilib_Chain = Chain,
        tilib_Stream = Stream
    }

    public interface IWCNTester
    {
        /// <summary>
        /// The default false is compiled into each call site and chosen by the static type of the
        /// reference. A call made through this interface passes false even if an implementing class
        /// declares a different default.
        /// </summary>
        void ConnectToTester(bool wlan = false);
        void DisconnectToTester();
        string GetTesterVersion();
        void SetRFPortRouting(RFPortRouting routingOption);
    }

    public interface IWCNTesterInterface_BT_WLAN : IWCNTester
    {
        void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous);
        bool VSGSentDone();
        void VSGSet(double frequencyMHz, double signalLeveldBm);
        /// <summary>
        /// The out wavefileMemoryHandle is a string of the same kind that WaveformGenerationStart
        /// takes as its first argument. The waveform is therefore loaded here before generation
        /// starts, and WaveformGenerationStop ends it.
        /// </summary>
        void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle);

        /// <summary>
        /// Frequency here is in Hz while VSGSet takes MHz, so 2412 MHz is passed as 2.412e9 here
        /// and as 2412 there. CHAIN_MASK is a plain int, so a ChainMask value needs a cast; for
        /// example, (int)ChainMask.Chains_1_2 is 3.
        /// </summary>
        void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous);

        bool WaveformGenerationStop(bool forceStop);
    }


    /// <summary>
    /// Every LE_ measurement defaults phyType to LE_1M_PHY, and the default is bound at the call
    /// site. Omitting the argument therefore passes LE_1M_PHY, not the value last given to
    /// SetLEPhyMode.
    /// </summary>
    public interface IWCNTesterInterface_BLE : IWCNTesterInterface_BT_WLAN
    {
        // Wireless Lan Signal Generation Control
        void VSGLoadWaveform(string ConfigFileKey);

        // Bluetooth Low Energy specific commands
        void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, out double frequencyDrift, out double maxDriftRate, out double initialFrequencyOffset,
            LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY);
        double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY);
        double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY);
        double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY);
        double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY);
        void LE_MeasureCarrierFrequencyAndDrift(int txChannel, out double frequencyOffsetKHz, out double driftFnMaxKHz,
            out double driftF0_FnMaxKHz, out double driftF1_F0MaxKHz, out double driftF1_Fn5KHz, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY);

        void SetBTVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime);

        void SetPERIntegrity(bool status, out bool isQTISCPI);

        void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI);

        void SetLEStableModulation(bool useStableModulation);

        /// <summary>
        /// An out array must be assigned by the callee. The caller's variable is replaced by that
        /// array, not filled in place.
        /// </summary>
        void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY);

        void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, 
            LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY);

        /// <summary>
        /// 37 is also the payloadLength default of BLEHS_MeasureEvmAcp.
        /// </summary>
        void SetLEPayloadExtension(int lePayload = 37);

        void SetLEPhyMode(LePhyTypeOptions phyMode);

        void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration);
    }

    public interface IWCNTesterInterface_BLEHS : IWCNTesterInterface_BLE
    {
        /// <summary>
        /// Returns a bool together with a warning text and the EVM, ACP and frequency error
        /// readings. phyType must be given, and payloadLength and txPower default to 37 and 0.
        /// </summary>
        bool BLEHS_MeasureEvmAcp(int txChannel, out string warningMessage, out double[] acpResults, out double avgDEVM, out double peakDEVM, out double DEVM99,
            out double mainChPower, out double omega_i, out double omega_o, out double omega_i_o, out double maxSymbolTimingError,
            LePhyTypeOptions phyType, int payloadLength = 37, double txPower = 0);
    }

    /// <summary>
    /// Several measurements here take txChannel as double while others take int. An int argument
    /// converts to double implicitly (channel 39 becomes 39.0), but an int parameter rejects a
    /// double without a cast.
    /// </summary>
    public interface IWCNTesterInterface_BT_NS : IWCNTesterInterface_BLE
    {
        byte[] GetWaveformBluetoothAddress();
        void VSGModulationSet(BTPacketType packetType, bool btContinuous);
        double MeasureOutputPower(double txChannel, BTPacketType packetType);
        double MeasureDeltaF1Average(double txChannel, BTPacketType packetType);
        double MeasureDeltaF2Average(double txChannel, BTPacketType packetType);
        double MeasureDeltaF2Max(double txChannel, BTPacketType packetType);
        double MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType);
        void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double DeltaF2, out double CarrierDrift, out double CarrierDriftRate);
        double MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType);
        void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance);
        double MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType);

        double MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType);
        /// <summary>
        /// This method and MeasureEDR_ALL take no channel, unlike MeasureEDRPeakDEVM and
        /// MeasureEDRAverageDEVM.
        /// </summary>
        void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM);
        void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99Percent, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o);
        void SaveVSASignalFileCapture(bool saveCapture, string folderLocation);
        void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance, out double FH_FL, out double[] results);
        void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency);
        double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType);

        void SetExternalRoutingConfigFile(string configurationFilePath);
        void SetDutIndex(int dutIndex);
        void SetActivePortMaskRouting();
        void MeasureACPAllChannels(BTPacketType packetType,out double[] results);
    }

    /// <summary>
    /// Inherits the full non-signalling set and adds one QHS transmit call that returns power, ACP,
    /// DEVM and three frequency errors together. Unlike most inherited measurements, it has no
    /// optional parameters.
    /// </summary>
    public interface IWCNTesterInterface_BT_QHS : IWCNTesterInterface_BT_NS
    {
        void QHS_MeasureTx(int txChannel, LePhyTypeOptions phyType, int payloadLength, out double avgPower, out double peakPower, out double[] acpResults,
            out double avgDEVM, out double peakDEVM, out double DEVM99,out double initialFreqError_Omega_i, out double frequencyError_Omega_o, out double blockFreqError_Omega_i_o);       
    }

    /// <summary>
    /// Most measurements here carry the link setup in their own arguments: channels, packet type,
    /// tester TX power, packet count and pathLossdB. A class that also implements BT_NS gets two
    /// MeasureOutputPower overloads with different channel types.
    /// </summary>
    public interface IWCNTesterInterface_BT_Signaling : IWCNTesterInterface_BLE
    {
        /// <summary>
        /// Takes percentage limits for BER and FER plus an LPR limit. The GFSKSensitivityResults
        /// filled by MeasureGFSK_BER_FER carries BER, FER, LPR and a passFail flag.
        /// </summary>
        bool SetupRxSensitivity(int rxChannel, int txChannel, BTPacketType packetType, bool dirtyMode, bool hoppingMode,
            double txPowerLeveldBm, int numberOfPackets, double pathLossdB, double rxPowerdBm, double berLimitPercent, double ferLimitPercent, double rxLPRLimit);
        void MeasureGFSK_BER_FER(double rxPowerdBm, int numberOfPackets, out GFSKSensitivityResults rxGFSKResults);
        double MeasureOutputPower(int txChannel, int rxChannel, BTPacketType packetType, bool hoppingMode,double txPowerLeveldBm, int numberOfPackets, double pathLossdB);
        void MeasureEDRRelativeTransmitPower(int txChannel, int rxChannel, BTPacketType packetType, BTTestType testType, bool hoppingMode, double txPowerLeveldBm,
            int numberOfPackets, double pathLossdB, out double gfskPower, out double dpskPower, out double relativePower);
        void MeasureEDRGuardTime(int txChannel, int rxChannel, BTPacketType packetType, BTTestType testType, 
            double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double guardTime);
        void MeasureGFSKModulationCharacteristics(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets,
            BTTestType testType, double pathLossdB, out double deltaF1Avg, out double deltaF2Max,out double deltaF2byF1);
        void MeasureEDR_CFS_ModulationAccuracy(int txChannel, int rxChannel, BTPacketType packetType, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, BTTestType testType,
            double pathLossdB, out double initialFreqError, out double freqError, out double blockFreqError, out double devmRMS, out double devmPeak, out double devm99Percent);
        void MeasureTX20dBSpectrumBandwidth(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB,double detectionLeveldB, 
            out double flKhz, out double fhKhz,out double FH_FL);
        void MeasureTXSpectrumFrequencyRange(BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB,out double flkhz,out double fhKhz);
        void MeasureTXSpectrumACP(int txChannel, int rxChannel, bool gatedMeasurement, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets,
            bool allChannels, double pathLossdB, out double[] results);
        void MeasureEDRPhaseEncoding(int txChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double packetsWithNoBitErrorsPercent);
        void MeasureEDRsynchronizationsequenceandtrailer(int txChannel, BTPacketType packetType,double txPowerLeveldBm, int numberOfPackets, double pathLossdB,BTTestType testmode, out double syncbiterror, out double trailerbiterror);
        void MeasureGFSKInitialCarrierFrequencyTolerance(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode,
            int numberOfPackets, double pathLossdB, out double frequencyTolerance);
        void MeasureGFSKCarrierFrequencyDrift(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode,
            int numberOfPackets, double pathLossdB, out double maxDrift, out double maxDriftRate);
        void MeasureEnhancedPowerControl(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode,
            int numberOfPackets, double pathLossdB, out PowerControlResults pcResults);
        void MeasurePowerControl(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode,
            int numberOfPackets, double pathLossdB, out PowerControlResults pcResults);
        /// <summary>
        /// Packet counts and BER limits come as two pairs, threshold and total. EDRBERFloorResults
        /// returns bit and packet counts with FER split by CRC, length and lost packets.
        /// </summary>
        void MeasureEDRBERFloorSensitivity(int txChannel, int rxChannel, BTPacketType packetType, double rxPowerLeveldBm, bool hoppingMode, int thresholdNumberOfPackets,
            int totalNumberOfPackets, double pathLossdB,double thresholdBERLimit,double totalBERLimit, out EDRBERFloorResults edrBERResult);
        /// <summary>
        /// Takes the Bluetooth address as a string, while GetWaveformBluetoothAddress yields a byte
        /// array.
        /// </summary>
        bool MakeBTConnection(double defaultPowerLeveldBm, string bluetoothAddress, int numOfAttempts, double pathLossdB);
        void ResetTestBox(bool reset);
        void InitializeTester(out string testerDetails);
        bool IsConnected();
        void setRFPortfromCFGFile(int RFPort);
    }

    /// <summary>
    /// Frequencies are uint hertz, so 98.1 MHz is passed as 98100000 and the ceiling is
    /// uint.MaxValue, about 4.29 GHz. Power stays in double dBm and may be negative. The Setup
    /// calls take FM_PREEMPHASIS, while MeasureTxStereoSNR takes FM_DEEMPHASIS.
    /// </summary>
    public interface IWCNTesterInterface_FM : IWCNTester
    {
        void GetAudioMeasurementConfig(out FM_AUDIOCAPTURESOURCE audioCaptureSource, out double audioCaptureDuration, out string audioWaveFilePath);
        void SetupMonoFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz);
        /// <summary>
        /// amDepthPercent is unsigned, so a negative depth can't be passed. Nothing in the type
        /// caps it at 100.
        /// </summary>
        void SetupMonoFmWithAmDistortion(uint carrierFreqHz, double carrierPowerdBm, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz,
            uint amFreqHz, uint amDepthPercent);
        void SetupStereoFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint pilotDeviationHz, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis, double audioToneFreqHz);
        void SetupRdsFmSignal(uint carrierFreqHz, double carrierPowerdBm, uint pilotDeviationHz, uint totalFmDeviationHz, FM_PREEMPHASIS preEmphasis,
            uint rdsDeviationHz, string rdsTransmitString, double audioToneFreqHz);
        void AdjustFmSignalPower(double carrierPowerdBm);
        void StopFmVsg();
        /// <summary>
        /// Capture and Analyze share a fileName, as do MeasureRxStereoSNR and MeasureRxStereoTHD,
        /// whereas GetRxStereoSNR and GetRxStereoTHD take no file.
        /// </summary>
        void CaptureStereoAudioToWavFile(string fileName);
        void AnalyzeStereoAudioFromWavFile(string fileName);
        void GetRxStereoSNR(out double leftSNR, out double rightSNR);
        void GetRxStereoTHD(out double leftTHD, out double rightTHD);
        void MeasureRxStereoSNR(string fileName, out double leftSNR, out double rightSNR);
        void MeasureRxStereoTHD(string fileName, out double leftTHD, out double rightTHD);
        void EnableCWVSG(double levelDbm, uint frequencyHz, bool enable);
        void SetupFmVSA(uint carrierFreqHz);
        void MeasureTxOutputPower(out double rfLevel);
        void MeasureTxFmDeviation(out double PlusPeakDev, out double MinusPeakDev, out double AvgPeakDev, out double RmsPeakDev, out double Cfo);
        void MeasureTxStereoSNR(FM_DEEMPHASIS deEmphasis, out double leftSNR, out double rightSNR);
    }
}
