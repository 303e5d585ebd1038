/*
 * Defines enumerations for one-byte NCI field codes, each paired with a static Info class of four
 * helpers. The code tables cover listen-mode routing TLV coding, RF discovery IDs, deactivation
 * types and reasons, NFCEE IDs, status codes and RF technologies. A raw number read from a packet
 * goes through ValueTo…, which tests exact codes and ranges in order and collapses each range into
 * one enum member. …ToValue maps a member back to one representative code, …ToString gives a
 * display label, and …ToDescription lists the full code table as text. The enums' own integer
 * values do not equal the wire codes in several cases, so conversions must go through these
 * helpers rather than casts; none of the classes holds any state.
 */
using System.Text;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    //////////////////////////////////////////////////////////////////////////////
    // NciCommon.Group - Begin
    //  - NciCommon.Group.Tlv - Begin
    //////////////////////////////////////////////////////////////////////////////

    #region TlvCodingForListenModeRoutingEnum
    public enum TlvCodingForListenModeRoutingEnum
    {
        /// <summary>
        /// Enum integers run 0..5 in declaration order; the first four match the starting wire code
        /// in their comment, but PROPRIETARY is 4 here while its codes start at 0xA0.
        /// </summary>
        TECHNOLOGY_BASED = 0, /*!< 0x0 */
        PROTOCOL_BASED, /*!< 0x1 */
        AID_BASED, /*!< 0x2 */
        /// <summary>
        /// One member stands for a whole range of codes, so the exact number is lost once a value
        /// is mapped here.
        /// </summary>
        RFU, /*!< 0x3-0x9F */
        PROPRIETARY, /*!< 0xA0-0xFF */
        /// <summary>
        /// Sentinel for inputs above 255; it has no wire code, and the converters below return it
        /// or uint.MaxValue for it.
        /// </summary>
        InvalidTlvCodingForListenModeRoutingValue
    };

    /// <summary>
    /// Static lookup helpers that translate between raw routing TLV coding bytes and
    /// TlvCodingForListenModeRoutingEnum.
    /// </summary>
    public static class TlvCodingForListenModeRoutingInfo
    {
        /// <summary>
        /// Exact codes are tested first, then ranges; for example 0x42 (66) falls in 3..159 and
        /// gives RFU, 0xC8 (200) gives PROPRIETARY, and 0x1FF (511) passes no test and gives the
        /// invalid sentinel.
        /// </summary>
        public static TlvCodingForListenModeRoutingEnum ValueToTlvCodingForListenModeRouting(uint value)
        {
            if (value == 0)
                return TlvCodingForListenModeRoutingEnum.TECHNOLOGY_BASED;
            if (value == 1)
                return TlvCodingForListenModeRoutingEnum.PROTOCOL_BASED;
            if (value == 2)
                return TlvCodingForListenModeRoutingEnum.AID_BASED;
            if ((value >= 3) && (value <= 159))
                return TlvCodingForListenModeRoutingEnum.RFU;
            if ((value >= 160) && (value <= 255))
                return TlvCodingForListenModeRoutingEnum.PROPRIETARY;

            return TlvCodingForListenModeRoutingEnum.InvalidTlvCodingForListenModeRoutingValue;
        }

        /// <summary>
        /// Range members convert to the lowest code of their range, so a round trip is lossy: 200
        /// becomes PROPRIETARY and comes back as 160. Any member without a branch, including the
        /// sentinel, gives uint.MaxValue, which a caller can check before writing a byte.
        /// </summary>
        public static uint TlvCodingForListenModeRoutingToValue(TlvCodingForListenModeRoutingEnum enumItem)
        {
            if (enumItem == TlvCodingForListenModeRoutingEnum.TECHNOLOGY_BASED)
                return 0;
            if (enumItem == TlvCodingForListenModeRoutingEnum.PROTOCOL_BASED)
                return 1;
            if (enumItem == TlvCodingForListenModeRoutingEnum.AID_BASED)
                return 2;
            if (enumItem == TlvCodingForListenModeRoutingEnum.RFU)
                return 3;
            if (enumItem == TlvCodingForListenModeRoutingEnum.PROPRIETARY)
                return 160;

            return uint.MaxValue;
        }

        /// <summary>
        /// Labels repeat the member names; an unmatched member falls through to the invalid label
        /// instead of throwing.
        /// </summary>
        public static string TlvCodingForListenModeRoutingToString(TlvCodingForListenModeRoutingEnum enumItem)
        {
            if (enumItem == TlvCodingForListenModeRoutingEnum.TECHNOLOGY_BASED)
                return "TECHNOLOGY_BASED";
            if (enumItem == TlvCodingForListenModeRoutingEnum.PROTOCOL_BASED)
                return "PROTOCOL_BASED";
            if (enumItem == TlvCodingForListenModeRoutingEnum.AID_BASED)
                return "AID_BASED";
            if (enumItem == TlvCodingForListenModeRoutingEnum.RFU)
                return "RFU";
            if (enumItem == TlvCodingForListenModeRoutingEnum.PROPRIETARY)
                return "PROPRIETARY";

            return "Invalid TlvCodingForListenModeRouting Value";
        }

        /// <summary>
        /// Takes no argument and returns the same fixed table on every call, one line per code or
        /// range.
        /// </summary>
        public static string TlvCodingForListenModeRoutingToDescription()
        {
            // AppendLine adds Environment.NewLine after each entry, so the returned text ends with
            // a line break.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = TECHNOLOGY_BASED");
            sb.AppendLine("0x1 = PROTOCOL_BASED");
            sb.AppendLine("0x2 = AID_BASED");
            sb.AppendLine("0x3-0x9F = RFU");
            sb.AppendLine("0xA0-0xFF = PROPRIETARY");

            return sb.ToString();
        }
    }

    #endregion
    #region RfDiscoveryIdEnum
    /// <summary>
    /// Enum integers are 0, 1 and 2; DYNAMIC is 1, the lowest assignable ID, and the sentinel 2 is
    /// not the wire code 2.
    /// </summary>
    public enum RfDiscoveryIdEnum
    {
        RFU = 0, /*!< 0x0 */
        /// <summary>
        /// Covers 254 possible IDs with one member, so the specific ID assigned must be kept
        /// elsewhere if needed.
        /// </summary>
        DYNAMIC, /*!< 0x1-0xFE */
        InvalidRfDiscoveryIdValue
    };

    /// <summary>
    /// Static helpers between raw RF discovery ID bytes and RfDiscoveryIdEnum.
    /// </summary>
    public static class RfDiscoveryIdInfo
    {
        /// <summary>
        /// Order decides the result: 0 is RFU, 1..254 are caught by the DYNAMIC test, so the second
        /// RFU test only ever admits 255. For example 7 gives DYNAMIC, 255 gives RFU, and 300 gives
        /// the invalid sentinel.
        /// </summary>
        public static RfDiscoveryIdEnum ValueToRfDiscoveryId(uint value)
        {
            if (value == 0)
                return RfDiscoveryIdEnum.RFU;
            if ((value >= 1) && (value <= 254))
                return RfDiscoveryIdEnum.DYNAMIC;
            if ((value >= 2) && (value <= 255))
                return RfDiscoveryIdEnum.RFU;

            return RfDiscoveryIdEnum.InvalidRfDiscoveryIdValue;
        }

        /// <summary>
        /// DYNAMIC converts to 1, so an ID such as 7 cannot be rebuilt from the enum, and RFU
        /// converts to 0 even when it came from 255.
        /// </summary>
        public static uint RfDiscoveryIdToValue(RfDiscoveryIdEnum enumItem)
        {
            if (enumItem == RfDiscoveryIdEnum.RFU)
                return 0;
            if (enumItem == RfDiscoveryIdEnum.DYNAMIC)
                return 1;

            return uint.MaxValue;
        }

        /// <summary>
        /// DYNAMIC yields a sentence rather than its member name, the same wording used in the
        /// description table.
        /// </summary>
        public static string RfDiscoveryIdToString(RfDiscoveryIdEnum enumItem)
        {
            if (enumItem == RfDiscoveryIdEnum.RFU)
                return "RFU";
            if (enumItem == RfDiscoveryIdEnum.DYNAMIC)
                return "Dyanmically assigned by the NFCC.";

            return "Invalid RfDiscoveryId Value";
        }

        /// <summary>
        /// Fixed text listing three code lines, built the same way as the other description
        /// helpers.
        /// </summary>
        public static string RfDiscoveryIdToDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = RFU");
            sb.AppendLine("0x1-0xFE = Dyanmically assigned by the NFCC.");
            sb.AppendLine("0x2-0xFF = RFU");

            return sb.ToString();
        }
    }

    #endregion
    #region DeactivationTypesEnum
    /// <summary>
    /// Enum integers 0..4 equal the wire code or range start in each comment, so the members line
    /// up with their codes except for the sentinel 5.
    /// </summary>
    public enum DeactivationTypesEnum
    {
        IDLE_MODE = 0, /*!< 0x0 */
        SLEEP_MODE, /*!< 0x1 */
        SLEEP_AF_MODE, /*!< 0x2 */
        DISCOVERY, /*!< 0x3 */
        RFU, /*!< 0x4-0xFF */
        InvalidDeactivationTypesValue
    };

    /// <summary>
    /// Static helpers between raw deactivation type bytes and DeactivationTypesEnum.
    /// </summary>
    public static class DeactivationTypesInfo
    {
        /// <summary>
        /// Codes 0..3 map one to one and 4..255 collapse to RFU; for example 9 gives RFU and 256
        /// gives the invalid sentinel.
        /// </summary>
        public static DeactivationTypesEnum ValueToDeactivationTypes(uint value)
        {
            if (value == 0)
                return DeactivationTypesEnum.IDLE_MODE;
            if (value == 1)
                return DeactivationTypesEnum.SLEEP_MODE;
            if (value == 2)
                return DeactivationTypesEnum.SLEEP_AF_MODE;
            if (value == 3)
                return DeactivationTypesEnum.DISCOVERY;
            if ((value >= 4) && (value <= 255))
                return DeactivationTypesEnum.RFU;

            return DeactivationTypesEnum.InvalidDeactivationTypesValue;
        }

        /// <summary>
        /// RFU converts to 4, the start of its range, and any unmatched member gives uint.MaxValue.
        /// </summary>
        public static uint DeactivationTypesToValue(DeactivationTypesEnum enumItem)
        {
            if (enumItem == DeactivationTypesEnum.IDLE_MODE)
                return 0;
            if (enumItem == DeactivationTypesEnum.SLEEP_MODE)
                return 1;
            if (enumItem == DeactivationTypesEnum.SLEEP_AF_MODE)
                return 2;
            if (enumItem == DeactivationTypesEnum.DISCOVERY)
                return 3;
            if (enumItem == DeactivationTypesEnum.RFU)
                return 4;

            return uint.MaxValue;
        }

        /// <summary>
        /// Labels repeat the member names, with a fixed invalid label for anything else.
        /// </summary>
        public static string DeactivationTypesToString(DeactivationTypesEnum enumItem)
        {
            if (enumItem == DeactivationTypesEnum.IDLE_MODE)
                return "IDLE_MODE";
            if (enumItem == DeactivationTypesEnum.SLEEP_MODE)
                return "SLEEP_MODE";
            if (enumItem == DeactivationTypesEnum.SLEEP_AF_MODE)
                return "SLEEP_AF_MODE";
            if (enumItem == DeactivationTypesEnum.DISCOVERY)
                return "DISCOVERY";
            if (enumItem == DeactivationTypesEnum.RFU)
                return "RFU";

            return "Invalid DeactivationTypes Value";
        }

        /// <summary>
        /// Fixed text table of the five code lines.
        /// </summary>
        public static string DeactivationTypesToDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = IDLE_MODE");
            sb.AppendLine("0x1 = SLEEP_MODE");
            sb.AppendLine("0x2 = SLEEP_AF_MODE");
            sb.AppendLine("0x3 = DISCOVERY");
            sb.AppendLine("0x4-0xFF = RFU");

            return sb.ToString();
        }
    }

    #endregion
    #region DeactivationReasonsEnum
    /// <summary>
    /// Same layout as DeactivationTypesEnum: integers 0..4 equal the codes or range start, with the
    /// sentinel at 5.
    /// </summary>
    public enum DeactivationReasonsEnum
    {
        DH_REQUEST = 0, /*!< 0x0 */
        ENDPOINT_REQUEST, /*!< 0x1 */
        RF_LINK_LOSS, /*!< 0x2 */
        NFC_B_BAD_AFI, /*!< 0x3 */
        RFU, /*!< 0x4-0xFF */
        InvalidDeactivationReasonsValue
    };

    /// <summary>
    /// Static helpers between raw deactivation reason bytes and DeactivationReasonsEnum.
    /// </summary>
    public static class DeactivationReasonsInfo
    {
        /// <summary>
        /// Codes 0..3 map one to one, 4..255 become RFU, and anything larger becomes the invalid
        /// sentinel; for example 3 gives NFC_B_BAD_AFI and 0x40 gives RFU.
        /// </summary>
        public static DeactivationReasonsEnum ValueToDeactivationReasons(uint value)
        {
            if (value == 0)
                return DeactivationReasonsEnum.DH_REQUEST;
            if (value == 1)
                return DeactivationReasonsEnum.ENDPOINT_REQUEST;
            if (value == 2)
                return DeactivationReasonsEnum.RF_LINK_LOSS;
            if (value == 3)
                return DeactivationReasonsEnum.NFC_B_BAD_AFI;
            if ((value >= 4) && (value <= 255))
                return DeactivationReasonsEnum.RFU;

            return DeactivationReasonsEnum.InvalidDeactivationReasonsValue;
        }

        /// <summary>
        /// RFU converts to 4, so a reason read as 0x40 comes back as 4 after a round trip.
        /// </summary>
        public static uint DeactivationReasonsToValue(DeactivationReasonsEnum enumItem)
        {
            if (enumItem == DeactivationReasonsEnum.DH_REQUEST)
                return 0;
            if (enumItem == DeactivationReasonsEnum.ENDPOINT_REQUEST)
                return 1;
            if (enumItem == DeactivationReasonsEnum.RF_LINK_LOSS)
                return 2;
            if (enumItem == DeactivationReasonsEnum.NFC_B_BAD_AFI)
                return 3;
            if (enumItem == DeactivationReasonsEnum.RFU)
                return 4;

            return uint.MaxValue;
        }

        /// <summary>
        /// Labels repeat the member names; unmatched members get the invalid label.
        /// </summary>
        public static string DeactivationReasonsToString(DeactivationReasonsEnum enumItem)
        {
            if (enumItem == DeactivationReasonsEnum.DH_REQUEST)
                return "DH_REQUEST";
            if (enumItem == DeactivationReasonsEnum.ENDPOINT_REQUEST)
                return "ENDPOINT_REQUEST";
            if (enumItem == DeactivationReasonsEnum.RF_LINK_LOSS)
                return "RF_LINK_LOSS";
            if (enumItem == DeactivationReasonsEnum.NFC_B_BAD_AFI)
                return "NFC_B_BAD_AFI";
            if (enumItem == DeactivationReasonsEnum.RFU)
                return "RFU";

            return "Invalid DeactivationReasons Value";
        }

        /// <summary>
        /// Fixed text table of the five code lines.
        /// </summary>
        public static string DeactivationReasonsToDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = DH_REQUEST");
            sb.AppendLine("0x1 = ENDPOINT_REQUEST");
            sb.AppendLine("0x2 = RF_LINK_LOSS");
            sb.AppendLine("0x3 = NFC_B_BAD_AFI");
            sb.AppendLine("0x4-0xFF = RFU");

            return sb.ToString();
        }
    }

    #endregion
    #region NfceeIdsEnum
    /// <summary>
    /// Enum integers are 0..3, so RFU is 2 here although its wire code is 0xFF.
    /// </summary>
    public enum NfceeIdsEnum
    {
        DH_NFCEE_ID = 0, /*!< 0x0 */
        DYNAMIC, /*!< 0x1-0xFE */
        RFU, /*!< 0xFF */
        InvalidNfceeIdsValue
    };

    /// <summary>
    /// Static helpers between raw NFCEE ID bytes and NfceeIdsEnum.
    /// </summary>
    public static class NfceeIdsInfo
    {
        /// <summary>
        /// 0 is the single fixed DH-NFCEE ID, 1..254 are dynamic and 255 is RFU; for example 0x10
        /// gives DYNAMIC and 256 gives the invalid sentinel.
        /// </summary>
        public static NfceeIdsEnum ValueToNfceeIds(uint value)
        {
            if (value == 0)
                return NfceeIdsEnum.DH_NFCEE_ID;
            if ((value >= 1) && (value <= 254))
                return NfceeIdsEnum.DYNAMIC;
            if (value == 255)
                return NfceeIdsEnum.RFU;

            return NfceeIdsEnum.InvalidNfceeIdsValue;
        }

        /// <summary>
        /// RFU is a single code and round-trips exactly as 255, but DYNAMIC always comes back as 1
        /// whatever ID was read.
        /// </summary>
        public static uint NfceeIdsToValue(NfceeIdsEnum enumItem)
        {
            if (enumItem == NfceeIdsEnum.DH_NFCEE_ID)
                return 0;
            if (enumItem == NfceeIdsEnum.DYNAMIC)
                return 1;
            if (enumItem == NfceeIdsEnum.RFU)
                return 255;

            return uint.MaxValue;
        }

        /// <summary>
        /// DH_NFCEE_ID and DYNAMIC yield sentences instead of member names, matching the
        /// description table wording.
        /// </summary>
        public static string NfceeIdsToString(NfceeIdsEnum enumItem)
        {
            if (enumItem == NfceeIdsEnum.DH_NFCEE_ID)
                return "A static ID respresenting the DH-NFCEE.";
            if (enumItem == NfceeIdsEnum.DYNAMIC)
                return "Dyanmically assigned by the NFCC.";
            if (enumItem == NfceeIdsEnum.RFU)
                return "RFU";

            return "Invalid NfceeIds Value";
        }

        /// <summary>
        /// Fixed text table of the three code lines.
        /// </summary>
        public static string NfceeIdsToDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = A static ID respresenting the DH-NFCEE.");
            sb.AppendLine("0x1-0xFE = Dyanmically assigned by the NFCC.");
            sb.AppendLine("0xFF = RFU");

            return sb.ToString();
        }
    }

    #endregion

    //////////////////////////////////////////////////////////////////////////////
    //  - NciCommon.Group.Tlv - End
    //////////////////////////////////////////////////////////////////////////////
    // NciCommon.Group - End
    //////////////////////////////////////////////////////////////////////////////


    //////////////////////////////////////////////////////////////////////////////
    // NciCore.Group - Begin
    //  - NciCore.Group.Manage - Begin
    //////////////////////////////////////////////////////////////////////////////

    #region StatusCodesEnum
    public enum StatusCodesEnum
    {
        STATUS_OK = 0, /*!< 0x0 */
        STATUS_REJECTED, /*!< 0x1 */
        STATUS_RF_FRAME_CORRUPTED, /*!< 0x2 */
        STATUS_FAILED, /*!< 0x3 */
        STATUS_NOT_INITIALIZED, /*!< 0x4 */
        STATUS_SYNTAX_ERROR, /*!< 0x5 */
        STATUS_SEMANTIC_ERROR, /*!< 0x6 */
        STATUS_UNKNOWN_GID, /*!< 0x7 */
        STATUS_UNKNOWN_OID, /*!< 0x8 */
        STATUS_INVALID_PARAM, /*!< 0x9 */
        STATUS_MESSAGE_SIZE_EXCEEDED, /*!< 0xA */
        /// <summary>
        /// Implicitly 11, which is also the start of the first reserved range; the later reserved
        /// ranges reuse this same member.
        /// </summary>
        RFU, /*!< 0xB-0x9F */
        /// <summary>
        /// Implicit numbering gives this member 12 and the next two 13 and 14, not 0xA0 to 0xA2, so
        /// a direct cast of 0xA0 does not produce it.
        /// </summary>
        DISCOVERY_ALREADY_STARTED, /*!< 0xA0 */
        DISCOVERY_TARGET_ACTIVATION_FAILED, /*!< 0xA1 */
        DISCOVERY_TEAR_DOWN, /*!< 0xA2 */
        /// <summary>
        /// The explicit 176 makes this member and the next two equal their wire codes 0xB0 to 0xB2.
        /// </summary>
        RF_TRANSMISSION_ERROR = 176, /*!< 0xB0 */
        RF_PROTOCOL_ERROR, /*!< 0xB1 */
        RF_TIMEOUT_ERROR, /*!< 0xB2 */
        /// <summary>
        /// The explicit 192 makes this member and the next three equal their wire codes 0xC0 to
        /// 0xC3.
        /// </summary>
        NFCEE_INTERFACE_ACTIVATION_FAILED = 192, /*!< 0xC0 */
        NFCEE_TRANSMISSION_ERROR, /*!< 0xC1 */
        NFCEE_PROTOCOL_ERROR, /*!< 0xC2 */
        NFCEE_TIMEOUT_ERROR, /*!< 0xC3 */
        /// <summary>
        /// Implicitly 196, which is also the wire code that ValueToStatusCodes maps to RFU, so
        /// compare against the member and not a number.
        /// </summary>
        InvalidStatusCodesValue
    };

    /// <summary>
    /// Static helpers between raw status bytes and StatusCodesEnum, with several reserved gaps
    /// between the defined codes.
    /// </summary>
    public static class StatusCodesInfo
    {
        /// <summary>
        /// Four reserved gaps, 11..159, 163..175, 179..191 and 196..223, all map to the single RFU
        /// member. Codes from 224 up match no branch and give the invalid sentinel; for example
        /// 0xDF (223) gives RFU while 0xE0 (224) is invalid.
        /// </summary>
        public static StatusCodesEnum ValueToStatusCodes(uint value)
        {
            if (value == 0)
                return StatusCodesEnum.STATUS_OK;
            if (value == 1)
                return StatusCodesEnum.STATUS_REJECTED;
            if (value == 2)
                return StatusCodesEnum.STATUS_RF_FRAME_CORRUPTED;
            if (value == 3)
                return StatusCodesEnum.STATUS_FAILED;
            if (value == 4)
                return StatusCodesEnum.STATUS_NOT_INITIALIZED;
            if (value == 5)
                return StatusCodesEnum.STATUS_SYNTAX_ERROR;
            if (value == 6)
                return StatusCodesEnum.STATUS_SEMANTIC_ERROR;
            if (value == 7)
                return StatusCodesEnum.STATUS_UNKNOWN_GID;
            if (value == 8)
                return StatusCodesEnum.STATUS_UNKNOWN_OID;
            if (value == 9)
                return StatusCodesEnum.STATUS_INVALID_PARAM;
            if (value == 10)
                return StatusCodesEnum.STATUS_MESSAGE_SIZE_EXCEEDED;
            if ((value >= 11) && (value <= 159))
                return StatusCodesEnum.RFU;
            if (value == 160)
                return StatusCodesEnum.DISCOVERY_ALREADY_STARTED;
            if (value == 161)
                return StatusCodesEnum.DISCOVERY_TARGET_ACTIVATION_FAILED;
            if (value == 162)
                return StatusCodesEnum.DISCOVERY_TEAR_DOWN;
            if ((value >= 163) && (value <= 175))
                return StatusCodesEnum.RFU;
            if (value == 176)
                return StatusCodesEnum.RF_TRANSMISSION_ERROR;
            if (value == 177)
                return StatusCodesEnum.RF_PROTOCOL_ERROR;
            if (value == 178)
                return StatusCodesEnum.RF_TIMEOUT_ERROR;
            if ((value >= 179) && (value <= 191))
                return StatusCodesEnum.RFU;
            if (value == 192)
                return StatusCodesEnum.NFCEE_INTERFACE_ACTIVATION_FAILED;
            if (value == 193)
                return StatusCodesEnum.NFCEE_TRANSMISSION_ERROR;
            if (value == 194)
                return StatusCodesEnum.NFCEE_PROTOCOL_ERROR;
            if (value == 195)
                return StatusCodesEnum.NFCEE_TIMEOUT_ERROR;
            if ((value >= 196) && (value <= 223))
                return StatusCodesEnum.RFU;

            return StatusCodesEnum.InvalidStatusCodesValue;
        }

        /// <summary>
        /// RFU returns 11 at its first check, so the RFU tests for 163, 179 and 196 never change
        /// the result and every reserved gap converts back to 11. Unmatched members give
        /// uint.MaxValue.
        /// </summary>
        public static uint StatusCodesToValue(StatusCodesEnum enumItem)
        {
            if (enumItem == StatusCodesEnum.STATUS_OK)
                return 0;
            if (enumItem == StatusCodesEnum.STATUS_REJECTED)
                return 1;
            if (enumItem == StatusCodesEnum.STATUS_RF_FRAME_CORRUPTED)
                return 2;
            if (enumItem == StatusCodesEnum.STATUS_FAILED)
                return 3;
            if (enumItem == StatusCodesEnum.STATUS_NOT_INITIALIZED)
                return 4;
            if (enumItem == StatusCodesEnum.STATUS_SYNTAX_ERROR)
                return 5;
            if (enumItem == StatusCodesEnum.STATUS_SEMANTIC_ERROR)
                return 6;
            if (enumItem == StatusCodesEnum.STATUS_UNKNOWN_GID)
                return 7;
            if (enumItem == StatusCodesEnum.STATUS_UNKNOWN_OID)
                return 8;
            if (enumItem == StatusCodesEnum.STATUS_INVALID_PARAM)
                return 9;
            if (enumItem == StatusCodesEnum.STATUS_MESSAGE_SIZE_EXCEEDED)
                return 10;
            if (enumItem == StatusCodesEnum.RFU)
                return 11;
            if (enumItem == StatusCodesEnum.DISCOVERY_ALREADY_STARTED)
                return 160;
            if (enumItem == StatusCodesEnum.DISCOVERY_TARGET_ACTIVATION_FAILED)
                return 161;
            if (enumItem == StatusCodesEnum.DISCOVERY_TEAR_DOWN)
                return 162;
            if (enumItem == StatusCodesEnum.RFU)
                return 163;
            if (enumItem == StatusCodesEnum.RF_TRANSMISSION_ERROR)
                return 176;
            if (enumItem == StatusCodesEnum.RF_PROTOCOL_ERROR)
                return 177;
            if (enumItem == StatusCodesEnum.RF_TIMEOUT_ERROR)
                return 178;
            if (enumItem == StatusCodesEnum.RFU)
                return 179;
            if (enumItem == StatusCodesEnum.NFCEE_INTERFACE_ACTIVATION_FAILED)
                return 192;
            if (enumItem == StatusCodesEnum.NFCEE_TRANSMISSION_ERROR)
                return 193;
            if (enumItem == StatusCodesEnum.NFCEE_PROTOCOL_ERROR)
                return 194;
            if (enumItem == StatusCodesEnum.NFCEE_TIMEOUT_ERROR)
                return 195;
            if (enumItem == StatusCodesEnum.RFU)
                return 196;

            return uint.MaxValue;
        }

        /// <summary>
        /// RFU is matched by its first branch; the repeated RFU tests return the same label.
        /// </summary>
        public static string StatusCodesToString(StatusCodesEnum enumItem)
        {
            if (enumItem == StatusCodesEnum.STATUS_OK)
                return "STATUS_OK";
            if (enumItem == StatusCodesEnum.STATUS_REJECTED)
                return "STATUS_REJECTED";
            if (enumItem == StatusCodesEnum.STATUS_RF_FRAME_CORRUPTED)
                return "STATUS_RF_FRAME_CORRUPTED";
            if (enumItem == StatusCodesEnum.STATUS_FAILED)
                return "STATUS_FAILED";
            if (enumItem == StatusCodesEnum.STATUS_NOT_INITIALIZED)
                return "STATUS_NOT_INITIALIZED";
            if (enumItem == StatusCodesEnum.STATUS_SYNTAX_ERROR)
                return "STATUS_SYNTAX_ERROR";
            if (enumItem == StatusCodesEnum.STATUS_SEMANTIC_ERROR)
                return "STATUS_SEMANTIC_ERROR";
            if (enumItem == StatusCodesEnum.STATUS_UNKNOWN_GID)
                return "STATUS_UNKNOWN_GID";
            if (enumItem == StatusCodesEnum.STATUS_UNKNOWN_OID)
                return "STATUS_UNKNOWN_OID";
            if (enumItem == StatusCodesEnum.STATUS_INVALID_PARAM)
                return "STATUS_INVALID_PARAM";
            if (enumItem == StatusCodesEnum.STATUS_MESSAGE_SIZE_EXCEEDED)
                return "STATUS_MESSAGE_SIZE_EXCEEDED";
            if (enumItem == StatusCodesEnum.RFU)
                return "RFU";
            if (enumItem == StatusCodesEnum.DISCOVERY_ALREADY_STARTED)
                return "DISCOVERY_ALREADY_STARTED";
            if (enumItem == StatusCodesEnum.DISCOVERY_TARGET_ACTIVATION_FAILED)
                return "DISCOVERY_TARGET_ACTIVATION_FAILED";
            if (enumItem == StatusCodesEnum.DISCOVERY_TEAR_DOWN)
                return "DISCOVERY_TEAR_DOWN";
            if (enumItem == StatusCodesEnum.RFU)
                return "RFU";
            if (enumItem == StatusCodesEnum.RF_TRANSMISSION_ERROR)
                return "RF_TRANSMISSION_ERROR";
            if (enumItem == StatusCodesEnum.RF_PROTOCOL_ERROR)
                return "RF_PROTOCOL_ERROR";
            if (enumItem == StatusCodesEnum.RF_TIMEOUT_ERROR)
                return "RF_TIMEOUT_ERROR";
            if (enumItem == StatusCodesEnum.RFU)
                return "RFU";
            if (enumItem == StatusCodesEnum.NFCEE_INTERFACE_ACTIVATION_FAILED)
                return "NFCEE_INTERFACE_ACTIVATION_FAILED";
            if (enumItem == StatusCodesEnum.NFCEE_TRANSMISSION_ERROR)
                return "NFCEE_TRANSMISSION_ERROR";
            if (enumItem == StatusCodesEnum.NFCEE_PROTOCOL_ERROR)
                return "NFCEE_PROTOCOL_ERROR";
            if (enumItem == StatusCodesEnum.NFCEE_TIMEOUT_ERROR)
                return "NFCEE_TIMEOUT_ERROR";
            if (enumItem == StatusCodesEnum.RFU)
                return "RFU";

            return "Invalid StatusCodes Value";
        }

        /// <summary>
        /// Unlike the converters, this table lists each reserved gap on its own line; it ends at
        /// 0xDF, the same upper bound ValueToStatusCodes accepts.
        /// </summary>
        public static string StatusCodesToDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = STATUS_OK");
            sb.AppendLine("0x1 = STATUS_REJECTED");
            sb.AppendLine("0x2 = STATUS_RF_FRAME_CORRUPTED");
            sb.AppendLine("0x3 = STATUS_FAILED");
            sb.AppendLine("0x4 = STATUS_NOT_INITIALIZED");
            sb.AppendLine("0x5 = STATUS_SYNTAX_ERROR");
            sb.AppendLine("0x6 = STATUS_SEMANTIC_ERROR");
            sb.AppendLine("0x7 = STATUS_UNKNOWN_GID");
            sb.AppendLine("0x8 = STATUS_UNKNOWN_OID");
            sb.AppendLine("0x9 = STATUS_INVALID_PARAM");
            sb.AppendLine("0xA = STATUS_MESSAGE_SIZE_EXCEEDED");
            sb.AppendLine("0xB-0x9F = RFU");
            sb.AppendLine("0xA0 = DISCOVERY_ALREADY_STARTED");
            sb.AppendLine("0xA1 = DISCOVERY_TARGET_ACTIVATION_FAILED");
            sb.AppendLine("0xA2 = DISCOVERY_TEAR_DOWN");
            sb.AppendLine("0xA3-0xAF = RFU");
            sb.AppendLine("0xB0 = RF_TRANSMISSION_ERROR");
            sb.AppendLine("0xB1 = RF_PROTOCOL_ERROR");
            sb.AppendLine("0xB2 = RF_TIMEOUT_ERROR");
            sb.AppendLine("0xB3-0xBF = RFU");
            sb.AppendLine("0xC0 = NFCEE_INTERFACE_ACTIVATION_FAILED");
            sb.AppendLine("0xC1 = NFCEE_TRANSMISSION_ERROR");
            sb.AppendLine("0xC2 = NFCEE_PROTOCOL_ERROR");
            sb.AppendLine("0xC3 = NFCEE_TIMEOUT_ERROR");
            sb.AppendLine("0xC4-0xDF = RFU");

            return sb.ToString();
        }
    }

    #endregion
    //////////////////////////////////////////////////////////////////////////////
    //  - NciCore.Group.Manage - End
    //////////////////////////////////////////////////////////////////////////////
    //  - NciCore.Group.Config - Begin
    //  - NciCore.Group.Config - End
    //////////////////////////////////////////////////////////////////////////////
    //  - NciCore.Group.RfCommDiscovery - Begin
    //////////////////////////////////////////////////////////////////////////////

    #region RfTechnologiesEnum
    public enum RfTechnologiesEnum
    {
        /// <summary>
        /// Enum integers 0..4 equal the wire code or range start, but PROPRIETARY is 5 here while
        /// its codes start at 0x80.
        /// </summary>
        NFC_RF_TECHNOLOGY_A = 0, /*!< 0x0 */
        NFC_RF_TECHNOLOGY_B, /*!< 0x1 */
        NFC_RF_TECHNOLOGY_F, /*!< 0x2 */
        NFC_RF_TECHNOLOGY_15693, /*!< 0x3 */
        /// <summary>
        /// Covers both 0x4..0x7F and, through the converter, the single code 0xFF.
        /// </summary>
        RFU, /*!< 0x4-0x7F */
        PROPRIETARY, /*!< 0x80-0xFE */
        InvalidRfTechnologiesValue
    };

    /// <summary>
    /// Static helpers between raw RF technology bytes and RfTechnologiesEnum.
    /// </summary>
    public static class RfTechnologiesInfo
    {
        /// <summary>
        /// Two separate ranges map to RFU, 4..127 and exactly 255, with 128..254 as PROPRIETARY
        /// between them; for example 0x90 gives PROPRIETARY, 0xFF gives RFU and 256 gives the
        /// invalid sentinel.
        /// </summary>
        public static RfTechnologiesEnum ValueToRfTechnologies(uint value)
        {
            if (value == 0)
                return RfTechnologiesEnum.NFC_RF_TECHNOLOGY_A;
            if (value == 1)
                return RfTechnologiesEnum.NFC_RF_TECHNOLOGY_B;
            if (value == 2)
                return RfTechnologiesEnum.NFC_RF_TECHNOLOGY_F;
            if (value == 3)
                return RfTechnologiesEnum.NFC_RF_TECHNOLOGY_15693;
            if ((value >= 4) && (value <= 127))
                return RfTechnologiesEnum.RFU;
            if ((value >= 128) && (value <= 254))
                return RfTechnologiesEnum.PROPRIETARY;
            if (value == 255)
                return RfTechnologiesEnum.RFU;

            return RfTechnologiesEnum.InvalidRfTechnologiesValue;
        }

        /// <summary>
        /// RFU returns 4 at its first check, so a reserved 0xFF read from a packet converts back to
        /// 4, never 255. PROPRIETARY converts to 128, the start of its range.
        /// </summary>
        public static uint RfTechnologiesToValue(RfTechnologiesEnum enumItem)
        {
            if (enumItem == RfTechnologiesEnum.NFC_RF_TECHNOLOGY_A)
                return 0;
            if (enumItem == RfTechnologiesEnum.NFC_RF_TECHNOLOGY_B)
                return 1;
            if (enumItem == RfTechnologiesEnum.NFC_RF_TECHNOLOGY_F)
                return 2;
            if (enumItem == RfTechnologiesEnum.NFC_RF_TECHNOLOGY_15693)
                return 3;
            if (enumItem == RfTechnologiesEnum.RFU)
                return 4;
            if (enumItem == RfTechnologiesEnum.PROPRIETARY)
                return 128;
            if (enumItem == RfTechnologiesEnum.RFU)
                return 255;

            return uint.MaxValue;
        }

        /// <summary>
        /// RFU is matched by its first branch, and the repeated RFU test returns the same label.
        /// </summary>
        public static string RfTechnologiesToString(RfTechnologiesEnum enumItem)
        {
            if (enumItem == RfTechnologiesEnum.NFC_RF_TECHNOLOGY_A)
                return "NFC_RF_TECHNOLOGY_A";
            if (enumItem == RfTechnologiesEnum.NFC_RF_TECHNOLOGY_B)
                return "NFC_RF_TECHNOLOGY_B";
            if (enumItem == RfTechnologiesEnum.NFC_RF_TECHNOLOGY_F)
                return "NFC_RF_TECHNOLOGY_F";
            if (enumItem == RfTechnologiesEnum.NFC_RF_TECHNOLOGY_15693)
                return "NFC_RF_TECHNOLOGY_15693";
            if (enumItem == RfTechnologiesEnum.RFU)
                return "RFU";
            if (enumItem == RfTechnologiesEnum.PROPRIETARY)
                return "PROPRIETARY";
            if (enumItem == RfTechnologiesEnum.RFU)
                return "RFU";

            return "Invalid RfTechnologies Value";
        }

        /// <summary>
        /// Fixed text table that lists the two reserved ranges on separate lines around the
        /// PROPRIETARY range.
        /// </summary>
        public static string RfTechnologiesToDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = NFC_RF_TECHNOLOGY_A");
            sb.AppendLine("0x1 = NFC_RF_TECHNOLOGY_B");
            sb.AppendLine("0x2 = NFC_RF_TECHNOLOGY_F");
            sb.AppendLine("0x3 = NFC_RF_TECHNOLOGY_15693");
            sb.AppendLine("0x4-0x7F = RFU");
            sb.AppendLine("0x80-0xFE = PROPRIETARY");
            sb.AppendLine("0xFF = RFU");

            return sb.ToString();
        }
    }

    #endregion
    //////////////////////////////////////////////////////////////////////////////
    //  - NciCore.Group.RfCommDiscovery - End
    //////////////////////////////////////////////////////////////////////////////
    //  - NciCore.Group.RfCommData - Begin
    //  - NciCore.Group.RfCommData - End
    //////////////////////////////////////////////////////////////////////////////
    // NciCore.Group - End
    //////////////////////////////////////////////////////////////////////////////


}
