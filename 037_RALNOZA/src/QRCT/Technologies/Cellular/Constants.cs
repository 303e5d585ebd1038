/*
 * Holds the constants for the cellular category: technology name strings, a log path, size limits,
 * and many enums whose numeric values are codes, most with a Description label for display. Five
 * band-order helpers each take one band enum value and return its zero-based position among that
 * enum's members, or -1 when the value is not a defined member. Many enums number the same idea
 * differently: LTE is 3 in Technology, 8 in S11MagTechnology and 10 in RfPathInfoTechnology. So a
 * value has to be mapped member by member, not cast as an integer from one enum to another.
 * PropertyType takes most of its values from TxControlPropertyTypes. Nothing here holds mutable
 * state.
 */
using System;
using System.Dynamic;
using System.Linq;

namespace RALNOZA.QRCT.Technologies.Cellular
{
    public partial class Constants
    {
        /// <summary>
        /// Being const, this string and every constant below is copied into each assembly that
        /// references it when that assembly is compiled, so a changed value only reaches callers
        /// after they are rebuilt.
        /// </summary>
        public const String CATEGORY_NAME = "Cellular";

        /// <summary>
        /// These technology names are compared as ordinary strings, and C# string equality is
        /// ordinal and case-sensitive, so "Gsm" would not equal TECHNOLOGY_GSM.
        /// </summary>
        public const String TECHNOLOGY_CDMA = "CDMA";
        public const String TECHNOLOGY_COMMON = "Common";
        public const String TECHNOLOGY_GSM = "GSM";
        public const String TECHNOLOGY_LTE = "LTE";
        /// <summary>
        /// Contains a hyphen, while the matching enum members are spelled TD_SCDMA, so
        /// Technology.TD_SCDMA.ToString() never equals this string and the two must be mapped
        /// explicitly.
        /// </summary>
        public const String TECHNOLOGY_TD_SCDMA = "TD-SCDMA";
        public const String TECHNOLOGY_WCDMA = "WCDMA";
        /// <summary>
        /// Technology.HDR.ToString() gives the same text as this constant, as do the CDMA, GSM, LTE
        /// and WCDMA members, so for those five names the enum name and the string agree.
        /// </summary>
        public const String TECHNOLOGY_HDR = "HDR";
        /// <summary>
        /// The identifier is mixed case but the value is upper case with a hyphen, and only the
        /// value takes part in comparisons; no Technology member produces this text.
        /// </summary>
        public const String TECHNOLOGY_MultiTech = "MULTI-TECH";

        /// <summary>
        /// A verbatim string, so each backslash is a literal path separator rather than an escape;
        /// the path is absolute and Windows-style.
        /// </summary>
        public const string DEFAULT_LOG_FOLDER = @"C:\Talvavan\ELBERIA\QRCT\Logs";
        /// <summary>
        /// Forms a pair with MIN_PROPERTY_COLUMNS; an inclusive range built from the two runs from
        /// 2 to 11, which is ten values.
        /// </summary>
        public const int MAX_PROPERTY_COLUMNS = 11;
        public const int MIN_PROPERTY_COLUMNS = 2;
        /// <summary>
        /// Equals the number of secondary carriers named in LTENSCarrier, SCC1 to SCC4; that enum's
        /// fifth member, value 0, is the primary carrier.
        /// </summary>
        public const int MAX_NUM_LTE_SCC = 4;
        /// <summary>
        /// Equals the member count of LTENSDLLevelChain, whose values run from 0 to 5.
        /// </summary>
        public const int MAX_NUM_LTE_RX_CHAIN = 6;
        /// <summary>
        /// The verbatim prefix changes nothing here because the literal has no backslashes; the
        /// value is three hyphen characters.
        /// </summary>
        public const string OUTPUT_STRING_INIT = @"---";
        /// <summary>
        /// Space-separated label; because it is compared as a string, its exact spacing and case
        /// matter.
        /// </summary>
        public const string COMMAND_FTM_VERIFY = "RF FTM Verify";

        /// <summary>
        /// Returns the zero-based position of State among the CDMABands members, in the order
        /// Enum.GetValues lists them, which is ascending by value. BC0 to BC20 carry the implicit
        /// values 0 to 20, so the position equals the value: BC7 gives 7. A value cast from an
        /// undefined integer, such as (CDMABands)25, matches nothing, so Single throws and the
        /// catch returns -1.
        /// </summary>
        public static int GetCDMABandOrder(CDMABands State)
        {
            // Every exception raised in the query is caught below, not only the no-match case, and
            // all of them come back as -1, so callers must treat -1 as "not found" and never as an
            // index.
            try
            {
                // Each call reflects over the enum, boxes every member and scans them in order, so
                // the cost grows with the member count. Single also checks that no second member
                // matches, which holds because every member has a distinct value.
                return Enum.GetValues(typeof(CDMABands)).Cast<CDMABands>()
                    .Select((x, i) => new { item = x, index = i })
                    .Single(x => x.item == State).index;
            }
            catch (Exception)
            {
                // -1 lies outside the valid positions 0 to 20, so a caller can tell it apart from
                // a real result.
                return -1;
            }
        }

        /// <summary>
        /// Same lookup as GetCDMABandOrder, but here position and value differ: the members 34, 39
        /// and 40 sit at positions 0, 1 and 2, so B39 gives 1. Any other integer cast to
        /// TDSCDMABands gives -1.
        /// </summary>
        public static int GetTDSCDMABandOrder(TDSCDMABands State)
        {
            try
            {
                // Enum.GetValues orders by value, not by declaration, so moving member lines
                // around leaves the results unchanged. Adding a band with a value between existing
                // ones shifts every later position up by one.
                return Enum.GetValues(typeof(TDSCDMABands)).Cast<TDSCDMABands>()
                    .Select((x, i) => new { item = x, index = i })
                    .Single(x => x.item == State).index;
            }
            catch (Exception)
            {
                // default(TDSCDMABands) is 0, which is not a member, so it lands here and gives
                // -1.
                return -1;
            }
        }

        /// <summary>
        /// Positions follow ascending value, not declaration order. B1 to B44 are contiguous, so Bn
        /// gives n-1 there (B39 gives 38). B46 to B74 take positions 44 to 54. B38_K, declared
        /// beside B38 but valued 98, sorts after B74 at position 55, and RESERVED_BAND, 511, comes
        /// last at 64.
        /// </summary>
        public static int GetLTEBandOrder(LTEBands State)
        {
            try
            {
                // A new member valued below an existing one moves every higher band up one place,
                // so a position obtained before such a change must be computed again, not reused.
                return Enum.GetValues(typeof(LTEBands)).Cast<LTEBands>()
                    .Select((x, i) => new { item = x, index = i })
                    .Single(x => x.item == State).index;
            }
            catch (Exception)
            {
                // Also reached for integers in the gaps between members, such as 45 or 50, even
                // though their neighbours are defined.
                return -1;
            }
        }

        /// <summary>
        /// GSMBands values are the frequencies in the member names, so positions compress to 0 to
        /// 3: B850 0, B900 1, B1800 2, B1900 3. These positions equal the values of the same-named
        /// GSMBandsRfPathInfo members.
        /// </summary>
        public static int GetGSMBandOrder(GSMBands State)
        {
            try
            {
                // A GSMBandsRfPathInfo value cast straight to GSMBands, for example 2, is not a
                // member here and gives -1, so the two enums can't be swapped by a cast.
                return Enum.GetValues(typeof(GSMBands)).Cast<GSMBands>()
                    .Select((x, i) => new { item = x, index = i })
                    .Single(x => x.item == State).index;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// WCDMABands skips numbers, so the positions compress: B1 to B5 take 0 to 4, B8 is 5, B9
        /// is 6, B11 is 7 and B19 is 8.
        /// </summary>
        public static int GetWCDMABandOrder(WCDMABands State)
        {
            try
            {
                // No member has value 0, so default(WCDMABands) is undefined and gives -1 rather
                // than 0; the same holds for GSMBands and LTEBands.
                return Enum.GetValues(typeof(WCDMABands)).Cast<WCDMABands>()
                    .Select((x, i) => new { item = x, index = i })
                    .Single(x => x.item == State).index;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        #region CDMA

        /// <summary>
        /// The ': int' base is also the default underlying type, so a cast to int yields 0, 1 or 2
        /// directly.
        /// </summary>
        public enum CDMA2000_PILOT_ACQ_MODE : int
        {
            FULL = 0,
            MINI = 1,
            MICRO = 2
        };

        /// <summary>
        /// Values start at 1, so default(CDMA2000_FWD_RC_ENUM), which is 0, is not a named member.
        /// Each value equals the digit in its member name.
        /// </summary>
        public enum CDMA2000_FWD_RC_ENUM : int
        {
            [System.ComponentModel.Description("FWD_RC_1")]
            RC_1 = 1,
            [System.ComponentModel.Description("FWD_RC_2")]
            RC_2 = 2,
            [System.ComponentModel.Description("FWD_RC_3")]
            RC_3 = 3,
            [System.ComponentModel.Description("FWD_RC_4")]
            RC_4 = 4,
            [System.ComponentModel.Description("FWD_RC_5")]
            RC_5 = 5,
        }

        /// <summary>
        /// Holds values 3 to 5, numerically the same as RC_3 to RC_5 in CDMA2000_FWD_RC_ENUM, so an
        /// int taken from either enum means the same RC number.
        /// </summary>
        public enum CDMA2000_Fsch_FWD_RC_ENUM : int
        {
            [System.ComponentModel.Description("FWD_RC_3")]
            RC_3 = 3,
            [System.ComponentModel.Description("FWD_RC_4")]
            RC_4 = 4,
            [System.ComponentModel.Description("FWD_RC_5")]
            RC_5 = 5,
        }

        /// <summary>
        /// Only 3 and 4 are named, so both 0, the default, and 5 are unnamed values for this type.
        /// </summary>
        public enum CDMA2000_Rsch_RC_ENUM : int
        {
            [System.ComponentModel.Description("FWD_RC_3")]
            RC_3 = 3,
            [System.ComponentModel.Description("FWD_RC_4")]
            RC_4 = 4,
        }

        /// <summary>
        /// Two codes, 0 and 1; default(CDMA2000_SCH_CODING_TYPE) is the convolutional one.
        /// </summary>
        public enum CDMA2000_SCH_CODING_TYPE : int
        {
            [System.ComponentModel.Description("Convolutional")]
            FTM_CODING_CONVOLUTIONAL = 0,
            [System.ComponentModel.Description("Turbo")]
            FTM_CODING_TURBO = 1
        }

        /// <summary>
        /// The values are indexes, not rates. From value 3 (9.6kbps) each step doubles the labelled
        /// rate: value 4 is 19.2, 5 is 38.4 and 7 is 153.6. Values 0 to 2 hold the three lower
        /// rates.
        /// </summary>
        public enum CDMA2000_RSCH_RATE : int
        {
            [System.ComponentModel.Description("1.5kbps")]
            FTM_RSCH_1_5_RATE = 0,
            [System.ComponentModel.Description("2.7kbps")]
            FTM_RSCH_2_7_RATE = 1,
            [System.ComponentModel.Description("4.8kbps")]
            FTM_RSCH_4_8_RATE = 2,
            [System.ComponentModel.Description("9.6kbps")]
            FTM_RSCH_9_6_RATE = 3,
            [System.ComponentModel.Description("19.2kbps")]
            FTM_RSCH_19_2_RATE = 4,
            [System.ComponentModel.Description("38.4kbps")]
            FTM_RSCH_38_4_RATE = 5,
            [System.ComponentModel.Description("76.8kbps")]
            FTM_RSCH_76_8_RATE = 6,
            [System.ComponentModel.Description("153.6kbps")]
            FTM_RSCH_153_6_RATE = 7
        }
        
        /// <summary>
        /// Value n is labelled 9.6kbps times 2 to the power n, which matches the multiplier in the
        /// member name: value 3 is 8x, and 8 × 9.6 = 76.8kbps; value 5 is 32x, 307.2kbps.
        /// </summary>
        public enum CDMA2000_FSCH_RATE : int
        {
            [System.ComponentModel.Description("9.6kbps")]
            FTM_RATE_1x = 0,
            [System.ComponentModel.Description("19.2kbps")]
            FTM_RATE_2x = 1,
            [System.ComponentModel.Description("38.4kbps")]
            FTM_RATE_4x = 2,
            [System.ComponentModel.Description("76.8kbps")]
            FTM_RATE_8x = 3,
            [System.ComponentModel.Description("153.6kbps")]
            FTM_RATE_16x = 4,
            [System.ComponentModel.Description("307.2kbps")]
            FTM_RATE_32x = 5
        }
        
        /// <summary>
        /// Value n halves the labelled rate n times, starting from full rate: 0 full, 1 half, 2
        /// quarter, 3 eighth.
        /// </summary>
        public enum CDMA2000_RFCH_RATE : int
        {
            [System.ComponentModel.Description("Full Rate")]
            FTM_REV_FCH_FULL_RATE = 0,
            [System.ComponentModel.Description("Half Rate")]
            FTM_REV_FCH_HALF_RATE = 1,
            [System.ComponentModel.Description("Qtr Rate")]
            FTM_REV_FCH_QTR_RATE = 2,
            [System.ComponentModel.Description("Eigth Rate")]
            FTM_REV_8TH_RATE = 3
        }

        /// <summary>
        /// C# identifiers can't begin with a digit, so members are named _0 to _3. The Description
        /// carries the plain digit and the value equals it; later enums follow the same pattern.
        /// </summary>
        public enum CDMA2000_MaskID : int
        {
            [System.ComponentModel.Description("0")]
            _0 = 0,
            [System.ComponentModel.Description("1")]
            _1 = 1,
            [System.ComponentModel.Description("2")]
            _2 = 2,
            [System.ComponentModel.Description("3")]
            _3 = 3,
        };
        /// <summary>
        /// No base type is given, so the type is int. ENABLE is declared first, but DISABLE holds
        /// 0, so default(CDMA2000_NS_REV_POWER_TYPE) is the disabled value.
        /// </summary>
        public enum CDMA2000_NS_REV_POWER_TYPE
        {
            [System.ComponentModel.Description("ENABLE")]
            FTM_1X_TX_POWER_TYPE_AGC_OVERRIDE_ENABLED = 0x01,
            [System.ComponentModel.Description("DISABLE")]
            FTM_1X_TX_POWER_TYPE_AGC_OVERRIDE_DISABLED = 0x00
        }

        /// <summary>
        /// The values 0 and 1 are selectors only; the dB figures appear in the Description and
        /// nowhere in the values.
        /// </summary>
        public enum FtmCdma2000NsDr : int
        {
            [System.ComponentModel.Description("85.3 dB")]
            FTM_CDMA2000_NS_DR_85_3 = 0,
            [System.ComponentModel.Description("102.4 dB")]
            FTM_CDMA2000_NS_DR_102_4 = 1,
        }

        /// <summary>
        /// The values are the negative dB figures themselves, so casting _73 to int gives -73. 0,
        /// the default, is not a member.
        /// </summary>
        public enum FtmCdma2000NsTc : int
        {
            [System.ComponentModel.Description("-73 dB")]
            _73 = -73,
            [System.ComponentModel.Description("-76 dB")]
            _76 = -76,
        }

        /// <summary>
        /// Implicit values 0 to 20 in declaration order, one per band class. A member inserted
        /// anywhere but at the end would renumber every band after it and change what
        /// GetCDMABandOrder returns.
        /// </summary>
        public enum CDMABands
        {
            BC0, BC1, BC2, BC3, BC4, BC5, BC6, BC7, BC8, BC9, BC10, BC11, BC12, BC13, BC14, BC15, BC16, BC17, BC18, BC19, BC20
        }

        /// <summary>
        /// Unlike CDMABands, this enum gives explicit values and leaves out classes 2, 7 to 9, 12,
        /// 13 and 16 upward. Members present in both enums have the same value, BC5 is 5 in each,
        /// so a cast between them keeps those bands.
        /// </summary>
        public enum CDMA_Bands
        {
            BC0 = 0,  // Band Class 0: US Cellular
            BC1 = 1,  // Band Class 1: US PCS
            BC3 = 3,  // Band Class 3: Japan Cellular 800MHz
            BC4 = 4,  // Band Class 4: Korea PCS
            BC5 = 5,  // Band Class 5: UMTS 453MHz and 800MHz
            BC6 = 6,  // Band Class 6: IMT Band at 2100 MHz
            BC10 = 10, // Band Class 10: China Cellular 800 MHz
            BC11 = 11, // Band Class 11: Japan PCS 1.7 GHz
            BC14 = 14, // Band Class 14 PCS Extended 1900 MHz
            BC15 = 15 //Band Class 15: 1700MHz Band
        };

        #endregion
        #region HDR

        /// <summary>
        /// Only FULL = 0 exists, with the same value as FULL in CDMA2000_PILOT_ACQ_MODE; MINI and
        /// MICRO have no counterpart here.
        /// </summary>
        public enum HDR_PILOT_ACQ_MODE : int
        {
            FULL = 0
        };

        /// <summary>
        /// Index 0 to 3, where value n stands for 8 × 2^n slots: value 2 is 32 slots.
        /// </summary>
        public enum EVDO_RAB_LENGTH : int
       {
           [System.ComponentModel.Description("8 Slots")]
           TO_8_SLOTS = 0,
           [System.ComponentModel.Description("16 Slots")]
           TO_16_SLOTS = 1,
           [System.ComponentModel.Description("32 Slots")]
           TO_32_SLOTS = 2,
           [System.ComponentModel.Description("64 Slots")]
           TO_64_SLOTS = 3
       }

        /// <summary>
        /// Values 0 to 3 equal those of the four members of EVDO_MAC_ACK_Mode_Enum. Values 4 to 7
        /// go further, so a cast into that enum only lands on a named member for 0 to 3.
        /// </summary>
        public enum EVDO_ACK_Mode_Enum : int
        {
            IS856_COMPLIANT =       0,
            IS856_NO_ACK =          1,
            IS890_MODE_0 =          2,   
            IS890_MODE_1 =          3,   
            
            IS890A_MODE_ACK_BPSK =  4,   
            IS890A_MODE_NAK_BPSK =  5,   
            IS890A_MODE_ACK_OOK  =  6,   
            IS890A_MODE_NAK_OOK  =  7,   
        }

        /// <summary>
        /// The value is an index rather than a slot count: 0 is 8 slots and 1 is 16.
        /// </summary>
        public enum EVDO_DRC_LOCK_PERIOD : int
        {
            [System.ComponentModel.Description("8 Slots")]
            PERIOD_OF_8_SLOTS=0,
            [System.ComponentModel.Description("16 Slots")]
            PERIOD_OF_16_SLOTS=1
        }

        /// <summary>
        /// Members carry an FTM_EVDO_ prefix, while the Description holds the short mode name, so
        /// ToString() and the Description give different text.
        /// </summary>
        public enum EVDO_MAC_ACK_Mode_Enum : int
        {
            [System.ComponentModel.Description("IS856_COMPLIANT")]
            FTM_EVDO_IS856_COMPLIANT = 0,
            [System.ComponentModel.Description("IS856_NO_ACK")]
            FTM_EVDO_IS856_NO_ACK = 1,
            [System.ComponentModel.Description("IS890_MODE_0 (ACK)")]
            FTM_EVDO_IS890_MODE_0 = 2,
            [System.ComponentModel.Description("IS890_MODE_1(NAK)")]
            FTM_EVDO_IS890_MODE_1 = 3
        }

        /// <summary>
        /// Value n is labelled 9.6Kbps × 2^n: values 0, 1 and 2 read 9.6, 19.2 and 38.4Kbps.
        /// </summary>
        public enum EVDO_REVA_ACCESS_RATE : int
        {
            [System.ComponentModel.Description("9.6Kbps")]
            TO_9K6 = 0,
            [System.ComponentModel.Description("19.2Kbps")]
            TO_19K2 = 1,
            [System.ComponentModel.Description("38.4Kbps")]
            TO_38K4 = 2
        }
        /// <summary>
        /// The Description of value n reads 2^n slots, so values 0 to 3 are labelled 1, 2, 4 and 8
        /// slots.
        /// </summary>
        public enum EVDO_REVA_DRC_LENGTH : int
        {
            [System.ComponentModel.Description("1 Slots")]
            TO_8_SLOTS = 0,
            [System.ComponentModel.Description("2 Slots")]
            TO_16_SLOTS = 1,
            [System.ComponentModel.Description("4 Slots")]
            TO_32_SLOTS = 2,
            [System.ComponentModel.Description("8 Slots")]
            TO_64_SLOTS = 3
        }
        /// <summary>
        /// 0 is high capacity, so default(EVDO_REVA_CAPACITY) selects it.
        /// </summary>
        public enum EVDO_REVA_CAPACITY : int
        {
            [System.ComponentModel.Description("High Capacity")]
            HIGH_CAPACITY = 0,
            [System.ComponentModel.Description("Low Capacity")]
            LOW_CAPACITY = 1
        }

        /// <summary>
        /// 0 is bi-polar and 1 on-off keying, the same 0/1 selector shape as the other two-valued
        /// EV-DO enums.
        /// </summary>
        public enum EVDO_REVA_ARQ_MODE : int
        {
            [System.ComponentModel.Description("Bi-polar")]
            BI_POLAR = 0,
            [System.ComponentModel.Description("On-off keying")]
            ON_OFF_KEY = 1
        }
        /// <summary>
        /// Only two lengths are offered, 4 and 16 slots, at values 0 and 1; the value is not the
        /// slot count.
        /// </summary>
        public enum EVDO_REVA_PREAMBLE_LENGTH : int
        {
            [System.ComponentModel.Description("4 Slots")]
            To_4_SLOTS = 0,
            [System.ComponentModel.Description("16 Slots")]
            TO_16_SLOTS = 1
        }

        /// <summary>
        /// _05_dB is labelled 0.5dB by its Description; both values are indexes, 0 and 1.
        /// </summary>
        public enum EVDO_REVA_RPC_STEP : int
        {
            [System.ComponentModel.Description("0.5dB")]
            _05_dB = 0,
            [System.ComponentModel.Description("1dB")]
            _1_dB = 1
        }

        /// <summary>
        /// Value n is labelled 4 × 2^n repeats: value 3 reads 32 times.
        /// </summary>
        public enum EVDO_DRC_LOCK_LENGTH : int
        {
            [System.ComponentModel.Description("4 times")]
            REPEAT_4_TIMES = 0,
            [System.ComponentModel.Description("8 times")]
            REPEAT_8_TIMES = 1,
            [System.ComponentModel.Description("16 times")]
            REPEAT_16_TIMES = 2,
            [System.ComponentModel.Description("32 times")]
            REPEAT_32_TIMES = 3
        }

        /// <summary>
        /// Here value n is labelled 8 × 2^n repeats, so value 3 reads 64 times.
        /// </summary>
        public enum EVDO_DRC_LOCK_LENGTH_FLC : int
        {
            [System.ComponentModel.Description("8 times")]
            REPEAT_4_TIMES = 0,
            [System.ComponentModel.Description("16 times")]
            REPEAT_8_TIMES = 1,
            [System.ComponentModel.Description("32 times")]
            REPEAT_16_TIMES = 2,
            [System.ComponentModel.Description("64 times")]
            REPEAT_32_TIMES = 3
        }

        #endregion
        #region WCDMA

        /// <summary>
        /// Values are band numbers, not positions; GetWCDMABandOrder turns them into the dense
        /// positions 0 to 8.
        /// </summary>
        public enum WCDMABands
        {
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

        /// <summary>
        /// Event codes 0 to 5 in order. BerEventTDSCDMA uses the same six numbers with matching
        /// names, so the two correspond one-to-one by value.
        /// </summary>
        public enum BerEventWcdma : int
        {
            START_WCDMA = 0,
            STOP_WCDMA = 1,
            IDLE_MODE = 2,
            ACQ = 3,
            CPHY_SETUP = 4,
            PHYCHAN_ESTABLISHED = 5,
        }

        /// <summary>
        /// Numbered on its own: value 0 here is a channel start, not the mode start that 0 means in
        /// BerEventWcdma.
        /// </summary>
        public enum BerEventHsdpa : int
        {
            HS_CHANNEL_START = 0,
            HS_CHANNEL_STOP = 1,
            HS_CHANNEL_RECFG = 2,
        }

        /// <summary>
        /// The values are not contiguous: 0, 1, then 99.
        /// </summary>
        public enum FtmBerRmcDlTfcsConfig : int
        {
            DL_0_1_2_3 = 0,
            DL_0_2_1_3 = 1,
            DL = 99,
        }

        /// <summary>
        /// Matches FtmBerRmcDlTfcsConfig value for value: 0, 1 and 99.
        /// </summary>
        public enum FtmBerRmcUlTfcsConfig : int
        {
            UL_0_1_2_3 = 0,
            UL_0_2_1_3 = 1,
            UL = 99,
        }

        /// <summary>
        /// The value is an index, and the number in each name is a soft-bit count. From 800 at
        /// index 0 the count rises by 800 up to 16000 at 19, by 1600 up to 32000 at 29, by 4000 up
        /// to 80000 at 41, by 8000 up to 160000 at 51, and by 16000 up to 304000 at 60.
        /// </summary>
        public enum FtmHsdpaBlerDschHarqSoftBits : int
        {
            HMS800 = 0,
            HMS1600 = 1,
            HMS2400 = 2,
            HMS3200 = 3,
            HMS4000 = 4,
            HMS4800 = 5,
            HMS5600 = 6,
            HMS6400 = 7,
            HMS7200 = 8,
            HMS8000 = 9,
            HMS8800 = 10,
            HMS9600 = 11,
            HMS10400 = 12,
            HMS11200 = 13,
            HMS12000 = 14,
            HMS12800 = 15,
            HMS13600 = 16,
            HMS14400 = 17,
            HMS15200 = 18,
            HMS16000 = 19,
            HMS17600 = 20,
            HMS19200 = 21,
            HMS20800 = 22,
            HMS22400 = 23,
            HMS24000 = 24,
            HMS25600 = 25,
            HMS27200 = 26,
            HMS28800 = 27,
            HMS30400 = 28,
            HMS32000 = 29,
            HMS36000 = 30,
            HMS40000 = 31,
            HMS44000 = 32,
            HMS48000 = 33,
            HMS52000 = 34,
            HMS56000 = 35,
            HMS60000 = 36,
            HMS64000 = 37,
            HMS68000 = 38,
            HMS72000 = 39,
            HMS76000 = 40,
            HMS80000 = 41,
            HMS88000 = 42,
            HMS96000 = 43,
            HMS104000 = 44,
            HMS112000 = 45,
            HMS120000 = 46,
            HMS128000 = 47,
            HMS136000 = 48,
            HMS144000 = 49,
            HMS152000 = 50,
            HMS160000 = 51,
            HMS176000 = 52,
            HMS192000 = 53,
            HMS208000 = 54,
            HMS224000 = 55,
            HMS240000 = 56,
            HMS256000 = 57,
            HMS272000 = 58,
            HMS288000 = 59,
            HMS304000 = 60,
        }

        /// <summary>
        /// Values equal the process count, 1 to 8, so casting to int gives the count directly; 0,
        /// the default, is not a member.
        /// </summary>
        public enum HsDschNumProcesses : int
        {
            [System.ComponentModel.Description("1")]
            Process1 = 1,
            [System.ComponentModel.Description("2")]
            Process2 = 2,
            [System.ComponentModel.Description("3")]
            Process3 = 3,
            [System.ComponentModel.Description("4")]
            Process4 = 4,
            [System.ComponentModel.Description("5")]
            Process5 = 5,
            [System.ComponentModel.Description("6")]
            Process6 = 6,
            [System.ComponentModel.Description("7")]
            Process7 = 7,
            [System.ComponentModel.Description("8")]
            Process8 = 8,
        }

        /// <summary>
        /// Values equal the code count, 1 to 4.
        /// </summary>
        public enum HsScchNumCodes : int
        {
            [System.ComponentModel.Description("1")]
            Code1 = 1,
            [System.ComponentModel.Description("2")]
            Code2 = 2,
            [System.ComponentModel.Description("3")]
            Code3 = 3,
            [System.ComponentModel.Description("4")]
            Code4 = 4,
        }

        /// <summary>
        /// Index 0 to 7, while the figure in the name grows unevenly: 1, 50, 100, 200, 400, 600,
        /// 800, 1000.
        /// </summary>
        public enum FtmWcdmaBerN312 : int  
        {
            [System.ComponentModel.Description("S1")]
            FTM_WCDMA_BER_N312_s1     = 0,
            [System.ComponentModel.Description("S50")]
            FTM_WCDMA_BER_N312_s50    = 1,                
            [System.ComponentModel.Description("S100")]
            FTM_WCDMA_BER_N312_s100   = 2,             
            [System.ComponentModel.Description("S200")]
            FTM_WCDMA_BER_N312_s200   = 3,           
            [System.ComponentModel.Description("S400")]
            FTM_WCDMA_BER_N312_s400   = 4,                
            [System.ComponentModel.Description("S600")]
            FTM_WCDMA_BER_N312_s600   = 5,               
            [System.ComponentModel.Description("S800")]
            FTM_WCDMA_BER_N312_s800   = 6,              
            [System.ComponentModel.Description("S1000")] 
            FTM_WCDMA_BER_N312_s1000  = 7,               
        }

        /// <summary>
        /// The same index layout with its own scale: 1, 2, 4, 10, 20, 50, 100, 200.
        /// </summary>
        public enum FtmWcdmaBerN313 : int
        {
            [System.ComponentModel.Description("S1")]
            FTM_WCDMA_BER_N313_s1   = 0,               
            [System.ComponentModel.Description("S2")]
            FTM_WCDMA_BER_N313_s2   = 1,               
            [System.ComponentModel.Description("S4")]
            FTM_WCDMA_BER_N313_s4   = 2,               
            [System.ComponentModel.Description("S10")]
            FTM_WCDMA_BER_N313_s10  = 3,               
            [System.ComponentModel.Description("S20")]
            FTM_WCDMA_BER_N313_s20  = 4,              
            [System.ComponentModel.Description("S50")]
            FTM_WCDMA_BER_N313_s50  = 5,                
            [System.ComponentModel.Description("S100")]
            FTM_WCDMA_BER_N313_s100 = 6,               
            [System.ComponentModel.Description("S200")]
            FTM_WCDMA_BER_N313_s200 = 7,                
        }

        /// <summary>
        /// Has the same figures at the same indexes as FtmWcdmaBerN312, so a value keeps its
        /// labelled figure when cast between the two.
        /// </summary>
        public enum FtmWcdmaBerN315 : int
        {
            [System.ComponentModel.Description("S1")]
            FTM_WCDMA_BER_N315_s1    = 0,               
            [System.ComponentModel.Description("S50")]
            FTM_WCDMA_BER_N315_s50   = 1,                
            [System.ComponentModel.Description("S100")]
            FTM_WCDMA_BER_N315_s100  = 2,               
            [System.ComponentModel.Description("S200")]
            FTM_WCDMA_BER_N315_s200  = 3,               
            [System.ComponentModel.Description("S400")]
            FTM_WCDMA_BER_N315_s400  = 4,               
            [System.ComponentModel.Description("S600")]
            FTM_WCDMA_BER_N315_s600  = 5,               
            [System.ComponentModel.Description("S800")]
            FTM_WCDMA_BER_N315_s800  = 6,               
            [System.ComponentModel.Description("S1000")]
            FTM_WCDMA_BER_N315_s1000 = 7                
        }

        /// <summary>
        /// The value is one less than the algorithm number: 0 is algorithm 1 and 1 is algorithm 2.
        /// </summary>
        public enum FtmWcdmaBerPcaType : int
        {
            [System.ComponentModel.Description("PC Alg1")]
            FTM_WCDMA_BER_PCA_Type_Alg1 = 0,               
            [System.ComponentModel.Description("PC Alg2")]
            FTM_WCDMA_BER_PCA_Type_Alg2 = 1                
        }

        /// <summary>
        /// Indexes 0 to 2 are three rates and 3 to 5 are the symmetric forms of the same rates in
        /// the same order, so adding 3 moves a rate to its symmetric form.
        /// </summary>
        public enum FtmWcdmaBerRmcType : int
        {
            [System.ComponentModel.Description("RMC12.2Kbps")]
            FTM_WCDMA_BER_RMC_Type12_2kpbs                      = 0,                
            [System.ComponentModel.Description("RMC64Kbps")]
            FTM_WCDMA_BER_RMC_Type64kbps                        = 1,                
            [System.ComponentModel.Description("RMC384Kbps")]
            FTM_WCDMA_BER_RMC_Type384kpbs                       = 2,                
            [System.ComponentModel.Description("RMC12.2Kbps Symmetric")]
            FTM_WCDMA_BER_RMC_Type12_2kpbs_Symmetric            = 3,
            [System.ComponentModel.Description("RMC64Kbps Symmetric")]
            FTM_WCDMA_BER_RMC_Type64kbps_Symmetric              = 4,                
            [System.ComponentModel.Description("RMC384Kbps Symmetric")]
            FTM_WCDMA_BER_RMC_Type384kbps_Symmetric             = 5                
        }

        /// <summary>
        /// The value is one less than the dB figure: 0 is 1dB and 1 is 2dB. In
        /// FtmTdscdmaBerPcaStepSize the value equals the dB figure.
        /// </summary>
        public enum FtmWcdmaBerStepSize : int
        {
            [System.ComponentModel.Description("1dB")]
            FTM_WCDMA_BER_PCA_Size_1dB = 0,               
            [System.ComponentModel.Description("2dB")]
            FTM_WCDMA_BER_PCA_Size_2dB = 1                
        }
        #endregion   
        #region Common
        public enum RFMode
        {
            [System.ComponentModel.Description("Band I")]
            PHONE_MODE_WCDMA_IMT          =  9,
            [System.ComponentModel.Description("Band II Add")]
            PHONE_MODE_WCDMA_1900A        = 15,
            [System.ComponentModel.Description("Band II Gen")]
            PHONE_MODE_WCDMA_1900B        = 16,
            [System.ComponentModel.Description("Band V Gen")]
            PHONE_MODE_WCDMA_800          = 22,
            [System.ComponentModel.Description("Band V Add")]
            PHONE_MODE_WCDMA_800A         = 23,
            [System.ComponentModel.Description("Band III")]
            PHONE_MODE_WCDMA_1800         = 25,
            [System.ComponentModel.Description("Band IV")]
            PHONE_MODE_WCDMA_BC4          = 28,
            [System.ComponentModel.Description("Band VIII")]
            PHONE_MODE_WCDMA_BC8          = 29,
            [System.ComponentModel.Description("Band IX")]
            PHONE_MODE_WCDMA_BC9          = 31,
            [System.ComponentModel.Description("Band XI")]
            PHONE_MODE_WCDMA_1500         = 40,
            [System.ComponentModel.Description("Band XIX")]
            PHONE_MODE_WCDMA_BC19         = 75,

            /// <summary>
            /// The band class in the Description is what identifies each band, as the member names
            /// use other wording: PHONE_MODE_CDMA_1800 has value 8 and reads CDMA BC4.
            /// </summary>
            [System.ComponentModel.Description("CDMA BC0")]
            PHONE_MODE_CDMA_800           =  5,
            [System.ComponentModel.Description("CDMA BC1")]
            PHONE_MODE_CDMA_1900          =  6,
            [System.ComponentModel.Description("CDMA BC4")]
            PHONE_MODE_CDMA_1800          =  8,
            [System.ComponentModel.Description("CDMA BC3")]
            PHONE_MODE_J_CDMA             = 14,
            [System.ComponentModel.Description("CDMA BC5")]
            PHONE_MODE_CDMA_450           = 17,
            [System.ComponentModel.Description("CDMA BC6")]
            PHONE_MODE_CDMA_IMT           = 19,
            [System.ComponentModel.Description("CDMA BC14")]
            PHONE_MODE_CDMA_1900_EXT      = 26,
            [System.ComponentModel.Description("CDMA BC11")]
            PHONE_MODE_CDMA_BC11          = 27,
            [System.ComponentModel.Description("CDMA BC15")]
            PHONE_MODE_CDMA_BC15          = 32,            
            [System.ComponentModel.Description("CDMA BC10")]
            PHONE_MODE_CDMA_800_SEC             = 33,
            
            /// <summary>
            /// Four GSM codes, 10, 11, 12 and 18; their value order differs from the frequency
            /// order in their labels.
            /// </summary>
            [System.ComponentModel.Description("GSM 900")]
            PHONE_MODE_GSM_900            = 10,
            [System.ComponentModel.Description("GSM 1800")]
            PHONE_MODE_GSM_1800           = 11,
            [System.ComponentModel.Description("GSM 1900")]
            PHONE_MODE_GSM_1900           = 12,
            [System.ComponentModel.Description("GSM 850")]
            PHONE_MODE_GSM_850            = 18,

            /// <summary>
            /// Several LTE codes equal the LTENBBand value for the same band: BC1 is 34 in both
            /// enums, BC4 42, and B66 83.
            /// </summary>
            [System.ComponentModel.Description("LTE BC1")]
            PHONE_MODE_LTE_BC1            = 34,
            [System.ComponentModel.Description("LTE BC7")]
            PHONE_MODE_LTE_BC7            = 35,
            [System.ComponentModel.Description("LTE BC4")]
            PHONE_MODE_LTE_BC4            = 42,
            [System.ComponentModel.Description("LTE BC11")]
            PHONE_MODE_LTE_BC11           = 41,
            [System.ComponentModel.Description("LTE BC13")]
            PHONE_MODE_LTE_BC13           = 36,
            [System.ComponentModel.Description("LTE BC17")]
            PHONE_MODE_LTE_BC17           = 37,
            [System.ComponentModel.Description("LTE BC38")]
            PHONE_MODE_LTE_BC38           = 38,
            [System.ComponentModel.Description("LTE BC40")]
            PHONE_MODE_LTE_BC40           = 39,
            /// <summary>
            /// From here the member names use a B prefix, while the Descriptions keep the BC
            /// wording.
            /// </summary>
            [System.ComponentModel.Description("LTE BC2")]
            PHONE_MODE_LTE_B2             = 43,
            [System.ComponentModel.Description("LTE BC3")]
            PHONE_MODE_LTE_B3             = 44,
            [System.ComponentModel.Description("LTE BC5")]
            PHONE_MODE_LTE_B5             = 45,
            [System.ComponentModel.Description("LTE BC8")]
            PHONE_MODE_LTE_B8             = 47,
            [System.ComponentModel.Description("LTE BC18")]
            PHONE_MODE_LTE_B18            = 54,
            [System.ComponentModel.Description("LTE BC20")]
            PHONE_MODE_LTE_B20            = 56,
            [System.ComponentModel.Description("LTE BC25")]
            PHONE_MODE_LTE_B25            = 61,
            [System.ComponentModel.Description("LTE BC26")]
            PHONE_MODE_LTE_B26            = 62,
            [System.ComponentModel.Description("LTE BC27")]
            PHONE_MODE_LTE_B27            = 63,
            [System.ComponentModel.Description("LTE BC28")]
            PHONE_MODE_LTE_B28            = 64,
            [System.ComponentModel.Description("LTE BC29")]
            PHONE_MODE_LTE_B29            = 65,
            [System.ComponentModel.Description("LTE BC30")]
            PHONE_MODE_LTE_B30            = 66,
            [System.ComponentModel.Description("LTE BC31")]
            PHONE_MODE_LTE_B31            = 67,
            [System.ComponentModel.Description("LTE BC32")]
            PHONE_MODE_LTE_B32            = 68,
            [System.ComponentModel.Description("LTE BC33")]
            PHONE_MODE_LTE_B33            = 69,
            [System.ComponentModel.Description("LTE BC34")]
            PHONE_MODE_LTE_B34            = 70,
            [System.ComponentModel.Description("LTE BC39")]
            PHONE_MODE_LTE_B39            = 74,
            [System.ComponentModel.Description("LTE BC41")]
            PHONE_MODE_LTE_B41            = 76,
            [System.ComponentModel.Description("LTE BC66")]
            PHONE_MODE_LTE_B66            = 83,
            [System.ComponentModel.Description("LTE BC46")]
            PHONE_MODE_LTE_B46            = 89,
            [System.ComponentModel.Description("LTE BC71")]
            PHONE_MODE_LTE_B71            = 97,
            [System.ComponentModel.Description("LTE BC252")]
            PHONE_MODE_LTE_B252           = 80,
            [System.ComponentModel.Description("LTE BC255")]
            PHONE_MODE_LTE_B255           = 82,

            // tdscdma
            [System.ComponentModel.Description("TD-SCDMA B34")]
            PHONE_MODE_TDSCDMA_B34 = 90,
            /// <summary>
            /// The labels in this group read TD-SCDMA B34, B39 and B40, matching the members,
            /// which are TD-SCDMA modes with their own values 90 to 92. Reading the label back
            /// identifies the technology.
            /// </summary>
            [System.ComponentModel.Description("TD-SCDMA B39")]
            PHONE_MODE_TDSCDMA_B39 = 91,
            [System.ComponentModel.Description("TD-SCDMA B40")]
            PHONE_MODE_TDSCDMA_B40 = 92,
        }

        /// <summary>
        /// Int32 is the same type as int; Off is 0, so default(Override) is Off.
        /// </summary>
        public enum Override : Int32
        {
            Off = 0,
            On = 1
        }

        /// <summary>
        /// Implicit values: PRx 0, DRx 1, Tx 2. Reordering the members would change them.
        /// </summary>
        public enum RfmPathType
        {
            PRx,
            DRx,
            Tx
        };

        /// <summary>
        /// CDMA to HDR take the implicit values 0 to 5. V2X jumps to 8, leaving 6 and 7 unnamed.
        /// The first six match HelperToolTechnology by value, but that enum uses 6 and 7 for MMW
        /// and SUB6 and has nothing at 8.
        /// </summary>
        public enum Technology
        {
            CDMA,
            WCDMA,
            GSM,
            LTE,
            TD_SCDMA,
            HDR,
            V2X = 8,
        };

        /// <summary>
        /// Has the same first six values as Technology. TRMTechnology also agrees numerically but
        /// names 4 and 5 differently.
        /// </summary>
        public enum HelperToolTechnology : int
        {
            CDMA = 0,
            WCDMA = 1,
            GSM = 2,
            LTE = 3,
            TD_SCDMA = 4,
            HDR = 5,
            MMW = 6,
            SUB6 = 7,
        }

        /// <summary>
        /// Value 5 is EVDO here where Technology and HelperToolTechnology call it HDR; the numbers
        /// agree and only the names differ.
        /// </summary>
        public enum TRMTechnology : int
        {
            CDMA = 0,
            WCDMA = 1,
            GSM = 2,
            LTE = 3,
            TDSCDMA = 4,
            EVDO = 5,
            MMW = 6,
            SUB6 = 7,
        }

        /// <summary>
        /// V2X is 1 here but 8 in Technology, so the two V2X members can't be exchanged by integer
        /// cast.
        /// </summary>
        public enum SubTechnology : int
        {
            None = 0,
            V2X = 1,
        }

        /// <summary>
        /// Value equals the digit in the Description, 0 to 3.
        /// </summary>
        public enum TrmAntState : int
        {
            [System.ComponentModel.Description("0")]
            _0 = 0,
            [System.ComponentModel.Description("1")]
            _1 = 1,
            [System.ComponentModel.Description("2")]
            _2 = 2,
            [System.ComponentModel.Description("3")]
            _3 = 3,
        }

        /// <summary>
        /// Two members with unrelated numbering. BC0 is 1 here though 0 in CDMABands. G850 uses the
        /// frequency 850, the value of GSMBands.B850.
        /// </summary>
        public enum Band
        {
            [System.ComponentModel.Description("BC0")]
            BC0 = 1,
            [System.ComponentModel.Description("G850")]
            G850 = 850
        };

        /// <summary>
        /// Index 0 to 6, not megahertz. The same seven values and labels open LTEBandwidth, so 0 to
        /// 6 mean the same width in both.
        /// </summary>
        public enum Bandwidth
        {
            [System.ComponentModel.Description("1.4 MHz")]
            Mhz_1_4 = 0,
            [System.ComponentModel.Description("3 MHz")]
            Mhz_3 = 1,
            [System.ComponentModel.Description("5 MHz")]
            Mhz_5 = 2,
            [System.ComponentModel.Description("10 MHz")]
            Mhz_10 = 3,
            [System.ComponentModel.Description("15 MHz")]
            Mhz_15 = 4,
            [System.ComponentModel.Description("20 MHz")]
            Mhz_20 = 5,
            [System.ComponentModel.Description("40 MHz")]
            Mhz_40 = 6
        };

        /// <summary>
        /// Values are widths in kHz, e.g. 100 MHz is 100000. The legacy member is 0, so it is also
        /// the default value and a separate member from RFI_NR5G_BW_100_MHZ. The largest value,
        /// 1400000, fits easily in int.
        /// </summary>
        public enum BandwidthKhz : int
        {
            [System.ComponentModel.Description("5 MHz (5000)")]
            RFI_NR5G_BW_5_MHZ = 5000,
            [System.ComponentModel.Description("10 MHz (10000)")]
            RFI_NR5G_BW_10_MHZ = 10000,
            [System.ComponentModel.Description("15 MHz (15000)")]
            RFI_NR5G_BW_15_MHZ = 15000,
            [System.ComponentModel.Description("20 MHz (20000)")]
            RFI_NR5G_BW_20_MHZ = 20000,
            [System.ComponentModel.Description("25 MHz (25000)")]
            RFI_NR5G_BW_25_MHZ = 25000,
            [System.ComponentModel.Description("30 MHz (30000)")]
            RFI_NR5G_BW_30_MHZ = 30000,
            [System.ComponentModel.Description("40 MHz (40000)")]
            RFI_NR5G_BW_40_MHZ = 40000,
            [System.ComponentModel.Description("50 MHz (50000)")]
            RFI_NR5G_BW_50_MHZ = 50000,
            [System.ComponentModel.Description("60 MHz (60000)")]
            RFI_NR5G_BW_60_MHZ = 60000,
            [System.ComponentModel.Description("70 MHz (70000)")]
            RFI_NR5G_BW_70_MHZ = 70000,
            [System.ComponentModel.Description("80 MHz (80000)")]
            RFI_NR5G_BW_80_MHZ = 80000,
            [System.ComponentModel.Description("90 MHz (90000)")]
            RFI_NR5G_BW_90_MHZ = 90000,
            [System.ComponentModel.Description("100 MHz (100000)")]
            RFI_NR5G_BW_100_MHZ = 100000,
            [System.ComponentModel.Description("200 MHz (200000)")]
            RFI_NR5G_BW_200_MHZ = 200000,
            [System.ComponentModel.Description("400 MHz (400000)")]
            RFI_NR5G_BW_400_MHZ = 400000,
            [System.ComponentModel.Description("800 MHz (800000)")]
            RFI_NR5G_BW_800_MHZ = 800000,
            [System.ComponentModel.Description("1200 MHz (1200000)")]
            RFI_NR5G_BW_1200_MHZ = 1200000,
            [System.ComponentModel.Description("1400 MHz (1400000)")]
            RFI_NR5G_BW_1400_MHZ = 1400000,
            [System.ComponentModel.Description("Legacy 100 MHz (0)")]
            RFI_NR5G_BW_LEGACY_100_MHZ = 0,
        }

        public enum BandWidthClass
        {
            A=1,B,C,D,E,F,I
        };

         /// <summary>
         /// Sparse codes with gaps at 4, 6, 7 and 9. X and XDO rely on their Descriptions for the
         /// 1X and 1XDO labels. LTE is 8 here but 3 in Technology.
         /// </summary>
         public enum S11MagTechnology : int
         {
             CDMA = 0,
             WCDMA = 1,
             GSM = 2,
             [System.ComponentModel.Description("1X")]
             X=3,
             [System.ComponentModel.Description("1XDO")]
             XDO=5,
             LTE = 8,
             [System.ComponentModel.Description("TD-SCDMA")]
             TDSCDMA = 10
         };

         /// <summary>
         /// Four carrier indexes, each value equal to the digit in its Description.
         /// </summary>
         public enum S11MagCarrier : int 
        {
            [System.ComponentModel.Description("0")]
            _0=0,
            [System.ComponentModel.Description("1")]
            _1=1,
            [System.ComponentModel.Description("2")]
            _2=2,
            [System.ComponentModel.Description("3")]
            _3=3
         };

        /// <summary>
        /// Two subscriptions, 0 and 1. SubscriptionIndex adds a third, Sub2, with the same
        /// numbering.
        /// </summary>
        public enum SubscriptionID
        {
            [System.ComponentModel.Description("0")]
            Sub0 = 0,
            [System.ComponentModel.Description("1")]
            Sub1 = 1,
        };

        /// <summary>
        /// Starts at 1, so 0, the default, is not a member. The number before each label equals the
        /// value.
        /// </summary>
        public enum RxTxIndicator
        {
            [System.ComponentModel.Description("1 - Rx")]
            Rx = 1,
            [System.ComponentModel.Description("2 - Tx")]
            Tx = 2
        };

        /// <summary>
        /// Chain 0 covers both primary receive and transmit; the digit at the start of each
        /// Description equals the value.
        /// </summary>
        public enum ChainIndex
        {
            [System.ComponentModel.Description("0 - PRx/Tx")]
            PRxTx = 0,
            [System.ComponentModel.Description("1 - DRx")]
            DRx = 1,
            [System.ComponentModel.Description("2 - Rx2")]
            Rx2 = 2,
            [System.ComponentModel.Description("3 - Rx3")]
            Rx3 = 3
        };

        /// <summary>
        /// Two chains; NsRxLevelChain uses the same numbering and extends it to four.
        /// </summary>
        public enum RxLevelChain : int
        {
            Rx0 = 0,
            Rx1 = 1,
        }

        public enum NsRxLevelChain : int
        {
            Rx0 = 0,
            Rx1 = 1,
            Rx2 = 2,
            Rx3 = 3,
        }

        /// <summary>
        /// Sparse identifiers declared by technology rather than in numeric order, e.g. CDMA_C2 at
        /// 32 is listed after TDSCDMA_RX1 at 43. No two members share a value, so a cast from int
        /// finds at most one name.
        /// </summary>
        public enum QMSL_FTM_MODE_ID : int
        {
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
            /// <summary>
            /// HDR carriers 0 to 3 take the consecutive codes 95 to 98, so carrier n is 95 + n.
            /// </summary>
            FTM_MODE_ID_HDR_C0 = 95,
            FTM_MODE_ID_HDR_C1 = 96,
            FTM_MODE_ID_HDR_C2 = 97,
            FTM_MODE_ID_HDR_C3 = 98,
            TDSCDMA_C2 = 99,
            TDSCDMA_C3 = 100,
            GSM_C4_RF = 101,
            GSM_EXTENDED_C4 = 103,
            CDMA_C5 = 118
        };

        /// <summary>
        /// The hex literals 0x00 to 0x04 are just 0 to 4. The band order differs from
        /// GSMBandsRfPathInfo: here 1900 is 2 and 1800 is 3, there 1800 is 2 and 1900 is 3.
        /// </summary>
        public enum FtmGsmBerDcchBand : int
        {
            [System.ComponentModel.Description("PGSM 900")]
            FTM_GSM_BER_PGSM_900 = 0x00,
            [System.ComponentModel.Description("EGSM 900")]
            FTM_GSM_BER_EGSM_900 = 0x01,
            [System.ComponentModel.Description("PCS 1900")]
            FTM_GSM_BER_PCS_1900 = 0x02,
            [System.ComponentModel.Description("DCS 1800")]
            FTM_GSM_BER_DCS_1800 = 0x03,
            [System.ComponentModel.Description("CELL 850")]
            FTM_GSM_BER_CELL_850 = 0x04,
        }

        /// <summary>
        /// 0 turns loopback off; types A to C take 1 to 3.
        /// </summary>
        public enum FtmGsmBerTchLoopbackType : int
        {
            [System.ComponentModel.Description("Disable Loopback")]
            Disable_Loopback = 0x00,
            [System.ComponentModel.Description("Type A")]
            Loopback_Type_A = 0x01,
            [System.ComponentModel.Description("Type B")]
            Loopback_Type_B = 0x02,
            [System.ComponentModel.Description("Type C")]
            Loopback_Type_C = 0x03
        }

        /// <summary>
        /// Speech modes take 0 to 2, AMR 3 and 4, data 5 and 6.
        /// </summary>
        public enum FtmGsmBerTchMode : int
        {
            [System.ComponentModel.Description("SpeechFullRate")]
            SPEECH_FULL_RATE = 0,
            [System.ComponentModel.Description("SpeechHalfRate")]
            SPEECH_HALF_RATE = 1,
            [System.ComponentModel.Description("SpeechEnFullRate")]
            SPEECH_ENHANCED_FULL_RATE = 2,
            [System.ComponentModel.Description("AMRFullRate")]
            AMR_FULL_RATE = 3,
            [System.ComponentModel.Description("AMRHalfRate")]
            AMR_HALF_RATE = 4,
            [System.ComponentModel.Description("Data14.4KFull")]
            DATA_14_4_KBPS_FULL_RATE = 5,
            [System.ComponentModel.Description("Data9.6KFull")]
            DATA_9_6_KBPS_FULL_RATE = 6
        }

        /// <summary>
        /// The value is the timeslot number, 0 to 7.
        /// </summary>
        public enum FtmGsmBerTchSlot : int
        {
            [System.ComponentModel.Description("Slot 0")]
            SLOT0 = 0,
            [System.ComponentModel.Description("Slot 1")]
            SLOT1 = 1,
            [System.ComponentModel.Description("Slot 2")]
            SLOT2 = 2,
            [System.ComponentModel.Description("Slot 3")]
            SLOT3 = 3,
            [System.ComponentModel.Description("Slot 4")]
            SLOT4 = 4,
            [System.ComponentModel.Description("Slot 5")]
            SLOT5 = 5,
            [System.ComponentModel.Description("Slot 6")]
            SLOT6 = 6,
            [System.ComponentModel.Description("Slot 7")]
            SLOT7 = 7,
        }

        /// <summary>
        /// Establish and release pairs: even values establish and odd values release, with uplink
        /// at 0 and 1 and downlink at 2 and 3.
        /// </summary>
        public enum BerEventEdge : int
        {
            BER_UL_TBF_ESTABLISHED = 0,
            BER_UL_TBF_RELEASED = 1,
            BER_DL_TBF_ESTABLISHED = 2,
            BER_DL_TBF_RELEASED = 3,
        }

        /// <summary>
        /// Codes are not grouped by technology: GSM types sit at 2, 5 and 6, WCDMA at 0, 1 and 7,
        /// TD-SCDMA at 8 to 11. A value range therefore can't stand for one technology.
        /// </summary>
        public enum SeBerLoopbackType : int
        {
            WCDMA_RMC122K = 0,
            WCDMA_RMC64K = 1,
            GSM_C = 2,
            EGPRS_SRB_5_6 = 3,
            EGPRS_SRB_7_9 = 4,
            GSM_A = 5,
            GSM_B = 6,
            WCDMA_RMC384K = 7,
            TDSCDMA_RMC12p2K = 8,
            TDSCDMA_RMC64K = 9,
            TDSCDMA_RMC144K = 10,
            TDSCDMA_RMC384K = 11,
            EGPRS_SRB_4 = 12,
        }

        /// <summary>
        /// Values equal the MCS number, 4 to 9; no lower MCS number is named.
        /// </summary>
        public enum SeBerMCS : int
        {
            MCS4 = 4,
            MCS5 = 5,
            MCS6 = 6,
            MCS7 = 7,
            MCS8 = 8,
            MCS9 = 9,
        }

        /// <summary>
        /// Starts at 1; the value is an index and not the PN length in the name.
        /// </summary>
        public enum SeBerPnSeqType : int
        {
            PN9 = 1,
            PN11 = 2,
            PN15 = 3,
        }

        /// <summary>
        /// Values are the report counts themselves, doubling from 8 up to 64.
        /// </summary>
        public enum SeBerReportsPerLog : int
        {
            [System.ComponentModel.Description("8")]
            Reports8 = 8,
            [System.ComponentModel.Description("16")]
            Reports16 = 16,
            [System.ComponentModel.Description("32")]
            Reports32 = 32,
            [System.ComponentModel.Description("64")]
            Reports64 = 64,
        }

        /// <summary>
        /// Two waveform choices at 0 and 1, so the first one is the default value.
        /// </summary>
        public enum CallBoxDefault : int
        {
            [System.ComponentModel.Description("CMW500 ARB Waveform")]
            cmw500 = 0,
            [System.ComponentModel.Description("ANRITSU 8820 ARB Waveform")]
            anritsu8820 = 1,
        }

        /// <summary>
        /// Diversity is 2 here and also 2 in ReasonType, but the two are distinct types and need a
        /// cast to compare.
        /// </summary>
        public enum ResourceType
        {
            [System.ComponentModel.Description("Any Available Chain")]
            AnyAvailable = 0,
            [System.ComponentModel.Description("Chain With Best Performance")]
            BestPerformance = 1,
            [System.ComponentModel.Description("Diversity")]
            Diversity = 2
        };

        /// <summary>
        /// Four reasons, 0 to 3; 0, regular traffic, is the default.
        /// </summary>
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
        };

        /// <summary>
        /// Five carriers, 0 to 4; LTECarriers uses the same numbering and labels up to 10.
        /// </summary>
        public enum Carriers
        {
            [System.ComponentModel.Description("Carrier 0")]
            Carrier0 = 0,
            [System.ComponentModel.Description("Carrier 1")]
            Carrier1 = 1,
            [System.ComponentModel.Description("Carrier 2")]
            Carrier2 = 2,
            [System.ComponentModel.Description("Carrier 3")]
            Carrier3 = 3,
            [System.ComponentModel.Description("Carrier 4")]
            Carrier4 = 4
        };

        /// <summary>
        /// After GSM the codes jump: LTE is 10 and TD_SCDMA 11. UnifiedThermTechnology uses the
        /// same numbers for all five technologies.
        /// </summary>
        public enum RfPathInfoTechnology : int
        {
            CDMA = 0,
            WCDMA = 1,
            GSM = 2,
            LTE = 10,
            TD_SCDMA = 11
        }

        /// <summary>
        /// The version number equals the value.
        /// </summary>
        public enum RfPathInfoPacketVersion : int
        {
            [System.ComponentModel.Description("Version 0")]
            Version0 = 0,
            [System.ComponentModel.Description("Version 1")]
            Version1 = 1
        }

        /// <summary>
        /// Dense codes 0 to 14, with 0 reserved. The numbering is separate from
        /// AssignRadioAllocationPropertyTypes: code 2 is Technology here but Band there.
        /// </summary>
        public enum ActiveClientAllocationPropertyTypes
        {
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
        };

        /// <summary>
        /// Codes 0 to 8. PLLID is 8 here but 14, 11 and 16 in the sibling property enums, so a
        /// PLLID code from one enum doesn't carry over to another.
        /// </summary>
        public enum AssignRadioAllocationPropertyTypes
        {
            Unassigned = 0,
            CarrierIndex = 1,
            Band = 2,
            RxTxIndicator = 3,
            ChainIndex = 4,
            DeviceIndex = 5,
            SignalPath = 6,
            AntennaPath = 7,
            PLLID = 8,
        };

        /// <summary>
        /// Dense codes 0 to 11, with Unassigned at 0.
        /// </summary>
        public enum FtmIRATConfigPropertyTypes
        {
            Unassigned = 0,
            Action = 1,
            Subscriber = 2,
            Technology = 3,
            Carrier = 4,
            Device = 5,
            Sigpath = 6,
            Antennapath = 7,
            Band = 8,
            Channel = 9,
            Bandwidth = 10,
            PLLID = 11,
        };

        /// <summary>
        /// Codes skip 17 and 21 to 23. NBID at 24 and LANEID at 25 follow PathFilterType at 20, and
        /// 11 is a reserved slot.
        /// </summary>
        public enum RecommendedRadioAllocationPropertyTypes
        {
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
            SubTechnology = 18,
            RFMContext = 19,
            PathFilterType = 20,
            NBID = 24,
            LANEID = 25
        };

        /// <summary>
        /// Four codes, 0 to 3, with 0 reserved.
        /// </summary>
        public enum TxMTPLPowerPropertyType
        {
            Reserved = 0,
            Technology = 1,
            EnableMTPLOverride = 2,
            OverridenMTPLPower = 3,
        }

        /// <summary>
        /// OneX, WCDMA and GSM take the implicit values 0, 1 and 2, then LTE jumps to 10. OneX gets
        /// its 1X label from the Description.
        /// </summary>
        public enum UnifiedThermTechnology
        {
            [System.ComponentModel.Description("1X")]
            OneX,
            WCDMA,
            GSM,
            LTE = 10,
            TD_SCDMA = 11
        };

        /// <summary>
        /// Nothing is named at 0, 2 or 5, so default(MTPLTechnology) is unnamed. The values that
        /// exist agree with the same technologies in TRMTechnology.
        /// </summary>
        public enum MTPLTechnology
        {
            WCDMA = 1,
            LTE = 3,
            TD_SCDMA = 4,
            MMW = 6,
            SUB6 = 7,
        }
        
        /// <summary>
        /// Codes past 15 are sparse: PLLID 18, SubTechnology 22, PathFilterType 24, and the two
        /// narrow-band entries 35 and 36.
        /// </summary>
        public enum RadioConfigPropertyTypes
        {
            Reserved = 0,
            RxCarrier = 1,           // LTE_BLO_RADIO_RX_CARRIER
            TxCarrier = 2,           // LTE_BLO_RADIO_TX_CARRIER
            Device = 3,              // LTE_BLO_RADIO_DEVICE
            Reserved1 = 4,           // LTE_BLO_RADIO_SUBSCRIPTION_ID
            Band = 5,                // LTE_BLO_RADIO_BAND
            Channel = 6,             // LTE_BLO_RADIO_CHANNEL
            Bandwidth = 7,           // LTE_BLO_RADIO_BANDWIDTH
            ContinuousMode = 8,      // LTE_BLO_RADIO_CONTINUOUS_FLAG
            SignalPath = 9,			 // LTE_BLO_RADIO_SIGNAL_PATH
            AntennaPath = 10,			 // LTE_BLO_RADIO_ANTENNA_PATH
            UserFreqAdjust = 11,			 // LTE_BLO_RADIO_USER_FREQ_ADJUST
            CenterFreqAdjust = 12,		 // LTE_BLO_RADIO_CENTER_FREQ_ADJUST
            EnableXOFreqAdjust = 13,		 // LTE_BLO_RADIO_ENABLE_XO_FREQ_ADJUST
            TotalAdjust = 14,			 // LTE_BLO_RADIO_TOTAL_ADJUST
            NumRxBursts = 15,		 // LTE_BLO_RADIO_NUM_RX_BURSTS
            PLLID = 18,              // LTE_BLO_RADIO_RFM_PLL_ID
            SubTechnology = 22,           // LTE_BLO_RADIO_SUB_TECH
            PathFilterType = 24, // LTE_BLO_RADIO_RFM_PATH_FILTER_TYPE
            NBID = 35,                 // LTE_BLO_RADIO_NARROW_BAND_ID
            LaneID = 36                 // LTE_BLO_RADIO_NRR_LANE_ID
        };

        /// <summary>
        /// Each value is the band number, and the Description shows it twice, once with the n
        /// prefix and once bare. Values are sparse, so stepping through a numeric range meets
        /// undefined values.
        /// </summary>
        public enum Sub6Bands
        {
            [System.ComponentModel.Description("n1 (1)")]
            BAND_1 = 1,
            [System.ComponentModel.Description("n2 (2)")]
            BAND_2 = 2,
            [System.ComponentModel.Description("n3 (3)")]
            BAND_3 = 3,
            [System.ComponentModel.Description("n5 (5)")]
            BAND_5 = 5,
            [System.ComponentModel.Description("n7 (7)")]
            BAND_7 = 7,
            [System.ComponentModel.Description("n8 (8)")]
            BAND_8 = 8,
            [System.ComponentModel.Description("n12 (12)")]
            BAND_12 = 12,
            [System.ComponentModel.Description("n13 (13)")]
            BAND_13 = 13,
            [System.ComponentModel.Description("n14 (14)")]
            BAND_14 = 14,
            [System.ComponentModel.Description("n18 (18)")]
            BAND_18 = 18,
            [System.ComponentModel.Description("n20 (20)")]
            BAND_20 = 20,
            [System.ComponentModel.Description("n25 (25)")]
            BAND_25 = 25,
            [System.ComponentModel.Description("n26 (26)")]
            BAND_26 = 26,
            [System.ComponentModel.Description("n28 (28)")]
            BAND_28 = 28,
            [System.ComponentModel.Description("n29 (29)")]
            BAND_29 = 29,
            [System.ComponentModel.Description("n30 (30)")]
            BAND_30 = 30,
            [System.ComponentModel.Description("n38 (38)")]
            BAND_38 = 38,
            [System.ComponentModel.Description("n39 (39)")]
            BAND_39 = 39,
            [System.ComponentModel.Description("n40 (40)")]
            BAND_40 = 40,
            [System.ComponentModel.Description("n41 (41)")]
            BAND_41 = 41,
            [System.ComponentModel.Description("n48 (48)")]
            BAND_48 = 48,
            [System.ComponentModel.Description("n50 (50)")]
            BAND_50 = 50,
            [System.ComponentModel.Description("n51 (51)")]
            BAND_51 = 51,
            [System.ComponentModel.Description("n53 (53)")]
            BAND_53 = 53,
            [System.ComponentModel.Description("n66 (66)")]
            BAND_66 = 66,
            [System.ComponentModel.Description("n70 (70)")]
            BAND_70 = 70,
            [System.ComponentModel.Description("n71 (71)")]
            BAND_71 = 71,
            [System.ComponentModel.Description("n74 (74)")]
            BAND_74 = 74,
            [System.ComponentModel.Description("n75 (75)")]
            BAND_75 = 75,
            [System.ComponentModel.Description("n76 (76)")]
            BAND_76 = 76,
            [System.ComponentModel.Description("n77 (77)")]
            BAND_77 = 77,
            [System.ComponentModel.Description("n78 (78)")]
            BAND_78 = 78,
            [System.ComponentModel.Description("n79 (79)")]
            BAND_79 = 79,
            [System.ComponentModel.Description("n80 (80)")]
            BAND_80 = 80,
            [System.ComponentModel.Description("n81 (81)")]
            BAND_81 = 81,
            [System.ComponentModel.Description("n82 (82)")]
            BAND_82 = 82,
            [System.ComponentModel.Description("n83 (83)")]
            BAND_83 = 83,
            [System.ComponentModel.Description("n84 (84)")]
            BAND_84 = 84,
            [System.ComponentModel.Description("n91 (91)")]
            BAND_91 = 91,
            [System.ComponentModel.Description("n92 (92)")]
            BAND_92 = 92,
            [System.ComponentModel.Description("n93 (93)")]
            BAND_93 = 93,
            [System.ComponentModel.Description("n94 (94)")]
            BAND_94 = 94,
            [System.ComponentModel.Description("n95 (95)")]
            BAND_95 = 95,
        }

        /// <summary>
        /// The second member takes 1 implicitly from the 0 before it; CalibrationStateType uses the
        /// same two values.
        /// </summary>
        public enum ASDIVConfigType
        {
            [System.ComponentModel.Description("0")]
            FTM_ANT_SWITCH_STATE_CONFIG_0 = 0,
            [System.ComponentModel.Description("1")]
            FTM_ANT_SWITCH_STATE_CONFIG_1
        }

        /// <summary>
        /// Values are the band numbers 257, 258, 260 and 261; 259 is absent.
        /// </summary>
        public enum MMWBands
        {
            [System.ComponentModel.Description("n257")]
            BAND_N257 = 257,
            [System.ComponentModel.Description("n258")]
            BAND_N258 = 258,
            [System.ComponentModel.Description("n260")]
            BAND_N260 = 260,
            [System.ComponentModel.Description("n261")]
            BAND_N261 = 261,
        }

        /// <summary>
        /// 0 is receive only and 1 receive plus transmit.
        /// </summary>
        public enum MSIMScenario
        {
            [System.ComponentModel.Description("Rx Only")]
            RxOnly = 0,
            [System.ComponentModel.Description("Rx + Tx")]
            RxTx = 1,
        }

        /// <summary>
        /// Codes 0 to 3, with 0 reserved.
        /// </summary>
        public enum MultiSimConfigPropertyType
        {
            Reserved = 0,
            Subscriber = 1,
            Technology = 2,
            Scenario = 3,
        }

        /// <summary>
        /// Three subscriptions, 0 to 2. They include every value of SubscriptionID with the same
        /// meaning.
        /// </summary>
        public enum SubscriptionIndex
        {
            [System.ComponentModel.Description("0")]
            Sub0 = 0,
            [System.ComponentModel.Description("1")]
            Sub1 = 1,
            [System.ComponentModel.Description("2")]
            Sub2 = 2,
        }

        #endregion
        #region TD-SCDMA
        /// <summary>
        /// Values 0 and 1 are two variants of the 12.2 rate, and 2 to 4 are the 64, 144 and 384
        /// rates.
        /// </summary>
        public enum FtmTdscdmaBerRmcType : int
        {
            [System.ComponentModel.Description("RMC12p2 SC")]
            FTM_TDSCDMA_BER_RMC_TYPE_12_2_SC = 0,
            [System.ComponentModel.Description("RMC12p2 MC")]
            FTM_TDSCDMA_BER_RMC_TYPE_12_2_MC = 1,
            [System.ComponentModel.Description("RMC64")]
            FTM_TDSCDMA_BER_RMC_TYPE_64 = 2,
            [System.ComponentModel.Description("RMC144")]
            FTM_TDSCDMA_BER_RMC_TYPE_144 = 3,
            [System.ComponentModel.Description("RMC384")]
            FTM_TDSCDMA_BER_RMC_TYPE_384 = 4,
        }

        /// <summary>
        /// The value equals the dB step, 0 to 3.
        /// </summary>
        public enum FtmTdscdmaBerPcaStepSize : int
        {
            [System.ComponentModel.Description("0dB")]
            FTM_TDSCDMA_BER_PCA_Size_0dB = 0x00,
            [System.ComponentModel.Description("1dB")]
            FTM_TDSCDMA_BER_PCA_Size_1dB = 0x01,
            [System.ComponentModel.Description("2dB")]
            FTM_TDSCDMA_BER_PCA_Size_2dB = 0x02,
            [System.ComponentModel.Description("3dB")]
            FTM_TDSCDMA_BER_PCA_Size_3dB = 0x03
        }

        public enum BerEventTDSCDMA : int
        {
            START_TDSCDMA = 0,
            STOP_TDSCDMA = 1,
            IDLE_MODE = 2,
            ACQ = 3,
            CPHY_SETUP = 4,
            PHYCHAN_ESTABLISHED = 5,
        }

        /// <summary>
        /// Values are the band numbers 34, 39 and 40. They are not the RFMode codes 90 to 92 for
        /// the same bands.
        /// </summary>
        public enum TDSCDMABands
        {
            B34 = 34,
            B39 = 39,
            B40 = 40
        }
        #endregion
        #region GSM
        /// <summary>
        /// 2 means both chains, not a third chain; 0 and 1 select one chain each.
        /// </summary>
        public enum GSMNSChain : Int32
        {
            [System.ComponentModel.Description("Rx0 only (only Prx)")]
            Rx0 = 0,
            [System.ComponentModel.Description("Rx1 only (only Drx)")]
            Rx1 = 1,
            [System.ComponentModel.Description("Rx0 and Rx1 (both Prx and Drx)")]
            Rx0_AND_Rx1 = 2
        };

        /// <summary>
        /// Dense positions 0 to 3 for the four GSM bands, in the order GSMBands sorts its frequency
        /// values.
        /// </summary>
        public enum GSMBandsRfPathInfo
        {
            B850 = 0,
            B900 = 1,
            B1800 = 2,
            B1900 = 3
        }

        /// <summary>
        /// Values are the frequencies named by the members, not positions, so 0 is not a member.
        /// </summary>
        public enum GSMBands
        {
            B850 = 850,
            B900 = 900,
            B1800 = 1800,
            B1900 = 1900
        }

        /// <summary>
        /// Seven event codes, 0 to 6, numbered in declaration order.
        /// </summary>
        public enum BerEventGsm : int
        {
            START_GSM_MODE = 0,
            SELECT_SPECIFIC_BCCH_CNF = 1,
            START_IDLE_MODE = 2,
            CHANNEL_ASSIGN = 3,
            CHANNEL_RELEASE = 4,
            STOP_GSM_MODE = 5,
            SACCH = 6,
        }

        /// <summary>
        /// The member is named PSK, and the Description carries the full 8PSK label.
        /// </summary>
        public enum GSMModulationType
        {
            [System.ComponentModel.Description("GMSK")]
            GMSK = 0,
            [System.ComponentModel.Description("8PSK")]
            PSK = 1
        }

        /// <summary>
        /// The value is one less than the MCS number: MCS_1 is 0 and MCS_9 is 8.
        /// </summary>
        public enum GsmTxWaveform
        {
            MCS_1 = 0,
            MCS_2 = 1,
            MCS_3 = 2,
            MCS_4 = 3,
            MCS_5 = 4,
            MCS_6 = 5,
            MCS_7 = 6,
            MCS_8 = 7, // Both 8PSK and GMSK
            MCS_9 = 8
        }

        /// <summary>
        /// The value is the burst count, 0 or 1.
        /// </summary>
        public enum NumRxBursts
        {
            [System.ComponentModel.Description("No Rx Burst")]
            NoBursts = 0,
            [System.ComponentModel.Description("1 Rx Burst")]
            SingleBurst = 1
        }
        #endregion
        #region LTE

        /// <summary>
        /// Values are band numbers, except B38_K at 98 and RESERVED_BAND at 511.
        /// </summary>
        public enum LTEBands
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
            B38_K = 98,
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
            B125 = 125,
            B126 = 126,
            B127 = 127,
            B250 = 250,
            B252 = 252,
            B253 = 253,
            B254 = 254,
            B255 = 255,
            RESERVED_BAND = 511
        };

        /// <summary>
        /// Through B85 the value is the band number minus one: B1 is 0, B74 is 73, B85 is 84. From
        /// B250 the offset changes: B250 keeps 250, while B252 to B255 are 251 to 254.
        /// </summary>
        public enum LTEBandsNS : int
        {
            B1 = 0,
            B2 = 1,
            B3 = 2,
            B4 = 3,
            B5 = 4,
            B6 = 5,
            B7 = 6,
            B8 = 7,
            B9 = 8,
            B11 = 10,
            B12 = 11,
            B13 = 12,
            B14 = 13,
            B17 = 16,
            B18 = 17,
            B19 = 18,
            B20 = 19,
            B21 = 20,
            B22 = 21,
            B23 = 22,
            B24 = 23,
            B25 = 24,
            B26 = 25,
            B27 = 26,
            B28 = 27,
            B29 = 28,
            B30 = 29,
            B31 = 30,
            B32 = 31,
            B33 = 32,
            B34 = 33,
            B38 = 37,
            B39 = 38,
            B40 = 39,
            B41 = 40,
            B42 = 41,
            B43 = 42,
            B44 = 43,
            B45 = 44,
            B46 = 45,
            B47 = 46,
            B48 = 47,
            B66 = 65,
            B67 = 66,
            B68 = 67,
            B71 = 70,
            B72 = 71,
            B73 = 72,
            B74 = 73,
            B85 = 84,
            B250 = 250,
            B252 = 251,
            B253 = 252,
            B254 = 253,
            B255 = 254,
        }

        /// <summary>
        /// Codes are neither band numbers nor in order. They are declared out of numeric order (B4
        /// is 42, after B3 at 44), B43 is 88 and B68 is 121, so bands must be mapped by member and
        /// not by arithmetic.
        /// </summary>
        public enum LTENBBand
        {
            BC1 = 34,
            BC7 = 35,
            BC13 = 36,
            BC17 = 37,
            BC38=38,
            BC40 = 39,
            B2 = 43,
            B3 = 44,
            B4 = 42,
            B5 = 45,
            B6 = 46,
            B8 = 47,
            B9 = 48,
            B10=49,
            B12=50,
            B14 = 51,
            B15 = 52,
            B16 = 53,
            B18=54,
            B19=55,
            B20=56,
            B21 = 57,
            B22=58,
            B23 = 59,
            B24 = 60,
            B25=61,
            B26 = 62,
            B27 = 63,
            B28=64,
            B29 = 65,
            B30 = 66,
            B31 = 67,
            B32 = 68,
            B33 = 69,
            B34 = 70,
            B35 = 71,
            B36 = 72,
            B37 = 73,
            B39 = 74,
            B41 = 76,
            B42 = 77,
            B45 = 79,
            B43 = 88,
            B46 = 89,
            B250 = 94,
            B47 = 95,
            B48 = 96,
            B67 = 99,
            B68 = 121,
            B252 = 80,
            B255 = 82,
            B66 = 83,
            B71 = 97,
            B38_K = 98,
            B49 = 122,
            B72 = 123,
            B73 = 124,
            B85 = 125,
            B86 = 156
        };

        /// <summary>
        /// Value n is labelled R 2^n: value 0 is R1, value 10 is R1024, value 11 is R2048.
        /// </summary>
        public enum LTENBNumRep
        {
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R1")]
            R1 = 0,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R2")]
            R2 = 1,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R4")]
            R4 = 2,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R8")]
            R8 = 3,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R16")]
            R16 = 4,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R32")]
            R32 = 5,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R64")]
            R64 = 6,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R128")]
            R128 = 7,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R256")]
            R256 = 8,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R512")]
            R512 = 9,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R1024")]
            R1024 = 10,
            [System.ComponentModel.Description("NPDCCH_NUM_REP_R2048")]
            R2048 = 11
        };

        /// <summary>
        /// Member _k holds k − 10, so the names run 0 to 19 while the values run from −10 to 9.
        /// Enum.GetValues sorts by unsigned magnitude, so it lists 0 to 9 before −10 to −1.
        /// </summary>
        public enum LTENBFreqOffset
        {
            [System.ComponentModel.Description("-10")]
            _0 = -10,
            [System.ComponentModel.Description("-9")]
            _1=-9,
            [System.ComponentModel.Description("-8")]
            _2=-8,
            [System.ComponentModel.Description("-7")]
            _3=-7,
            [System.ComponentModel.Description("-6")]
            _4=-6,
            [System.ComponentModel.Description("-5")]
            _5=-5,
            [System.ComponentModel.Description("-4")]
            _6 = -4,
            [System.ComponentModel.Description("-3")]
            _7=-3,
            [System.ComponentModel.Description("-2")]
            _8=-2,
            [System.ComponentModel.Description("-1")]
            _9=-1,
            [System.ComponentModel.Description("0")]
            _10 = 0,
            [System.ComponentModel.Description("1")]
            _11=1,
            [System.ComponentModel.Description("2")]
            _12=2,
            [System.ComponentModel.Description("3")]
            _13=3,
            [System.ComponentModel.Description("4")]
            _14=4,
            [System.ComponentModel.Description("5")]
            _15=5,
            [System.ComponentModel.Description("6")]
            _16 = 6,
            [System.ComponentModel.Description("7")]
            _17=7,
            [System.ComponentModel.Description("8")]
            _18=8,
            [System.ComponentModel.Description("9")]
            _19=9
        };

        /// <summary>
        /// 0 disables and 1 enables; the default is disabled.
        /// </summary>
        public enum LTENBEnableRx
        {
            [System.ComponentModel.Description("Disable")]
            _0 = 0,
            [System.ComponentModel.Description("Enable")]
            _1 = 1
        }

        public enum LTENBMode
        {
            [System.ComponentModel.Description("0")]
            _0= 0,
            [System.ComponentModel.Description("1")]
            _1= 1
        }

        /// <summary>
        /// 0 and 1 are the two single-tone spacings; 2 to 4 are the multi-tone counts 3, 6 and 12.
        /// </summary>
        public enum LTENBToneBandwidth
        {
            [System.ComponentModel.Description("SINGLE_TONE_3_75_KHZ")]
            _0 = 0,
            [System.ComponentModel.Description("SINGLE_TONE_15_KHZ")]
            _1=1,
            [System.ComponentModel.Description("MULTI_TONE_3")]
            _2=2,
            [System.ComponentModel.Description("MULTI_TONE_6")]
            _3=3,
            [System.ComponentModel.Description("MULTI_TONE_12")]
            _4=4
        };

        public enum LTENBModulationType
        {
            [System.ComponentModel.Description("BPSK")]
            BPSK = 0,
            [System.ComponentModel.Description("QPSK")]
            QPSK = 1
        }

        /// <summary>
        /// Index 0 to 7. The labelled factor runs 1.5, 2, 4, 8, 16, 32, 48, 64, so it does not
        /// double at every step.
        /// </summary>
        public enum LTENBStartSFUSS
        {
            [System.ComponentModel.Description("NPDCCH_START_SF_USS_V1DOT5")]
            V1 = 0,
            [System.ComponentModel.Description("NPDCCH_START_SF_USS_V2")]
            V2 = 1,
            [System.ComponentModel.Description("NPDCCH_START_SF_USS_V4")]
            V4 = 2,
            [System.ComponentModel.Description("NPDCCH_START_SF_USS_V8")]
            V8 = 3,
            [System.ComponentModel.Description("NPDCCH_START_SF_USS_V16")]
            V16 = 4,
            [System.ComponentModel.Description("NPDCCH_START_SF_USS_V32")]
            V32 = 5,
            [System.ComponentModel.Description("NPDCCH_START_SF_USS_V48")]
            V48 = 6,
            [System.ComponentModel.Description("NPDCCH_START_SF_USS_V64")]
            V64 = 7
        };


        /// <summary>
        /// Six waveform codes, 0 to 5. CV2XTxWaveform also uses 0 for CW but gives 1 and 2 to other
        /// channels.
        /// </summary>
        public enum LteTxWaveform
        {
            CW = 0,
            PUSCH = 1,
            PUCCH = 2,
            PRACH = 3,
            SRS = 4,
            UpPTS = 5
        }

        /// <summary>
        /// Values 0 to 9 are dense, then the edge-channel combination jumps to 128. 128 fits in an
        /// unsigned byte but not in a signed one.
        /// </summary>
        public enum LTEBandwidth
        {
            [System.ComponentModel.Description("1.4 MHz")]
            Mhz_1_4 = 0,
            [System.ComponentModel.Description("3 MHz")]
            Mhz_3 = 1,
            [System.ComponentModel.Description("5 MHz")]
            Mhz_5 = 2,
            [System.ComponentModel.Description("10 MHz")]
            Mhz_10 = 3,
            [System.ComponentModel.Description("15 MHz")]
            Mhz_15 = 4,
            [System.ComponentModel.Description("20 MHz")]
            Mhz_20 = 5,
            [System.ComponentModel.Description("40 MHz")]
            Mhz_40 = 6,
            [System.ComponentModel.Description("20MHz_plus_20MHz MHz")]
            MHz20_plus_20MHz = 7,
            [System.ComponentModel.Description("BW_15MHz_plus_20MHz")]
            MHz15_plus_20MHz = 8,
            [System.ComponentModel.Description("60 MHz")]
            Mhz_60 = 9,
            [System.ComponentModel.Description("20MHz_plus_20MHz_EDGE_CHAN")]
            Mhz20_plus_20MHz_EDGE_CHAN = 128
        };

        /// <summary>
        /// The value is the carrier count, 1 to 10, so 0 is not a member.
        /// </summary>
        public enum LTEDLCarriers
        {
            [System.ComponentModel.Description("1")]
            _1 = 1,
            [System.ComponentModel.Description("2")]
            _2 = 2,
            [System.ComponentModel.Description("3")]
            _3 = 3,
            [System.ComponentModel.Description("4")]
            _4 = 4,
            [System.ComponentModel.Description("5")]
            _5 = 5,
            [System.ComponentModel.Description("6")]
            _6 = 6,
            [System.ComponentModel.Description("7")]
            _7 = 7,
            [System.ComponentModel.Description("8")]
            _8 = 8,
            [System.ComponentModel.Description("9")]
            _9 = 9,
            [System.ComponentModel.Description("10")]
            _10 = 10
        }

        /// <summary>
        /// Carrier indexes 0 to 10, eleven members, while LTEDLCarriers counts 1 to 10 in ten
        /// members.
        /// </summary>
        public enum LTECarriers
        {
            [System.ComponentModel.Description("Carrier 0")]
            Carrier0 = 0,
            [System.ComponentModel.Description("Carrier 1")]
            Carrier1 = 1,
            [System.ComponentModel.Description("Carrier 2")]
            Carrier2 = 2,
            [System.ComponentModel.Description("Carrier 3")]
            Carrier3 = 3,
            [System.ComponentModel.Description("Carrier 4")]
            Carrier4 = 4,
            [System.ComponentModel.Description("Carrier 5")]
            Carrier5 = 5,
            [System.ComponentModel.Description("Carrier 6")]
            Carrier6 = 6,
            [System.ComponentModel.Description("Carrier 7")]
            Carrier7 = 7,
            [System.ComponentModel.Description("Carrier 8")]
            Carrier8 = 8,
            [System.ComponentModel.Description("Carrier 9")]
            Carrier9 = 9,
            [System.ComponentModel.Description("Carrier 10")]
            Carrier10 = 10
        };

        /// <summary>
        /// Seven configurations at 0 to 6, then two frame choices at 7 and 8.
        /// </summary>
        public enum LTENSSubFrameAssign
        {
            CFG_0 = 0,
            CFG_1 = 1,
            CFG_2 = 2,
            CFG_3 = 3,
            CFG_4 = 4,
            CFG_5 = 5,
            CFG_6 = 6,
            UNKNOWN_10MS_FRAME = 7,
            KNOWN_10MS_FRAME = 8
        }

        /// <summary>
        /// The value equals the Description digit, 0 to 8.
        /// </summary>
        public enum LTENSSubFramePattern
        {
            [System.ComponentModel.Description("0")]
            PATTERN_0 = 0,
            [System.ComponentModel.Description("1")]
            PATTERN_1 = 1,
            [System.ComponentModel.Description("2")]
            PATTERN_2 = 2,
            [System.ComponentModel.Description("3")]
            PATTERN_3 = 3,
            [System.ComponentModel.Description("4")]
            PATTERN_4 = 4,
            [System.ComponentModel.Description("5")]
            PATTERN_5 = 5,
            [System.ComponentModel.Description("6")]
            PATTERN_6 = 6,
            [System.ComponentModel.Description("7")]
            PATTERN_7 = 7,
            [System.ComponentModel.Description("8")]
            PATTERN_8 = 8
        }

        /// <summary>
        /// Index 0 to 28 paired with a TBS label. QPSK covers TBS 0 to 10 at values 0 to 10, 16QAM
        /// covers TBS 10 to 19 at 11 to 20, and 64QAM covers TBS 19 to 26 at 21 to 28. TBS 10 and
        /// 19 each appear twice, under different modulations.
        /// </summary>
        public enum LTENSModulation
        {
            [System.ComponentModel.Description("QPSK,TBS-0")]
            _0QPSK = 0,
            [System.ComponentModel.Description("QPSK,TBS-1")]
            _1QPSK = 1,
            [System.ComponentModel.Description("QPSK,TBS-2")]
            _2QPSK = 2,
            [System.ComponentModel.Description("QPSK,TBS-3")]
            _3QPSK = 3,
            [System.ComponentModel.Description("PSK,TBS-4")]
            _4QPSK = 4,
            [System.ComponentModel.Description("QPSK,TBS-5")]
            _5QPSK = 5,
            [System.ComponentModel.Description("QPSK,TBS-6")]
            _6QPSK = 6,
            [System.ComponentModel.Description("QPSK,TBS-7")]
            _7QPSK = 7,
            [System.ComponentModel.Description("QPSK,TBS-8")]
            _8QPSK = 8,
            [System.ComponentModel.Description("QPSK,TBS-9")]
            _9QPSK = 9,
            [System.ComponentModel.Description("QPSK,TBS-10")]
            _10QPSK = 10,
            [System.ComponentModel.Description("_16QAM,TBS-10")]
            _16QAM10 = 11,
            [System.ComponentModel.Description("_16QAM,TBS-11")]
            _16QAM11 = 12,
            [System.ComponentModel.Description("_16QAM,TBS-12")]
            _16QAM12 = 13,
            [System.ComponentModel.Description("_16QAM,TBS-13")]
            _16QAM13 = 14,
            [System.ComponentModel.Description("_16QAM,TBS-14")]
            _16QAM14 = 15,
            [System.ComponentModel.Description("_16QAM,TBS-15")]
            _16QAM15 = 16,
            [System.ComponentModel.Description("_16QAM,TBS-16")]
            _16QAM16 = 17,
            [System.ComponentModel.Description("_16QAM,TBS-17")]
            _16QAM17 = 18,
            [System.ComponentModel.Description("_16QAM,TBS-18")]
            _16QAM18 = 19,
            [System.ComponentModel.Description("_16QAM,TBS-19")]
            _16QAM19 = 20,
            [System.ComponentModel.Description("_64QAM,TBS-19")]
            _64QAM19 = 21,
            [System.ComponentModel.Description("_64QAM,TBS-20")]
            _64QAM20 = 22,
            [System.ComponentModel.Description("_64QAM,TBS-21")]
            _64QAM21 = 23,
            [System.ComponentModel.Description("_64QAM,TBS-22")]
            _64QAM22 = 24,
            [System.ComponentModel.Description("_64QAM,TBS-23")]
            _64QAM23 = 25,
            [System.ComponentModel.Description("_64QAM,TBS-24")]
            _64QAM24 = 26,
            [System.ComponentModel.Description("_64QAM,TBS-25")]
            _64QAM25 = 27,
            [System.ComponentModel.Description("_64QAM,TBS-26")]
            _64QAM26 = 28
        }

        /// <summary>
        /// 0 is the primary carrier, and 1 to 4 are the secondary carriers, each SCC number equal
        /// to its value.
        /// </summary>
        public enum LTENSCarrier
        {
            [System.ComponentModel.Description("PCC")]
            _0 = 0,
            [System.ComponentModel.Description("SCC1")]
            _1=1,
            [System.ComponentModel.Description("SCC2")]
            _2=2,
            [System.ComponentModel.Description("SCC3")]
            _3=3,
            [System.ComponentModel.Description("SCC4")]
            _4=4
        };

        /// <summary>
        /// Ten devices, 0 to 9, each value equal to its Description digit.
        /// </summary>
        public enum LTENSDevice
        {
            [System.ComponentModel.Description("0")]
            _0 = 0,
            [System.ComponentModel.Description("1")]
            _1 = 1,
            [System.ComponentModel.Description("2")]
            _2 = 2,
            [System.ComponentModel.Description("3")]
            _3 = 3,
            [System.ComponentModel.Description("4")]
            _4 = 4,
            [System.ComponentModel.Description("5")]
            _5 = 5,
            [System.ComponentModel.Description("6")]
            _6 = 6,
            [System.ComponentModel.Description("7")]
            _7 = 7,
            [System.ComponentModel.Description("8")]
            _8 = 8,
            [System.ComponentModel.Description("9")]
            _9 = 9
        };

        public enum LTENSTxChain
        {
            [System.ComponentModel.Description("0")]
            _0= 0,
            [System.ComponentModel.Description("1")]
            _1=1
        };

        public enum LTENSDLLevelChain
        {
            [System.ComponentModel.Description("0")]
            _0 = 0,
            [System.ComponentModel.Description("1")]
            _1 = 1,
            [System.ComponentModel.Description("2")]
            _2 = 2,
            [System.ComponentModel.Description("3")]
            _3 = 3,
            [System.ComponentModel.Description("4")]
            _4 = 4,
            [System.ComponentModel.Description("5")]
            _5 = 5

        }

        /// <summary>
        /// Only 2 and 4 are members, and the value is the number itself, so 0, 1 and 3 are
        /// undefined.
        /// </summary>
        public enum LTENSHandOverENH
        {
            [System.ComponentModel.Description("2")]
            _2 = 2,
            [System.ComponentModel.Description("4")]
            _4 = 4
        };

        /// <summary>
        /// Four chains, 0 to 3, two fewer than LTENSDLLevelChain.
        /// </summary>
        public enum LTENSDLLevelENHChain
        {
            [System.ComponentModel.Description("0")]
            _0 = 0,
            [System.ComponentModel.Description("1")]
            _1 = 1,
            [System.ComponentModel.Description("2")]
            _2 = 2,
            [System.ComponentModel.Description("3")]
            _3 = 3
        };

        /// <summary>
        /// Five carriers, 0 to 4, the same range as LTENSCarrier.
        /// </summary>
        public enum LTENSDLLevelENHCarrier
        {
            [System.ComponentModel.Description("0")]
            _0 = 0,
            [System.ComponentModel.Description("1")]
            _1 = 1,
            [System.ComponentModel.Description("2")]
            _2 = 2,
            [System.ComponentModel.Description("3")]
            _3 = 3,
            [System.ComponentModel.Description("4")]
            _4 = 4
        }

        /// <summary>
        /// 0, full duplex, is the default; 1 is half duplex.
        /// </summary>
        public enum LTENSHdFdd
        {
            [System.ComponentModel.Description("Full Duplex")]
            _0 = 0,
            [System.ComponentModel.Description("Half Duplex")]
            _1 = 1
        }

        /// <summary>
        /// Implicit values: V1 is 0 and V2 is 1, one less than the digit in each name.
        /// </summary>
        public enum LTENSMultiScellVersion
        {
            V1,
            V2
        }

        #endregion
        #region MTPL
        /// <summary>
        /// Power is 0 and the rest follow implicitly, up to OrfsSwitch at 13. These positions don't
        /// line up with TxMeasurePropertyTypes: VswrRatio is 3 here and 19 there.
        /// </summary>
        public enum TxMeasureResponseFieldsWithUnit : int
        {
            Power = 0,
            TotalPower,  
            Aclr,
            VswrRatio,       
            VswrReturnLoss,  
            VswrS11Mag,      
            VswrS11Phase,    
            VswrFwdPwr,      
            VswrRevPwr,      
            SpectrumFlatness,
            PhaseError,      
            PhaseErrorPeak,      
            OrfsModulation,
            OrfsSwitch,
        };
        #endregion

        /// <summary>
        /// Implicit values 0 to 13. CtoN is 2 here, while the C/N fields of RxMeasurePropertyTypes
        /// sit at 30 to 32, so the two numberings don't line up.
        /// </summary>
        public enum RxMeasureResponseFieldsWithUnit : int
        {
            RxAGC = 0,
            EstimatedSensitivity,
            CtoN,
            NoToneEstimatedSensitivity,
            SpurLevel,
            RxAGCMin,
            RxAGCMax,
            RxAGCStddev,
            SensitivityMin,
            SensitivityMax,
            SensitivityStddev,
            NotoneSensitivityMin,
            NotoneSensitivityMax,
            NotoneSensitivityStddev
        };

        /// <summary>
        /// Up is 1 and Down is 0 despite the declaration order, so default(TpcUpDown) is Down.
        /// </summary>
        public enum TpcUpDown
        {
            Up = 1,
            Down = 0
        }

        /// <summary>
        /// 0 ignores the pattern and is the default.
        /// </summary>
        public enum TpcOverride
        {
            [System.ComponentModel.Description("Ignore TPC Pattern")]
            Ignore = 0,
            [System.ComponentModel.Description("Override TPC Pattern")]
            Override = 1
        }

        /// <summary>
        /// 0, burst, is the default; 1 is continuous.
        /// </summary>
        public enum ContinuousMode
        {
            Burst = 0,
            Continuous = 1
        }

        /// <summary>
        /// SplitA is 0 and also covers the no-split case; B and C follow implicitly at 1 and 2.
        /// </summary>
        public enum SubBand
        {
            [System.ComponentModel.Description("0-No Split/Split A")]
            SplitA = 0,
            [System.ComponentModel.Description("1-Split B")]
            SplitB,
            [System.ComponentModel.Description("2-Split C")]
            SplitC
        }

        /// <summary>
        /// group0 to group9 take 0 to 9 by implicit increment.
        /// </summary>
        public enum SelectedGroup
        {
            group0 = 0,
            group1,
            group2,
            group3,
            group4,
            group5,
            group6,
            group7,
            group8,
            group9,
        }

        /// <summary>
        /// Single chains sit at 0, 1, 4 and 5 and combinations at 2 and 3, so the value order
        /// doesn't follow chain order.
        /// </summary>
        public enum TestCallMode
        {
            [System.ComponentModel.Description("Primary Chain")]
            PrimaryChain = 0,
            [System.ComponentModel.Description("Secondary Chain")]
            SecondaryChain = 1,
            [System.ComponentModel.Description("Pri & Sec Chain")]
            PriAndSecChain = 2,
            [System.ComponentModel.Description("Primary,Secondary & Horx")]
            PrimarySecondaryAndHorx = 3,
            [System.ComponentModel.Description("RX2 Chain")]
            Rx2Chain = 4,
            [System.ComponentModel.Description("RX3 Chain")]
            Rx3Chain = 5
        };

        /// <summary>
        /// Codes 0 to 13, then 15 and 20; 14 and 16 to 19 are unnamed.
        /// </summary>
        public enum TxControlPropertyTypes
        {
            Reserved = 0,
            TxCarrier = 1,
            RfmDevice = 2,
            TxAction = 3,
            TxPower = 4,
            LteStartRb = 5,
            Reserved1 = 6,
            LteNumberRb = 7,
            TxWaveform = 8,
            LteNetSigValue = 9,
            GsmTxNumSlotNum = 10,
            TxModulation = 11,
            LteOnDuration = 12,
            LteBurstPattern = 13,
            OverrideUEPowerClass = 15,
            SubTechnology = 20,
        };


        /// <summary>
        /// The Tx control property codes under the names TxControlIn tags its fields with.
        /// </summary>
        public enum PropertyType : ulong
        {
            /// <summary>
            /// Each member takes the code of the TxControlPropertyTypes member it references, so
            /// changing a code there changes it here too. TxControlPropertyTypes codes 12 and 13
            /// have no member here, and RESERVED2 fixes 14 with a literal.
            /// </summary>
            RESERVED = TxControlPropertyTypes.Reserved,
            TX_CARRIER = TxControlPropertyTypes.TxCarrier,
            RFM_DEVICE = TxControlPropertyTypes.RfmDevice,
            TX_ACTION = TxControlPropertyTypes.TxAction,
            LTE_TX_PWR = TxControlPropertyTypes.TxPower,
            LTE_START_RB = TxControlPropertyTypes.LteStartRb,
            RESERVED1 = TxControlPropertyTypes.Reserved1,
            LTE_NUM_RBS = TxControlPropertyTypes.LteNumberRb,
            TX_WAVEFORM = TxControlPropertyTypes.TxWaveform,
            LTE_NET_SIG_VALUE = TxControlPropertyTypes.LteNetSigValue,
            GSM_TX_SLOT_NUM = TxControlPropertyTypes.GsmTxNumSlotNum,
            LTE_MODULATION = TxControlPropertyTypes.TxModulation,
            RESERVED2 = 14,
            OVERRIDE_UE_POWER_CLASS = TxControlPropertyTypes.OverrideUEPowerClass,
            VALUE20 = TxControlPropertyTypes.SubTechnology,
        }

        /// <summary>
        /// Numbering has gaps at 100 and 101, 105 to 107, and 128 to 177. Codes run in sequence
        /// from 0 to 99 apart from those.
        /// </summary>
        public enum TxMeasurePropertyTypes
        {
            Reserved = 0,
            NumberOfAverages = 1,
            TxCarrier = 2,
            TxDevice = 3,
            ActionMeasurePower = 4,
            ActionMeasureEVM = 5,
            ActionMeasureACLR = 6,
            ActionMeasureVSWR = 7,
            ActionReportDebugData = 8,
            ActionMeasurePhaseError = 9,
            ActionMeasureSpectrumFlatness = 10,
            Power = 11,
            EVM = 12,
            AclrUtra1Pos = 13,
            AclrUtra1Neg = 14,
            AclrUtra2Pos = 15,
            AclrUtra2Neg = 16,
            AclrEUtraPos = 17,
            AclrEUtraNeg = 18,
            VswrRatio = 19,
            VswrReturnLoss = 20,
            VswrS11Mag = 21,
            VswrS11Phase = 22,
            VswrFwdPwr = 23,
            VswrRevPwr = 24,
            SpectrumFlatnessR1Ripple = 25,
            SpectrumFlatnessR2Ripple = 26,
            SpectrumFlatnessR12Ripple = 27,
            SpectrumFlatnessR21Ripple = 28,
            SpectrumFlatnessR1RippleExtreme = 29,
            SpectrumFlatnessR2RippleExtreme = 30,
            SpectrumFlatnessR12RippleExtreme = 31,
            SpectrumFlatnessR21RippleExtreme = 32,
            PhaseError = 33,
            ActionMeasureTxTotal = 34,
            TotalPower = 35,
            /// <summary>
            /// Codes 36 to 39 and the long run after them carry their own trailing notes; 40 to 43
            /// in between have none.
            /// </summary>
            DebugData = 36, // C#: These values are unsupported in module. leaving for compatability.
            ActionMeasureORFSModulation = 37, // C#: These values are unsupported in module. leaving for compatability.
            ActionMeasureORFSSwitching = 38, // C#: These values are unsupported in module. leaving for compatability.
            ActionMeasurePVT = 39, // C#: These values are unsupported in module. leaving for compatability.
            Reserved1 = 40,
            Reserved2 = 41,
            Technology = 42,
            Subscriber = 43,
            ORFSSwitching400KHzPos = 44, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching400KHzNeg = 45, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching600KHzPos = 46, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching600KHzNeg = 47, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching1200KHzPos = 48, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching1200KHzNeg = 49, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching1800KHzPos = 50, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching1800KHzNeg = 51, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation100KHzPos = 52, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation100KHzNeg = 53, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation200KHzPos = 54, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation200KHzNeg = 55, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation250KHzPos = 56, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation250KHzNeg = 57, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation400KHzPos = 58, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation400KHzNeg = 59, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation600KHzPos = 60, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation600KHzNeg = 61, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1800KHzPos = 62, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1800KHzNeg = 63, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin0 = 64, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin1 = 65, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin2 = 66, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin3 = 67, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin4 = 68, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin5 = 69, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin6 = 70, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin7 = 71, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin8 = 72, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin9 = 73, // C#: These values are unsupported in module. leaving for compatability.
            PVTUpperMargin10 = 74, // C#: These values are unsupported in module. leaving for compatability.
            PVTLowerMargin0 = 75, // C#: These values are unsupported in module. leaving for compatability.
            PVTLowerMargin1 = 76, // C#: These values are unsupported in module. leaving for compatability.
            PVTLowerMargin2 = 77, // C#: These values are unsupported in module. leaving for compatability.
            PVTLowerMargin3 = 78, // C#: These values are unsupported in module. leaving for compatability.
            PVTLowerMargin4 = 79, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching400KHzPosdbm = 80, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching400KHzNegdbm = 81, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching600KHzPosdbm = 82, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching600KHzNegdbm = 83, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching1200KHzPosdbm = 84, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching1200KHzNegdbm = 85, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching1800KHzPosdbm = 86, // C#: These values are unsupported in module. leaving for compatability.
            ORFSSwitching1800KHzNegdbm = 87, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation100KHzPosdbm = 88, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation100KHzNegdbm = 89, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation200KHzPosdbm = 90, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation200KHzNegdbm = 91, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation250KHzPosdbm = 92, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation250KHzNegdbm = 93, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation400KHzPosdbm = 94, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation400KHzNegdbm = 95, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation600KHzPosdbm = 96, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation600KHzNegdbm = 97, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1800KHzPosdbm = 98, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1800KHzNegdbm = 99, // C#: These values are unsupported in module. leaving for compatability.
            PVTPassNum = 102, // C#: These values are unsupported in module. leaving for compatability.
            PVTRequestNum = 103, // C#: These values are unsupported in module. leaving for compatability.
            PhaseErrorPeak = 104, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation800KHZPos = 108, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation800KHZNeg = 109, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1000KHZPos = 110, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1000KHZNeg = 111, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1200KHZPos = 112, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1200KHZNeg = 113, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1400KHZPos = 114, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1400KHZNeg = 115, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1600KHZPos = 116, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1600KHZNeg = 117, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation800KHZPOSdbm = 118, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation800KHZNegdbm = 119, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1000KHZPosdbm = 120, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1000KHZNegdbm = 121, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1200KHZPosdbm = 122, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1200KHZNegdbm = 123, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1400KHZPosdbm = 124, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1400KHZNegdbm = 125, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1600KHZPosdbm = 126, // C#: These values are unsupported in module. leaving for compatability.
            ORFSModulation1600KHZNegdbm = 127, // C#: These values are unsupported in module. leaving for compatability.
            ActionMeasureSEM = 178, // C#: These values are unsupported in module. leaving for compatability.
            SEMPassFailFlag = 179, // C#: These values are unsupported in module. leaving for compatability.
            SEMNumOffset = 180, // C#: These values are unsupported in module. leaving for compatability.
            SEMFreqOffset = 181, // C#: These values are unsupported in module. leaving for compatability.
            SEMWorstCasePower = 182, // C#: These values are unsupported in module. leaving for compatability.
            ActionMeasureOBW = 183, // C#: These values are unsupported in module. leaving for compatability.
            OBW = 184, // C#: These values are unsupported in module. leaving for compatability.
            /// <summary>
            /// Codes 185 to 190 continue directly from OBW at 184.
            /// </summary>
            NumOfCaptures = 185,
            DebugInfo = 186,
            DebugInfo1 = 187,
            DebugInfo2 = 188,
            ErrorCode = 189,
            SubTechnology = 190,
        };

        /// <summary>
        /// Gaps at 23 to 25, 39 and 49 to 52. SamplingFrequency is 16 and the format code 15 here,
        /// the same numbers IqCapturePropertyTypes uses for its matching fields.
        /// </summary>
        public enum RxMeasurePropertyTypes
        {
            Reserved = 0,
            RxCarrier = 1,
            RfmDevice = 2,
            ExpectedRxAgc = 3,
            ActionMeasureRxAgc = 4,
            ActionMeasureLnaGainState = 5, // Unsupported
            SignalPath = 6,
            Reserved1 = 7,
            RxSlot = 8, // Unsupported
            NumBursts = 9,
            ActionMeasureEstimatedSensitivity = 10,
            ActionMeasureCtoN = 11,
            ActionMeasurePeakFrequency = 12,
            ActionFetchRawIqSamples = 13, // Unsupported
            NumberOfIqSamples = 14,
            IqDataFormat = 15,
            SamplingFrequency = 16,
            OverrideLNAGainState = 17, // Unsupported
            ReceiverGainControlType = 18,
            ActionMeasureNoToneEstimatedSensitivity = 19,
            NoToneSensitivitySpurNum = 20,
            NoToneSensitivitySpurFreqOffset = 21,
            NoToneSensitivitySpurLevel = 22,
            NumAverages = 26,
            RXAGCMin = 27, // Unsupported
            RXAGCMax = 28, // Unsupported
            RXAGCStdDev = 29, // Unsupported
            CTONMin = 30,
            CTONMax = 31,
            CTONStdDev = 32,
            SensitivityMin = 33,
            SensitivityMax = 34,
            SensitivityStddev = 35,
            NoToneSensitivityMin = 36,
            NoToneSensitivityMax = 37,
            NoToneSensitivityStdDev = 38,
            ActionMeasureRXFrequencyError = 40,
            InputCWToneFreq = 41,
            RXFrequencyError = 42,
            ActionApplyFrequencyCorrectionToTXPLL = 43,
            NumOfCaptures = 44,
            DebugInfo = 45,
            DebugInfo1 = 46,
            DebugInfo2 = 47,
            SubTechnology = 48,
            NumOfCWTones = 53,
            ActionMeasureMultiTonesEstimatedSensitivity = 54,
            ActionMeasureMultiTonesPeakFrequency = 55,
            ActionMeasureMultiTonesCtoN = 56,
        };

        /// <summary>
        /// Starts at 1; the digit before each label equals the value.
        /// </summary>
        public enum RxMeasureReceiverGainControlType
        {
            [System.ComponentModel.Description("1 - Closed Loop")]
            ClosedLoop = 1,
            [System.ComponentModel.Description("2 - Open Loop LNA GS")]
            OpenLoopGs = 2,
            [System.ComponentModel.Description("3 - Open Loop LNA GS Override")]
            OpenLoopGsOverride = 3
        };

        /// <summary>
        /// Dense codes 0 to 22, seven of them reserved.
        /// </summary>
        public enum QueryTxInfoPropertyTypes
        {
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
        }
        
        /// <summary>
        /// Dense codes 0 to 19, five of them reserved.
        /// </summary>
        public enum IqCapturePropertyTypes
        {
            Reserved = 0,
            SubscriptionIndex = 1,
            Technology = 2,
            TxCarrier = 3,
            RxCarrier = 4,
            RfmDevice = 5,
            Reserved1 = 6,
            ActionGetConfig = 7,
            ActionAcquire = 8,
            ActionFetch = 9,
            Reserved2 = 10,
            Reserved3 = 11,
            Reserved4 = 12,
            IqCaptureSourceType = 13,
            SampleSize = 14,
            IqDataFormatType = 15,
            SamplingFrequency = 16,
            MaxDiagSize = 17,
            SampleOffset = 18,
            NumberOfSampleBytes = 19,
        };

        /// <summary>
        /// Values are the sample counts, powers of two from 128 to 512.
        /// </summary>
        public enum IqCaptureSampleSize
        {
            [System.ComponentModel.Description("128")]
            SAMPLES_128 = 128,
            [System.ComponentModel.Description("256")]
            SAMPLES_256 = 256,
            [System.ComponentModel.Description("512")]
            SAMPLES_512 = 512
        };

        /// <summary>
        /// The only member, Rx, is 1, the same code as RxTxIndicator.Rx; 0, the default, is not a
        /// member.
        /// </summary>
        public enum IqCaptureSource
        {
            [System.ComponentModel.Description("1 - Rx")]
            Rx = 1
        };

        /// <summary>
        /// Three pass codes, 0 to 2.
        /// </summary>
        public enum FTM_IQ_CAPTURE_GET_PRXDRX_PASS
        {
            FTM_IQ_CAPTURE_GET_PRXDRX_PASS_0 = 0,
            FTM_IQ_CAPTURE_GET_PRXDRX_PASS_1 = 1,
            FTM_IQ_CAPTURE_GET_PRXDRX_PASS_2 = 2
        }

        /// <summary>
        /// Values 0 and 1, matching the digits that open the Descriptions.
        /// </summary>
        public enum IqCaptureDataFormat
        {
            [System.ComponentModel.Description("0 - 8SC")]
            SC_8 = 0,
            [System.ComponentModel.Description("1 - 16SC")]
            SC_16 = 1
        };

        /// <summary>
        /// The same two values as ASDIVConfigType, 0 and 1.
        /// </summary>
        public enum CalibrationStateType
        { 
            [System.ComponentModel.Description("0")]
            ASDIV_State_Config_0 = 0,
            [System.ComponentModel.Description("1")]
            ASDIV_State_Config_1  = 1
        }
        
        /// <summary>
        /// Three codes, 0 to 2; CW is 0 here as in LteTxWaveform.
        /// </summary>
        public enum CV2XTxWaveform
        {
            CW = 0,
            PSSCH = 1,
            PSCCH = 2
        };
        
        /// <summary>
        /// 0 disables and is the default; 1 enables.
        /// </summary>
        public enum TxAction
        {
            Disable = 0,
            Enable = 1
        };

        /// <summary>
        /// 0 means no and 1 yes.
        /// </summary>
        public enum ConfigureLTENSUlWaveformOverride
        {
            No = 0,
            Yes = 1
        }

        /// <summary>
        /// QPSK is 0 and the QAM orders follow implicitly at 1, 2 and 3; names starting with a
        /// digit get a leading underscore.
        /// </summary>
        public enum TxModulation
        {
            [System.ComponentModel.Description("QPSK")]
            QPSK = 0,
            [System.ComponentModel.Description("16QAM")]
            _16QAM,
            [System.ComponentModel.Description("64QAM")]
            _64QAM,
            [System.ComponentModel.Description("256QAM")]
            _256QAM
        };
    }
}
