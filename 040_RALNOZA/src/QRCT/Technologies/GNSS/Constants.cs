using System.ComponentModel;
using System.Linq;

namespace RALNOZA.QRCT.Technologies.GNSS
{
    /// <summary>
    /// General constants used throughout the library
    /// </summary>
    public class Constants
    {
        #region Original enums from GPS One

        // Dwell mode constants
        public enum ePD_GPSSrchMode
        {
            /// <summary>
            /// Each value is set explicitly, and its description begins with that same number, so
            /// changing a value means changing its description to match.
            /// </summary>
            [Description("3-Gen8 LBW Chipx2 20ms PDI / Gen9 L1 CX2 20 PDI")]
            ePD_SrchMode_3 = 3,

            [Description("9-Gen8 HBW Chipx20 20ms PDI")]
            ePD_SrchMode_9 = 9
        };

        // Dwell mode constants
        public enum ePD_GLOSrchMode
        {
            [Description("12-Gen9 R1 CX2 20 PDI")]
            ePD_SrchMode_12 = 12,

            [Description("17-Gen8 Chipx2 20ms PDI")]
            ePD_SrchMode_17 = 17
        };
        
        // Dwell mode constants
        public enum ePD_BDSSrchMode
        {
            [Description("24-Gen9 B1 CX2 20 PDI")]
            ePD_SrchMode_24 = 24,

            [Description("30-Gen8 Chipx1 1ms PDI")]
            ePD_SrchMode_30 = 30,

            [Description("31-Gen8 Chipx2 1ms PDI")]
            ePD_SrchMode_31 = 31,

            [Description("32-Gen8 Chipx1 20ms PDI")]
            ePD_SrchMode_32 = 32,

            [Description("33-Gen8 Chipx2 20ms PDI")]
            ePD_SrchMode_33 = 33,

            [Description("34-Gen8 Chipx2 20ms BET")]
            ePD_SrchMode_34 = 34
        };

        /// <summary>
        /// Galileo dwell modes. Like the other dwell-mode enums, this one has its own explicit,
        /// non-contiguous numbers.
        /// </summary>
        public enum ePD_GALSrchMode
        {
            [Description("29-Gen9 E1 CX4 4 PDI")]
            ePD_SrchMode_29 = 29,

            [Description("38-Gen8 Chipx4 4ms PDI")]
            ePD_SrchMode_38 = 38,

            [Description("39-Gen8 Chipx4 20ms PDI")]
            ePD_SrchMode_39 = 39,

            [Description("40-Gen8 Chipx4 100ms PDI")]
            ePD_SrchMode_40 = 40
        };

        // Dwell mode constants
        public enum ePD_DRxFlagInternal
        {
            /// <summary>
            /// Value 0 has the same member name and number as the single entry of
            /// ePD_DRxFlagExternal, so both enums convert to the same integer for "No DRx".
            /// </summary>
            [Description("No DRx")]
            ePDDRxFlagInternal_No_DRx = 0,     // TaskInitData.DRx are enabled and used (Dwell power control allowed).  TaskInitData.DoAdaptiveDwell is enabled and used.  Dwell rate is inferred from C/No.
            [Description("PRx+DRx")]
            ePDDRxFlagInternal_PRx_DRx = 1,    // PRx+DRx case
            [Description("DRx Only")]
            ePDDRxFlagInternal_DRx = 2         // DRx only case
        };
        /// <summary>
        /// Offers only the no-DRx choice (0). Its member name is copied from the internal enum.
        /// </summary>
        public enum ePD_DRxFlagExternal
        {
            [Description("No DRx")]
            ePDDRxFlagInternal_No_DRx = 0     // TaskInitData.DRx are enabled and used (Dwell power control allowed).  TaskInitData.DoAdaptiveDwell is enabled and used.  Dwell rate is inferred from C/No.
        };

        /// <summary>
        /// Each value equals the number in its description, a power of two from 1 to 32, so the
        /// value can be used directly as the capture size.
        /// </summary>
        public enum eMobileCN0_CapSize
        {
            [Description("1")]
            eMobileCN0_CapSize_1=1,               //Must be 1
            [Description("2")]
            eMobileCN0_CapSize_2=2,
            [Description("4")]
            eMobileCN0_CapSize_4=4,
            [Description("8")]
            eMobileCN0_CapSize_8=8,
            [Description("16")]
            eMobileCN0_CapSize_16=16,
            [Description("32")]
            eMobileCN0_CapSize_32=32               // Must be 32 for SV Track OTDOA test
        };

        /// <summary>
        /// These numbers (1, 3, 4, 17, 18) are the same as the WBIQ entries in eIQTestCollectMode
        /// for the same bands.
        /// </summary>
        public enum eMobileCN0_CollectMode
        {
            [Description("GPS L1")]
            eMobileCN0_CollectMode_GPS_L1 = 1,
            [Description("GLO")]
            eMobileCN0_CollectMode_GLO = 3,
            [Description("GPS L5/GAL E5a")]
            eMobileCN0_CollectMode_GPS_L5 = 4,
            [Description("BDS")]
            eMobileCN0_CollectMode_BDS = 17,
            [Description("GAL")]
            eMobileCN0_CollectMode_GAL = 18
        };

        /// <summary>
        /// Each step adds 20 ms of integration, so the value times 20 gives the time: 1 is 20 ms, 5
        /// is 100 ms and 10 is 200 ms.
        /// </summary>
        public enum eMobileCN0_Integration
        {
            [Description("1")]
            eMobileCN0_Integration_1 = 1,              // Integration Time of 20 ms
            [Description("2")]
            eMobileCN0_Integration_2 = 2,
            [Description("3")]
            eMobileCN0_Integration_3 = 3,
            [Description("4")]
            eMobileCN0_Integration_4 = 4,
            [Description("5")]
            eMobileCN0_Integration_5 = 5,
            [Description("6")]
            eMobileCN0_Integration_6 = 6,
            [Description("7")]
            eMobileCN0_Integration_7 = 7,
            [Description("8")]
            eMobileCN0_Integration_8 = 8,
            [Description("9")]
            eMobileCN0_Integration_9 = 9,
            [Description("10")]
            eMobileCN0_Integration_10 = 10              // Integration Time of 200 ms
        };

        // Automatic Gain Control (AGC) parameters in the RF linearity setting
        public enum eRFLinearity
        {
            [Description("Low Linearity")]
            eRFLinearityLow = 0,             // RF AGC Linearity Low
            [Description("High Linearity")]
            eRFLinearityHigh = 1,            // RF AGC Linearity High
            [Description("Automatic")]
            eRFLinearityAuto = 2              // RF AGC Linearity Auto
        };
        /// <summary>
        /// Holds the same three settings as eRFLinearity, each shifted up by one because 0 means
        /// Ignore. Low is 0 in eRFLinearity and 1 here, so the two enums must not be cast into one
        /// another.
        /// </summary>
        public enum eHWRFLinearity
        {
            [Description("Ignore")]
            eHWRFLinearityIgnore = 0,       // RF AGC Linearity mode
            [Description("Low Linearity")]
            eHWRFLinearityLow = 1,          // Low Linearity
            [Description("High Linearity")]
            eHWRFLinearityHigh = 2,         // High Linearity
            [Description("Automatic")]
            eHWRFLinearityAuto = 3          // RF AGC Linearity Auto
        };
        /// <summary>
        /// Starts at 1, and the later members are numbered implicitly: 2520 is 2, 2016_38_4_MHz is
        /// 3, 1612_38_4_MHz is 4. Inserting or reordering a member shifts every value after it.
        /// </summary>
        public enum eXOFalCal_XTALType
        {
            [Description("TCXOMGR_XTAL_2016")]
            eXOFalCal_XTALType_2016 = 1,                // TCXOMGR_XTAL_2016
            [Description("TCXOMGR_XTAL_2520")]
            eXOFalCal_XTALType_2520,                    // TCXOMGR_XTAL_2520
            [Description("TCXOMGR_XTAL_2016_38_4_MHz")]
            eXOFalCal_XTALType_2016_38_4_MHz,           // TCXOMGR_XTAL_2016_38_4_MHz
            [Description("TCXOMGR_XTAL_1612_38_4_MHz")]
            eXOFalCal_XTALType_1612_38_4_MHz,           // TCXOMGR_XTAL_1612_38_4_MHz
        };

        /// <summary>
        /// 0 means unknown. The Gen8 variants take 50 through 56 and Gen9 is 90, so the two
        /// families stay far apart in the numbering.
        /// </summary>
        public enum eGnssEngineRevision
        {
            CGPS_GEN8_GNSS_ENGINE_REVISION_UNKNOWN = 0,
            CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8 = 50,
            CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8A = 51,
            CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8A_SpecAn = 52,
            CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8B = 53,
            CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8B_BDS = 54,
            CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8C = 55,
            CGPS_GEN8_GNSS_ENGINE_REVISION_GEN8C_GAL = 56,

            CGPS_GEN8_GNSS_ENGINE_REVISION_GEN9 = 90,
        };

        // Define the actions for GPS SA RF VERIF task
        public enum GPS_SA_RF_VERIF_MODE_SWITCH
        {
            ENTER_MODE = 0,
            EXIT_MODE  = 1,
        };


        //CR 336822: SV Tracking Test
        public enum eSVTrackingTestMode
        {
            /// <summary>
            /// The values are explicit and have gaps (2, 4, 5, then 12 to 20). A new mode needs a
            /// free number of its own, not simply the next one in line. Mode 12 is BDS only and 13
            /// is GNSS with BDS preferred.
            /// </summary>
            [Description("Track GNSS (GPS & GLONASS)")]
            eSVTrackingTestMode_GNSS_GPS_GLO = 2,
            [Description("Track GPS")]
            eSVTrackingTestMode_GPS = 4,
            [Description("Track GLO")]
            eSVTrackingTestMode_GLO = 5,
            [Description("Track BDS")]
            eSVTrackingTestMode_BDS = 12,        // CR342243, Added for Power Mode support
            [Description("Track GNSS w/BDS Preferred")]
            eSVTrackingTestMode_GNSS_BDS_Preferred = 13,       // CR342243, Changed mode from 12 to 13
            [Description("Track GNSS w/GLO then BDS")]
            eSVTrackingTestMode_GNSS_GLO_Then_BDS = 14,          // CR342243, Added for Power Mode support
            [Description("Track GAL")]
            eSVTrackingTestMode_GAL = 16,
            [Description("Track GNSS w/GAL Preferred")]
            eSVTrackingTestMode_GNSS_GAL_Preferred = 17,
            [Description("Track GNSS w/BDS then GAL")]
            eSVTrackingTestMode_GNSS_BDS_Then_GAL = 18,            // CR342243, Added for Power Mode support
            [Description("Track GNSS w/GLO then GAL")]
            eSVTrackingTestMode_GNSS_GLO_Then_GAL = 19,           // CR342243, Added for Power Mode support
            [Description("Track L1/G1/B1/E1/L5E5")]
            eSVTrackingTestMode_L1_G1_B1_E1_L5E5L = 20           // CR358923, Added for Power Mode support
        };
        

        /// <summary>
        /// Start commands use 1 and 2 and stop commands use 3 and 4. The two enums never share a
        /// number, so the value alone shows both the action and whether state is kept.
        /// </summary>
        public enum eSVTrackingStartStateCommand             // CR342243, Added new enum
        {
            [Description("Clear States & Start")]
            eSVTrackingStateCommand_ClearState_Then_Start = 1,
            [Description("Keep States & Start")]
            eSVTrackingStateCommand_KeepState_Then_Start = 2
        };
        public enum eSVTrackingStopStateCommand             // CR342243, Added new enum
        {
            [Description("Stop & Clear States")]
            eSVTrackingStateCommand_Stop_Then_ClearState = 3,
            [Description("Stop & Keep States")]
            eSVTrackingStateCommand_Stop_Then_KeepState = 4
        };



        /// <summary>
        /// Each value is the number in its description plus 8. For example, -7 is 1, 0 is 8 and +6
        /// is 14.
        /// </summary>
        public enum eGLOFreq
        {
            [Description("-7")]
            eGLOFreq_minus_7 = 1,
            [Description("-6")]
            eGLOFreq_minus_6 = 2,
            [Description("-5")]
            eGLOFreq_minus_5 = 3,
           [Description("-4")]
           eGLOFreq_minus_4 = 4,
           [Description("-3")]
            eGLOFreq_minus_3 = 5,
            [Description("-2")]
            eGLOFreq_minus_2 = 6,
            [Description("-1")]
            eGLOFreq_minus_1 = 7,
            [Description("0")]
            eGLOFreq_0 = 8,
            [Description("+1")]
            eGLOFreq_plus_1 = 9,
            [Description("+2")]
            eGLOFreq_plus_2 = 10,
            [Description("+3")]
            eGLOFreq_plus_3 = 11,
            [Description("+4")]
            eGLOFreq_plus_4 = 12,
            [Description("+5")]
            eGLOFreq_plus_5 = 13,
            [Description("+6")]
            eGLOFreq_plus_6 = 14,
        };

        /// <summary>
        /// Each value equals its description, running from 1 to 12.
        /// </summary>
        public enum eGLOHwID
        {
            [Description("1")]
            eGLOHwID_1 = 1,
            [Description("2")]
            eGLOHwID_2 = 2,
            [Description("3")]
            eGLOHwID_3 = 3,
            [Description("4")]
            eGLOHwID_4 = 4,
            [Description("5")]
            eGLOHwID_5 = 5,
            [Description("6")]
            eGLOHwID_6 = 6,
            [Description("7")]
            eGLOHwID_7 = 7,
            [Description("8")]
            eGLOHwID_8 = 8,
            [Description("9")]
            eGLOHwID_9 = 9,
            [Description("10")]
            eGLOHwID_10 = 10,
            [Description("11")]
            eGLOHwID_11 = 11,
            [Description("12")]
            eGLOHwID_12 = 12,
        };

        // Define the Collection Modes for the common config
        public enum eIQTestCollectMode
        {
            /// <summary>
            /// The auto and manual center-frequency versions of a narrowband collection are
            /// separate values: 5 and 8 for GPS L1, 27 and 28 for GPS L5. The ADC captures are 16
            /// and 26.
            /// </summary>
            [Description("GPS L1 WBIQ")]
            eIQTestCollectMode_GPS_WBIQ = 1,      // Use GPS I/Q
            [Description("GLO G1 WBIQ")]
            eIQTestCollectMode_GLO_WBIQ = 3,      // Use GLO I/Q
            [Description("WBIQ GPS L5/GAL E5a")]
            eIQTestCollectMode_GPSL5_GALE5a = 4,      // Use WBIQ GPS L5/GAL E5a
            [Description("GPS L1 NBIQ - Auto Freq Center")]
            eIQTestCollectMode_GPS_NBIQ_Auto = 5,      // RF Band config 5 (GPS NB and GNSS NBIQ) Mode: Auto - Override Center Frequency
            [Description("GPS L1 NBIQ - Manual Freq Center")]
            eIQTestCollectMode_GPS_NBIQ_Manual = 8,      // RF Band config 5 (GPS NB and GNSS NBIQ) Mode: Manual - Override Center Frequency
            [Description("ADC1 IQ")]
            eIQTestCollectMode_ADC1IQ = 16,      // Use ADC1 I/Q
            [Description("BDS B1 WBIQ")]
            eIQTestCollectMode_BDS_WBIQ = 17,      // Use BDS I/Q,
            [Description("GAL E1 WBIQ")]
            eIQTestCollectMode_GAL_WBIQ = 18,      // Use GAL E1 WBIQ,
            [Description("ADC2 IQ")]
            eIQTestCollectMode_ADC2IQ = 26,      // Use ADC2 I/Q
            [Description("GPS L5 NBIQ - Auto Freq Center")]
            eIQTestCollectMode_GPSL5_NBIQ_Auto = 27,      // RF Band config 27 (GPS L5 NB and GNSS NBIQ) Mode:Auto -  Override Center Frequency
            [Description("GPS L5 NBIQ - Manual Freq Center")]
            eIQTestCollectMode_GPSL5_NBIQ_Manual = 28       // RF Band config 28 (GPS L5 NB and GNSS NBIQ) Mode:Manual -  Override Center Frequency
        };

        /// <summary>
        /// 0 means ignore this field, so the real receive modes start at 1.
        /// </summary>
        public enum eHWRxRfMode
        {
            [Description("Ignore this field")]
            eHWRxRfMode_Ignore = 0,
            [Description("Primary NB: RxD Always off")]
            eHWRxRfMode_PRI_NB_RXD_ALWAYS_OFF = 1,
            [Description("Primary WB: RxD Always off")]
            eHWRxRfMode_PRI_WB_RXD_ALWAYS_OFF = 2,
            [Description("Primary WB: RxD Always on")]
            eHWRxRfMode_PRI_WB_RXD_ALWAYS_ON = 3,
            [Description("BP4 GLO Test Mode")]
            eHWRxRfMode_BP4_GLO_TEST = 4,
            [Description("GPS+GLO+BDS")]
            eHWRxRfMode_BP2_BDS_TEST = 5
        };

        /// <summary>
        /// Value 2 is not defined. GLONASS is 3.
        /// </summary>
        public enum ePrimaryRxRfMode
        {
            [Description("Primary Narrowband")]
            ePrimaryRxRfModeNB = 0,
            [Description("Primary Wideband")]
            ePrimaryRxRfModeWB = 1,
            [Description("GLONASS")]
            ePrimaryRxRfModeGLO = 3
        };

        #endregion
        /// <summary>
        /// Defines the various install levels of the QRCT externals
        /// </summary>
        public enum QRCT_INSTALL_LEVEL
        {
            /// <summary>
            /// Indicates that QRCT was installed outside the internal domain, where
            /// the external component is required but was not included during installation.
            /// This is the default install level.
            /// </summary>
            EXTERNAL_NONLICENSE = 0,

            /// <summary>
            /// Indicates that QRCT was installed outside the internal domain where
            /// a license was not included with the installation, but RfVerify was present.
            /// </summary>
            EXTERNAL_RFVERFIY,

            /// <summary>
            /// Indicates that QRCT was installed ouside the internal domain where
            /// ALL license files were included.
            /// </summary>
            EXTERNAL_LICENSE,

            /// <summary>
            /// Indicates that QRCT was installed inside the internal domain where
            /// license files were not needed.
            /// </summary>
            INTERNAL_RELEASE
        };

        /// <summary>
        /// Constant for the category name of the Technology Tool
        /// </summary>
        public const string CATEGORY_NAME = "GNSS";

        /// <summary>
        /// Constant for the name of the Technology Tool
        /// </summary>
        public const string TECHNOLOGY_GPS = "GPS";

        /// <summary>
        /// Constant which defines what level of proprietary files are contained within this build.
        /// </summary>
        public const QRCT_INSTALL_LEVEL INSTALL_LEVEL = QRCT_INSTALL_LEVEL.EXTERNAL_LICENSE;

        /// <summary>
        /// Indicates the type of technology that Technology Manager should build (this
        /// is resolved to the proper supported technologies when TM builds)
        /// </summary>
        public enum Technology
        {
            // Internal enumerator for the GPS 
            /// <summary>
            /// GPS (Global Positioning System)
            /// </summary>
            GPS = 6
        };

        /// <summary>
        /// Each constant is a single bit, so they combine with OR. GPS with GLO gives 0x03, and all
        /// four constellations give 0x33.
        /// </summary>
        public const byte C_NAV_CONFIG_GPS = 0x01;
        public const byte C_NAV_CONFIG_GLO = 0x02;
        public const byte C_NAV_CONFIG_BDS = 0x10;
        public const byte C_NAV_CONFIG_GAL = 0x20;

        /// <summary>
        /// Default folder for log files
        /// </summary>
        public const string DEFAULT_LOG_FOLDER = "C:\\Talvavan\\ELBERIA\\QRCT\\Logs";
    }
}
