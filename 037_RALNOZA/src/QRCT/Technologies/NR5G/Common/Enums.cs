/*
 * Collects the enum types used to pick NR5G, LTE, mmWave, IQ capture and debug settings, grouped
 * by nesting inside plain classes so each one is named like Enums.LTE.Bands. Most members carry a
 * DescriptionAttribute giving a display label, and many labels repeat the numeric value in
 * parentheses so a shown choice can be matched to the number it stands for. Values are set
 * explicitly wherever gaps or non-zero starts matter; where they are not, C# numbers members from
 * 0 upward in declaration order.
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.NR5G.Common
{
    public class Enums
    {
        /// <summary>
        /// Only QPSK is given a value; the rest follow as 1, 2 and 3, which is what their
        /// Description labels show, so reordering members would change the numbers.
        /// </summary>
        public enum ModulationType
        {
            [Description("QPSK (0)")]
            QPSK = 0,
            [Description("16 QAM (1)")]
            QAM_16,
            [Description("64 QAM (2)")]
            QAM_64,
            [Description("256 QAM (3)")]
            QAM_256
        }
        /// <summary>
        /// Values are sparse (1, 2, 9, 10) and none is 0, so default(TxWaveform) or an unset field
        /// holds 0, which is not a named member and has no Description.
        /// </summary>
        public enum TxWaveform
        {
            [Description("CW (1)")]
            FTM_RF_TEST_NR5G_TX_WFM_CW = 1, /* CW */
            [Description("Offset CW (2)")]
            FTM_RF_TEST_NR5G_TX_WFM_OFFSET_CW = 2,
            [Description("Reserved (9)")]
            FTM_RF_TEST_NR5G_TX_WFM_RESERVED = 9,
            [Description("PUSCH (10)")]
            FTM_RF_TEST_NR5G_TX_WFM_PUSCH = 10
        }
        /// <summary>
        /// STOP_WAVEFORM is 0, so an unset TxAction defaults to stopping.
        /// </summary>
        public enum TxAction
        {
            [Description("Stop Waveform")]
            STOP_WAVEFORM = 0,
            [Description("Start Waveform")]
            START_WAVEFORM = 1
        }
        /// <summary>
        /// The hex literals here equal 0 and 1, and BURST is the default value.
        /// </summary>
        public enum ContinuousMode
        {
            /* Specifies that the TX will be in a burst.*/
            [Description("Burst (0)")]
            BURST = 0x00,

            /* Specifies that the TX will continuously transmitted.*/
            [Description("Continuous (1)")]
            CONTINUOUS = 0x01,
        }
        /// <summary>
        /// Each value is the bandwidth in kHz, for example 20 MHz is 20 × 1000 = 20000, except the
        /// legacy entry.
        /// </summary>
        public enum Bandwidth
        {
            [Description("5 MHz")]
            RFI_NR5G_BW_5_MHZ = 5000,
            [Description("10 MHz")]
            RFI_NR5G_BW_10_MHZ = 10000,
            [Description("15 MHz")]
            RFI_NR5G_BW_15_MHZ = 15000,
            [Description("20 MHz")]
            RFI_NR5G_BW_20_MHZ = 20000,
            [Description("25 MHz")]
            RFI_NR5G_BW_25_MHZ = 25000,
            [Description("30 MHz")]
            RFI_NR5G_BW_30_MHZ = 30000,
            [Description("40 MHz")]
            RFI_NR5G_BW_40_MHZ = 40000,
            [Description("50 MHz")]
            RFI_NR5G_BW_50_MHZ = 50000,
            [Description("60 MHz")]
            RFI_NR5G_BW_60_MHZ = 60000,
            [Description("80 MHz")]
            RFI_NR5G_BW_80_MHZ = 80000,
            [Description("100 MHz")]
            RFI_NR5G_BW_100_MHZ = 100000,
            [Description("200 MHz")]
            RFI_NR5G_BW_200_MHZ = 200000,
            [Description("400 MHz")]
            RFI_NR5G_BW_400_MHZ = 400000,
            [Description("800 MHz")]
            RFI_NR5G_BW_800_MHZ = 800000,
            /// <summary>
            /// Legacy 100 MHz uses 0, distinct from the 100000 entry, so it is also what an unset
            /// Bandwidth holds.
            /// </summary>
            [Description("Legacy 100 MHz")]
            RFI_NR5G_BW_LEGACY_100_MHZ = 0
        }
        public class IQ
        {
            /// <summary>
            /// Numbered 1 to 4 with no 0 member, and the TD and FD pairs each come as sequential
            /// then simultaneous.
            /// </summary>
            public enum CaptureType
            {
                [Description("TD Sequential (1)")]
                FTM_RF_TEST_RX_MEASURE_IQ_CAPTURE_TYPE_TD_SEQ = 1,
                [Description("TD Simultaneous (2)")]
                FTM_RF_TEST_RX_MEASURE_IQ_CAPTURE_TYPE_TD_SIMUL = 2,
                [Description("FD Sequential (3)")]
                FTM_RF_TEST_RX_MEASURE_IQ_CAPTURE_TYPE_FD_SEQ = 3,
                [Description("FD Simultaneous (4)")]
                FTM_RF_TEST_RX_MEASURE_IQ_CAPTURE_TYPE_FD_SIMUL = 4
            }

            /// <summary>
            /// Starts at 0, and the labels for 2 and 4 give different meanings for Tx and Rx.
            /// </summary>
            public enum DataFormat
            {
                [Description("8-bit SC (0)")]
                FTM_RF_TEST_IQ_FORMAT_8SC = 0,
                [Description("16-bit SC (1)")]
                FTM_RF_TEST_IQ_FORMAT_16SC = 1,
                [Description("Tx: Phase/Slope, Rx: 8SC Phase/Envelope (2)")]
                FTM_RF_TEST_IQ_FORMAT_PHASE = 2,
                [Description("16-bit SC (3)")]
                FTM_RF_TEST_IQ_FORMAT_PCFL20 = 3,
                [Description("Tx: No Sample, Rx: Reflog only (4)")]
                FTM_RF_TEST_IQ_FORMAT_NO_SAMPLE = 4
            }
        }
        public class LTE
        {
            /// <summary>
            /// Each value equals the LTE band number, with gaps where bands are not listed (for
            /// example no 45, 50 to 52 or 54 to 65), so values cannot be assumed contiguous when
            /// iterating or range-checking; RESERVED_BAND sits at 511 and there is no 0 member.
            /// </summary>
            public enum Bands
            {
                B1 = 1,
                B2 = 2,
                B3 = 3,
                B4 = 4,
                B5 = 5,
                B6 = 6,
                B7 = 7,
                B8 = 8,
                B9 = 9,
                B10 = 10,
                B11 = 11,
                B12 = 12,
                B13 = 13,
                B14 = 14,
                B15 = 15,
                B16 = 16,
                B17 = 17,
                B18 = 18,
                B19 = 19,
                B20 = 20,
                B21 = 21,
                B22 = 22,
                B23 = 23,
                B24 = 24,
                B25 = 25,
                B26 = 26,
                B27 = 27,
                B28 = 28,
                B29 = 29,
                B30 = 30,
                B31 = 31,
                B32 = 32,
                B33 = 33,
                B34 = 34,
                B35 = 35,
                B36 = 36,
                B37 = 37,
                B38 = 38,
                B39 = 39,
                B40 = 40,
                B41 = 41,
                B42 = 42,
                B43 = 43,
                B44 = 44,
                B46 = 46,
                B47 = 47,
                B48 = 48,
                B49 = 49,
                B53 = 53,
                B66 = 66,
                B67 = 67,
                B68 = 68,
                B71 = 71,
                B72 = 72,
                B74 = 74,
                B252 = 252,
                B253 = 253,
                B254 = 254,
                B255 = 255,
                RESERVED_BAND = 511,
            }

            /// <summary>
            /// Unlike the NR5G bandwidth enums these are indexes 0 to 6, not kHz: 5 MHz is Mhz_5 =
            /// 2 here but 5000 in Enums.Bandwidth, so converting between them needs a mapping, not
            /// a cast.
            /// </summary>
            public enum Bandwidths
            {
                [Description("1.4 MHz")]
                Mhz_1_4 = 0,
                [Description("3 MHz")]
                Mhz_3 = 1,
                [Description("5 MHz")]
                Mhz_5 = 2,
                [Description("10 MHz")]
                Mhz_10 = 3,
                [Description("15 MHz")]
                Mhz_15 = 4,
                [Description("20 MHz")]
                Mhz_20 = 5,
                [Description("40 MHz")]
                Mhz_40 = 6,
            }
        }

        public class SUB6
        {
            /// <summary>
            /// Same names and values as Enums.Bandwidth but a separate type, so moving a value
            /// between the two needs an explicit cast, which keeps the number and hence the
            /// bandwidth.
            /// </summary>
            public enum Bandwidths
            {
                [Description("5 MHz")]
                RFI_NR5G_BW_5_MHZ = 5000,
                [Description("10 MHz")]
                RFI_NR5G_BW_10_MHZ = 10000,
                [Description("15 MHz")]
                RFI_NR5G_BW_15_MHZ = 15000,
                [Description("20 MHz")]
                RFI_NR5G_BW_20_MHZ = 20000,
                [Description("25 MHz")]
                RFI_NR5G_BW_25_MHZ = 25000,
                [Description("30 MHz")]
                RFI_NR5G_BW_30_MHZ = 30000,
                [Description("40 MHz")]
                RFI_NR5G_BW_40_MHZ = 40000,
                [Description("50 MHz")]
                RFI_NR5G_BW_50_MHZ = 50000,
                [Description("60 MHz")]
                RFI_NR5G_BW_60_MHZ = 60000,
                [Description("80 MHz")]
                RFI_NR5G_BW_80_MHZ = 80000,
                [Description("100 MHz")]
                RFI_NR5G_BW_100_MHZ = 100000,
                [Description("200 MHz")]
                RFI_NR5G_BW_200_MHZ = 200000,
                [Description("400 MHz")]
                RFI_NR5G_BW_400_MHZ = 400000,
                [Description("800 MHz")]
                RFI_NR5G_BW_800_MHZ = 800000,
                [Description("Legacy 100 MHz")]
                RFI_NR5G_BW_LEGACY_100_MHZ = 0
            }

            /// <summary>
            /// Each value equals the n band number, for example n78 is 78.
            /// </summary>
            public enum Bands
            {
                [Description("n41")]
                BAND_41 = 41,
                [Description("n77")]
                BAND_77 = 77,
                [Description("n78")]
                BAND_78 = 78,
                [Description("n79")]
                BAND_79 = 79
            }
        }

        public class MMW
        {
            /// <summary>
            /// BAND_1 sits beside n257 to n261, whose values equal their band numbers.
            /// </summary>
            public enum Band
            {
                [Description("Band 1")]
                BAND_1 = 1,
                [Description("n257")]
                BAND_N257 = 257,
                [Description("n258")]
                BAND_N258 = 258,
                [Description("n260")]
                BAND_N260 = 260,
                [Description("n261")]
                BAND_N261 = 261
            }
        }

        public class RFTEST
        {

            public class NR5G
            {
                /// <summary>
                /// No values are given, so SUB6 is 0 and MMW is 1.
                /// </summary>
                public enum SubTech
                {
                    SUB6,
                    MMW,
                }

                /// <summary>
                /// INVALID is 0, so a TechMode that was never set reads as INVALID rather than
                /// START or STOP.
                /// </summary>
                public enum TechMode
                {
                    INVALID,
                    START,
                    STOP,
                }
            }
        }

        public class RfDebug
        {
            public class TechEntry
            {
                /// <summary>
                /// Starts at 1, so 0 is not a named property type; the semicolon after the closing
                /// brace is allowed by C# and has no effect.
                /// </summary>
                public enum PropertyTypes
                {
                    EnterExit = 1,
                    LoadCodebook = 2
                };

                /// <summary>
                /// Enter is 0 and Exit is 1.
                /// </summary>
                public enum EnterExitType
                {
                    Enter,
                    Exit
                }

                /// <summary>
                /// False is 0 and True is 1, so casting to int matches the usual bool-to-number
                /// convention.
                /// </summary>
                public enum LoadCodebookType
                {
                    False,
                    True
                }
            }
        }
    }
}
