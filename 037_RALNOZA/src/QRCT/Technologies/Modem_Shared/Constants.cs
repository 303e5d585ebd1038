/*
 * Defines the numeric codes used by modem RF test commands and their input screens: property IDs,
 * screen row indexes, and band, bandwidth, technology, carrier and device codes. Each is an enum
 * whose integer value carries the meaning, and many members have Description text with the display
 * label. The only logic is the four band-order lookups, which turn a band into its position among
 * its enum's values, and BandHelper.GetCenterChannel, a switch table from band number to a
 * downlink and an uplink channel. Several enum names are reused in different nested scopes with
 * different numbers, so the qualifying class decides which value a name gives. No type holds
 * shared state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    public partial class Constants
    {
        /// <summary>
        /// These are const fields, so their values are copied into every assembly that uses them at
        /// compile time; after changing one, those callers must be rebuilt to see the new value.
        /// </summary>
        public const String OUTPUT_STRING_INIT = "---";
        /// <summary>
        /// MAX_PROPERTY_COLUMNS and MIN_PROPERTY_COLUMNS form a pair with values 11 and 2. A count
        /// bounded by both ends would span 2 through 11, which is ten values, so MIN must stay at
        /// or below MAX.
        /// </summary>
        public const int MAX_PROPERTY_COLUMNS = 11;
        public const int MIN_PROPERTY_COLUMNS = 2;

        /// <summary>
        /// Returns the zero-based position of State among the CDMABands values in the order
        /// Enum.GetValues gives them, which is ascending numeric order rather than declaration
        /// order. Each value is paired with its index, and Single then picks the one entry that
        /// matches. A State that is not a declared member, such as (CDMABands)99, matches nothing,
        /// and Single throws InvalidOperationException. Because CDMABands runs from 0 to 20 without
        /// gaps, the result equals the numeric value: BC7 gives 7. Each call rebuilds the array and
        /// scans it.
        /// </summary>
        public static int GetCDMABandOrder(CDMABands State)
        {
            // Single also throws when two entries match. Enum.GetValues lists aliased names that
            // share a value separately, so giving two members the same value would make the lookup
            // throw for that value.
            return Enum.GetValues(typeof(CDMABands)).Cast<CDMABands>()
                .Select((x, i) => new { item = x, index = i })
                .Single(x => x.item == State).index;
        }

        /// <summary>
        /// Uses the same lookup over WCDMABands. Its values have gaps, so the position differs from
        /// the value. The sorted values are 1, 2, 3, 4, 5, 8, 9, 11 and 19, so B8 gives 5 and B19
        /// gives 8. A value that is not a declared member throws from Single.
        /// </summary>
        public static int GetWCDMABandOrder(WCDMABands State)
        {
            return Enum.GetValues(typeof(WCDMABands)).Cast<WCDMABands>()
                .Select((x, i) => new { item = x, index = i })
                .Single(x => x.item == State).index;
        }

        /// <summary>
        /// Uses the same lookup over TDSCDMABands, whose values 34, 39 and 40 give positions 0, 1
        /// and 2. For all three members, adding 90 to the position gives the TDSCDMARFMode value of
        /// the same name: B39 gives 1, and 90 + 1 = 91. A new band with a value between existing
        /// ones would shift the later positions.
        /// </summary>
        public static int GetTDSCDMABandOrder(TDSCDMABands State)
        {
            return Enum.GetValues(typeof(TDSCDMABands)).Cast<TDSCDMABands>()
                .Select((x, i) => new { item = x, index = i })
                .Single(x => x.item == State).index;
        }

        /// <summary>
        /// Uses the same lookup over GSMBands, whose values are 850, 900, 1800 and 1900. The
        /// positions 0 to 3 equal the GSMBandsRfPathInfo values of the same member names, so B1800
        /// gives 2, which is GSMBandsRfPathInfo.B1800. A direct cast would give 1800 instead.
        /// </summary>
        public static int GetGSMBandOrder(GSMBands State)
        {
            return Enum.GetValues(typeof(GSMBands)).Cast<GSMBands>()
                .Select((x, i) => new { item = x, index = i })
                .Single(x => x.item == State).index;
        }

        //NR5G Bandwidth in Khz
        public class NR5G
        {
            /// <summary>
            /// The class has no fields and an empty constructor, so instances carry no state. It
            /// serves only as a scope, reached as Constants.NR5G.BandwidthKhz.
            /// </summary>
            public NR5G() { }

            /// <summary>
            /// Each value is the bandwidth in kHz, so 20 MHz is 20000 and 1200 MHz is 1200000,
            /// which is well within the int range. The Description text repeats the same number in
            /// parentheses after the MHz label.
            /// </summary>
            public enum BandwidthKhz
            {
                [Description("5 MHz (5000)")]
                RFI_NR5G_BW_5_MHZ = 5000,

                [Description("10 MHz (10000)")]
                RFI_NR5G_BW_10_MHZ = 10000,

                [Description("15 MHz (15000)")]
                RFI_NR5G_BW_15_MHZ = 15000,

                [Description("20 MHz (20000)")]
                RFI_NR5G_BW_20_MHZ = 20000,

                [Description("25 MHz (25000)")]
                RFI_NR5G_BW_25_MHZ = 25000,

                [Description("30 MHz (30000)")]
                RFI_NR5G_BW_30_MHZ = 30000,

                [Description("40 MHz (40000)")]
                RFI_NR5G_BW_40_MHZ = 40000,

                [Description("50 MHz (50000)")]
                RFI_NR5G_BW_50_MHZ = 50000,

                [Description("60 MHz (60000)")]
                RFI_NR5G_BW_60_MHZ = 60000,

                [Description("70 MHz (70000)")]
                RFI_NR5G_BW_70_MHZ = 70000,

                [Description("80 MHz (80000)")]
                RFI_NR5G_BW_80_MHZ = 80000,

                [Description("90 MHz (90000)")]
                RFI_NR5G_BW_90_MHZ = 90000,

                [Description("100 MHz (100000)")]
                RFI_NR5G_BW_100_MHZ = 100000,

                [Description("200 MHz (200000)")]
                RFI_NR5G_BW_200_MHZ = 200000,

                [Description("400 MHz (400000)")]
                RFI_NR5G_BW_400_MHZ = 400000,

                [Description("800 MHz (800000)")]
                RFI_NR5G_BW_800_MHZ = 800000,

                [Description("1200 MHz (1200000)")]
                RFI_NR5G_BW_1200_MHZ = 1200000,

                [Description("1400 MHz (1400000)")]
                RFI_NR5G_BW_1400_MHZ = 1400000,

                /// <summary>
                /// The legacy member has the value 0, so default(BandwidthKhz) and any
                /// zero-initialized field of this type read as Legacy 100 MHz rather than as no
                /// bandwidth. It is distinct from RFI_NR5G_BW_100_MHZ, whose value is 100000.
                /// </summary>
                [Description("Legacy 100 MHz (0)")]
                RFI_NR5G_BW_LEGACY_100_MHZ = 0
            };
        }

        public class IRATConfig
        {

            /// <summary>
            /// Instances carry no state. The class only scopes PropertyTypes, so the IDs are
            /// written as Constants.IRATConfig.PropertyTypes.TGT_BAND and so on.
            /// </summary>
            public IRATConfig() { }
            /// <summary>
            /// The IDs run from 0 to 21 without gaps: TGT_ entries come first, then the BEAM_
            /// entries, then the SRC_ entries. UNASSIGNED at 0 is what a default-initialized field
            /// holds. Every value is explicit, so a duplicated number would make two names aliases
            /// instead of raising an error.
            /// </summary>
            public enum PropertyTypes
            {
                UNASSIGNED = 0,
                TGT_ACTION = 1,
                TGT_SUB = 2,
                TGT_TECH = 3,
                TGT_CARRIER = 4,
                TGT_DEVICE = 5,
                TGT_SIG_PATH = 6,
                TGT_ANT_PATH = 7,
                TGT_BAND = 8,
                TGT_CHANNEL = 9,
                TGT_BANDWIDTH = 10,
                TGT_PLL_ID = 11,
                BEAM_CNT = 12,
                BEAM_ID = 13,
                BEAM_CYCLE = 14,
                SRC_SUB = 15,
                SRC_TECH = 16,
                SRC_CARRIER = 17,
                SRC_DEVICE = 18,
                SRC_SIG_PATH = 19,
                SRC_ANT_PATH = 20,
                SRC_PLL_ID = 21,
            }
        

        }

        public class IRAT
        {

            public IRAT() { }
            /// <summary>
            /// Values 0 to 5 match the top-level Technology enum. Here 6 is named NR5G, while there
            /// it is MMW, and this enum has no 7 or 8. Inside IRAT, the unqualified name Technology
            /// resolves to this enum and not the top-level one.
            /// </summary>
            public enum Technology
            {
                CDMA = 0,
                WCDMA = 1,
                GSM = 2,
                LTE = 3,
                TD_SCDMA = 4,
                HDR = 5,
                NR5G = 6
            };

            /// <summary>Property IDs of the IRAT tune command (as IRATConfig's target action and carrier).</summary>
            public enum PropertyTypes
            {
                ACTION = 1,
                CARRIER_INDEX = 4,
            }
        }

        public class Bands
        {

            /// <summary>
            /// The class has no fields. It only scopes the NR5G band enum, so that enum is reached
            /// as Constants.Bands.NR5G.
            /// </summary>
            public Bands() { }

            /// <summary>
            /// Each value is the band number itself, so a cast to uint gives the argument
            /// BandHelper.GetCenterChannel switches on: (uint)BAND_78 is 78 and returns 636666 for
            /// both channels. BAND_53 has no case in that switch, so it returns false with both
            /// channels at 0. Compared with Enums.SUB6.Bands, this list lacks 13, 14, 18 and 26 but
            /// adds 257, 258, 260 and 261.
            /// </summary>
            public enum NR5G
            {
                [Description("n1 (1)")]
                BAND_1 = 1,

                [Description("n2 (2)")]
                BAND_2 = 2,

                [Description("n3 (3)")]
                BAND_3 = 3,

                [Description("n5 (5)")]
                BAND_5 = 5,

                [Description("n7 (7)")]
                BAND_7 = 7,

                [Description("n8 (8)")]
                BAND_8 = 8,

                [Description("n12 (12)")]
                BAND_12 = 12,

                [Description("n20 (20)")]
                BAND_20 = 20,

                [Description("n25 (25)")]
                BAND_25 = 25,

                [Description("n28 (28)")]
                BAND_28 = 28,

                [Description("n29 (29)")]
                BAND_29 = 29,

                [Description("n30 (30)")]
                BAND_30 = 30,

                [Description("n38 (38)")]
                BAND_38 = 38,

                [Description("n39 (39)")]
                BAND_39 = 39,

                [Description("n40 (40)")]
                BAND_40 = 40,

                [Description("n41 (41)")]
                BAND_41 = 41,

                [Description("n48 (48)")]
                BAND_48 = 48,

                [Description("n50 (50)")]
                BAND_50 = 50,

                [Description("n51 (51)")]
                BAND_51 = 51,

                [Description("n53 (53)")]
                BAND_53 = 53,

                [Description("n66 (66)")]
                BAND_66 = 66,

                [Description("n70 (70)")]
                BAND_70 = 70,

                [Description("n71 (71)")]
                BAND_71 = 71,

                [Description("n74 (74)")]
                BAND_74 = 74,

                [Description("n75 (75)")]
                BAND_75 = 75,

                [Description("n76 (76)")]
                BAND_76 = 76,

                [Description("n77 (77)")]
                BAND_77 = 77,

                [Description("n78 (78)")]
                BAND_78 = 78,

                [Description("n79 (79)")]
                BAND_79 = 79,

                [Description("n80 (80)")]
                BAND_80 = 80,

                [Description("n81 (81)")]
                BAND_81 = 81,

                [Description("n82 (82)")]
                BAND_82 = 82,

                [Description("n83 (83)")]
                BAND_83 = 83,

                [Description("n84 (84)")]
                BAND_84 = 84,

                [Description("n91 (91)")]
                BAND_91 = 91,

                [Description("n92 (92)")]
                BAND_92 = 92,

                [Description("n93 (93)")]
                BAND_93 = 93,

                [Description("n94 (94)")]
                BAND_94 = 94,

                [Description("n95 (95)")]
                BAND_95 = 95,

                [Description("n257 (257)")]
                BAND_257 = 257,

                [Description("n258 (258)")]
                BAND_258 = 258,

                [Description("n260 (260)")]
                BAND_260 = 260,

                [Description("n261 (261)")]
                BAND_261 = 261,

            };
        }

        public class RadioConfigure
        {

            /// <summary>
            /// Instances carry no state. The class groups the property IDs, screen rows, attributes
            /// and sub-enums that describe one radio configuration command.
            /// </summary>
            public RadioConfigure() { }

            /// <summary>
            /// The property IDs are explicit and not contiguous: 12 to 15, 19, 24, 28 and 30 to 34
            /// have no member. CarrierCount is declared last but has the value 4, so Enum.GetValues
            /// lists it between RfmDevice (3) and Band (5). Reserved at 0 is the
            /// default-initialized value.
            /// </summary>
            public enum PropertyTypes
            {
                Reserved = 0,
                RxCarrier = 1,
                TxCarrier = 2,
                RfmDevice = 3,
                Band = 5,
                Channel = 6,
                Bandwidth = 7,
                ContinuousMode = 8,
                SignalPath = 9,
                AntennaPath = 10,
                UserFreqAdjust = 11,
                BeamId = 16,
                SubFrameCfg = 17,
                PLLID = 18,
                IfKhz = 20,
                CtrFreqKhz = 21,
                SubTech = 22,
                OffsetPrb = 23,
                TechMode = 25,
                SubCarrierSpacing = 26,
                Reserved1 = 27,
                Technology = 29,
                NBID = 35,
                LaneID = 36,
                /// <summary>The number of carriers configured.</summary>
                CarrierCount = 4
            }

            /// <summary>
            /// Row indexes run from 0 to 78, one per row, and ROW_COUNT is 79, the number of rows
            /// before it. Each per-path block has eight rows starting at its EXPANDER row, so a
            /// field's row is that EXPANDER value plus a fixed offset. For example, RX_EXPANDER_2
            /// is 48, so RX_PLL_ID_2 is 48 + 5 = 53. Likewise TX_EXPANDER_1 is 13, so TX_PLL_ID_1
            /// is 18. Every value is explicit, so inserting a row means renumbering each later
            /// member, ROW_COUNT included.
            /// </summary>
            public enum XamlCmdRow
            {
                PROPERTY_LABEL = 0,
                ENABLE = 1,
                TECHNOLOGY = 2,
                SUBTECH = 3,
                TX_CARRIER = 4,
                /// <summary>
                /// Tx path 0 occupies rows 5 to 12 and Tx path 1 occupies rows 13 to 20, in the
                /// same field order: expander, device, signal path, antenna path, antenna number,
                /// PLL, NB and lane.
                /// </summary>
                TX_EXPANDER_0 = 5,
                TX_RFM_DEVICE_0 = 6,
                TX_SIGNAL_PATH_0 = 7,
                TX_ANTENNA_PATH_0 = 8,
                TX_ANTENNA_NUMBER_0 = 9,
                TX_PLL_ID_0 = 10,
                TX_NB_ID_0 = 11,
                TX_LANE_ID_0 = 12,
                TX_EXPANDER_1 = 13,
                TX_RFM_DEVICE_1 = 14,
                TX_SIGNAL_PATH_1 = 15,
                TX_ANTENNA_PATH_1 = 16,
                TX_ANTENNA_NUMBER_1 = 17,
                TX_PLL_ID_1 = 18,
                TX_NB_ID_1 = 19,
                TX_LANE_ID_1 = 20,
                TX_BAND = 21,
                TX_CHANNEL = 22,
                TX_FREQ_ADJUST_HZ = 23,
                TX_BANDWIDTH = 24,
                TX_OFFSET_PRB = 25,
                TX_CONT_MODE = 26,
                TX_BEAM_ID = 27,
                TX_SUBFRAME_CFG = 28,
                TX_SUB_CARRIER_SPACING = 29,
                /// <summary>
                /// This row closes the Tx section. The Rx section starts at RX_CARRIER = 31 and
                /// repeats the Tx layout with four path blocks instead of two, at 32, 40, 48 and
                /// 56.
                /// </summary>
                CLEAR_TX_INPUT_BTN = 30,
                RX_CARRIER = 31,
                RX_EXPANDER_0 = 32,
                RX_RFM_DEVICE_0 = 33,
                RX_SIGNAL_PATH_0 = 34,
                RX_ANTENNA_PATH_0 = 35,
                RX_ANTENNA_NUMBER_0 = 36,
                RX_PLL_ID_0 = 37,
                RX_NB_ID_0 = 38,
                RX_LANE_ID_0 = 39,
                RX_EXPANDER_1 = 40,
                RX_RFM_DEVICE_1 = 41,
                RX_SIGNAL_PATH_1 = 42,
                RX_ANTENNA_PATH_1 = 43,
                RX_ANTENNA_NUMBER_1 = 44,
                RX_PLL_ID_1 = 45,
                RX_NB_ID_1 = 46,
                RX_LANE_ID_1 = 47,
                RX_EXPANDER_2 = 48,
                RX_RFM_DEVICE_2 = 49,
                RX_SIGNAL_PATH_2 = 50,
                RX_ANTENNA_PATH_2 = 51,
                RX_ANTENNA_NUMBER_2 = 52,
                RX_PLL_ID_2 = 53,
                RX_NB_ID_2 = 54,
                RX_LANE_ID_2 = 55,
                RX_EXPANDER_3 = 56,
                RX_RFM_DEVICE_3 = 57,
                RX_SIGNAL_PATH_3 = 58,
                RX_ANTENNA_PATH_3 = 59,
                RX_ANTENNA_NUMBER_3 = 60,
                RX_PLL_ID_3 = 61,
                RX_NB_ID_3 = 62,
                RX_LANE_ID_3 = 63,
                RX_BAND = 64,
                RX_CHANNEL = 65,
                RX_FREQ_ADJUST_HZ = 66,
                RX_BANDWIDTH = 67,
                RX_OFFSET_PRB = 68,
                RX_CONT_MODE = 69,
                RX_BEAM_ID = 70,
                RX_SUBFRAME_CFG = 71,
                RX_SUB_CARRIER_SPACING = 72,
                CLEAR_RX_INPUT_BTN = 73,
                BLANK2 = 74,
                OUT_TX_IF = 75,
                OUT_TX_CF = 76,
                OUT_RX_IF = 77,
                OUT_RX_CF = 78,
                /// <summary>
                /// ROW_COUNT is not a row itself. It sits one past OUT_RX_CF (78), so it equals the
                /// number of rows and can size a row collection or bound a loop over all rows.
                /// </summary>
                ROW_COUNT = 79
            };

            /// <summary>
            /// Attaches a numeric property ID, stored as ulong, to a property. AllowMultiple =
            /// false makes the compiler reject a second PropertyType on the same property. The
            /// PropertyTypes enums above are int based, so using one here needs an explicit cast
            /// such as (ulong)PropertyTypes.Band, which gives 5.
            /// </summary>
            [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
            public class PropertyType : System.Attribute
            {
                /// <summary>
                /// Set only in the constructor and read only through GetValue, so the ID cannot
                /// change after the attribute is built.
                /// </summary>
                ulong propertyType;

                public PropertyType(ulong propType)
                {
                    propertyType = propType;
                }

                /// <summary>
                /// Returns the ID exactly as passed to the constructor.
                /// </summary>
                public ulong GetValue()
                {
                    return propertyType;
                }
            }

            /// <summary>
            /// Attaches a row index to a property as a uint. XamlCmdRow values are int, so a use
            /// needs a cast such as (uint)XamlCmdRow.TX_BAND, which is 21. Like PropertyType, it is
            /// limited to properties and can appear once per property.
            /// </summary>
            [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
            public class XamlRowAttribute : Attribute
            {

                /// <summary>
                /// The private setter means Row can only be set by the constructor, so the row is
                /// fixed for the life of the attribute.
                /// </summary>
                public uint Row { get; private set; }
                
                public XamlRowAttribute(uint row)
                {
                    Row = row;
                }
            }

            //SSC Name and Indexes defined in 3GPP TS 38.211
            //https://www.etsi.org/deliver/etsi_ts/138200_138299/138211/15.02.00_60/ts_138211v150200p.pdf
            // Normal Cyclic Prefix (CP) SSC Name and Indexes defined in Table 4.3.2-1
            public enum SubframeSymbolConfig
            {
                /// <summary>
                /// There are fifteen members, 0 to 14, and each value equals the index number in
                /// its Description text, so a numeric configuration index converts to a member by a
                /// plain cast.
                /// </summary>
                [Description("Configuration Index #0")]
                SSC_INDEX_0 = 0,

                [Description("Configuration Index #1")]
                SSC_INDEX_1 = 1,

                [Description("Configuration Index #2")]
                SSC_INDEX_2 = 2,

                [Description("Configuration Index #3")]
                SSC_INDEX_3 = 3,

                [Description("Configuration Index #4")]
                SSC_INDEX_4 = 4,

                [Description("Configuration Index #5")]
                SSC_INDEX_5 = 5,

                [Description("Configuration Index #6")]
                SSC_INDEX_6 = 6,

                [Description("Configuration Index #7")]
                SSC_INDEX_7 = 7,

                [Description("Configuration Index #8")]
                SSC_INDEX_8 = 8,

                [Description("Configuration Index #9")]
                SSC_INDEX_9 = 9,

                [Description("Configuration Index #10")]
                SSC_INDEX_10 = 10,

                [Description("Configuration Index #11")]
                SSC_INDEX_11 = 11,

                [Description("Configuration Index #12")]
                SSC_INDEX_12 = 12,

                [Description("Configuration Index #13")]
                SSC_INDEX_13 = 13,

                [Description("Configuration Index #14")]
                SSC_INDEX_14 = 14
            };

            /// <summary>
            /// SUB6 is 0 and MMW is 1, the same as in Common.SubTech and Enums.RFTEST.NR5G.SubTech.
            /// Enums.RfDebug.SubTech uses the reverse numbering, so a numeric cast between these
            /// types swaps the two sub-technologies.
            /// </summary>
            public enum SubTech
            {
                SUB6 = 0,
                MMW = 1,
            };
        }

        public class RRA
        {

            /// <summary>
            /// Instances carry no state. The class groups the property IDs, screen rows and value
            /// enums of the radio allocation command.
            /// </summary>
            public RRA() { }

            /// <summary>
            /// The IDs run from 0 to 25 without gaps. Most numbers match the top-level
            /// RecommendedRadioAllocationPropertyTypes, but 11 and 23 have different names there,
            /// and 17 has no member there. A cast between the two keeps the number, not the name.
            /// </summary>
            public enum PropertyTypes
            {
                UNASSIGNED = 0,
                SUB_IDX = 1,
                TECH = 2,
                BAND = 3,
                CHAN = 4,
                BANDWIDTH = 5,
                RXTX = 6,
                CHAIN = 7,
                CARRIER_IDX = 8,
                RESOURCE = 9,
                REASON = 10,
                PATH_FUNCTIONALITY = 11,
                DEVICE = 12,
                SIGNAL_PATH = 13,
                ANTENNA_PATH = 14,
                ANTENNA_NUMBER = 15,
                PLL_ID = 16,
                TIME_US = 17,
                SUB_TECH = 18,
                RFM_CONTEXT = 19,
                PATH_FILTER_TYPE = 20,
                BANDWIDTH_PART = 21,
                SUB_CARRIER_SPACING = 22,
                ENDC = 23,
                NB_ID = 24,
                LANE_ID = 25
            };

            /// <summary>
            /// Rows run from 0 to 24, and PROPERTY_ROW_COUNT at 25 equals the number of rows.
            /// BLANK0, IN_HDR, BLANK1 and OUTPUT_HDR take rows like any field, so removing one
            /// shifts every later index. The input-side fields sit between IN_HDR and BLANK1, and
            /// the device and path fields follow OUTPUT_HDR.
            /// </summary>
            public enum XamlCmdRow
            {
                PROPERTY_LABEL = 0,
                ENABLE = 1,
                BLANK0 = 2,
                IN_HDR = 3,
                SUBSCRIPTION = 4,
                TECHNOLOGY = 5,
                BAND = 6,
                CHANNEL = 7,
                BANDWIDTH = 8,
                BANDWIDTH_PART = 9,
                RX_TX_INDICATOR = 10,
                CHAIN_IDX = 11,
                CARRIER_IDX = 12,
                RESOURCE_TYPE = 13,
                REASON_TYPE = 14,
                SUB_CARRIER_SPACING = 15,
                BLANK1 = 16,
                OUTPUT_HDR = 17,
                RFM_DEVICE = 18,
                SIGNAL_PATH = 19,
                ANTENNA_PATH = 20,
                ANTENNA_NUM = 21,
                PLL_ID = 22,
                NB_ID = 23,
                LANE_ID = 24,
                /// <summary>
                /// Like ROW_COUNT in RadioConfigure, this is a count kept one past the last row,
                /// LANE_ID at 24, and not a row of its own.
                /// </summary>
                PROPERTY_ROW_COUNT = 25
            };

            /// <summary>
            /// Only 0 and 1 are defined. The top-level SubscriptionIndex adds Sub2, so the value 2
            /// cast into this type is not a declared member, and Enum.IsDefined returns false for
            /// it.
            /// </summary>
            public enum SubscriptionIndex
            {
                [Description("0")]
                Sub0 = 0,
                [Description("1")]
                Sub1 = 1,
            }

            /// <summary>
            /// The values 3, 6 and 7 are not contiguous. They match LTE, MMW and SUB6 in the
            /// top-level Technology enum, so a cast between the two keeps the same meaning for
            /// these three.
            /// </summary>
            public enum Technology
            {
                [Description("LTE (3)")]
                LTE = 3,
                [Description("MMW (6)")]
                MMW = 6,
                [Description("SUB6 (7)")]
                SUB6 = 7,
            }

            /// <summary>
            /// Rx is 1 and Tx is 2, with no member at 0, so a default-initialized field of this
            /// type is not a declared member.
            /// </summary>
            public enum RxTxIndicator
            {
                [Description("1 - Rx")]
                Rx = 1,
                [Description("2 - Tx")]
                Tx = 2
            }

            public enum ChainIndex
            {
                [Description("0 - PRx/Tx")]
                PRxTx = 0,
                [Description("1 - DRx")]
                DRx = 1,
                [Description("2 - Rx2")]
                Rx2 = 2,
                [Description("3 - Rx3")]
                Rx3 = 3
            }

            /// <summary>
            /// Same names and values as the top-level ResourceType, but a separate type. Converting
            /// between the two needs an explicit cast, which keeps the value.
            /// </summary>
            public enum ResourceType
            {
                [Description("Any Available Chain")]
                AnyAvailable = 0,
                [Description("Chain With Best Performance")]
                BestPerformance = 1,
                [Description("Diversity")]
                Diversity = 2
            }

            public enum ReasonType
            {
                [System.ComponentModel.Description("Regular Traffic")]
                RegularTraffic = 0,
                [System.ComponentModel.Description("Background Traffic")]
                BackgroundTraffic = 1,
                [System.ComponentModel.Description("Diversity")]
                Diversity = 2,
                [System.ComponentModel.Description("Demod Paging")]
                DemodPaging = 3
            }
        }

        public class Enums
        {

            /// <summary>
            /// Enums and every class nested in it hold no fields. They act as namespaces, so a
            /// member is written out in full, as in Constants.Enums.MMW.CV2.RfmDevice.
            /// </summary>
            public Enums() { }

            public class IQ
            {
                /// <summary>
                /// Instances carry no state. The class only scopes the two IQ enums below.
                /// </summary>
                public IQ() { }

                /// <summary>
                /// Values start at 1, so default(CaptureType), which is 0, is not a named member. A
                /// field of this type holds a defined capture type only once it is assigned.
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
                /// The values run from 0 to 4 without gaps, so the 8-bit SC format at 0 is what a
                /// zero-initialized field of this type holds.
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

            public class MMW
            {
                public MMW() { }

                public class CV2
                {
                    public CV2() { }

                    /// <summary>
                    /// Rx chains take 0 and 1, and Tx chains take 2 and 3. RxRfmDevice and
                    /// TxRfmDevice below split the same values into two types, so
                    /// (RfmDevice)TxRfmDevice.TX_MIMO_CHAIN_1 is still 3 and keeps its meaning.
                    /// </summary>
                    public enum RfmDevice
                    {
                        [Description("Rx on MIMO Chain 0 (0)")]
                        RX_MIMO_CHAIN_0 = 0,

                        [Description("Rx on MIMO Chain 1 (1)")]
                        RX_MIMO_CHAIN_1 = 1,

                        [Description("Tx on MIMO Chain 0 (2)")]
                        TX_MIMO_CHAIN_0 = 2,

                        [Description("Tx on MIMO Chain 1 (3)")]
                        TX_MIMO_CHAIN_1 = 3
                    }

                    /// <summary>
                    /// This type has only the Rx half of RfmDevice. Casting
                    /// RfmDevice.TX_MIMO_CHAIN_0 (2) into it compiles but gives a value that is not
                    /// a declared member.
                    /// </summary>
                    public enum RxRfmDevice
                    {
                        [Description("Rx on MIMO Chain 0 (0)")]
                        RX_MIMO_CHAIN_0 = 0,

                        [Description("Rx on MIMO Chain 1 (1)")]
                        RX_MIMO_CHAIN_1 = 1,
                    }

                    public enum TxRfmDevice
                    {
                        [Description("Tx on MIMO Chain 0 (2)")]
                        TX_MIMO_CHAIN_0 = 2,

                        [Description("Tx on MIMO Chain 1 (3)")]
                        TX_MIMO_CHAIN_1 = 3
                    }
                }

                public class HI
                {
                    public HI() { }

                    /// <summary>
                    /// Same layout as CV2, shifted by 42: Rx chains 0 and 1 are 42 and 43, and Tx
                    /// chains 0 and 1 are 44 and 45. The member names match CV2 but the numbers do
                    /// not, so converting between the two classes has to go by name or by adding or
                    /// subtracting 42, not by a plain cast.
                    /// </summary>
                    public enum RfmDevice
                    {
                        [Description("Rx on MIMO Chain 0 (42)")]
                        RX_MIMO_CHAIN_0 = 42,

                        [Description("Rx on MIMO Chain 1 (43)")]
                        RX_MIMO_CHAIN_1 = 43,

                        [Description("Tx on MIMO Chain 0 (44)")]
                        TX_MIMO_CHAIN_0 = 44,

                        [Description("Tx on MIMO Chain 1 (45)")]
                        TX_MIMO_CHAIN_1 = 45
                    }

                    public enum RxRfmDevice
                    {
                        [Description("Rx on MIMO Chain 0 (42)")]
                        RX_MIMO_CHAIN_0 = 42,

                        [Description("Rx on MIMO Chain 1 (43)")]
                        RX_MIMO_CHAIN_1 = 43,
                    }

                    public enum TxRfmDevice
                    {
                        [Description("Tx on MIMO Chain 0 (44)")]
                        TX_MIMO_CHAIN_0 = 44,

                        [Description("Tx on MIMO Chain 1 (45)")]
                        TX_MIMO_CHAIN_1 = 45
                    }
                }

                //To avoid clash with Constants.Bands (dictionary key), hence rename from Bands to BandEnum
                public enum BandEnum
                {
                    /// <summary>
                    /// Implicit numbering gives 257 the value 0, 258 the value 1, 260 the value 2
                    /// and 261 the value 3.
                    /// </summary>
                    RFC_MMW_BAND_257 = 0,
                    RFC_MMW_BAND_258,
                    RFC_MMW_BAND_260,
                    RFC_MMW_BAND_261,
                    /// <summary>
                    /// MAX gets 4 by implicit numbering, the number of real bands before it. Adding
                    /// a band above it keeps MAX equal to the count, while adding one after it does
                    /// not.
                    /// </summary>
                    RFC_MMW_BAND_MAX,
                    /// <summary>
                    /// INVALID is set explicitly to 255, outside the 0 to 4 range. These values are
                    /// indexes, not band numbers: Bands.BAND_N260 is 260 while RFC_MMW_BAND_260 is
                    /// 2, so moving between the two enums needs a mapping.
                    /// </summary>
                    RFC_MMW_BAND_INVALID = 0xFF
                };

                public enum Bands
                {
                    /// <summary>
                    /// Values are band numbers. BAND_1 is 1 and the others are 257 to 261, so they
                    /// line up with the case labels of BandHelper.GetCenterChannel.
                    /// </summary>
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

                /// <summary>
                /// The values 0 to 7 match Common.Carriers member for member. Only the Description
                /// text differs: here it repeats the number in parentheses.
                /// </summary>
                public enum ComponentCarrier
                {
                    [Description("Carrier 0 (0)")]
                    Carrier0 = 0,

                    [Description("Carrier 1 (1)")]
                    Carrier1 = 1,

                    [Description("Carrier 2 (2)")]
                    Carrier2 = 2,

                    [Description("Carrier 3 (3)")]
                    Carrier3 = 3,

                    [Description("Carrier 4 (4)")]
                    Carrier4 = 4,

                    [Description("Carrier 5 (5)")]
                    Carrier5 = 5,

                    [Description("Carrier 6 (6)")]
                    Carrier6 = 6,

                    [Description("Carrier 7 (7)")]
                    Carrier7 = 7
                }

                /// <summary>
                /// Numbering starts with BPSK at 0, so QPSK is 1 and QAM_256 is 4.
                /// SUB6.ModulationType starts with QPSK at 0, so each shared name has a value one
                /// lower there, and a numeric cast between the two types changes the modulation.
                /// </summary>
                public enum ModulationType
                {
                    [Description("BPSK (0)")]
                    BPSK = 0,
                    [Description("QPSK (1)")]
                    QPSK,
                    [Description("QAM_16 (2)")]
                    QAM_16,
                    [Description("QAM_64 (3)")]
                    QAM_64,
                    [Description("QAM_256 (4)")]
                    QAM_256
                }
            }

            public class SUB6
            {
                public SUB6() { }

                /// <summary>
                /// Values are band numbers. Cast to uint, they feed BandHelper.GetCenterChannel,
                /// which has a case for every member here except BAND_13 and BAND_53; for those two
                /// it returns false with both channels at 0.
                /// </summary>
                public enum Bands
                {
                    [Description("n1 (1)")]
                    BAND_1 = 1,

                    [Description("n2 (2)")]
                    BAND_2 = 2,

                    [Description("n3 (3)")]
                    BAND_3 = 3,

                    [Description("n5 (5)")]
                    BAND_5 = 5,

                    [Description("n7 (7)")]
                    BAND_7 = 7,

                    [Description("n8 (8)")]
                    BAND_8 = 8,

                    [Description("n12 (12)")]
                    BAND_12 = 12,

                    [Description("n13 (13)")]
                    BAND_13 = 13,

                    [Description("n14 (14)")]
                    BAND_14 = 14,

                    [Description("n18 (18)")]
                    BAND_18 = 18,

                    [Description("n20 (20)")]
                    BAND_20 = 20,

                    [Description("n25 (25)")]
                    BAND_25 = 25,

                    [Description("n26 (26)")]
                    BAND_26 = 26,

                    [Description("n28 (28)")]
                    BAND_28 = 28,

                    [Description("n29 (29)")]
                    BAND_29 = 29,

                    [Description("n30 (30)")]
                    BAND_30 = 30,

                    [Description("n38 (38)")]
                    BAND_38 = 38,

                    [Description("n39 (39)")]
                    BAND_39 = 39,

                    [Description("n40 (40)")]
                    BAND_40 = 40,

                    [Description("n41 (41)")]
                    BAND_41 = 41,

                    [Description("n48 (48)")]
                    BAND_48 = 48,

                    [Description("n50 (50)")]
                    BAND_50 = 50,

                    [Description("n51 (51)")]
                    BAND_51 = 51,

                    [Description("n53 (53)")]
                    BAND_53 = 53,

                    [Description("n66 (66)")]
                    BAND_66 = 66,

                    [Description("n70 (70)")]
                    BAND_70 = 70,

                    [Description("n71 (71)")]
                    BAND_71 = 71,

                    [Description("n74 (74)")]
                    BAND_74 = 74,

                    [Description("n75 (75)")]
                    BAND_75 = 75,

                    [Description("n76 (76)")]
                    BAND_76 = 76,

                    [Description("n77 (77)")]
                    BAND_77 = 77,

                    [Description("n78 (78)")]
                    BAND_78 = 78,

                    [Description("n79 (79)")]
                    BAND_79 = 79,

                    [Description("n80 (80)")]
                    BAND_80 = 80,

                    [Description("n81 (81)")]
                    BAND_81 = 81,

                    [Description("n82 (82)")]
                    BAND_82 = 82,

                    [Description("n83 (83)")]
                    BAND_83 = 83,

                    [Description("n84 (84)")]
                    BAND_84 = 84,

                    [Description("n91 (91)")]
                    BAND_91 = 91,

                    [Description("n92 (92)")]
                    BAND_92 = 92,

                    [Description("n93 (93)")]
                    BAND_93 = 93,

                    [Description("n94 (94)")]
                    BAND_94 = 94,

                    [Description("n95 (95)")]
                    BAND_95 = 95,

                }

                /// <summary>
                /// The values run from 0 to 3 and match the numbers in the Descriptions. Compare
                /// with MMW.ModulationType, where the same names are one higher.
                /// </summary>
                public enum ModulationType
                {
                    [Description("QPSK (0)")]
                    QPSK = 0,
                    [Description("QAM_16 (1)")]
                    QAM_16 = 1,
                    [Description("QAM_64 (2)")]
                    QAM_64 = 2,
                    [Description("QAM_256 (3)")]
                    QAM_256 = 3
                }

            }

            public class LTE
            {
                public LTE() { }

                public enum Bands
                {
                    /// <summary>
                    /// Values equal the band number. There are no members for 45, 50 to 65, 69 or
                    /// 70. Compared with the top-level LTEBands, this list also lacks 53, 72, 74
                    /// and RESERVED_BAND, so not every LTEBands value casts to a declared member
                    /// here.
                    /// </summary>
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
                    B66 = 66,
                    B67 = 67,
                    B68 = 68,
                    B71 = 71,

                    // Value 255 (0xFF) is for meta bands
                    B252 = 252,
                    B253 = 253,
                    B254 = 254,
                    B255 = 255
                };

                /// <summary>
                /// Implicit numbering from Mhz_1_4 = 0 makes each value its position in the list:
                /// Mhz_10 is 3 and Mhz_40 is 6, matching the number in each Description. Inserting
                /// a member would shift every later value.
                /// </summary>
                public enum Bandwidths
                {
                    //System.ComponentModel.DescriptionAttribute for this enum should be
                    //"1.4 MHz (0)"
                    //"3 MHz (1)"
                    //"5 MHz (2)"
                    //"10 MHz (3)"
                    //"15 MHz (4)"
                    //"20 MHz (5)"
                    //"40 MHz (6)"
                    [Description("1.4 MHz (0)")]
                    Mhz_1_4 = 0,
                    [Description("3 MHz (1)")]
                    Mhz_3,
                    [Description("5 MHz (2)")]
                    Mhz_5,
                    [Description("10 MHz (3)")]
                    Mhz_10,
                    [Description("15 MHz (4)")]
                    Mhz_15,
                    [Description("20 MHz (5)")]
                    Mhz_20,
                    [Description("40 MHz (6)")]
                    Mhz_40
                }

            }

            /// <summary>
            /// Instances carry no state. RFDEBUG only scopes TechEntry.
            /// </summary>
            public class RFDEBUG
            {
                public RFDEBUG() { }

                /// <summary>
                /// RFDEBUG.TechEntry and RfDebug.TechEntry declare the same three enums with the
                /// same values, but they are separate types. The class names differ only in letter
                /// case, so writing one for the other still compiles and keeps the same numbers.
                /// </summary>
                public class TechEntry
                {
                    public TechEntry() { }

                    /// <summary>
                    /// The IDs start at 1, and there is no member for 0.
                    /// </summary>
                    public enum PropertyTypes
                    {
                        EnterExit = 1,
                        LoadCodebook = 2
                    };

                    /// <summary>
                    /// Enter is 0, so a default-initialized field of this type means Enter.
                    /// </summary>
                    public enum EnterExitType
                    {
                        Enter = 0,
                        Exit = 1
                    };
                    
                    public enum LoadCodebookType
                    {
                        False = 0,
                        True = 1
                    };

                }

            }
            //RF debug Subsystem
            public class RfDebug
            {
                /// <summary>
                /// Instances carry no state. RfDebug only scopes Technology, SubTech and TechEntry.
                /// </summary>
                public RfDebug() { }

                /// <summary>
                /// NR5G = 6 and SUB6 = 7 match MMW and SUB6 in the top-level Technology, so the
                /// numbers survive a cast between the two.
                /// </summary>
                public enum Technology
                {
                    NR5G = 6,
                    SUB6 = 7
                }

                /// <summary>
                /// MMW is 0 and SUB is 1 here, the reverse of RadioConfigure.SubTech,
                /// Common.SubTech and RFTEST.NR5G.SubTech. A value taken from one of those must be
                /// converted by name, not cast.
                /// </summary>
                public enum SubTech
                {
                    MMW = 0,
                    SUB = 1,
                }

                public class TechEntry
                {
                    public TechEntry() { }

                    public enum PropertyTypes
                    {
                        EnterExit = 1,
                        LoadCodebook = 2
                    };

                    public enum EnterExitType
                    {
                        Enter = 0,
                        Exit = 1
                    };

                    public enum LoadCodebookType
                    {
                        False = 0,
                        True = 1
                    };
                }
            }

            //RF test Subsystem
            public class RFTEST
            {
                /// <summary>
                /// Instances carry no state. RFTEST only scopes the NR5G enums below.
                /// </summary>
                public RFTEST() { }

                public class NR5G
                {
                    public NR5G() { }

                    public enum SubTech
                    {
                        SUB6 = 0,
                        MMW = 1
                    };

                    /// <summary>
                    /// INVALID is 0, so a field of this type reads INVALID until it is set to START
                    /// or STOP.
                    /// </summary>
                    public enum TechMode
                    {
                        INVALID = 0,
                        START = 1,
                        STOP = 2
                    };
                }
            }

            /*
             * Common enums used for all testing commands for 5G NR5G
             */
            public enum Architecture
            {
                /// <summary>
                /// The values run from 0 to 2 without gaps and are given explicitly.
                /// </summary>
                CV2 = 0,
                HI10 = 1,
                HI20ABOVE = 2,
            }

            /// <summary>
            /// Each groupN member holds its own number N, from 0 to 9.
            /// </summary>
            public enum SelectedGroup
            {
                group0 = 0,
                group1 = 1,
                group2 = 2,
                group3 = 3,
                group4 = 4,
                group5 = 5,
                group6 = 6,
                group7 = 7,
                group8 = 8,
                group9 = 9,
            }

            //NR5g RF Test Commands
            public enum TxAction
            {
                /// <summary>
                /// Inside Enums, the simple name TxAction resolves to this enum, where stop is 0
                /// and start is 1. Code directly in Constants gets the top-level TxAction, where
                /// Disable is 0 and Enable is 1. The numbers coincide, but the types do not convert
                /// implicitly.
                /// </summary>
                [Description("Stop Waveform (0)")]
                STOP_WAVEFORM  = 0,
                [Description("Start Waveform (1)")]
                START_WAVEFORM = 1
            };

            public enum TxWaveform
            {
                /// <summary>
                /// The values 1, 2, 9, 10 and 11 are explicit and sparse, so a number from 3 to 8,
                /// or 0, cast to this type is not a declared member.
                /// </summary>
                [Description("CW (1)")]
                FTM_RF_TEST_NR5G_TX_WFM_CW = 1,
                [Description("Offset CW (2)")]
                FTM_RF_TEST_NR5G_TX_WFM_OFFSET_CW = 2,
                [Description("Reserved (9)")]
                FTM_RF_TEST_NR5G_TX_WFM_RESERVED = 9,
                [Description("PUSCH (10)")]
                FTM_RF_TEST_NR5G_TX_WFM_PUSCH = 10,
                [Description("PUSCH DFT-S (11)")]
                FTM_RF_TEST_NR5G_TX_WFM_PUSCH_DFT = 11,
            };

            public enum LoadCodebook
            {
                /// <summary>
                /// Skip is 0, so an unset field of this type skips the codebook load.
                /// </summary>
                [Description("Skip (0)")]
                SKIP_CODEBOOK_LOAD = 0,
                [Description("Load Single Element Codebook (1)")]
                LOAD_CODEBOOK = 1
            }
            public enum Technology
            {
                /// <summary>
                /// LTE, NR5G and SUB6 are 3, 6 and 7, which line up with LTE, MMW and SUB6 in the
                /// top-level Technology. NR5G here and MMW there share the value 6.
                /// </summary>
                LTE = 3,
                NR5G = 6,     // NR5G MMW
                SUB6 = 7
            }
            /// <summary>
            /// Burst is 0, so a zero-initialized field of this type means burst mode.
            /// </summary>
            public enum ContinuousMode
            {
                [Description("Burst (0)")]
                BURST = 0,
                [Description("Continuous (1)")]
                CONTINUOUS = 1,
            }

        }

        /// <summary>
        /// Common enum for NR5G sub 6 and MMW
        /// </summary>
        public class Common
        {
            /// <summary>
            /// Common has its own Carriers, SubTech, Technology and SubscriptionIndex. These are
            /// separate types from the like-named enums elsewhere in Constants even where the
            /// values agree, so mixing them needs casts.
            /// </summary>
            public Common() { }

            /// <summary>
            /// Values 0 to 7 match Enums.MMW.ComponentCarrier, but the Description text here leaves
            /// out the parenthesized number.
            /// </summary>
            public enum Carriers
            {
                [Description("Carrier 0")]
                Carrier0 = 0,
                [Description("Carrier 1")]
                Carrier1 = 1,
                [Description("Carrier 2")]
                Carrier2 = 2,
                [Description("Carrier 3")]
                Carrier3 = 3,
                [Description("Carrier 4")]
                Carrier4 = 4,
                [Description("Carrier 5")]
                Carrier5 = 5,
                [Description("Carrier 6")]
                Carrier6 = 6,
                [Description("Carrier 7")]
                Carrier7 = 7
            }
            /// <summary>
            /// SUB6 is 0 and MMW is 1, the same as RadioConfigure.SubTech.
            /// </summary>
            public enum SubTech
            {
                SUB6 = 0,
                MMW = 1
            };
            /// <summary>
            /// NR5G is the only member, at 6. Any other technology number cast to this type is not
            /// a declared member.
            /// </summary>
            public enum Technology
            {
                NR5G = 6     // NR5G MMW
            }

            /// <summary>
            /// Same values as RRA.SubscriptionIndex, 0 and 1, with no Sub2.
            /// </summary>
            public enum SubscriptionIndex
            {
                [Description("0")]
                Sub0 = 0,
                [Description("1")]
                Sub1 = 1
            }
        }

        public static class BandHelper
        {
            /// <summary>
            /// Looks up a fixed downlink and uplink channel for a band number; nothing is
            /// calculated. Band 1 returns true with 428000 and 390000, and band 78 returns true
            /// with 636666 for both. A band with no case, such as 4 or 53, returns false with both
            /// outputs at 0. A false result is the only way to tell a missing band apart from a
            /// real entry.
            /// </summary>
            public static bool GetCenterChannel(uint band, out uint dlChannel, out uint ulChannel)
            {
                // Starts as true, and only the default branch sets it to false, so every listed
                // band reports success.
                bool retVal = true;
                // C# requires out parameters to be assigned on every path. Zeroing both here is
                // what leaves them at 0 when the default branch runs.
                dlChannel = 0;
                ulChannel = 0;

                // The cases are keyed by band number. To add a band, add a case that sets both
                // outputs and ends with break; C# rejects falling from one non-empty case into the
                // next.
                switch (band)
                {
                    case 1:
                        {
                            dlChannel = 428000;
                            ulChannel = 390000;
                        }
                        break;
                    case 2:
                        {
                            dlChannel = 392000;
                            ulChannel = 376000;
                        }
                        break;
                    case 3:
                        {
                            dlChannel = 368500;
                            ulChannel = 349500;
                        }
                        break;
                    case 5:
                        {
                            dlChannel = 176300;
                            ulChannel = 167300;
                        }
                        break;
                    case 7:
                        {
                            dlChannel = 531000;
                            ulChannel = 507000;
                        }
                        break;
                    case 8:
                        {
                            dlChannel = 188500;
                            ulChannel = 179500;
                        }
                        break;
                    case 12:
                        {
                            dlChannel = 147500;
                            ulChannel = 141500;
                        }
                        break;
                    case 14:
                        {
                            dlChannel = 152600;
                            ulChannel = 158600;
                        }
                        break;
                    case 18:
                        {
                            dlChannel = 173500;
                            ulChannel = 164500;
                        }
                        break;
                    case 20:
                        {
                            dlChannel = 161200;
                            ulChannel = 169400;
                        }
                        break;
                    case 25:
                        {
                            dlChannel = 392500;
                            ulChannel = 376500;
                        }
                        break;
                    case 26:
                        {
                            dlChannel = 175300;
                            ulChannel = 166300;
                        }
                        break;
                    case 28:
                        {
                            dlChannel = 156100;
                            ulChannel = 145100;
                        }
                        break;
                    // Bands 29, 34, 38 to 41, 48 to 51 and most later cases set the same value for
                    // both outputs. Where the two differ, as in 1 to 30, 65 to 74 and 91 to 94,
                    // each output is a separate literal.
                    case 29:
                        {
                            dlChannel = 144500;
                            ulChannel = 144500;
                        }
                        break;
                    case 30:
                        {
                            dlChannel = 471000;
                            ulChannel = 462000;
                        }
                        break;
                    case 34:
                        {
                            dlChannel = 403500;
                            ulChannel = 403500;
                        }
                        break;
                    case 38:
                        {
                            dlChannel = 519000;
                            ulChannel = 519000;
                        }
                        break;
                    case 39:
                        {
                            dlChannel = 380000;
                            ulChannel = 380000;
                        }
                        break;
                    case 40:
                        {
                            dlChannel = 470000;
                            ulChannel = 470000;
                        }
                        break;
                    case 41:
                        {
                            dlChannel = 518598;
                            ulChannel = 518598;
                        }
                        break;
                    case 48:
                        {
                            dlChannel = 641667;
                            ulChannel = 641667;
                        }
                        break;
                    case 50:
                        {
                            dlChannel = 294900;
                            ulChannel = 294900;
                        }
                        break;
                    case 51:
                        {
                            dlChannel = 285900;
                            ulChannel = 285900;
                        }
                        break;
                    // There is no member for 65, 86, 89, 90 or 34 in Bands.NR5G or
                    // Enums.SUB6.Bands, so these cases are reached only with a band number passed
                    // directly.
                    case 65:
                        {
                            dlChannel = 431000;
                            ulChannel = 393000;
                        }
                        break;
                    case 66:
                        {
                            dlChannel = 431000;
                            ulChannel = 349000;
                        }
                        break;
                    case 70:
                        {
                            dlChannel = 401500;
                            ulChannel = 340500;
                        }
                        break;
                    case 71:
                        {
                            dlChannel = 126900;
                            ulChannel = 136100;
                        }
                        break;
                    case 74:
                        {
                            dlChannel = 299300;
                            ulChannel = 289700;
                        }
                        break;
                    case 75:
                        {
                            dlChannel = 294900;
                            ulChannel = 294900;
                        }
                        break;
                    case 76:
                        {
                            dlChannel = 285900;
                            ulChannel = 285900;
                        }
                        break;
                    case 77:
                        {
                            dlChannel = 650000;
                            ulChannel = 650000;
                        }
                        break;
                    case 78:
                        {
                            dlChannel = 636666;
                            ulChannel = 636666;
                        }
                        break;
                    case 79:
                        {
                            dlChannel = 713333;
                            ulChannel = 713333;
                        }
                        break;
                    case 80:
                        {
                            dlChannel = 349500;
                            ulChannel = 349500;
                        }
                        break;
                    case 81:
                        {
                            dlChannel = 179500;
                            ulChannel = 179500;
                        }
                        break;
                    case 82:
                        {
                            dlChannel = 169400;
                            ulChannel = 169400;
                        }
                        break;
                    case 83:
                        {
                            dlChannel = 145100;
                            ulChannel = 145100;
                        }
                        break;
                    case 84:
                        {
                            dlChannel = 390000;
                            ulChannel = 390000;
                        }
                        break;
                    case 86:
                        {
                            dlChannel = 349000;
                            ulChannel = 349000;
                        }
                        break;
                    case 89:
                        {
                            dlChannel = 167300;
                            ulChannel = 167300;
                        }
                        break;
                    case 90:
                        {
                            dlChannel = 518600;
                            ulChannel = 518600;
                        }
                        break;
                    // Cases 91 to 94 give different downlink and uplink values. Each uplink here
                    // equals the uplink or downlink value set for one of bands 81 and 82: 169400
                    // or 179500.
                    case 91:
                        {
                            dlChannel = 285900;
                            ulChannel = 169400;
                        }
                        break;
                    case 92:
                        {
                            dlChannel = 294900;
                            ulChannel = 169400;
                        }
                        break;
                    case 93:
                        {
                            dlChannel = 285900;
                            ulChannel = 179500;
                        }
                        break;
                    case 94:
                        {
                            dlChannel = 294900;
                            ulChannel = 179500;
                        }
                        break;
                    case 95:
                        {
                            dlChannel = 403500;
                            ulChannel = 403500;
                        }
                        break;
                    // The millimetre-band cases hold values above two million, which fit easily in
                    // uint. They match the band numbers in Enums.MMW.Bands, not the 0 to 3 indexes
                    // of BandEnum.
                    case 257:
                        {
                            dlChannel = 2079166;
                            ulChannel = 2079166;
                        }
                        break;
                    case 258:
                        {
                            dlChannel = 2043749;
                            ulChannel = 2043749;
                        }
                        break;
                    case 260:
                        {
                            dlChannel = 2254166;
                            ulChannel = 2254166;
                        }
                        break;
                    case 261:
                        {
                            dlChannel = 2077916;
                            ulChannel = 2077916;
                        }
                        break;
                    // Every band without a case lands here, including 0 and any value outside the
                    // listed set.
                    default:
                        retVal = false;
                        break;
                }

                return retVal;
            }
        }


        /// <summary>
        /// Members are named _1 to _11 by position, but their values are explicit and out of order,
        /// so Enum.GetValues lists them by value: _1 (9), _3 (15), _2 (16), _6 (22), _7 (23), _4
        /// (25), _5 (28), _8 (29), _9 (31), _10 (40) and _11 (75).
        /// </summary>
        public enum WCDMARFMode
        {
            [Description("Band I")]
            _1 = 9,
            [Description("Band II Gen")]
            _2 = 16,
            [Description("Band II Add")]
            _3 = 15,
            [Description("Band III")]
            _4 = 25,
            [Description("Band IV")]
            _5 = 28,
            [Description("Band V Gen")]
            _6 = 22,
            [Description("Band V Add")]
            _7 = 23,
            [Description("Band VIII")]
            _8 = 29,
            [Description("Band IX")]
            _9 = 31,
            [Description("Band XI")]
            _10 = 40,
            [Description("Band XIX")]
            _11 = 75,
        }

        /// <summary>
        /// GSM 900 is declared last but has the smallest value, 10, so the value order is 900,
        /// 1800, 1900, 850 (10, 11, 12, 18). In GSMBands, by contrast, 850 comes first.
        /// </summary>
        public enum GSMRFMode
        {
            [Description("GSM 1800")]
            PHONE_MODE_GSM_1800 = 11,
            [Description("GSM 1900")]
            PHONE_MODE_GSM_1900 = 12,
            [Description("GSM 850")]
            PHONE_MODE_GSM_850 = 18,
			[Description("GSM 900")]
			PHONE_MODE_GSM_900 = 10
		}

		/// <summary>
		/// The values are explicit and not sequential with the band number; for example, BC7 is 35
		/// while BC4 is 42. Each new member therefore needs its own number, and Enum.GetValues
		/// returns them sorted by value, not in declared order.
		/// </summary>
		public enum LTERFBand
		{
			[Description("LTE BC1")]
			PHONE_MODE_LTE_BC1 = 34,
			[Description("LTE BC7")]
			PHONE_MODE_LTE_BC7 = 35,
			[Description("LTE BC4")]
			PHONE_MODE_LTE_BC4 = 42,
			[Description("LTE BC11")]
			PHONE_MODE_LTE_BC11 = 41,
			[Description("LTE BC13")]
			PHONE_MODE_LTE_BC13 = 36,
			[Description("LTE BC17")]
			PHONE_MODE_LTE_BC17 = 37,
			[Description("LTE BC38")]
			PHONE_MODE_LTE_BC38 = 38,
			[Description("LTE BC40")]
			PHONE_MODE_LTE_BC40 = 39,
			[Description("LTE BC2")]
			PHONE_MODE_LTE_B2 = 43,
			[Description("LTE BC3")]
			PHONE_MODE_LTE_B3 = 44,
			[Description("LTE BC5")]
			PHONE_MODE_LTE_B5 = 45,
			[Description("LTE BC6")]
			PHONE_MODE_LTE_B6 = 46,
			[Description("LTE BC8")]
			PHONE_MODE_LTE_B8 = 47,
			[Description("LTE BC9")]
			PHONE_MODE_LTE_B9 = 48,
			[Description("LTE BC10")]
			PHONE_MODE_LTE_B10 = 49,
			[Description("LTE BC12")]
			PHONE_MODE_LTE_B12 = 50,
			[Description("LTE BC14")]
			PHONE_MODE_LTE_B14 = 51,
			[Description("LTE BC15")]
			PHONE_MODE_LTE_B15 = 52,
			[Description("LTE BC16")]
			PHONE_MODE_LTE_B16 = 53,
			[Description("LTE BC18")]
			PHONE_MODE_LTE_B18 = 54,
			[Description("LTE BC19")]
			PHONE_MODE_LTE_B19 = 55,
			[Description("LTE BC20")]
			PHONE_MODE_LTE_B20 = 56,
			[Description("LTE BC21")]
			PHONE_MODE_LTE_B21 = 57,
			[Description("LTE BC22")]
			PHONE_MODE_LTE_B22 = 58,
			[Description("LTE BC23")]
			PHONE_MODE_LTE_B23 = 59,
			[Description("LTE BC24")]
			PHONE_MODE_LTE_B24 = 60,
			[Description("LTE BC25")]
			PHONE_MODE_LTE_B25 = 61,
			[Description("LTE BC26")]
			PHONE_MODE_LTE_B26 = 62,
			[Description("LTE BC27")]
			PHONE_MODE_LTE_B27 = 63,
			[Description("LTE BC28")]
			PHONE_MODE_LTE_B28 = 64,
			[Description("LTE BC29")]
			PHONE_MODE_LTE_B29 = 65,
			[Description("LTE BC30")]
			PHONE_MODE_LTE_B30 = 66,
			[Description("LTE BC31")]
			PHONE_MODE_LTE_B31 = 67,
			[Description("LTE BC32")]
			PHONE_MODE_LTE_B32 = 68,
			[Description("LTE BC33")]
			PHONE_MODE_LTE_B33 = 69,
			[Description("LTE BC34")]
			PHONE_MODE_LTE_B34 = 70,
			[Description("LTE BC35")]
			PHONE_MODE_LTE_B35 = 71,
			[Description("LTE BC36")]
			PHONE_MODE_LTE_B36 = 72,
			[Description("LTE BC37")]
			PHONE_MODE_LTE_B37 = 73,
			[Description("LTE BC39")]
			PHONE_MODE_LTE_B39 = 74,
			[Description("LTE BC41")]
			PHONE_MODE_LTE_B41 = 76,
			[Description("LTE BC42")]
			PHONE_MODE_LTE_B42 = 77,
			[Description("LTE BC45")]
			PHONE_MODE_LTE_B45 = 79,
			[Description("LTE BC46")]
			PHONE_MODE_LTE_B46 = 89,
			[Description("LTE BC47")]
			PHONE_MODE_LTE_B47 = 95,
			[Description("LTE BC48")]
			PHONE_MODE_LTE_B48 = 96,
			[Description("LTE BC252")]
			PHONE_MODE_LTE_B252 = 80,
			[Description("LTE BC255")]
			PHONE_MODE_LTE_B255 = 82,
			[Description("LTE BC66")]
			PHONE_MODE_LTE_B66 = 83,
			[Description("LTE BC71")]
			PHONE_MODE_LTE_B71 = 97,
		}

		public enum CDMARFMode
		{
			/// <summary>
			/// The values are hexadecimal literals, so 0x0E is 14 and 0x21 is 33. Only the numeric
			/// value matters at run time, and Enum.GetValues orders these members by it: BC15 (3)
			/// first and BC6 (33) last.
			/// </summary>
			[Description("CDMA BC0")]
			BC0 = 0x05,
			[Description("CDMA BC1")]
			BC1 = 0x06,
			[Description("CDMA BC3")]
			BC2 = 0x0E,
			[Description("CDMA BC4")]
			BC3 = 0x08,
			[Description("CDMA BC5")]
			BC4 = 0x11,
			[Description("CDMA BC6")]
			BC5 = 0x13,
			[Description("CDMA BC10")]
			BC6 = 0x21,
			[Description("CDMA BC11")]
			BC10 = 0x1B,
			[Description("CDMA BC14")]
			BC11 = 0x1A,
			[Description("CDMA BC15")]
			BC14 = 0x20,
			[Description("GPS")]
			BC15 = 0x03
		}

		// for gsm_c2 & gsm_c4 
		public enum GSMBandsRfPathInfo
		{
			/// <summary>
			/// Same four member names as GSMBands, but with indexes 0 to 3 instead of 850 to 1900.
			/// Conversion goes by name, as with Enum.Parse(typeof(GSMBandsRfPathInfo),
			/// band.ToString()), or through GetGSMBandOrder, whose result equals these values.
			/// </summary>
			B850 = 0x00,
			B900 = 0x01,
			B1800 = 0x02,
			B1900 = 0x03
		}

		public enum GSMBands
		{
			/// <summary>
			/// Each value is the number in the member's name, so (int)GSMBands.B1800 is 1800.
			/// </summary>
			B850 = 850,
			B900 = 900,
			B1800 = 1800,
			B1900 = 1900
		}

		public enum LTEBands
		{
			/// <summary>
			/// Values equal the band number, and the members are declared in ascending order, so
			/// declaration order and Enum.GetValues order agree.
			/// </summary>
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

			// Value 255 (0xFF) is for meta bands
			B252 = 252,
			B253 = 253,
			B254 = 254,
			B255 = 255,

			// This is a dummy value for WP-6 (lte bc 46 changed from representing RFC_LTE_FDD_BAND with value 255)
			RESERVED_BAND = 511
		}

		public enum CDMABands
		{
			/// <summary>
			/// The values run from 0 to 20 with no gaps, which is why GetCDMABandOrder returns the
			/// same number as a plain cast.
			/// </summary>
			BC0 = 0,
			BC1 = 1,
			BC2 = 2,
			BC3 = 3,
			BC4 = 4,
			BC5 = 5,
			BC6 = 6,
			BC7 = 7,
			BC8 = 8,
			BC9 = 9,
			BC10 = 10,
			BC11 = 11,
			BC12 = 12,
			BC13 = 13,
			BC14 = 14,
			BC15 = 15,
			BC16 = 16,
			BC17 = 17,
			BC18 = 18,
			BC19 = 19,
			BC20 = 20
		}

		public enum WCDMABands
		{
			/// <summary>
			/// Values equal the band number, with 6, 7, 10 and 12 to 18 missing, so
			/// GetWCDMABandOrder returns a smaller number than the value from B8 onward.
			/// </summary>
			B1 = 1,
			B2 = 2,
			B3 = 3,
			B4 = 4,
			B5 = 5,
			B8 = 8,
			B9 = 9,
			B11 = 11,
			B19 = 19
		}

		public enum TDSCDMABands
		{
			B34 = 34,
			B39 = 39,
			B40 = 40
		}

		public enum TDSCDMARFMode
		{
			/// <summary>
			/// The values 90, 91 and 92 follow the ascending order of TDSCDMABands for the same
			/// names, so position plus 90 converts one to the other.
			/// </summary>
			B34 = 90,
			B39 = 91,
			B40 = 92
		}

		// RF Test Subsystem commands - Modulation constant
		public enum TxModulation
		{
			/// <summary>
			/// The leading underscore makes 16QAM and 64QAM valid identifiers. The values run from
			/// 0 to 2.
			/// </summary>
			[Description("QPSK")]
			QPSK = 0,
			[Description("16QAM")]
			_16QAM = 1,
			[Description("64QAM")]
			_64QAM = 2
		}

		public enum LteTxWaveform
		{
			/// <summary>
			/// The values run from 0 to 5 without gaps. CW at 0 is what an unset field of this type
			/// holds.
			/// </summary>
			CW = 0,
			PUSCH = 1,
			PUCCH = 2,
			PRACH = 3,
			SRS = 4,
			UpPTS = 5
		}

		public enum CV2XTxWaveform
		{
			/// <summary>
			/// CW is 0 here as in LteTxWaveform, but the two are separate types with different
			/// members above 0.
			/// </summary>
			CW = 0,
			PSSCH = 1,
			PSCCH = 2
		}

		public enum GSMActiveSlot
		{
			/// <summary>
			/// Off is 0 and On is 1, the usual flag values.
			/// </summary>
			Off = 0,
			On = 1,
            /// <summary>
            /// Don't care is 99, outside 0 and 1, so a check such as value != Off counts it
            /// together with On.
            /// </summary>
            [Description("Don't care")]
            Dontcare = 99
		}

        public enum GSMModulationType
        {
            /// <summary>
            /// GMSK is 0 and 8PSK is 1. The member PSK has the Description text 8PSK, since an
            /// identifier cannot start with a digit.
            /// </summary>
            [Description("GMSK")]
            GMSK = 0,
            [Description("8PSK")]
            PSK = 1
        }

        public enum GSMPCL
        {
            /// <summary>
            /// Implicit numbering from 0 makes each value equal the digits in its name and
            /// Description: _31 is 31.
            /// </summary>
            [Description("0")]
            _0,
            [Description("1")]
            _1,
            [Description("2")]
            _2,
            [Description("3")]
            _3,
            [Description("4")]
            _4,
            [Description("5")]
            _5,
            [Description("6")]
            _6,
            [Description("7")]
            _7,
            [Description("8")]
            _8,
            [Description("9")]
            _9,
            [Description("10")]
            _10,
            [Description("11")]
            _11,
            [Description("12")]
            _12,
            [Description("13")]
            _13,
            [Description("14")]
            _14,
            [Description("15")]
            _15,
            [Description("16")]
            _16,
            [Description("17")]
            _17,
            [Description("18")]
            _18,
            [Description("19")]
            _19,
            [Description("20")]
            _20,
            [Description("21")]
            _21,
            [Description("22")]
            _22,
            [Description("23")]
            _23,
            [Description("24")]
            _24,
            [Description("25")]
            _25,
            [Description("26")]
            _26,
            [Description("27")]
            _27,
            [Description("28")]
            _28,
            [Description("29")]
            _29,
            [Description("30")]
            _30,
            [Description("31")]
            _31
        }

        public enum GSMMCS
		{
			/// <summary>
			/// MCS1 starts at 0, so each value is the MCS number minus one: MCS9 is 8.
			/// </summary>
			MCS1 = 0,
			MCS2 = 1,
			MCS3 = 2,
			MCS4 = 3,
			MCS5 = 4,
			MCS6 = 5,
			MCS7 = 6,
			MCS8 = 7,
			MCS9 = 8
		}

		public enum FTM_GSM_TX_DATA_SOURCE
		{
			/// <summary>
			/// The values run from 0 to 3, and random data at 0 is the default.
			/// </summary>
			[Description("Random Data")]
			TX_DATA_SOURCE_PSDRND = 0,
			[Description("Tone")]
			TX_DATA_SOURCE_TONE = 1,
			[Description("Buffer Data")]
			TX_DATA_SOURCE_BUFFER = 2,
			[Description("Two Tone")]
			TX_DATA_SOURCE_TWOTONE = 3
		}

		public enum LTENSHdFdd
		{
			/// <summary>
			/// _0 is full duplex and _1 is half duplex, matching their Descriptions.
			/// </summary>
			[Description("Full Duplex")]
			_0 = 0,
			[Description("Half Duplex")]
			_1 = 1
		}

		// Values must match with ftm_subtasks.h
		public enum FTMGSMRXBURST
		{
			/// <summary>
			/// The values run from 0 to 4 without gaps.
			/// </summary>
			RX_FUNCTION_GET_RSSI = 0,
			RX_FUNCTION_GET_DC_OFFSETS = 1,
			RX_FUNCTION_STOP_CONTINOUS_RX = 2,
			RX_FUNCTION_RF_RX_HW_ON = 3,
			RX_FUNCTION_RF_RX_HW_OFF = 4
		}

		//Enum FTM_DBM_2_AGC_Power_Mode
		public enum FTM_DBM_2_AGC_MODE
		{
			/// <summary>
			/// Here WCDMA is 0 and CDMA is 1, the reverse of the Technology enums, where CDMA is 0
			/// and WCDMA is 1. A numeric cast from one to the other swaps the two.
			/// </summary>
			WCDMA = 0,
			CDMA = 1,
			MedioFlo = 2,
			LTE = 3,
            TDSCDMA = 4
        }

        public enum RecommendedRadioAllocationPropertyTypes
        {
            /// <summary>
            /// The IDs run from 0 to 25 with no member for 17. Reserved and Reserved1 keep 0 and 11
            /// taken, so each named ID keeps its explicit number.
            /// </summary>
            Reserved = 0,
            SubscriptionIndex = 1,
            Technology = 2,
            Band = 3,
            Channel = 4,
            Bandwidth = 5,
            RxTxIndicator = 6,
            ChainIndex = 7,
            CarrierIndex = 8,
            ResourceType = 9,
            ReasonType = 10,
            Reserved1 = 11,
            RfmDevice = 12,
            SignalPath = 13,
            AntennaPath = 14,
            AntennaNumber = 15,
            PLLID = 16,
            /// <summary>
            /// The numbering jumps from 16 to 18 here; 17 is named only in RRA.PropertyTypes.
            /// </summary>
            SubTechnology = 18,
            RFMContext = 19,
            PathFilterType = 20,
            BANDWIDTH_PART = 21,
            SUB_CARRIER_SPACING = 22,
            MSIM_TUNE_AWAY = 23,
            NB_ID = 24,
            LANE_ID = 25
        }

        public enum AssignRadioAllocationPropertyTypes
        {
            /// <summary>
            /// The numbering is this command's own: Band is 2 here but 3 in
            /// RecommendedRadioAllocationPropertyTypes, so IDs from one property enum cannot be
            /// reused for another command.
            /// </summary>
            Unassigned = 0,
            CarrierIndex = 1,
            Band = 2,
            RxTxIndicator = 3,
            ChainIndex = 4,
            DeviceIndex = 5,
            SignalPath = 6,
            AntennaPath = 7,
            PLLID = 8
        }

        public enum ActiveClientAllocationPropertyTypes
        {
            /// <summary>
            /// The IDs run from 0 to 17 without gaps, and the ASDIV and calibration state pairs
            /// occupy 10 to 13.
            /// </summary>
            Reserved = 0,
            SubscriptionIndex = 1,
            Technology = 2,
            RxTxIndicator = 3,
            ChainIndex = 4,
            CarrierIndex = 5,
            RfmDevice = 6,
            SignalPath = 7,
            AntennaPath = 8,
            AntennaNumber = 9,
            CurrentASDIVConfig = 10,
            CurrentCalibrationState = 11,
            PendingASDIVConfig = 12,
            PendingCalibrationState = 13,
            PLLID = 14,
            Band = 15,
            Channel = 16,
            Bandwidth = 17
        }

        public enum Technology
		{
			/// <summary>
			/// Values 0 to 8 without gaps. Here 6 is MMW, while IRAT.Technology calls 6 NR5G and
			/// has no 7 or 8.
			/// </summary>
			CDMA = 0,
			WCDMA = 1,
			GSM = 2,
			LTE = 3,
			TD_SCDMA = 4,
			HDR = 5,
			MMW = 6,
			SUB6 = 7,
			V2X = 8
		};

        public enum SubTechnology
        {
            /// <summary>
            /// None is 0, so a zero-initialized field of this type means no sub-technology.
            /// </summary>
            None = 0,
            V2X = 1
        };

        public enum QueryTxInfoPropertyTypes
        {
            /// <summary>
            /// Reserved members fill 0, 6, 7, 9 to 11, 20 and 23, so the list stays contiguous from
            /// 0 to 24 and every named ID keeps its explicit number.
            /// </summary>
            Reserved = 0,
            SubscriptionIndex = 1,
            Technology = 2,
            Band = 3,
            Channel = 4,
            Bandwidth = 5,
            Reserved1 = 6,
            Reserved2 = 7,
            CarrierIndex = 8,
            Reserved3 = 9,
            Reserved4 = 10,
            Reserved5 = 11,
            RfmDevice = 12,
            SignalPath = 13,
            AntennaPath = 14,
            ActionTargetMaxTxPower = 15,
            ActionPCLToPowerMapping = 16,
            PCLIndex = 17,
            PCLSpecificPower = 18,
            ActionDesiredTxPowerLimitNV = 19,
            Reserved6 = 20,
            ModulationType = 21,
            NumberofContiguousSlots = 22,
            Reserved7 = 23,
            PowerClass = 24
        }

        public enum MultiSimConfigPropertyType
        {
            /// <summary>
            /// The values run from 0 to 3, and Reserved at 0 is the default.
            /// </summary>
            Reserved = 0,
            Subscriber = 1,
            Technology = 2,
            Scenario = 3
        }

        public enum RfPathInfoPacketVersion
        {
            /// <summary>
            /// Implicit values: Version0 is 0 and Version1 is 1, the numbers shown in the
            /// Description text.
            /// </summary>
            [Description("Version 0")]
            Version0,
            [Description("Version 1")]
            Version1
        }

        public enum RfPathInfoTechnology
        {
            /// <summary>
            /// Implicit numbering restarts after each explicit value: CDMA 0, WCDMA 1, GSM 2, LTE
            /// 10, TD_SCDMA 11 and NR5G_SUB6 18. A member added after GSM would take 3, and one
            /// added after LTE would push TD_SCDMA to 12.
            /// </summary>
            CDMA,
            WCDMA,
            GSM,
            LTE = 10,
            TD_SCDMA,
            NR5G_SUB6 = 18
        }

        public enum TxRxCalPathInfoTechnology
        {
            /// <summary>
            /// Implicit values 0 to 6 give the same numbers as IRAT.Technology, so a cast between
            /// the two keeps each technology.
            /// </summary>
            CDMA,
            WCDMA,
            GSM,
            LTE,
            TD_SCDMA,
            HDR,
            NR5G
        }

        public enum UnifiedThermTechnology
        {
            /// <summary>
            /// Same numbering as RfPathInfoTechnology without NR5G_SUB6: OneX 0, WCDMA 1, GSM 2,
            /// LTE 10 and TD_SCDMA 11. OneX stands for CDMA at 0, and its Description text is 1X.
            /// </summary>
            [Description("1X")]
            OneX = 0,
            WCDMA,
            GSM,
            LTE = 10,
            TD_SCDMA
        }

        public enum UnifiedThermTechnology_V3
        {
            /// <summary>
            /// Identical to UnifiedThermTechnology except for NR5G_SUB6 at 18, so every value of
            /// that enum casts to the same member here.
            /// </summary>
            [Description("1X")]
            OneX = 0,
            WCDMA,
            GSM,
            LTE = 10,
            TD_SCDMA,
            NR5G_SUB6 = 18
        }
        public enum RxTxIndicator
        {
            /// <summary>
            /// Rx is 1 and Tx is 2, with no member at 0, the same as RRA.RxTxIndicator.
            /// </summary>
            [Description("1 - Rx")]
            Rx = 1,
            [Description("2 - Tx")]
            Tx = 2   
        }
        public enum ChainIndex
        {
            [Description("0 - PRx/Tx")]
            PRxTx = 0,
            [Description("1 - DRx")]
            DRx = 1,
            [Description("2 - Rx2")]
            Rx2 = 2,
            [Description("3 - Rx3")]
            Rx3 = 3
        }
        public enum SubscriptionIndex
        {
            /// <summary>
            /// Adds Sub2 to the 0 and 1 found in RRA and Common, so a value of 2 converts only into
            /// this type.
            /// </summary>
            [Description("0")]
            Sub0 = 0,
            [Description("1")]
            Sub1 = 1,
            [Description("2")]
            Sub2 = 2
        }
        public enum SubBand
        {
            /// <summary>
            /// The values run from 0 to 4. SplitA at 0 also stands for no split, so a
            /// zero-initialized field of this type reads as no split.
            /// </summary>
            [Description("0 - No Split/Split A")]
            SplitA = 0,
            [Description("1 - Split B")]
            SplitB = 1,
            [Description("2 - Split C")]
            SplitC = 2,
            [Description("3 - Split D")]
            SplitD = 3,
            [Description("4 - Split E")]
            SplitE = 4
        }
        public enum ResourceType
        {
            /// <summary>
            /// Same names and values as RRA.ResourceType, but a separate type.
            /// </summary>
            [Description("Any Available Chain")]
            AnyAvailable = 0,
            [Description("Chain With Best Performance")]
            BestPerformance = 1,
            [Description("Diversity")]
            Diversity = 2
        }
        public enum ReasonType
        {
            /// <summary>
            /// Same names and values as RRA.ReasonType, but a separate type.
            /// </summary>
            [System.ComponentModel.Description("Regular Traffic")]
            RegularTraffic = 0,
            [System.ComponentModel.Description("Background Traffic")]
            BackgroundTraffic = 1,
            [System.ComponentModel.Description("Diversity")]
            Diversity = 2,
            [System.ComponentModel.Description("Demod Paging")]
            DemodPaging = 3
        }
        public enum Bandwidth
        {
            //System.ComponentModel.DescriptionAttribute for this enum should be
            //"1.4 MHz"
            //"3 MHz"
            //"5 MHz"
            //"10 MHz"
            //"15 MHz"
            //"20 MHz"
            //"40 MHz"
            [Description("1.4 MHz")]
            Mhz_1_4 = 0,
            /// <summary>
            /// Implicit numbering gives the same values as Enums.LTE.Bandwidths, from Mhz_1_4 at 0
            /// to Mhz_40 at 6, so a cast between them keeps the bandwidth. Only the Descriptions
            /// differ, since these leave out the number.
            /// </summary>
            [Description("3 MHz")]
            Mhz_3,
            [Description("5 MHz")]
            Mhz_5,
            [Description("10 MHz")]
            Mhz_10,
            [Description("15 MHz")]
            Mhz_15,
            [Description("20 MHz")]
            Mhz_20,
            [Description("40 MHz")]
            Mhz_40
        }

		public enum FTM_CDMA_SCND_CHAIN_MODE
		{
			/// <summary>
			/// Implicit values are Disabled 0, Diversity 1 and OFS 2.
			/// </summary>
			Disabled,
			Diversity,
			OFS
		}

		public enum QMSL_FTM_MODE_ID
		{
			/// <summary>
			/// The explicit values are declared out of numeric order; for example, CDMA_C2 (32)
			/// follows TDSCDMA_RX1 (43). Each value is distinct, so ToString on a value gives one
			/// name, and Enum.GetValues returns the members sorted by value, not in this order.
			/// </summary>
			CDMA_PRIMARY = 0,
			WCDMA_RF = 1,
            GSM_RF = 2,
			CDMA_SECONDARY = 3,
			GSM_BER = 13,
			GSM_EXTENDED = 17,
			RF_COMMON = 20,
			WCDMA_RX1 = 21,
			LTE = 29,
			LTE_RX1 = 35,
			TDSCDMA_RF = 42,
			TDSCDMA_RX1 = 43,
			CDMA_C2 = 32,
			CDMA_C3 = 40,
			CDMA_C4 = 45,
			LTE_C3 = 47,
			LTE_C4 = 48,
			GSM_C2_RF = 49,
			GSM_EXTENDED_C2 = 50,
			GSM_BER_C2 = 51,
			WCDMA_RX3 = 56,
			WCDMA_RX4 = 57,
			LTE_C5 = 65,
			LTE_C6 = 66,
            WCDMA_RX_5_C = 68,
            WCDMA_RX_6_C = 69,
            WCDMA_RX_7_C = 70,
            WCDMA_RX_8_C = 71,
            FTM_MODE_ID_ANT = 94,
            FTM_MODE_ID_HDR_C0 = 95,
            FTM_MODE_ID_HDR_C1 = 96,
            FTM_MODE_ID_HDR_C2 = 97,
            FTM_MODE_ID_HDR_C3 = 98,
            TDSCDMA_C2 = 99,
            TDSCDMA_C3 = 100,
            GSM_C4_RF = 101,
            GSM_EXTENDED_C4 = 103,
            CDMA_C5 = 118
		}

        public enum TrmAntState
        {
            /// <summary>
            /// Implicit numbering from 0 makes each value equal the digit in its name: _3 is 3.
            /// </summary>
            [Description("0")]
            _0,
            [Description("1")]
            _1,
            [Description("2")]
            _2,
            [Description("3")]
            _3
        }

        public enum TxAction
        {
            /// <summary>
            /// Disable is 0, so an unset field of this type means disabled. Within Enums, the same
            /// simple name resolves to Enums.TxAction instead.
            /// </summary>
            Disable = 0,
            Enable = 1
        }

        public enum PathSource
        {
            /// <summary>
            /// Implicit values are TX0 0, TX1 1, RX0 2, RX1 3, RX2 4 and RX3 5, so an Rx path's
            /// value is its number plus 2.
            /// </summary>
            [Description("TX0")]
            TX0,
            [Description("TX1")]
            TX1,
            [Description("RX0")]
            RX0,
            [Description("RX1")]
            RX1,
            [Description("RX2")]
            RX2,
            [Description("RX3")]
            RX3
        }

        public enum MMWSubCarrierSpacingKhz
        {
            /// <summary>
            /// This enum is a subset of SubCarrierSpacingKhz with the same numbers for 60 and 120
            /// kHz, so a cast between the two keeps those values. Casting 15000 into this type
            /// gives a value that is not a declared member.
            /// </summary>
            [Description("60 kHz (60000)")]
            NR5G_SCS_60KHZ = 60000,

            [Description("120 kHz (120000)")]
            NR5G_SCS_120KHZ = 120000,

        };

        //NR5G Sub-carrier spacing in Khz
        public enum SubCarrierSpacingKhz
        {
            /// <summary>
            /// Each value is 1000 times the kHz figure in its name, matching the number in its
            /// Description: 15 kHz is 15000 and 240 kHz is 240000.
            /// </summary>
            [Description("15 kHz (15000)")]
            NR5G_SCS_15KHZ = 15000,

            [Description("30 kHz (30000)")]
            NR5G_SCS_30KHZ = 30000,

            [Description("60 kHz (60000)")]
            NR5G_SCS_60KHZ = 60000,

            [Description("120 kHz (120000)")]
            NR5G_SCS_120KHZ = 120000,

            [Description("240 kHz (240000)")]
            NR5G_SCS_240KHZ = 240000

        };

        
        //NR5G MSIM scenario (RxOnly or RxTx)
        public enum MSIMScenario
        {
            /// <summary>
            /// Rx Only is 0, so a zero-initialized field of this type holds the Rx-only scenario.
            /// </summary>
            [System.ComponentModel.Description("Rx Only")]
            RxOnly = 0,
            [System.ComponentModel.Description("Rx + Tx")]
            RxTx = 1
        };
    }


}
