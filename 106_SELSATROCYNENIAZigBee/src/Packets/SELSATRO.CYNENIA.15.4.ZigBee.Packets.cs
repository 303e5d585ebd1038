/*
 * Converts the raw numeric values of four packet fields to and from enum members and readable
 * text: device address mode, status or error code, security level, and MLME scan type. Each of the
 * four static classes holds the same four methods. ValueTo… turns a received number into an enum
 * member, and …ToValue turns a member back into a number. …ToString gives the label for one
 * member, and …ToDescription builds a text table of every known value. The classes hold no state,
 * so the methods can be called in any order and from any thread.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Xml.Schema;
using QC;  

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
    /// <summary>
    /// Lookup tables for the two-bit-wide address mode field, whose known values are 0x0 to 0x3;
    /// every method here must be edited together when a mode is added.
    /// </summary>
    public static class DutaddressmodeInfo
    {
        /// <summary>
        /// Maps a raw field value to its enum member with a plain switch; the input is a full
        /// UInt32, so callers do not need to mask it first, but anything outside the four cases is
        /// reported rather than truncated.
        /// </summary>
        public static DutaddressmodeEnum ValueToDutaddressmode(UInt32 value)
        {
            switch(value)
            {
                case 0x0:
                    return DutaddressmodeEnum.NO_ADDRESS;
                case 0x1:
                    // The reserved code still yields a real member rather than the invalid
                    // sentinel, so a decoded 0x1 survives a round trip through
                    // DutaddressmodeToValue unchanged.
                    return DutaddressmodeEnum.RESERVED;
                case 0x2:
                    return DutaddressmodeEnum.ShortAddress_16_BIT;
                case 0x3:
                    return DutaddressmodeEnum.ExtendedAddress_64_BIT;

                // Any value above 0x3 lands here, for example 0x4 or 0x102, and yields the
                // sentinel member; callers must check for it because no exception is thrown.
                default:
                    return DutaddressmodeEnum.InvalidDutaddressmodeValue;
            }
        }

        /// <summary>
        /// Reverse of ValueToDutaddressmode, written as an if chain; the tests are independent, so
        /// their order does not matter. Each member maps back to the exact number it came from, so
        /// for inputs 0x0 to 0x3 the round trip is lossless.
        /// </summary>
        public static UInt32 DutaddressmodeToValue(SELSATRO.CYNENIA.ZigBee.Packets.DutaddressmodeEnum enumItem)
        {
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.DutaddressmodeEnum.NO_ADDRESS)
                return 0x0;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.DutaddressmodeEnum.RESERVED)
                return 0x1;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.DutaddressmodeEnum.ShortAddress_16_BIT)
                return 0x2;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.DutaddressmodeEnum.ExtendedAddress_64_BIT)
                return 0x3;

            // Reached for InvalidDutaddressmodeValue or any other enum value not listed above;
            // 0xFFFFFFFF lies far outside the 0x0 to 0x3 range, so callers can tell it apart from
            // a real mode.
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// Switches on the member's integer value rather than on the enum itself, and returns a
        /// human-readable phrase rather than the member's name.
        /// </summary>
        public static string DutaddressmodeToString(DutaddressmodeEnum enumItem)
        {
            switch((int)enumItem)
            {
                case (int)DutaddressmodeEnum.NO_ADDRESS:
                    // These phrases must stay word for word the same as the lines in
                    // DutaddressmodeToDescription, which lists them again by hand.
                    return "no address";
                case (int)DutaddressmodeEnum.RESERVED:
                    return "RESERVED";
                case (int)DutaddressmodeEnum.ShortAddress_16_BIT:
                    return "16-bit short address";
                case (int)DutaddressmodeEnum.ExtendedAddress_64_BIT:
                    return "64-bit extended address";

            }

            // Returned for the sentinel member or for any integer cast to the enum type that
            // matches no case, so the method never returns null.
            return "Invalid Dutaddressmode Value";
        }

        /// <summary>
        /// Builds a multi-line legend of every defined value and its label, one "value = label"
        /// line each; it takes no arguments and always returns the same text.
        /// </summary>
        public static string DutaddressmodeToDescription()
        {
            StringBuilder sb = new StringBuilder();

            // AppendLine ends every entry with the platform newline, so the returned string also
            // ends with one; trim it if it is shown in a single-line control.
            sb.AppendLine("0x0 = no address");
            sb.AppendLine("0x1 = RESERVED");
            sb.AppendLine("0x2 = 16-bit short address");
            sb.AppendLine("0x3 = 64-bit extended address");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Lookup tables for the one-byte status or error field reported in confirm packets.
    /// </summary>
    public static class ErrorCodeInfo
    {
        /// <summary>
        /// The known codes form three groups: 0x0 to 0x3, then the contiguous run 0xDB to 0xFD,
        /// then 0xFF on its own. Every gap, such as 0x4 to 0xDA and 0xFE, falls through to the
        /// sentinel.
        /// </summary>
        public static ErrorCodeEnum ValueToErrorCode(UInt32 value)
        {
            switch(value)
            {
                // Zero is the only success code; every other mapped value names a failure or a
                // refusal.
                case 0x0:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_SUCCESS;
                case 0x1:
                    return ErrorCodeEnum.WPAN_ERROR_CONFIRM_CODE_COMMAND_NOT_SUPPORTED;
                case 0x2:
                    return ErrorCodeEnum.WPAN_ERROR_CONFIRM_CODE_INVALID_LENGTH;
                case 0x3:
                    return ErrorCodeEnum.WPAN_ERROR_CONFIRM_CODE_COMMAND_ERROR;
                // The contiguous block begins here and runs one code per step up to 0xFD;
                // inserting a code inside it means shifting no existing case, only adding one.
                case 0xDB:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_COUNTER_ERROR;
                case 0xDC:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_IMPROPER_KEY_TYPE;
                case 0xDD:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_IMPROPER_SECURITY_LEVEL;
                case 0xDE:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_UNSUPPORTED_LEGACY;
                case 0xDF:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_UNSUPPORTED_SECURITY;
                case 0xE0:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_BEACON_LOSS;
                case 0xE1:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_CHANNEL_ACCESS_FAILURE;
                case 0xE2:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_DENIED;
                case 0xE3:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_DISABLE_TRX_FAILURE;
                case 0xE4:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_SECURITY_ERROR;
                case 0xE5:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_FRAME_TOO_LONG;
                case 0xE6:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_GTS;
                case 0xE7:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_HANDLE;
                case 0xE8:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_PARAMETER;
                case 0xE9:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_NO_ACK;
                case 0xEA:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_NO_BEACON;
                case 0xEB:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_NO_DATA;
                case 0xEC:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_NO_SHORT_ADDRESS;
                case 0xED:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_OUT_OF_CAP;
                case 0xEE:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_PAN_ID_CONFLIC;
                case 0xEF:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_REALIGNMENT;
                case 0xF0:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_TRANSACTION_EXPIRED;
                case 0xF1:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_TRANSACTION_OVERFLOW;
                case 0xF2:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_TX_ACTIVE;
                case 0xF3:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_UNAVAILABLE_KEY;
                case 0xF4:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_UNSUPPORTED_ATTRIBUTE;
                case 0xF5:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_ADDRESS;
                case 0xF6:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_ON_TIME_TOO_LONG;
                case 0xF7:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_PAST_TIME;
                case 0xF8:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_TRACKING_OFF;
                case 0xF9:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_INDEX;
                case 0xFA:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_LIMIT_REACHED;
                case 0xFB:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_READ_ONLY;
                case 0xFC:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_SCAN_IN_PROGRESS;
                case 0xFD:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_SUPERFRAME_OVERLAP;
                // 0xFE is skipped on purpose by the table, so 0xFD is followed directly by 0xFF
                // here and in the other three methods.
                case 0xFF:
                    return ErrorCodeEnum.WPAN_STATUS_CODE_DEVICE_ERROR;

                // For example, 0x10, 0xFE and 0x1FF all yield InvalidErrorCodeValue; the original
                // number is lost, so log the raw value before converting if it matters.
                default:
                    return ErrorCodeEnum.InvalidErrorCodeValue;
            }
        }

        /// <summary>
        /// Reverse of ValueToErrorCode; every listed member returns the exact byte it decodes from,
        /// so decoding and then encoding any mapped code returns the same number.
        /// </summary>
        public static UInt32 ErrorCodeToValue(SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum enumItem)
        {
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_SUCCESS)
                return 0x0;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_ERROR_CONFIRM_CODE_COMMAND_NOT_SUPPORTED)
                return 0x1;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_ERROR_CONFIRM_CODE_INVALID_LENGTH)
                return 0x2;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_ERROR_CONFIRM_CODE_COMMAND_ERROR)
                return 0x3;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_COUNTER_ERROR)
                return 0xDB;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_IMPROPER_KEY_TYPE)
                return 0xDC;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_IMPROPER_SECURITY_LEVEL)
                return 0xDD;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_UNSUPPORTED_LEGACY)
                return 0xDE;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_UNSUPPORTED_SECURITY)
                return 0xDF;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_BEACON_LOSS)
                return 0xE0;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_CHANNEL_ACCESS_FAILURE)
                return 0xE1;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_DENIED)
                return 0xE2;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_DISABLE_TRX_FAILURE)
                return 0xE3;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_SECURITY_ERROR)
                return 0xE4;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_FRAME_TOO_LONG)
                return 0xE5;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_GTS)
                return 0xE6;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_HANDLE)
                return 0xE7;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_PARAMETER)
                return 0xE8;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_NO_ACK)
                return 0xE9;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_NO_BEACON)
                return 0xEA;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_NO_DATA)
                return 0xEB;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_NO_SHORT_ADDRESS)
                return 0xEC;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_OUT_OF_CAP)
                return 0xED;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_PAN_ID_CONFLIC)
                return 0xEE;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_REALIGNMENT)
                return 0xEF;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_TRANSACTION_EXPIRED)
                return 0xF0;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_TRANSACTION_OVERFLOW)
                return 0xF1;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_TX_ACTIVE)
                return 0xF2;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_UNAVAILABLE_KEY)
                return 0xF3;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_UNSUPPORTED_ATTRIBUTE)
                return 0xF4;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_ADDRESS)
                return 0xF5;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_ON_TIME_TOO_LONG)
                return 0xF6;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_PAST_TIME)
                return 0xF7;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_TRACKING_OFF)
                return 0xF8;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_INDEX)
                return 0xF9;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_LIMIT_REACHED)
                return 0xFA;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_READ_ONLY)
                return 0xFB;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_SCAN_IN_PROGRESS)
                return 0xFC;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_SUPERFRAME_OVERLAP)
                return 0xFD;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.ErrorCodeEnum.WPAN_STATUS_CODE_DEVICE_ERROR)
                return 0xFF;

            // Reached for InvalidErrorCodeValue or any unlisted member; 0xFFFFFFFF cannot be
            // mistaken for a one-byte status code.
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// Unlike the address mode and scan type tables, the label here is the member's own name
        /// spelled out as text, so log output matches the identifiers used in code.
        /// </summary>
        public static string ErrorCodeToString(ErrorCodeEnum enumItem)
        {
            switch((int)enumItem)
            {
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_SUCCESS:
                    return "WPAN_STATUS_CODE_SUCCESS";
                case (int)ErrorCodeEnum.WPAN_ERROR_CONFIRM_CODE_COMMAND_NOT_SUPPORTED:
                    return "WPAN_ERROR_CONFIRM_CODE_COMMAND_NOT_SUPPORTED";
                case (int)ErrorCodeEnum.WPAN_ERROR_CONFIRM_CODE_INVALID_LENGTH:
                    return "WPAN_ERROR_CONFIRM_CODE_INVALID_LENGTH";
                case (int)ErrorCodeEnum.WPAN_ERROR_CONFIRM_CODE_COMMAND_ERROR:
                    return "WPAN_ERROR_CONFIRM_CODE_COMMAND_ERROR";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_COUNTER_ERROR:
                    return "WPAN_STATUS_CODE_COUNTER_ERROR";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_IMPROPER_KEY_TYPE:
                    return "WPAN_STATUS_CODE_IMPROPER_KEY_TYPE";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_IMPROPER_SECURITY_LEVEL:
                    return "WPAN_STATUS_CODE_IMPROPER_SECURITY_LEVEL";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_UNSUPPORTED_LEGACY:
                    return "WPAN_STATUS_CODE_UNSUPPORTED_LEGACY";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_UNSUPPORTED_SECURITY:
                    return "WPAN_STATUS_CODE_UNSUPPORTED_SECURITY";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_BEACON_LOSS:
                    return "WPAN_STATUS_CODE_BEACON_LOSS";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_CHANNEL_ACCESS_FAILURE:
                    return "WPAN_STATUS_CODE_CHANNEL_ACCESS_FAILURE";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_DENIED:
                    return "WPAN_STATUS_CODE_DENIED";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_DISABLE_TRX_FAILURE:
                    return "WPAN_STATUS_CODE_DISABLE_TRX_FAILURE";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_SECURITY_ERROR:
                    return "WPAN_STATUS_CODE_SECURITY_ERROR";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_FRAME_TOO_LONG:
                    return "WPAN_STATUS_CODE_FRAME_TOO_LONG";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_GTS:
                    return "WPAN_STATUS_CODE_INVALID_GTS";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_HANDLE:
                    return "WPAN_STATUS_CODE_INVALID_HANDLE";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_PARAMETER:
                    return "WPAN_STATUS_CODE_INVALID_PARAMETER";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_NO_ACK:
                    return "WPAN_STATUS_CODE_NO_ACK";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_NO_BEACON:
                    return "WPAN_STATUS_CODE_NO_BEACON";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_NO_DATA:
                    return "WPAN_STATUS_CODE_NO_DATA";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_NO_SHORT_ADDRESS:
                    return "WPAN_STATUS_CODE_NO_SHORT_ADDRESS";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_OUT_OF_CAP:
                    return "WPAN_STATUS_CODE_OUT_OF_CAP";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_PAN_ID_CONFLIC:
                    return "WPAN_STATUS_CODE_PAN_ID_CONFLIC";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_REALIGNMENT:
                    return "WPAN_STATUS_CODE_REALIGNMENT";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_TRANSACTION_EXPIRED:
                    return "WPAN_STATUS_CODE_TRANSACTION_EXPIRED";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_TRANSACTION_OVERFLOW:
                    return "WPAN_STATUS_CODE_TRANSACTION_OVERFLOW";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_TX_ACTIVE:
                    return "WPAN_STATUS_CODE_TX_ACTIVE";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_UNAVAILABLE_KEY:
                    return "WPAN_STATUS_CODE_UNAVAILABLE_KEY";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_UNSUPPORTED_ATTRIBUTE:
                    return "WPAN_STATUS_CODE_UNSUPPORTED_ATTRIBUTE";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_ADDRESS:
                    return "WPAN_STATUS_CODE_INVALID_ADDRESS";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_ON_TIME_TOO_LONG:
                    return "WPAN_STATUS_CODE_ON_TIME_TOO_LONG";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_PAST_TIME:
                    return "WPAN_STATUS_CODE_PAST_TIME";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_TRACKING_OFF:
                    return "WPAN_STATUS_CODE_TRACKING_OFF";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_INVALID_INDEX:
                    return "WPAN_STATUS_CODE_INVALID_INDEX";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_LIMIT_REACHED:
                    return "WPAN_STATUS_CODE_LIMIT_REACHED";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_READ_ONLY:
                    return "WPAN_STATUS_CODE_READ_ONLY";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_SCAN_IN_PROGRESS:
                    return "WPAN_STATUS_CODE_SCAN_IN_PROGRESS";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_SUPERFRAME_OVERLAP:
                    return "WPAN_STATUS_CODE_SUPERFRAME_OVERLAP";
                case (int)ErrorCodeEnum.WPAN_STATUS_CODE_DEVICE_ERROR:
                    return "WPAN_STATUS_CODE_DEVICE_ERROR";

            }

            // Fallback for the sentinel member or any integer cast to the enum that matches no
            // case; the method never returns null.
            return "Invalid ErrorCode Value";
        }

        /// <summary>
        /// Builds the full legend of status codes in ascending numeric order, one line per code,
        /// each ending with a newline.
        /// </summary>
        public static string ErrorCodeToDescription()
        {
            StringBuilder sb = new StringBuilder();

            // Keep these lines in the same order and spelling as the switch cases above, because
            // nothing checks that the three lists agree.
            sb.AppendLine("0x0 = WPAN_STATUS_CODE_SUCCESS");
            sb.AppendLine("0x1 = WPAN_ERROR_CONFIRM_CODE_COMMAND_NOT_SUPPORTED");
            sb.AppendLine("0x2 = WPAN_ERROR_CONFIRM_CODE_INVALID_LENGTH");
            sb.AppendLine("0x3 = WPAN_ERROR_CONFIRM_CODE_COMMAND_ERROR");
            sb.AppendLine("0xDB = WPAN_STATUS_CODE_COUNTER_ERROR");
            sb.AppendLine("0xDC = WPAN_STATUS_CODE_IMPROPER_KEY_TYPE");
            sb.AppendLine("0xDD = WPAN_STATUS_CODE_IMPROPER_SECURITY_LEVEL");
            sb.AppendLine("0xDE = WPAN_STATUS_CODE_UNSUPPORTED_LEGACY");
            sb.AppendLine("0xDF = WPAN_STATUS_CODE_UNSUPPORTED_SECURITY");
            sb.AppendLine("0xE0 = WPAN_STATUS_CODE_BEACON_LOSS");
            sb.AppendLine("0xE1 = WPAN_STATUS_CODE_CHANNEL_ACCESS_FAILURE");
            sb.AppendLine("0xE2 = WPAN_STATUS_CODE_DENIED");
            sb.AppendLine("0xE3 = WPAN_STATUS_CODE_DISABLE_TRX_FAILURE");
            sb.AppendLine("0xE4 = WPAN_STATUS_CODE_SECURITY_ERROR");
            sb.AppendLine("0xE5 = WPAN_STATUS_CODE_FRAME_TOO_LONG");
            sb.AppendLine("0xE6 = WPAN_STATUS_CODE_INVALID_GTS");
            sb.AppendLine("0xE7 = WPAN_STATUS_CODE_INVALID_HANDLE");
            sb.AppendLine("0xE8 = WPAN_STATUS_CODE_INVALID_PARAMETER");
            sb.AppendLine("0xE9 = WPAN_STATUS_CODE_NO_ACK");
            sb.AppendLine("0xEA = WPAN_STATUS_CODE_NO_BEACON");
            sb.AppendLine("0xEB = WPAN_STATUS_CODE_NO_DATA");
            sb.AppendLine("0xEC = WPAN_STATUS_CODE_NO_SHORT_ADDRESS");
            sb.AppendLine("0xED = WPAN_STATUS_CODE_OUT_OF_CAP");
            sb.AppendLine("0xEE = WPAN_STATUS_CODE_PAN_ID_CONFLIC");
            sb.AppendLine("0xEF = WPAN_STATUS_CODE_REALIGNMENT");
            sb.AppendLine("0xF0 = WPAN_STATUS_CODE_TRANSACTION_EXPIRED");
            sb.AppendLine("0xF1 = WPAN_STATUS_CODE_TRANSACTION_OVERFLOW");
            sb.AppendLine("0xF2 = WPAN_STATUS_CODE_TX_ACTIVE");
            sb.AppendLine("0xF3 = WPAN_STATUS_CODE_UNAVAILABLE_KEY");
            sb.AppendLine("0xF4 = WPAN_STATUS_CODE_UNSUPPORTED_ATTRIBUTE");
            sb.AppendLine("0xF5 = WPAN_STATUS_CODE_INVALID_ADDRESS");
            sb.AppendLine("0xF6 = WPAN_STATUS_CODE_ON_TIME_TOO_LONG");
            sb.AppendLine("0xF7 = WPAN_STATUS_CODE_PAST_TIME");
            sb.AppendLine("0xF8 = WPAN_STATUS_CODE_TRACKING_OFF");
            sb.AppendLine("0xF9 = WPAN_STATUS_CODE_INVALID_INDEX");
            sb.AppendLine("0xFA = WPAN_STATUS_CODE_LIMIT_REACHED");
            sb.AppendLine("0xFB = WPAN_STATUS_CODE_READ_ONLY");
            sb.AppendLine("0xFC = WPAN_STATUS_CODE_SCAN_IN_PROGRESS");
            sb.AppendLine("0xFD = WPAN_STATUS_CODE_SUPERFRAME_OVERLAP");
            sb.AppendLine("0xFF = WPAN_STATUS_CODE_DEVICE_ERROR");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Lookup tables for the three-bit security level field, whose known values are 0x0 to 0x7 with
    /// no gaps.
    /// </summary>
    public static class SecurityLevelOptionsInfo
    {
        /// <summary>
        /// The table follows a bit pattern: bit 2 set adds ENC, and the low two bits choose no MIC,
        /// 32, 64 or 128. For example, 0x6 is binary 110, which gives ENC plus 64, so ENC_MIC_64.
        /// </summary>
        public static SecurityLevelOptionsEnum ValueToSecurityLevelOptions(UInt32 value)
        {
            switch(value)
            {
                case 0x0:
                    return SecurityLevelOptionsEnum.None;
                case 0x1:
                    return SecurityLevelOptionsEnum.MIC_32;
                case 0x2:
                    return SecurityLevelOptionsEnum.MIC_64;
                case 0x3:
                    return SecurityLevelOptionsEnum.MIC_128;
                case 0x4:
                    // 0x4 is binary 100: the ENC bit with no MIC bits, so encryption without an
                    // integrity code.
                    return SecurityLevelOptionsEnum.ENC;
                case 0x5:
                    return SecurityLevelOptionsEnum.ENC_MIC_32;
                case 0x6:
                    return SecurityLevelOptionsEnum.ENC_MIC_64;
                case 0x7:
                    return SecurityLevelOptionsEnum.ENC_MIC_128;

                // Anything above 0x7, for example 0x8, yields the sentinel member.
                default:
                    return SecurityLevelOptionsEnum.InvalidSecurityLevelOptionsValue;
            }
        }

        /// <summary>
        /// Reverse of ValueToSecurityLevelOptions; for all eight members the result is the same
        /// number that decodes to them, so the bit pattern described above holds in both
        /// directions.
        /// </summary>
        public static UInt32 SecurityLevelOptionsToValue(SELSATRO.CYNENIA.ZigBee.Packets.SecurityLevelOptionsEnum enumItem)
        {
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.SecurityLevelOptionsEnum.None)
                return 0x0;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.SecurityLevelOptionsEnum.MIC_32)
                return 0x1;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.SecurityLevelOptionsEnum.MIC_64)
                return 0x2;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.SecurityLevelOptionsEnum.MIC_128)
                return 0x3;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.SecurityLevelOptionsEnum.ENC)
                return 0x4;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.SecurityLevelOptionsEnum.ENC_MIC_32)
                return 0x5;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.SecurityLevelOptionsEnum.ENC_MIC_64)
                return 0x6;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.SecurityLevelOptionsEnum.ENC_MIC_128)
                return 0x7;

            // Reached for InvalidSecurityLevelOptionsValue or any unlisted member; 0xFFFFFFFF is
            // outside the three-bit range 0x0 to 0x7.
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// Labels use hyphens where the member names use underscores, so parse the enum names
        /// rather than these strings if text must be turned back into a member.
        /// </summary>
        public static string SecurityLevelOptionsToString(SecurityLevelOptionsEnum enumItem)
        {
            switch((int)enumItem)
            {
                case (int)SecurityLevelOptionsEnum.None:
                    return "None";
                case (int)SecurityLevelOptionsEnum.MIC_32:
                    return "MIC-32";
                case (int)SecurityLevelOptionsEnum.MIC_64:
                    return "MIC-64";
                case (int)SecurityLevelOptionsEnum.MIC_128:
                    return "MIC-128";
                case (int)SecurityLevelOptionsEnum.ENC:
                    return "ENC";
                case (int)SecurityLevelOptionsEnum.ENC_MIC_32:
                    return "ENC-MIC-32";
                case (int)SecurityLevelOptionsEnum.ENC_MIC_64:
                    return "ENC-MIC-64";
                case (int)SecurityLevelOptionsEnum.ENC_MIC_128:
                    return "ENC-MIC-128";

            }

            // Fallback for the sentinel member or any unmatched integer; never null.
            return "Invalid SecurityLevelOptions Value";
        }

        /// <summary>
        /// Builds the eight-line legend of security levels in numeric order, each line ending with
        /// a newline.
        /// </summary>
        public static string SecurityLevelOptionsToDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = None");
            sb.AppendLine("0x1 = MIC-32");
            sb.AppendLine("0x2 = MIC-64");
            sb.AppendLine("0x3 = MIC-128");
            sb.AppendLine("0x4 = ENC");
            sb.AppendLine("0x5 = ENC-MIC-32");
            sb.AppendLine("0x6 = ENC-MIC-64");
            sb.AppendLine("0x7 = ENC-MIC-128");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Lookup tables for the one-byte MLME scan type field. This is the only table here that maps a
    /// whole range of numbers to one member.
    /// </summary>
    public static class MlmeScanTypeInfo
    {
        /// <summary>
        /// 0x0 to 0x3 each name a scan type. Every value from 0x4 up to 0xFF maps to RESERVED, and
        /// only values above 0xFF are treated as invalid.
        /// </summary>
        public static MlmeScanTypeEnum ValueToMlmeScanType(UInt32 value)
        {
            switch(value)
            {
                case 0x0:
                    return MlmeScanTypeEnum.ED_SCAN;
                case 0x1:
                    return MlmeScanTypeEnum.ACTIVE_SCAN;
                case 0x2:
                    return MlmeScanTypeEnum.PASSIVE_SCAN;
                case 0x3:
                    return MlmeScanTypeEnum.ORPHAN_SCAN;
                // 0x4 is matched explicitly, so the range test in the default branch effectively
                // starts at 0x5; its lower bound of 0x4 is never reached there.
                case 0x4:
                    return MlmeScanTypeEnum.RESERVED;

                default:
                    // Example: 0x80 passes both bounds and yields RESERVED, while 0x100 fails the
                    // upper bound and yields InvalidMlmeScanTypeValue.
                    if((value >= 0x4) && 
							(value <= 0xFF))
					    return MlmeScanTypeEnum.RESERVED;
                    else
                        return MlmeScanTypeEnum.InvalidMlmeScanTypeValue;
            }
        }

        /// <summary>
        /// Reverse of ValueToMlmeScanType, written as an if chain. RESERVED always encodes as 0x4,
        /// so a received 0x80 decodes to RESERVED and re-encodes as 0x4; the original reserved
        /// number does not survive the round trip.
        /// </summary>
        public static UInt32 MlmeScanTypeToValue(SELSATRO.CYNENIA.ZigBee.Packets.MlmeScanTypeEnum enumItem)
        {
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.MlmeScanTypeEnum.ED_SCAN)
                return 0x0;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.MlmeScanTypeEnum.ACTIVE_SCAN)
                return 0x1;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.MlmeScanTypeEnum.PASSIVE_SCAN)
                return 0x2;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.MlmeScanTypeEnum.ORPHAN_SCAN)
                return 0x3;
            if(enumItem == SELSATRO.CYNENIA.ZigBee.Packets.MlmeScanTypeEnum.RESERVED)
                return 0x4;

            // Reached for InvalidMlmeScanTypeValue or any unlisted member; 0xFFFFFFFF lies outside
            // the one-byte range this field uses.
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// Returns descriptive phrases rather than member names; the first two carry the "(optional
        /// for RFD)" note exactly as the legend below does.
        /// </summary>
        public static string MlmeScanTypeToString(MlmeScanTypeEnum enumItem)
        {
            switch((int)enumItem)
            {
                case (int)MlmeScanTypeEnum.ED_SCAN:
                    return "ED scan (optional for RFD)";
                case (int)MlmeScanTypeEnum.ACTIVE_SCAN:
                    return "active scan (optional for RFD)";
                case (int)MlmeScanTypeEnum.PASSIVE_SCAN:
                    return "passive scan";
                case (int)MlmeScanTypeEnum.ORPHAN_SCAN:
                    return "orphan scan";
                case (int)MlmeScanTypeEnum.RESERVED:
                    return "RESERVED";

            }

            // Fallback for the sentinel member or any unmatched integer cast to the enum; never
            // null.
            return "Invalid MlmeScanType Value";
        }

        /// <summary>
        /// Builds the legend of scan types, one line per entry, each ending with a newline;
        /// reserved values are listed as one range rather than one line each.
        /// </summary>
        public static string MlmeScanTypeToDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = ED scan (optional for RFD)");
            sb.AppendLine("0x1 = active scan (optional for RFD)");
            sb.AppendLine("0x2 = passive scan");
            sb.AppendLine("0x3 = orphan scan");
            // This range line matches the decoding rule in ValueToMlmeScanType, where 0x4 through
            // 0xFF all become RESERVED; keep the two in step if the range changes.
            sb.AppendLine("0x4-0xFF = RESERVED");

            return sb.ToString();
        }
    }
}
