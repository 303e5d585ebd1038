namespace RALNOZA.TILib.WCNTester
{
    using System;
    using System.Linq;
    using RALNOZA.TILib.PowerMeter;

    /// <summary>
    /// Execute wifi recipes.
    /// </summary>
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        /// <summary>
        /// Define the trigger type for LPAE
        /// </summary>
        public enum AnalyzerInputTriggerType
        {
            /// <summary>
            /// Internal trigger
            /// </summary>
            INTERNAL = 0,

            /// <summary>
            /// External trigger
            /// </summary>
            EXTERNAL = 1,

            /// <summary>
            /// ARB trigger
            /// </summary>
            ARB = 2
        }

        /// <summary>
        /// Define the trigger type for LPES
        /// </summary>
        public enum ArbOutputTriggerType
        {
            /// <summary>
            /// No trigger
            /// </summary>
            NONE = 0,

            /// <summary>
            /// Trigger at start of packet
            /// </summary>
            WFBEGIN = 1,

            /// <summary>
            /// Trigger at end of packet
            /// </summary>
            WFEND = 2
        }

        /// <summary>
        /// Class that maintains instrument configuration state
        /// </summary>
        private static class WlanConfigurationParameters
        {
            /// <summary>
            /// Fixed capacity for every per-PHY array below; a PHY block index must stay in 0..31,
            /// and any index outside that range throws IndexOutOfRangeException rather than growing
            /// the store. Raising it resizes all arrays at once because each one reads this value.
            /// </summary>
            public static readonly int phyElementCount = 32;  // array sizes for physical TX element. The array is based on number of elements(LPES/TXVITA/TXCTALKER) defined in WCN.XML)

            /// <summary>
            /// Zero is also the default of every array element, so zero alone cannot show that a
            /// slot was filled.
            /// </summary>
            public static int phyIdentifier = 0; // PHY identifier
            /// <summary>
            /// Stays false until the DUT index is taken from the Lpes configuration; phyDutIndex
            /// entries are only meaningful once it is true.
            /// </summary>
            public static bool validPhyDutIndex = false; // indicate dut index is obtained from the Lpes configuration

            /// <summary>
            /// Index for each flag array is the PHY block slot, not the PHY identifier; phyIdValue
            /// maps the slot to the identifier from the XML. All flags start false, so an
            /// unconfigured slot reads as not set up.
            /// </summary>
            public static bool[] validConfigurationRx = new bool[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount];  // indicates whether the receiver was configured by any SetupRx*() function call
            /// <summary>
            /// Kept apart from validConfigurationRx because a block can be configured by some
            /// SetupRx call yet still not be ready for RX measurement; a measurement should check
            /// this flag, not the general one.
            /// </summary>
            public static bool[] validMeasurementRx = new bool[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount];  // indicates whether the receiver was configured by the one SetupRx*() function call that is a valid precursor for running RX measurements

            public static bool[] validConfigurationTx = new bool[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount];    // indicates whether the transmitter was configured by any SetupTx*() function call
            /// <summary>
            /// Set separately from validConfigurationTx so a block configured by a SetupTx call but
            /// not by ConfigureWlanPhy can be told apart from one that was.
            /// </summary>
            public static bool[] validPhyConfigurationTx = new bool[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // indicates whether the transmitter was configured by ConfigureWlanPhy
            /// <summary>
            /// Same split as on the RX side: only the one SetupTx call that precedes TX measurement
            /// sets this flag.
            /// </summary>
            public static bool[] validMeasurementTx = new bool[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount];   // indicates whether the transmitter was configured by the one SetupTx*() function call that is a valid precursor for running TX measurements
            
            public static int[] phyIdValue = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // the PHY block identifier, as specified in the XML
            public static int[] phyDutIndex = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // which DUT the given PHY block applies to
            public static int[] phyLowPortCount = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // the number of low-band ports the given PHY block uses
            public static int[] phyHighPortCount = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // the number of high-band ports the given PHY block uses
            /// <summary>
            /// Expected to equal phyLowPortCount plus phyHighPortCount for the same slot, e.g. 2
            /// low and 2 high gives 4; nothing here enforces it.
            /// </summary>
            public static int[] phyTotalPortCount = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // the total number of ports the given PHY block uses

            /// <summary>
            /// Bit masks of ports as the instrument commands take them in hex; each set bit is one
            /// port, so the number of set bits should match the matching port count.
            /// </summary>
            public static uint[] phyLowPortMask = new uint[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // low band OS ports {A1,..} defined in the pack in hex code (required by scpi)
            public static uint[] phyHighPortMask = new uint[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // high band OS ports {A1,..} defined in the pack in hex code (required by scpi)
            /// <summary>
            /// May differ from the plain OR of the low and high masks because it also covers
            /// switching of the ports and how they are used.
            /// </summary>
            public static uint[] phyTotalPortMask = new uint[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // all the ports takes into considerations of OS switching as well as how we used.

            public static TxWlanMeasurement[] testSelection = new TxWlanMeasurement[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // test selection

            public static uint[] dutPortMask = new uint[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // DUT ports

            /// <summary>
            /// Jagged arrays: only the outer dimension exists here, so every inner array is null
            /// until a setup call allocates it, and reading an element first throws
            /// NullReferenceException. Inner length is per block, one entry per channel.
            /// </summary>
            public static WLAN_STANDARD[][] wlanStandard = new WLAN_STANDARD[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static double[][] channelBandwidthHz = new double[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static uint[][] channelPortBonding = new uint[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static int[][] channelModulationCodingScheme = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static int[][] channelStreamCount = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static double[][] channelGuardIntervalUsec = new double[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static int[][] channelLongTrainingFieldType = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static bool[][] channelSpaceTimeBlockCoding = new bool[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];

            // 802.11ac
            public static LINK_DIRECTION[][] channelLinkDirection = new LINK_DIRECTION[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            /// <summary>
            /// The 802.11ac fields share the channel indexing of wlanStandard, so their inner
            /// arrays should have the same length as the block's other channel arrays.
            /// </summary>
            public static PPDU_TYPE[][] channelPpduType = new PPDU_TYPE[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static FORWARD_ERROR_CORRECTION[][] channelForwardErrorCorrection = new FORWARD_ERROR_CORRECTION[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static bool[][] channelDualCarrierModulation = new bool[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];

            // 802.11ax
            public static uint[] ruPortMask = new uint[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount]; // RU ports
            /// <summary>
            /// 802.11ax resource unit settings are indexed per RU, not per channel, so their inner
            /// lengths may differ from the channel arrays.
            /// </summary>
            public static double[][] ruChannelBandwidthHz = new double[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            /// <summary>
            /// String entries start null after allocation, not empty.
            /// </summary>
            public static string[][] ruTonePlan = new string[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static string[][] ruRxMacAddress = new string[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static string[][] ruTxMacAddress = new string[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static int[][] ruSpatialStreamCount = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static CodingType[][] ruForwardErrorCorrection = new CodingType[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static int[][] ruModulationCodingScheme = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static bool[][] ruDualCarrierModulation = new bool[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static double[][] ruPowerBoostFactor = new double[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];

            /// <summary>
            /// Frequencies are in hertz, so 2.412 GHz is stored as 2412000000.0.
            /// </summary>
            public static double[][] channelFreqHz = new double[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static double[][] channelPowerLevelDbm = new double[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static double[][] vsaTriggerLevelOffsetDbr = new double[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];

            /// <summary>
            /// Per-channel average count used when validating TX; the matching RX setting is
            /// vsgSweepCount.
            /// </summary>
            public static int[][] vsaAverages = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][]; // validation TX command
            public static int[][] vsgSweepCount = new int[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][]; // validation RX command
            public static ChannelEstimationOption[][] channelEstimationMethod = new ChannelEstimationOption[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static CfoEstimationOption[][] cfoEstimationMethod = new CfoEstimationOption[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
            public static ChainOrStream[][] channelEvmType = new ChainOrStream[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];

            // 802.11p
            public static WLAN_P_TRANSMIT_POWER_CLASS[][] txPowerClass11p = new WLAN_P_TRANSMIT_POWER_CLASS[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];

            // spectrum
            public static string[][] maskLimitTableName = new string[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];

            /// <summary>
            /// Defaults to INTERNAL because enum elements start at zero; the ARB output trigger
            /// defaults to NONE the same way.
            /// </summary>
            public static AnalyzerInputTriggerType[][] analyzerInputTriggerType = new AnalyzerInputTriggerType[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];

            // trigger
            public static ArbOutputTriggerType[][] arbOutputTriggerType = new ArbOutputTriggerType[WCNTester_CommonSCPIWLAN.WlanConfigurationParameters.phyElementCount][];
        }

        /// <summary>
        /// Methodology to run Tx tests
        /// </summary>
        private class TxMeasureWlanTestMethodology
        {
            /// <summary>
            /// A Boolean value that indicates whether modulated test is enabled or disabled
            /// </summary>
            public bool ModulationEnabled { get; set; }

            /// <summary>
            /// A Boolean value that indicates whether spectral power test is enabled or disabled
            /// </summary>
            public bool SpectralPowerEnabled { get; set; }

            /// <summary>
            /// A Boolean value that indicates whether spectral mask test is enabled or disabled
            /// </summary>
            public bool SpectralMaskEnabled { get; set; }

            /// <summary>
            /// A Boolean value that indicates whether spectral error frequency test is enabled or disabled
            /// </summary>
            public bool ErrorFrequencyEnabled { get; set; }
        }

        /// <summary>
        /// Waveform parameter class
        /// </summary>
        private class WaveformParameter
        {
            /// <summary>
            /// Stream count
            /// </summary>
            public int StreamCount { get; set; }

            /// <summary>
            /// WiFi Rate.
            /// </summary>
            public string WifiRate { get; set; }
        }
    }
}
