/*
 * Converts three sets of numeric status codes to and from enum members and readable text, with one
 * static class per set. In each class, a ValueTo method turns a raw 32-bit number into an enum
 * member, and a ToValue method turns a member back into its number. A ToString method gives the
 * member's name as text, and a ToDescription method builds a fixed table of every known code in
 * hex with its name. The classes hold no state and share none, so their methods can be called in
 * any order. Unknown numbers and unlisted members never throw; they fall to a default that returns
 * a dedicated invalid member, UInt32.MaxValue or an "Invalid ... Value" string.
 */
using SELSATRO.Framework;
using System.Text;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The same list of codes is kept in four places: the number-to-member switch, the
    /// member-to-number switch, the name switch and the description text. A code added to only some
    /// of them breaks round trips or leaves the table out of step.
    /// </summary>
    public static class EdlErrorCodeInfo
    {
        /// <summary>
        /// Maps a raw number to its member by exact match; the accepted values are 0 through 25 and
        /// 32 through 37. Any other number, including 26 through 31 and anything above 37, returns
        /// InvalidEdlErrorCodeValue instead of throwing. Callers must check for that member before
        /// treating the result as a real code.
        /// </summary>
        public static EdlErrorCodeEnum ValueToEdlErrorCode(UInt32 value)
        {
            // The lookup is a switch on the literal number, so it never reads the enum members'
            // own underlying values; changing those values in the enum would not change this
            // mapping.
            switch (value)
            {
                // Zero is the only value that maps to EDL_OK; every other accepted number maps to
                // a named error member.
                case 0:
                    return EdlErrorCodeEnum.EDL_OK;

                case 1:
                    return EdlErrorCodeEnum.EDL_errTARGET;

                case 2:
                    return EdlErrorCodeEnum.EDL_errFILE;

                case 3:
                    return EdlErrorCodeEnum.EDL_errWRITE;

                case 4:
                    return EdlErrorCodeEnum.EDL_errERASE;

                case 5:
                    return EdlErrorCodeEnum.EDL_errCHECK_ERASED;

                case 6:
                    return EdlErrorCodeEnum.EDL_errPROG;

                case 7:
                    return EdlErrorCodeEnum.EDL_errVERIFY;

                case 8:
                    return EdlErrorCodeEnum.EDL_errADDRESS;

                case 9:
                    return EdlErrorCodeEnum.EDL_errNOTDONE;

                case 10:
                    return EdlErrorCodeEnum.EDL_errFIRMWARE;

                case 11:
                    return EdlErrorCodeEnum.EDL_errVENDOR;

                case 12:
                    return EdlErrorCodeEnum.EDL_errUSBR;

                case 13:
                    return EdlErrorCodeEnum.EDL_errPOR;

                case 14:
                    return EdlErrorCodeEnum.EDL_errUNKNOWN;

                case 15:
                    return EdlErrorCodeEnum.EDL_errSTALLEDPKT;

                case 16:
                    return EdlErrorCodeEnum.EDL_errINVALID;

                case 17:
                    return EdlErrorCodeEnum.EDL_errREAD;

                // This member and its text use the mixed-case spelling EDL_errFlash, unlike its
                // upper-case neighbours. The name switch and the description table use the same
                // spelling, so all three must stay in step.
                case 18:
                    return EdlErrorCodeEnum.EDL_errFlash;

                case 19:
                    return EdlErrorCodeEnum.EDL_errPATCH_CRC;

                case 20:
                    return EdlErrorCodeEnum.EDL_errPATCH_ID;

                case 21:
                    return EdlErrorCodeEnum.EDL_errPATCH_WRONG_VER;

                case 22:
                    return EdlErrorCodeEnum.EDL_errPATCH_SMALL_VER;

                case 23:
                    return EdlErrorCodeEnum.EDL_errPATCH_REGION;

                case 24:
                    return EdlErrorCodeEnum.EDL_errPATCH_NOPATCH;

                case 25:
                    return EdlErrorCodeEnum.EDL_errPATCH_WRONG_ANTIROLBCKVER;

                // The numbering jumps here from 25 to 32, so 26 through 31 fall to the default
                // below. In the hex table this gap shows as 0x19 followed by 0x20.
                case 32:
                    return EdlErrorCodeEnum.EDL_errPATCH_OTP_WR;

                case 33:
                    return EdlErrorCodeEnum.EDL_errPATCH_INVALID_PATCH_PER_OTP;

                case 34:
                    return EdlErrorCodeEnum.EDL_errPATCH_INVALID_PATCH_HEADER;

                case 35:
                    return EdlErrorCodeEnum.EDL_errPATCH_INVALID_RSA_KEY;

                case 36:
                    return EdlErrorCodeEnum.EDL_errPATCH_INVALID_RSA_SIGNATURE;

                case 37:
                    return EdlErrorCodeEnum.EDL_errPATCH_INVALID_SERIAL_NO;

                // Catches every unmatched number. For example, 30 matches no case and returns
                // InvalidEdlErrorCodeValue. Passing that member to EdlErrorCodeToValue then gives
                // UInt32.MaxValue, not 30, so the original number cannot be recovered from the
                // enum.
                default:
                    return EdlErrorCodeEnum.InvalidEdlErrorCodeValue;

            }
        }

        /// <summary>
        /// Inverse of ValueToEdlErrorCode: each listed member returns exactly the number that maps
        /// to it there. As a result, ValueToEdlErrorCode(EdlErrorCodeToValue(m)) returns m for
        /// every listed member m. The number comes from these cases, not from the enum's underlying
        /// value.
        /// </summary>
        public static UInt32 EdlErrorCodeToValue(EdlErrorCodeEnum enumItem)
        {
            switch (enumItem)
            {
                // Each case returns a literal, so this switch and the one in ValueToEdlErrorCode
                // must be edited together whenever a code changes.
                case EdlErrorCodeEnum.EDL_OK:
                    {
                        return 0;
                    }
                case EdlErrorCodeEnum.EDL_errTARGET:
                    {
                        return 1;
                    }
                case EdlErrorCodeEnum.EDL_errFILE:
                    {
                        return 2;
                    }
                case EdlErrorCodeEnum.EDL_errWRITE:
                    {
                        return 3;
                    }
                case EdlErrorCodeEnum.EDL_errERASE:
                    {
                        return 4;
                    }
                case EdlErrorCodeEnum.EDL_errCHECK_ERASED:
                    {
                        return 5;
                    }
                case EdlErrorCodeEnum.EDL_errPROG:
                    {
                        return 6;
                    }
                case EdlErrorCodeEnum.EDL_errVERIFY:
                    {
                        return 7;
                    }
                case EdlErrorCodeEnum.EDL_errADDRESS:
                    {
                        return 8;
                    }
                case EdlErrorCodeEnum.EDL_errNOTDONE:
                    {
                        return 9;
                    }
                case EdlErrorCodeEnum.EDL_errFIRMWARE:
                    {
                        return 10;
                    }
                case EdlErrorCodeEnum.EDL_errVENDOR:
                    {
                        return 11;
                    }
                case EdlErrorCodeEnum.EDL_errUSBR:
                    {
                        return 12;
                    }
                case EdlErrorCodeEnum.EDL_errPOR:
                    {
                        return 13;
                    }
                case EdlErrorCodeEnum.EDL_errUNKNOWN:
                    {
                        return 14;
                    }
                case EdlErrorCodeEnum.EDL_errSTALLEDPKT:
                    {
                        return 15;
                    }
                case EdlErrorCodeEnum.EDL_errINVALID:
                    {
                        return 16;
                    }
                case EdlErrorCodeEnum.EDL_errREAD:
                    {
                        return 17;
                    }
                case EdlErrorCodeEnum.EDL_errFlash:
                    {
                        return 18;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_CRC:
                    {
                        return 19;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_ID:
                    {
                        return 20;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_WRONG_VER:
                    {
                        return 21;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_SMALL_VER:
                    {
                        return 22;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_REGION:
                    {
                        return 23;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_NOPATCH:
                    {
                        return 24;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_WRONG_ANTIROLBCKVER:
                    {
                        return 25;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_OTP_WR:
                    {
                        return 32;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_PATCH_PER_OTP:
                    {
                        return 33;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_PATCH_HEADER:
                    {
                        return 34;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_RSA_KEY:
                    {
                        return 35;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_RSA_SIGNATURE:
                    {
                        return 36;
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_SERIAL_NO:
                    {
                        return 37;
                    }
                // Reached by InvalidEdlErrorCodeValue, which has no case of its own, and by any
                // member or cast value not listed above.
                default:
                    {
                        // UInt32.MaxValue lies outside the numbers ValueToEdlErrorCode accepts.
                        // Converting it back returns InvalidEdlErrorCodeValue again, so the
                        // invalid state survives a round trip.
                        return UInt32.MaxValue;
                    }
            }
        }

        /// <summary>
        /// Returns text equal to the member's identifier, written as a literal in each case.
        /// Renaming a member therefore does not change this output unless the literal is edited
        /// too.
        /// </summary>
        public static string EdlErrorCodeToString(EdlErrorCodeEnum enumItem)
        {
            switch (enumItem)
            {
                case EdlErrorCodeEnum.EDL_OK:
                    {
                        return "EDL_OK";
                    }
                case EdlErrorCodeEnum.EDL_errTARGET:
                    {
                        return "EDL_errTARGET";
                    }
                case EdlErrorCodeEnum.EDL_errFILE:
                    {
                        return "EDL_errFILE";
                    }
                case EdlErrorCodeEnum.EDL_errWRITE:
                    {
                        return "EDL_errWRITE";
                    }
                case EdlErrorCodeEnum.EDL_errERASE:
                    {
                        return "EDL_errERASE";
                    }
                case EdlErrorCodeEnum.EDL_errCHECK_ERASED:
                    {
                        return "EDL_errCHECK_ERASED";
                    }
                case EdlErrorCodeEnum.EDL_errPROG:
                    {
                        return "EDL_errPROG";
                    }
                case EdlErrorCodeEnum.EDL_errVERIFY:
                    {
                        return "EDL_errVERIFY";
                    }
                case EdlErrorCodeEnum.EDL_errADDRESS:
                    {
                        return "EDL_errADDRESS";
                    }
                case EdlErrorCodeEnum.EDL_errNOTDONE:
                    {
                        return "EDL_errNOTDONE";
                    }
                case EdlErrorCodeEnum.EDL_errFIRMWARE:
                    {
                        return "EDL_errFIRMWARE";
                    }
                case EdlErrorCodeEnum.EDL_errVENDOR:
                    {
                        return "EDL_errVENDOR";
                    }
                case EdlErrorCodeEnum.EDL_errUSBR:
                    {
                        return "EDL_errUSBR";
                    }
                case EdlErrorCodeEnum.EDL_errPOR:
                    {
                        return "EDL_errPOR";
                    }
                case EdlErrorCodeEnum.EDL_errUNKNOWN:
                    {
                        return "EDL_errUNKNOWN";
                    }
                case EdlErrorCodeEnum.EDL_errSTALLEDPKT:
                    {
                        return "EDL_errSTALLEDPKT";
                    }
                case EdlErrorCodeEnum.EDL_errINVALID:
                    {
                        return "EDL_errINVALID";
                    }
                case EdlErrorCodeEnum.EDL_errREAD:
                    {
                        return "EDL_errREAD";
                    }
                case EdlErrorCodeEnum.EDL_errFlash:
                    {
                        return "EDL_errFlash";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_CRC:
                    {
                        return "EDL_errPATCH_CRC";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_ID:
                    {
                        return "EDL_errPATCH_ID";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_WRONG_VER:
                    {
                        return "EDL_errPATCH_WRONG_VER";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_SMALL_VER:
                    {
                        return "EDL_errPATCH_SMALL_VER";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_REGION:
                    {
                        return "EDL_errPATCH_REGION";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_NOPATCH:
                    {
                        return "EDL_errPATCH_NOPATCH";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_WRONG_ANTIROLBCKVER:
                    {
                        return "EDL_errPATCH_WRONG_ANTIROLBCKVER";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_OTP_WR:
                    {
                        return "EDL_errPATCH_OTP_WR";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_PATCH_PER_OTP:
                    {
                        return "EDL_errPATCH_INVALID_PATCH_PER_OTP";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_PATCH_HEADER:
                    {
                        return "EDL_errPATCH_INVALID_PATCH_HEADER";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_RSA_KEY:
                    {
                        return "EDL_errPATCH_INVALID_RSA_KEY";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_RSA_SIGNATURE:
                    {
                        return "EDL_errPATCH_INVALID_RSA_SIGNATURE";
                    }
                case EdlErrorCodeEnum.EDL_errPATCH_INVALID_SERIAL_NO:
                    {
                        return "EDL_errPATCH_INVALID_SERIAL_NO";
                    }
                // Also covers InvalidEdlErrorCodeValue itself, which prints as this phrase rather
                // than as its identifier.
                default:
                    {
                        return "Invalid EdlErrorCode Value";
                    }
            }
        }

        /// <summary>
        /// Takes no input and builds the same multi-line table on every call. It has one "hex =
        /// name" line for each code that ValueToEdlErrorCode accepts, in ascending order.
        /// </summary>
        public static String EdlErrorCodeToDescription()
        {
            StringBuilder sb = new StringBuilder();

            // Numbers are written in hex without leading zeros, so they read differently from the
            // decimal cases above: 0xA is case 10 and 0x10 is case 16.
            sb.AppendLine("0x0 = EDL_OK");
            sb.AppendLine("0x1 = EDL_errTARGET");
            sb.AppendLine("0x2 = EDL_errFILE");
            sb.AppendLine("0x3 = EDL_errWRITE");
            sb.AppendLine("0x4 = EDL_errERASE");
            sb.AppendLine("0x5 = EDL_errCHECK_ERASED");
            sb.AppendLine("0x6 = EDL_errPROG");
            sb.AppendLine("0x7 = EDL_errVERIFY");
            sb.AppendLine("0x8 = EDL_errADDRESS");
            sb.AppendLine("0x9 = EDL_errNOTDONE");
            sb.AppendLine("0xA = EDL_errFIRMWARE");
            sb.AppendLine("0xB = EDL_errVENDOR");
            sb.AppendLine("0xC = EDL_errUSBR");
            sb.AppendLine("0xD = EDL_errPOR");
            sb.AppendLine("0xE = EDL_errUNKNOWN");
            sb.AppendLine("0xF = EDL_errSTALLEDPKT");
            sb.AppendLine("0x10 = EDL_errINVALID");
            sb.AppendLine("0x11 = EDL_errREAD");
            sb.AppendLine("0x12 = EDL_errFlash");
            sb.AppendLine("0x13 = EDL_errPATCH_CRC");
            sb.AppendLine("0x14 = EDL_errPATCH_ID");
            sb.AppendLine("0x15 = EDL_errPATCH_WRONG_VER");
            sb.AppendLine("0x16 = EDL_errPATCH_SMALL_VER");
            sb.AppendLine("0x17 = EDL_errPATCH_REGION");
            sb.AppendLine("0x18 = EDL_errPATCH_NOPATCH");
            // 0x19 is decimal 25 and 0x20 on the next line is decimal 32, the same gap as in the
            // switches. No lines exist for 26 through 31.
            sb.AppendLine("0x19 = EDL_errPATCH_WRONG_ANTIROLBCKVER");
            sb.AppendLine("0x20 = EDL_errPATCH_OTP_WR");
            sb.AppendLine("0x21 = EDL_errPATCH_INVALID_PATCH_PER_OTP");
            sb.AppendLine("0x22 = EDL_errPATCH_INVALID_PATCH_HEADER");
            sb.AppendLine("0x23 = EDL_errPATCH_INVALID_RSA_KEY");
            sb.AppendLine("0x24 = EDL_errPATCH_INVALID_RSA_SIGNATURE");
            sb.AppendLine("0x25 = EDL_errPATCH_INVALID_SERIAL_NO");

            // AppendLine adds Environment.NewLine after every entry, including the last, so the
            // returned text ends with a line break.
            return sb.ToString();
        }
    }

    /// <summary>
    /// Follows the same four-method pattern as EdlErrorCodeInfo, for a separate set of download
    /// response codes with its own enum and its own gaps.
    /// </summary>
    public static class TlvDownloadResponseErrorCodeInfo
    {
        /// <summary>
        /// Accepted values are 0 through 7, 14, 16, 17, 19 through 25 and 32 through 37. Anything
        /// else, such as 8, 15, 18 or 26, returns InvalidTlvDownloadResponseErrorCodeValue without
        /// throwing.
        /// </summary>
        public static TlvDownloadResponseErrorCodeEnum ValueToTlvDownloadResponseErrorCode(UInt32 value)
        {
            switch (value)
            {
                // Zero alone maps to Success.
                case 0:
                    return TlvDownloadResponseErrorCodeEnum.Success;

                case 1:
                    return TlvDownloadResponseErrorCodeEnum.Length_Error;

                case 2:
                    return TlvDownloadResponseErrorCodeEnum.Version_Error;

                case 3:
                    return TlvDownloadResponseErrorCodeEnum.Signature_Error;

                case 4:
                    return TlvDownloadResponseErrorCodeEnum.No_Memory_Error;

                case 5:
                    return TlvDownloadResponseErrorCodeEnum.NVM_Tag_Error;

                case 6:
                    return TlvDownloadResponseErrorCodeEnum.NVM_Length_Error;

                case 7:
                    return TlvDownloadResponseErrorCodeEnum.BT_Mode_Error;

                // The list skips from 7 to 14, so 8 through 13 are invalid here, even though
                // ValueToEdlErrorCode accepts those numbers for its own enum.
                case 14:
                    return TlvDownloadResponseErrorCodeEnum.Unknown_Error;

                // 15 is skipped between 14 and 16, and 18 between 17 and 19, so both land in the
                // default.
                case 16:
                    return TlvDownloadResponseErrorCodeEnum.Type_Error;

                case 17:
                    return TlvDownloadResponseErrorCodeEnum.Image_Type_Error;

                // The numbers 19 through 25 and 32 through 37 are the same ones
                // ValueToEdlErrorCode accepts, but the two methods return members of different
                // enums. A number must be decoded with the method for the set it came from.
                case 19:
                    return TlvDownloadResponseErrorCodeEnum.CRC_Error;

                case 20:
                    return TlvDownloadResponseErrorCodeEnum.ID_Error;

                case 21:
                    return TlvDownloadResponseErrorCodeEnum.Wrong_Ver_Error;

                case 22:
                    return TlvDownloadResponseErrorCodeEnum.Small_Ver_Error;

                case 23:
                    return TlvDownloadResponseErrorCodeEnum.Region_Error;

                case 24:
                    return TlvDownloadResponseErrorCodeEnum.No_Patch_Error;

                case 25:
                    return TlvDownloadResponseErrorCodeEnum.Wrong_Anti_Rolback_Error;

                case 32:
                    return TlvDownloadResponseErrorCodeEnum.OTP_WR_Error;

                case 33:
                    return TlvDownloadResponseErrorCodeEnum.Invalid_Patch_PER_OTP_Error;

                case 34:
                    return TlvDownloadResponseErrorCodeEnum.Invalid_Patch_Header_Error;

                case 35:
                    return TlvDownloadResponseErrorCodeEnum.Invalid_RSA_Key_Error;

                case 36:
                    return TlvDownloadResponseErrorCodeEnum.Invalid_RSA_Signature_Error;

                case 37:
                    return TlvDownloadResponseErrorCodeEnum.Invalid_Serial_Number_Error;

                // As in the EDL class, unknown numbers become indistinguishable once converted, so
                // a caller that needs to show the exact number must keep the raw value.
                default:
                    return TlvDownloadResponseErrorCodeEnum.InvalidTlvDownloadResponseErrorCodeValue;
            }
        }

        /// <summary>
        /// Mirrors ValueToTlvDownloadResponseErrorCode case for case, so each listed member
        /// round-trips to the same member.
        /// </summary>
        public static UInt32 TlvDownloadResponseErrorCodeToValue(TlvDownloadResponseErrorCodeEnum enumItem)
        {
            switch (enumItem)
            {
                case TlvDownloadResponseErrorCodeEnum.Success:
                    {
                        return 0;
                    }
                case TlvDownloadResponseErrorCodeEnum.Length_Error:
                    {
                        return 1;
                    }
                case TlvDownloadResponseErrorCodeEnum.Version_Error:
                    {
                        return 2;
                    }
                case TlvDownloadResponseErrorCodeEnum.Signature_Error:
                    {
                        return 3;
                    }
                case TlvDownloadResponseErrorCodeEnum.No_Memory_Error:
                    {
                        return 4;
                    }
                case TlvDownloadResponseErrorCodeEnum.NVM_Tag_Error:
                    {
                        return 5;
                    }
                case TlvDownloadResponseErrorCodeEnum.NVM_Length_Error:
                    {
                        return 6;
                    }
                case TlvDownloadResponseErrorCodeEnum.BT_Mode_Error:
                    {
                        return 7;
                    }
                // Unknown_Error maps to 14, not to the number after 7, matching the gap in the
                // forward switch.
                case TlvDownloadResponseErrorCodeEnum.Unknown_Error:
                    {
                        return 14;
                    }
                case TlvDownloadResponseErrorCodeEnum.Type_Error:
                    {
                        return 16;
                    }
                case TlvDownloadResponseErrorCodeEnum.Image_Type_Error:
                    {
                        return 17;
                    }
                case TlvDownloadResponseErrorCodeEnum.CRC_Error:
                    {
                        return 19;
                    }
                case TlvDownloadResponseErrorCodeEnum.ID_Error:
                    {
                        return 20;
                    }
                case TlvDownloadResponseErrorCodeEnum.Wrong_Ver_Error:
                    {
                        return 21;
                    }
                case TlvDownloadResponseErrorCodeEnum.Small_Ver_Error:
                    {
                        return 22;
                    }
                case TlvDownloadResponseErrorCodeEnum.Region_Error:
                    {
                        return 23;
                    }
                case TlvDownloadResponseErrorCodeEnum.No_Patch_Error:
                    {
                        return 24;
                    }
                case TlvDownloadResponseErrorCodeEnum.Wrong_Anti_Rolback_Error:
                    {
                        return 25;
                    }
                case TlvDownloadResponseErrorCodeEnum.OTP_WR_Error:
                    {
                        return 32;
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_Patch_PER_OTP_Error:
                    {
                        return 33;
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_Patch_Header_Error:
                    {
                        return 34;
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_RSA_Key_Error:
                    {
                        return 35;
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_RSA_Signature_Error:
                    {
                        return 36;
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_Serial_Number_Error:
                    {
                        return 37;
                    }
                default:
                    {
                        // InvalidTlvDownloadResponseErrorCodeValue and any unlisted value land
                        // here. UInt32.MaxValue matches no accepted number, so converting it back
                        // returns the invalid member again.
                        return UInt32.MaxValue;
                    }
            }
        }

        /// <summary>
        /// Returns the member's identifier as a literal, one per case. A member added to the enum
        /// without a case here prints the default text.
        /// </summary>
        public static string TlvDownloadResponseErrorCodeToString(TlvDownloadResponseErrorCodeEnum enumItem)
        {
            switch (enumItem)
            {
                case TlvDownloadResponseErrorCodeEnum.Success:
                    {
                        return "Success";
                    }
                case TlvDownloadResponseErrorCodeEnum.Length_Error:
                    {
                        return "Length_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Version_Error:
                    {
                        return "Version_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Signature_Error:
                    {
                        return "Signature_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.No_Memory_Error:
                    {
                        return "No_Memory_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.NVM_Tag_Error:
                    {
                        return "NVM_Tag_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.NVM_Length_Error:
                    {
                        return "NVM_Length_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.BT_Mode_Error:
                    {
                        return "BT_Mode_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Unknown_Error:
                    {
                        return "Unknown_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Type_Error:
                    {
                        return "Type_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Image_Type_Error:
                    {
                        return "Image_Type_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.CRC_Error:
                    {
                        return "CRC_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.ID_Error:
                    {
                        return "ID_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Wrong_Ver_Error:
                    {
                        return "Wrong_Ver_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Small_Ver_Error:
                    {
                        return "Small_Ver_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Region_Error:
                    {
                        return "Region_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.No_Patch_Error:
                    {
                        return "No_Patch_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Wrong_Anti_Rolback_Error:
                    {
                        return "Wrong_Anti_Rolback_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.OTP_WR_Error:
                    {
                        return "OTP_WR_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_Patch_PER_OTP_Error:
                    {
                        return "Invalid_Patch_PER_OTP_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_Patch_Header_Error:
                    {
                        return "Invalid_Patch_Header_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_RSA_Key_Error:
                    {
                        return "Invalid_RSA_Key_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_RSA_Signature_Error:
                    {
                        return "Invalid_RSA_Signature_Error";
                    }
                case TlvDownloadResponseErrorCodeEnum.Invalid_Serial_Number_Error:
                    {
                        return "Invalid_Serial_Number_Error";
                    }
                default:
                    {
                        // The invalid member itself also prints this text, not its identifier.
                        return "Invalid TlvDownloadResponseErrorCode Value";
                    }
            }
        }

        /// <summary>
        /// Builds a fixed table of every accepted number in hex with its name, one line each in
        /// ascending order, with the same gaps as the switches.
        /// </summary>
        public static String TlvDownloadResponseErrorCodeToDescription()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("0x0 = Success");
            sb.AppendLine("0x1 = Length_Error");
            sb.AppendLine("0x2 = Version_Error");
            sb.AppendLine("0x3 = Signature_Error");
            sb.AppendLine("0x4 = No_Memory_Error");
            sb.AppendLine("0x5 = NVM_Tag_Error");
            sb.AppendLine("0x6 = NVM_Length_Error");
            sb.AppendLine("0x7 = BT_Mode_Error");
            // 0xE is decimal 14, the first code after the gap that follows 0x7.
            sb.AppendLine("0xE = Unknown_Error");
            sb.AppendLine("0x10 = Type_Error");
            sb.AppendLine("0x11 = Image_Type_Error");
            sb.AppendLine("0x13 = CRC_Error");
            sb.AppendLine("0x14 = ID_Error");
            sb.AppendLine("0x15 = Wrong_Ver_Error");
            sb.AppendLine("0x16 = Small_Ver_Error");
            sb.AppendLine("0x17 = Region_Error");
            sb.AppendLine("0x18 = No_Patch_Error");
            sb.AppendLine("0x19 = Wrong_Anti_Rolback_Error");
            sb.AppendLine("0x20 = OTP_WR_Error");
            sb.AppendLine("0x21 = Invalid_Patch_PER_OTP_Error");
            sb.AppendLine("0x22 = Invalid_Patch_Header_Error");
            sb.AppendLine("0x23 = Invalid_RSA_Key_Error");
            sb.AppendLine("0x24 = Invalid_RSA_Signature_Error");
            sb.AppendLine("0x25 = Invalid_Serial_Number_Error");

            // Each entry ends with Environment.NewLine, the last one included.
            return sb.ToString();
        }
    }

    /// <summary>
    /// Recognises a single status: only the number 0 is known, and every other number is treated as
    /// invalid.
    /// </summary>
    public static class CommandStatusInfo
    {
        /// <summary>
        /// Any value other than 0, including 1, returns InvalidCommandStatusValue. After this
        /// conversion, callers cannot tell one unrecognised number from another.
        /// </summary>
        public static CommandStatusEnum ValueToCommandStatus(UInt32 value)
        {
            switch (value)
            {
                case 0:
                    return CommandStatusEnum.PENDING;

                default:
                    return CommandStatusEnum.InvalidCommandStatusValue;
            }
        }

        /// <summary>
        /// PENDING gives 0. Every other value, InvalidCommandStatusValue included, gives
        /// UInt32.MaxValue, which ValueToCommandStatus maps back to InvalidCommandStatusValue.
        /// </summary>
        public static UInt32 CommandStatusToValue(CommandStatusEnum enumItem)
        {
            switch (enumItem)
            {
                case CommandStatusEnum.PENDING:
                    {
                        return 0;
                    }
                default:
                    {
                        return UInt32.MaxValue;
                    }
            }
        }

        /// <summary>
        /// PENDING prints as its identifier; every other value, the invalid member included, prints
        /// the fixed invalid text.
        /// </summary>
        public static string CommandStatusToString(CommandStatusEnum enumItem)
        {
            switch (enumItem)
            {
                case CommandStatusEnum.PENDING:
                    {
                        return "PENDING";
                    }
                default:
                    {
                        return "Invalid CommandStatus Value";
                    }
            }
        }

        /// <summary>
        /// Returns a one-entry table; AppendLine still adds a trailing line break after it.
        /// </summary>
        public static String CommandStatusToDescription()
        {
            StringBuilder sb = new StringBuilder();

            // 0x0 is the same 0 that ValueToCommandStatus maps to PENDING and that
            // CommandStatusToValue returns for it.
            sb.AppendLine("0x0 = PENDING");

            return sb.ToString();
        }
    }
}
