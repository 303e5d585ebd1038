#region File Information
//~ File Name: CommandOpcodeInfo.cs
//~
//~ Use: Provides Conversion and Description for CommandOpcode
#endregion
using System;
using System.Text;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// HCI Command Opcodes
    /// 
    /// This class provides the conversion, string and enumeration values
    /// for the CommandOpcode Enumeration.
    /// </summary>
    public static class CommandOpcodeInfo
    {
        #region CommandOpcode Information Utilities
        /// <summary>
        /// To Command Opcode Value
        /// 
        /// Converts a CommandOpcode Enumeration item into the associated
        /// numeric value.
        /// </summary>
        /// <param name="enumItem">Enumeration Item</param>
        /// <returns>Value</returns>
        public static UInt32 CommandOpcodeToValue(CommandOpcodeEnum enumItem)
        {
            // A stateless lookup: each listed enum item returns one fixed constant, and any item
            // with no case below, including InvalidCommandOpcodeValue or an integer cast to
            // CommandOpcodeEnum that matches no member, falls through to the default. The same
            // constants are typed by hand in ValueToCommandOpcode and CommandOpcodeToDescription.
            // An opcode added or changed here must therefore be changed in all four methods, or
            // its number will decode as InvalidCommandOpcodeValue or its text will read "Invalid
            // CommandOpcode Value".
            switch (enumItem)
            {
                // NOP is the one item whose value is zero, and ValueToCommandOpcode maps zero back
                // to NOP, so zero is a real opcode in this table. A caller cannot treat a zero
                // result as "no opcode" or as failure; only UInt32.MaxValue from the default plays
                // that role.
                case CommandOpcodeEnum.NOP:
                     // Value = 0x0 (0)
                    return ((UInt32)0x0);
                // The values that follow come in blocks that share the upper byte and count up
                // from 1 in the lower byte: 0x4C01 to 0x4C1F, 0x5001 to 0x5009, 0x5401 to 0x5409,
                // 0x5801 to 0x5802, 0x5C01 to 0x5C0B, then a block in 0xFC with gaps. No item sits
                // at a lower byte of zero inside a block, so 0x4C00 or 0x5400 decodes as invalid.
                case CommandOpcodeEnum.ENABLE_RECEIVER:
                     // Value = 0x4C01 (19457)
                    return ((UInt32)0x4C01);
                case CommandOpcodeEnum.DISABLE_RECEIVER:
                     // Value = 0x4C02 (19458)
                    return ((UInt32)0x4C02);
                case CommandOpcodeEnum.GET_RECEIVER_CONFIGURATION:
                     // Value = 0x4C03 (19459)
                    return ((UInt32)0x4C03);
                case CommandOpcodeEnum.SET_RECEIVER_CONFIGURATION:
                     // Value = 0x4C04 (19460)
                    return ((UInt32)0x4C04);
                case CommandOpcodeEnum.SET_MUTE_MODE:
                     // Value = 0x4C05 (19461)
                    return ((UInt32)0x4C05);
                case CommandOpcodeEnum.SET_STEREO_MODE:
                     // Value = 0x4C06 (19462)
                    return ((UInt32)0x4C06);
                case CommandOpcodeEnum.SET_ANTENNA:
                     // Value = 0x4C07 (19463)
                    return ((UInt32)0x4C07);
                case CommandOpcodeEnum.SET_SIGNAL_THRESHOLD:
                     // Value = 0x4C08 (19464)
                    return ((UInt32)0x4C08);
                // Every listed constant fits in 16 bits, the largest being 0xFC0D (64525), so a
                // result above 0xFFFF can only come from the default at the end of this switch.
                case CommandOpcodeEnum.GET_SIGNAL_THRESHOLD:
                     // Value = 0x4C09 (19465)
                    return ((UInt32)0x4C09);
                case CommandOpcodeEnum.GET_STATION_PARAMETERS:
                     // Value = 0x4C0A (19466)
                    return ((UInt32)0x4C0A);
                case CommandOpcodeEnum.GET_PROGRAM_SERVICE:
                     // Value = 0x4C0B (19467)
                    return ((UInt32)0x4C0B);
                case CommandOpcodeEnum.GET_RADIO_TEXT:
                     // Value = 0x4C0C (19468)
                    return ((UInt32)0x4C0C);
                case CommandOpcodeEnum.GET_ALTERNATIVE_RADIO_FREQUENCY_LIST:
                     // Value = 0x4C0D (19469)
                    return ((UInt32)0x4C0D);
                case CommandOpcodeEnum.SEARCH_STATIONS:
                     // Value = 0x4C0E (19470)
                    return ((UInt32)0x4C0E);
                case CommandOpcodeEnum.SEARCH_RDS_STATIONS:
                     // Value = 0x4C0F (19471)
                    return ((UInt32)0x4C0F);
                case CommandOpcodeEnum.SEARCH_STATION_LIST:
                     // Value = 0x4C10 (19472)
                    return ((UInt32)0x4C10);
                case CommandOpcodeEnum.CANCEL_SEARCH:
                     // Value = 0x4C11 (19473)
                    return ((UInt32)0x4C11);
                case CommandOpcodeEnum.RDS_GROUPS:
                     // Value = 0x4C12 (19474)
                    return ((UInt32)0x4C12);
                case CommandOpcodeEnum.RDS_GROUP_PROCESSING:
                     // Value = 0x4C13 (19475)
                    return ((UInt32)0x4C13);
                case CommandOpcodeEnum.ENABLE_WAN_AVOIDANCE_CONTROL:
                     // Value = 0x4C14 (19476)
                    return ((UInt32)0x4C14);
                case CommandOpcodeEnum.ENABLE_NOTCH_CONTROL:
                     // Value = 0x4C15 (19477)
                    return ((UInt32)0x4C15);
                case CommandOpcodeEnum.ASYNC_EVENT_CONTROL:
                     // Value = 0x4C16 (19478)
                    return ((UInt32)0x4C16);
                case CommandOpcodeEnum.SET_CHANNEL_DETECTION_THRESHOLDS:
                     // Value = 0x4C17 (19479)
                    return ((UInt32)0x4C17);
                case CommandOpcodeEnum.GET_CHANNEL_DETECTION_THRESHOLDS:
                     // Value = 0x4C18 (19480)
                    return ((UInt32)0x4C18);
                case CommandOpcodeEnum.SET_SOFT_MUTE:
                     // Value = 0x4C19 (19481)
                    return ((UInt32)0x4C19);
                case CommandOpcodeEnum.GET_SOFT_MUTE:
                     // Value = 0x4C1A (19482)
                    return ((UInt32)0x4C1A);
                case CommandOpcodeEnum.SET_BLEND:
                     // Value = 0x4C1B (19483)
                    return ((UInt32)0x4C1B);
                case CommandOpcodeEnum.GET_BLEND:
                     // Value = 0x4C1C (19484)
                    return ((UInt32)0x4C1C);
                case CommandOpcodeEnum.SET_HI_LO_INJECTION:
                     // Value = 0x4C1D (19485)
                    return ((UInt32)0x4C1D);
                case CommandOpcodeEnum.GET_HI_LO_INJECTION:
                     // Value = 0x4C1E (19486)
                    return ((UInt32)0x4C1E);
                // LOW_PASS_FILTER_CONTROL closes the 0x4C block, whose lower byte runs 0x01 to
                // 0x1F. That is 31 items from ENABLE_RECEIVER down to here with no gap, so each
                // number in that range decodes back to exactly one item.
                case CommandOpcodeEnum.LOW_PASS_FILTER_CONTROL:
                     // Value = 0x4C1F (19487)
                    return ((UInt32)0x4C1F);
                // The 0x50 block holds nine items, 0x5001 to 0x5009, with no gap; 0x5000 and
                // 0x500A have no item and map back to InvalidCommandOpcodeValue.
                case CommandOpcodeEnum.ENABLE_TRANSMITTER:
                     // Value = 0x5001 (20481)
                    return ((UInt32)0x5001);
                case CommandOpcodeEnum.DISABLE_TRANSMITTER:
                     // Value = 0x5002 (20482)
                    return ((UInt32)0x5002);
                case CommandOpcodeEnum.GET_TRANSMITTER_CONFIGURATION:
                     // Value = 0x5003 (20483)
                    return ((UInt32)0x5003);
                case CommandOpcodeEnum.SET_TRANSMITTER_CONFIGURATION:
                     // Value = 0x5004 (20484)
                    return ((UInt32)0x5004);
                case CommandOpcodeEnum.TX_RDS_RAW_GROUPS:
                     // Value = 0x5005 (20485)
                    return ((UInt32)0x5005);
                case CommandOpcodeEnum.TX_GROUP_CONTROL:
                     // Value = 0x5006 (20486)
                    return ((UInt32)0x5006);
                case CommandOpcodeEnum.TX_GET_BUFFER_SIZE:
                     // Value = 0x5007 (20487)
                    return ((UInt32)0x5007);
                case CommandOpcodeEnum.TX_RADIO_TEXT:
                     // Value = 0x5008 (20488)
                    return ((UInt32)0x5008);
                case CommandOpcodeEnum.TX_PROGRAM_SERVICE:
                     // Value = 0x5009 (20489)
                    return ((UInt32)0x5009);
                // TUNE_STATION opens the 0x54 block at 0x5401 and is a different item from TUNE,
                // which is 0x5C0B in the 0x5C block; the two names share a prefix but never share
                // a value.
                case CommandOpcodeEnum.TUNE_STATION:
                     // Value = 0x5401 (21505)
                    return ((UInt32)0x5401);
                case CommandOpcodeEnum.DEFAULT_DATA_READ:
                     // Value = 0x5402 (21506)
                    return ((UInt32)0x5402);
                case CommandOpcodeEnum.DEFAULT_DATA_WRITE:
                     // Value = 0x5403 (21507)
                    return ((UInt32)0x5403);
                case CommandOpcodeEnum.RESET:
                     // Value = 0x5404 (21508)
                    return ((UInt32)0x5404);
                case CommandOpcodeEnum.FEATURES_LIST:
                     // Value = 0x5405 (21509)
                    return ((UInt32)0x5405);
                case CommandOpcodeEnum.DO_CALIBRATION:
                     // Value = 0x5406 (21510)
                    return ((UInt32)0x5406);
                case CommandOpcodeEnum.SET_CALIBRATION_DATA:
                     // Value = 0x5407 (21511)
                    return ((UInt32)0x5407);
                case CommandOpcodeEnum.SET_SPUR_FILTERING_TABLE:
                     // Value = 0x5408 (21512)
                    return ((UInt32)0x5408);
                case CommandOpcodeEnum.GET_SPUR_FILTERING_ENTRY:
                     // Value = 0x5409 (21513)
                    return ((UInt32)0x5409);
                // The 0x58 block has only two items, 0x5801 and 0x5802, so a value such as 0x5803
                // returns InvalidCommandOpcodeValue from the reverse lookup.
                case CommandOpcodeEnum.READ_GROUP_COUNTERS:
                     // Value = 0x5801 (22529)
                    return ((UInt32)0x5801);
                case CommandOpcodeEnum.READ_EXT_GROUP_COUNTERS:
                     // Value = 0x5802 (22530)
                    return ((UInt32)0x5802);
                // POKE and PEEK here, at 0x5C01 and 0x5C02, are separate items from POKE_DATA and
                // PEEK_DATA in the 0xFC block; picking POKE instead of POKE_DATA yields 0x5C01
                // instead of 0xFC03.
                case CommandOpcodeEnum.POKE:
                     // Value = 0x5C01 (23553)
                    return ((UInt32)0x5C01);
                case CommandOpcodeEnum.PEEK:
                     // Value = 0x5C02 (23554)
                    return ((UInt32)0x5C02);
                case CommandOpcodeEnum.TX_TEST:
                     // Value = 0x5C03 (23555)
                    return ((UInt32)0x5C03);
                case CommandOpcodeEnum.RX_TEST:
                     // Value = 0x5C04 (23556)
                    return ((UInt32)0x5C04);
                case CommandOpcodeEnum.CHIP_TEST_VCO_BIST:
                     // Value = 0x5C05 (23557)
                    return ((UInt32)0x5C05);
                case CommandOpcodeEnum.CHIP_TEST_PROCESS_CALIBRATION:
                     // Value = 0x5C06 (23558)
                    return ((UInt32)0x5C06);
                case CommandOpcodeEnum.CHIP_TEST_RSB_CALIBRATION:
                     // Value = 0x5C07 (23559)
                    return ((UInt32)0x5C07);
                case CommandOpcodeEnum.CHIP_TEST_DC_CALIBRATION:
                     // Value = 0x5C08 (23560)
                    return ((UInt32)0x5C08);
                case CommandOpcodeEnum.GPIO_CONFIGURATION:
                     // Value = 0x5C09 (23561)
                    return ((UInt32)0x5C09);
                case CommandOpcodeEnum.TONE_CONFIGURATION:
                     // Value = 0x5C0A (23562)
                    return ((UInt32)0x5C0A);
                case CommandOpcodeEnum.TUNE:
                     // Value = 0x5C0B (23563)
                    return ((UInt32)0x5C0B);
                // The 0xFC block starts at 0xFC02, not 0xFC01, and skips 0xFC06 further down; both
                // missing numbers fall to the default of ValueToCommandOpcode.
                case CommandOpcodeEnum.PEEK_DATA:
                     // Value = 0xFC02 (64514)
                    return ((UInt32)0xFC02);
                case CommandOpcodeEnum.POKE_DATA:
                     // Value = 0xFC03 (64515)
                    return ((UInt32)0xFC03);
                // MULTI_POKE_DATA returns the same 0xFC03 as POKE_DATA, so the two items cannot be
                // told apart once turned into a number. ValueToCommandOpcode(0xFC03) yields
                // POKE_DATA, so MULTI_POKE_DATA does not survive a round trip: it comes back as
                // POKE_DATA, and its string then reads "POKE_DATA". Code that must tell them apart
                // has to keep the enum item rather than the value.
                case CommandOpcodeEnum.MULTI_POKE_DATA:
                     // Value = 0xFC03 (64515)
                    return ((UInt32)0xFC03);
                case CommandOpcodeEnum.SSBI_PEEK_REGISTER:
                     // Value = 0xFC04 (64516)
                    return ((UInt32)0xFC04);
                case CommandOpcodeEnum.SSBI_POKE_REGISTER:
                     // Value = 0xFC05 (64517)
                    return ((UInt32)0xFC05);
                // The values jump from 0xFC05 to 0xFC07 here; no item has 0xFC06, so that number
                // decodes as invalid even though it lies between two valid values.
                case CommandOpcodeEnum.GET_STATIONS_INTERNAL_DEBUG_PARAMETERS:
                     // Value = 0xFC07 (64519)
                    return ((UInt32)0xFC07);
                case CommandOpcodeEnum.SET_INTERNAL_TONE_GENERATOR:
                     // Value = 0xFC08 (64520)
                    return ((UInt32)0xFC08);
                case CommandOpcodeEnum.PIN_CONNECTIVITY_TEST:
                     // Value = 0xFC09 (64521)
                    return ((UInt32)0xFC09);
                case CommandOpcodeEnum.SET_LOG_CONFIGURATION:
                     // Value = 0xFC0A (64522)
                    return ((UInt32)0xFC0A);
                case CommandOpcodeEnum.GET_LOG_CONFIGURATION:
                     // Value = 0xFC0B (64523)
                    return ((UInt32)0xFC0B);
                case CommandOpcodeEnum.GET_DEMOD_INPUT_DATA:
                     // Value = 0xFC0C (64524)
                    return ((UInt32)0xFC0C);
                // SET_GET_RESET_AGC holds the largest value in the table, 0xFC0D, and every other
                // listed value is smaller, so UInt32.MaxValue in the default cannot collide with a
                // real opcode.
                case CommandOpcodeEnum.SET_GET_RESET_AGC:
                     // Value = 0xFC0D (64525)
                    return ((UInt32)0xFC0D);
                // Reached by any item without a case. For example, InvalidCommandOpcodeValue has
                // no case, so it yields 0xFFFFFFFF (4294967295). Handing that to
                // ValueToCommandOpcode matches no case there and returns
                // InvalidCommandOpcodeValue, so the invalid marker round-trips to itself.
                default:
                    // No exception is raised, so a caller that does not compare the result with
                    // UInt32.MaxValue carries 0xFFFFFFFF forward as if it were an opcode.
                    return (UInt32.MaxValue);
            }
        }

        /// <summary>
        /// To String
        /// 
        /// Converts a CommandOpcode Enumeration item into the associated
        /// string.
        /// </summary>
        /// <param name="enumItem">Enumeration Item</param>
        /// <returns>Associated String</returns>
        public static String CommandOpcodeToString(CommandOpcodeEnum enumItem)
        {
            // Like CommandOpcodeToValue, this is a stateless switch over the enum item that
            // returns a string literal for each case, so nothing is allocated per call. The texts
            // are written by hand rather than taken from the member names, so renaming a member
            // leaves its text unchanged until it is edited here too. The value is not part of the
            // text; pair this with CommandOpcodeToValue to show both, for example "TUNE" with
            // 0x5C0B.
            switch (enumItem)
            {
                // Each text below spells its member's identifier exactly, with one exception at
                // SET_GET_RESET_AGC near the end, so comparing a returned text against a member
                // name works for every item but that one.
                case CommandOpcodeEnum.NOP:
                     // Value = 0x0 (0)
                    return ("NOP");
                case CommandOpcodeEnum.ENABLE_RECEIVER:
                     // Value = 0x4C01 (19457)
                    return ("ENABLE_RECEIVER");
                case CommandOpcodeEnum.DISABLE_RECEIVER:
                     // Value = 0x4C02 (19458)
                    return ("DISABLE_RECEIVER");
                case CommandOpcodeEnum.GET_RECEIVER_CONFIGURATION:
                     // Value = 0x4C03 (19459)
                    return ("GET_RECEIVER_CONFIGURATION");
                case CommandOpcodeEnum.SET_RECEIVER_CONFIGURATION:
                     // Value = 0x4C04 (19460)
                    return ("SET_RECEIVER_CONFIGURATION");
                case CommandOpcodeEnum.SET_MUTE_MODE:
                     // Value = 0x4C05 (19461)
                    return ("SET_MUTE_MODE");
                case CommandOpcodeEnum.SET_STEREO_MODE:
                     // Value = 0x4C06 (19462)
                    return ("SET_STEREO_MODE");
                case CommandOpcodeEnum.SET_ANTENNA:
                     // Value = 0x4C07 (19463)
                    return ("SET_ANTENNA");
                case CommandOpcodeEnum.SET_SIGNAL_THRESHOLD:
                     // Value = 0x4C08 (19464)
                    return ("SET_SIGNAL_THRESHOLD");
                case CommandOpcodeEnum.GET_SIGNAL_THRESHOLD:
                     // Value = 0x4C09 (19465)
                    return ("GET_SIGNAL_THRESHOLD");
                case CommandOpcodeEnum.GET_STATION_PARAMETERS:
                     // Value = 0x4C0A (19466)
                    return ("GET_STATION_PARAMETERS");
                case CommandOpcodeEnum.GET_PROGRAM_SERVICE:
                     // Value = 0x4C0B (19467)
                    return ("GET_PROGRAM_SERVICE");
                case CommandOpcodeEnum.GET_RADIO_TEXT:
                     // Value = 0x4C0C (19468)
                    return ("GET_RADIO_TEXT");
                case CommandOpcodeEnum.GET_ALTERNATIVE_RADIO_FREQUENCY_LIST:
                     // Value = 0x4C0D (19469)
                    return ("GET_ALTERNATIVE_RADIO_FREQUENCY_LIST");
                case CommandOpcodeEnum.SEARCH_STATIONS:
                     // Value = 0x4C0E (19470)
                    return ("SEARCH_STATIONS");
                case CommandOpcodeEnum.SEARCH_RDS_STATIONS:
                     // Value = 0x4C0F (19471)
                    return ("SEARCH_RDS_STATIONS");
                case CommandOpcodeEnum.SEARCH_STATION_LIST:
                     // Value = 0x4C10 (19472)
                    return ("SEARCH_STATION_LIST");
                case CommandOpcodeEnum.CANCEL_SEARCH:
                     // Value = 0x4C11 (19473)
                    return ("CANCEL_SEARCH");
                case CommandOpcodeEnum.RDS_GROUPS:
                     // Value = 0x4C12 (19474)
                    return ("RDS_GROUPS");
                case CommandOpcodeEnum.RDS_GROUP_PROCESSING:
                     // Value = 0x4C13 (19475)
                    return ("RDS_GROUP_PROCESSING");
                case CommandOpcodeEnum.ENABLE_WAN_AVOIDANCE_CONTROL:
                     // Value = 0x4C14 (19476)
                    return ("ENABLE_WAN_AVOIDANCE_CONTROL");
                case CommandOpcodeEnum.ENABLE_NOTCH_CONTROL:
                     // Value = 0x4C15 (19477)
                    return ("ENABLE_NOTCH_CONTROL");
                case CommandOpcodeEnum.ASYNC_EVENT_CONTROL:
                     // Value = 0x4C16 (19478)
                    return ("ASYNC_EVENT_CONTROL");
                case CommandOpcodeEnum.SET_CHANNEL_DETECTION_THRESHOLDS:
                     // Value = 0x4C17 (19479)
                    return ("SET_CHANNEL_DETECTION_THRESHOLDS");
                case CommandOpcodeEnum.GET_CHANNEL_DETECTION_THRESHOLDS:
                     // Value = 0x4C18 (19480)
                    return ("GET_CHANNEL_DETECTION_THRESHOLDS");
                case CommandOpcodeEnum.SET_SOFT_MUTE:
                     // Value = 0x4C19 (19481)
                    return ("SET_SOFT_MUTE");
                case CommandOpcodeEnum.GET_SOFT_MUTE:
                     // Value = 0x4C1A (19482)
                    return ("GET_SOFT_MUTE");
                case CommandOpcodeEnum.SET_BLEND:
                     // Value = 0x4C1B (19483)
                    return ("SET_BLEND");
                case CommandOpcodeEnum.GET_BLEND:
                     // Value = 0x4C1C (19484)
                    return ("GET_BLEND");
                case CommandOpcodeEnum.SET_HI_LO_INJECTION:
                     // Value = 0x4C1D (19485)
                    return ("SET_HI_LO_INJECTION");
                case CommandOpcodeEnum.GET_HI_LO_INJECTION:
                     // Value = 0x4C1E (19486)
                    return ("GET_HI_LO_INJECTION");
                case CommandOpcodeEnum.LOW_PASS_FILTER_CONTROL:
                     // Value = 0x4C1F (19487)
                    return ("LOW_PASS_FILTER_CONTROL");
                case CommandOpcodeEnum.ENABLE_TRANSMITTER:
                     // Value = 0x5001 (20481)
                    return ("ENABLE_TRANSMITTER");
                case CommandOpcodeEnum.DISABLE_TRANSMITTER:
                     // Value = 0x5002 (20482)
                    return ("DISABLE_TRANSMITTER");
                case CommandOpcodeEnum.GET_TRANSMITTER_CONFIGURATION:
                     // Value = 0x5003 (20483)
                    return ("GET_TRANSMITTER_CONFIGURATION");
                case CommandOpcodeEnum.SET_TRANSMITTER_CONFIGURATION:
                     // Value = 0x5004 (20484)
                    return ("SET_TRANSMITTER_CONFIGURATION");
                case CommandOpcodeEnum.TX_RDS_RAW_GROUPS:
                     // Value = 0x5005 (20485)
                    return ("TX_RDS_RAW_GROUPS");
                case CommandOpcodeEnum.TX_GROUP_CONTROL:
                     // Value = 0x5006 (20486)
                    return ("TX_GROUP_CONTROL");
                case CommandOpcodeEnum.TX_GET_BUFFER_SIZE:
                     // Value = 0x5007 (20487)
                    return ("TX_GET_BUFFER_SIZE");
                case CommandOpcodeEnum.TX_RADIO_TEXT:
                     // Value = 0x5008 (20488)
                    return ("TX_RADIO_TEXT");
                case CommandOpcodeEnum.TX_PROGRAM_SERVICE:
                     // Value = 0x5009 (20489)
                    return ("TX_PROGRAM_SERVICE");
                // "TUNE" is a prefix of "TUNE_STATION", so a test with StartsWith or Contains
                // would match both items; compare whole strings, or the enum items themselves, to
                // tell 0x5401 from 0x5C0B.
                case CommandOpcodeEnum.TUNE_STATION:
                     // Value = 0x5401 (21505)
                    return ("TUNE_STATION");
                case CommandOpcodeEnum.DEFAULT_DATA_READ:
                     // Value = 0x5402 (21506)
                    return ("DEFAULT_DATA_READ");
                case CommandOpcodeEnum.DEFAULT_DATA_WRITE:
                     // Value = 0x5403 (21507)
                    return ("DEFAULT_DATA_WRITE");
                case CommandOpcodeEnum.RESET:
                     // Value = 0x5404 (21508)
                    return ("RESET");
                case CommandOpcodeEnum.FEATURES_LIST:
                     // Value = 0x5405 (21509)
                    return ("FEATURES_LIST");
                case CommandOpcodeEnum.DO_CALIBRATION:
                     // Value = 0x5406 (21510)
                    return ("DO_CALIBRATION");
                case CommandOpcodeEnum.SET_CALIBRATION_DATA:
                     // Value = 0x5407 (21511)
                    return ("SET_CALIBRATION_DATA");
                case CommandOpcodeEnum.SET_SPUR_FILTERING_TABLE:
                     // Value = 0x5408 (21512)
                    return ("SET_SPUR_FILTERING_TABLE");
                case CommandOpcodeEnum.GET_SPUR_FILTERING_ENTRY:
                     // Value = 0x5409 (21513)
                    return ("GET_SPUR_FILTERING_ENTRY");
                case CommandOpcodeEnum.READ_GROUP_COUNTERS:
                     // Value = 0x5801 (22529)
                    return ("READ_GROUP_COUNTERS");
                case CommandOpcodeEnum.READ_EXT_GROUP_COUNTERS:
                     // Value = 0x5802 (22530)
                    return ("READ_EXT_GROUP_COUNTERS");
                // The same holds for "POKE" and "PEEK", which are prefixes of "POKE_DATA" and
                // "PEEK_DATA"; the items differ in value, 0x5C01 and 0x5C02 against 0xFC03 and
                // 0xFC02.
                case CommandOpcodeEnum.POKE:
                     // Value = 0x5C01 (23553)
                    return ("POKE");
                case CommandOpcodeEnum.PEEK:
                     // Value = 0x5C02 (23554)
                    return ("PEEK");
                case CommandOpcodeEnum.TX_TEST:
                     // Value = 0x5C03 (23555)
                    return ("TX_TEST");
                case CommandOpcodeEnum.RX_TEST:
                     // Value = 0x5C04 (23556)
                    return ("RX_TEST");
                case CommandOpcodeEnum.CHIP_TEST_VCO_BIST:
                     // Value = 0x5C05 (23557)
                    return ("CHIP_TEST_VCO_BIST");
                case CommandOpcodeEnum.CHIP_TEST_PROCESS_CALIBRATION:
                     // Value = 0x5C06 (23558)
                    return ("CHIP_TEST_PROCESS_CALIBRATION");
                case CommandOpcodeEnum.CHIP_TEST_RSB_CALIBRATION:
                     // Value = 0x5C07 (23559)
                    return ("CHIP_TEST_RSB_CALIBRATION");
                case CommandOpcodeEnum.CHIP_TEST_DC_CALIBRATION:
                     // Value = 0x5C08 (23560)
                    return ("CHIP_TEST_DC_CALIBRATION");
                case CommandOpcodeEnum.GPIO_CONFIGURATION:
                     // Value = 0x5C09 (23561)
                    return ("GPIO_CONFIGURATION");
                case CommandOpcodeEnum.TONE_CONFIGURATION:
                     // Value = 0x5C0A (23562)
                    return ("TONE_CONFIGURATION");
                case CommandOpcodeEnum.TUNE:
                     // Value = 0x5C0B (23563)
                    return ("TUNE");
                case CommandOpcodeEnum.PEEK_DATA:
                     // Value = 0xFC02 (64514)
                    return ("PEEK_DATA");
                case CommandOpcodeEnum.POKE_DATA:
                     // Value = 0xFC03 (64515)
                    return ("POKE_DATA");
                // This switch works on the enum item and not on the number, so MULTI_POKE_DATA
                // still gets its own text although it shares 0xFC03 with POKE_DATA. An item that
                // has already gone through ValueToCommandOpcode will read "POKE_DATA" here
                // instead.
                case CommandOpcodeEnum.MULTI_POKE_DATA:
                     // Value = 0xFC03 (64515)
                    return ("MULTI_POKE_DATA");
                case CommandOpcodeEnum.SSBI_PEEK_REGISTER:
                     // Value = 0xFC04 (64516)
                    return ("SSBI_PEEK_REGISTER");
                case CommandOpcodeEnum.SSBI_POKE_REGISTER:
                     // Value = 0xFC05 (64517)
                    return ("SSBI_POKE_REGISTER");
                // Texts range from 3 characters ("NOP") up to 38 for this one, the longest, so a
                // fixed-width column that shows any result of this method needs at least 38
                // characters.
                case CommandOpcodeEnum.GET_STATIONS_INTERNAL_DEBUG_PARAMETERS:
                     // Value = 0xFC07 (64519)
                    return ("GET_STATIONS_INTERNAL_DEBUG_PARAMETERS");
                case CommandOpcodeEnum.SET_INTERNAL_TONE_GENERATOR:
                     // Value = 0xFC08 (64520)
                    return ("SET_INTERNAL_TONE_GENERATOR");
                case CommandOpcodeEnum.PIN_CONNECTIVITY_TEST:
                     // Value = 0xFC09 (64521)
                    return ("PIN_CONNECTIVITY_TEST");
                case CommandOpcodeEnum.SET_LOG_CONFIGURATION:
                     // Value = 0xFC0A (64522)
                    return ("SET_LOG_CONFIGURATION");
                case CommandOpcodeEnum.GET_LOG_CONFIGURATION:
                     // Value = 0xFC0B (64523)
                    return ("GET_LOG_CONFIGURATION");
                case CommandOpcodeEnum.GET_DEMOD_INPUT_DATA:
                     // Value = 0xFC0C (64524)
                    return ("GET_DEMOD_INPUT_DATA");
                // SET_GET_RESET_AGC is the only item whose text is not its identifier: it returns
                // "Set Get Reset AGC", with spaces and mixed case. Code that maps texts back to
                // items by member name, for example with Enum.Parse, will not find this one.
                // CommandOpcodeToDescription prints the same spaced text for 0xFC0D.
                case CommandOpcodeEnum.SET_GET_RESET_AGC:
                     // Value = 0xFC0D (64525)
                    return ("Set Get Reset AGC");
                // Reached by InvalidCommandOpcodeValue and by any cast integer that matches no
                // member. A fixed text is returned instead of an exception or null, so the result
                // can always be printed directly.
                default:
                    // This text holds spaces, but so does "Set Get Reset AGC". Test for the
                    // invalid case by comparing the whole string, or better the enum item with
                    // InvalidCommandOpcodeValue, not by looking for a space.
                    return ("Invalid CommandOpcode Value");
            }
        }

        /// <summary>
        /// To Command Opcode Value
        /// 
        /// Converts a numeric value to a CommandOpcode Enumeration item.
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>Enumeration Item</returns>
        public static CommandOpcodeEnum ValueToCommandOpcode(UInt32 value)
        {
            // Reverse of CommandOpcodeToValue: the full 32-bit value must equal one listed
            // constant exactly. No bits are masked, so 0x10004C01 does not match ENABLE_RECEIVER
            // even though its lower 16 bits are 0x4C01, and any value above 0xFC0D falls to the
            // default. The cases are listed in ascending order to mirror the other methods; order
            // has no effect on which case matches, since each label is distinct.
            switch (value)
            {
                // Zero decodes as NOP and not as invalid, so any field holding zero reads as a
                // valid NOP.
                case 0x0:
                    return (CommandOpcodeEnum.NOP);
                // Cases compare numbers, so decimal 19457 and hex 0x4C01 are the same input and
                // both give ENABLE_RECEIVER.
                case 0x4C01:
                    return (CommandOpcodeEnum.ENABLE_RECEIVER);
                case 0x4C02:
                    return (CommandOpcodeEnum.DISABLE_RECEIVER);
                case 0x4C03:
                    return (CommandOpcodeEnum.GET_RECEIVER_CONFIGURATION);
                case 0x4C04:
                    return (CommandOpcodeEnum.SET_RECEIVER_CONFIGURATION);
                case 0x4C05:
                    return (CommandOpcodeEnum.SET_MUTE_MODE);
                case 0x4C06:
                    return (CommandOpcodeEnum.SET_STEREO_MODE);
                case 0x4C07:
                    return (CommandOpcodeEnum.SET_ANTENNA);
                case 0x4C08:
                    return (CommandOpcodeEnum.SET_SIGNAL_THRESHOLD);
                case 0x4C09:
                    return (CommandOpcodeEnum.GET_SIGNAL_THRESHOLD);
                case 0x4C0A:
                    return (CommandOpcodeEnum.GET_STATION_PARAMETERS);
                case 0x4C0B:
                    return (CommandOpcodeEnum.GET_PROGRAM_SERVICE);
                case 0x4C0C:
                    return (CommandOpcodeEnum.GET_RADIO_TEXT);
                case 0x4C0D:
                    return (CommandOpcodeEnum.GET_ALTERNATIVE_RADIO_FREQUENCY_LIST);
                case 0x4C0E:
                    return (CommandOpcodeEnum.SEARCH_STATIONS);
                case 0x4C0F:
                    return (CommandOpcodeEnum.SEARCH_RDS_STATIONS);
                case 0x4C10:
                    return (CommandOpcodeEnum.SEARCH_STATION_LIST);
                case 0x4C11:
                    return (CommandOpcodeEnum.CANCEL_SEARCH);
                case 0x4C12:
                    return (CommandOpcodeEnum.RDS_GROUPS);
                case 0x4C13:
                    return (CommandOpcodeEnum.RDS_GROUP_PROCESSING);
                case 0x4C14:
                    return (CommandOpcodeEnum.ENABLE_WAN_AVOIDANCE_CONTROL);
                case 0x4C15:
                    return (CommandOpcodeEnum.ENABLE_NOTCH_CONTROL);
                case 0x4C16:
                    return (CommandOpcodeEnum.ASYNC_EVENT_CONTROL);
                case 0x4C17:
                    return (CommandOpcodeEnum.SET_CHANNEL_DETECTION_THRESHOLDS);
                case 0x4C18:
                    return (CommandOpcodeEnum.GET_CHANNEL_DETECTION_THRESHOLDS);
                case 0x4C19:
                    return (CommandOpcodeEnum.SET_SOFT_MUTE);
                case 0x4C1A:
                    return (CommandOpcodeEnum.GET_SOFT_MUTE);
                case 0x4C1B:
                    return (CommandOpcodeEnum.SET_BLEND);
                case 0x4C1C:
                    return (CommandOpcodeEnum.GET_BLEND);
                case 0x4C1D:
                    return (CommandOpcodeEnum.SET_HI_LO_INJECTION);
                case 0x4C1E:
                    return (CommandOpcodeEnum.GET_HI_LO_INJECTION);
                // 0x4C1F is the last value of the 0x4C block; 0x4C20, one above it, matches no
                // case and returns InvalidCommandOpcodeValue.
                case 0x4C1F:
                    return (CommandOpcodeEnum.LOW_PASS_FILTER_CONTROL);
                // No value between the two blocks decodes: all 993 numbers from 0x4C20 to 0x5000
                // reach the default before 0x5001 matches here.
                case 0x5001:
                    return (CommandOpcodeEnum.ENABLE_TRANSMITTER);
                case 0x5002:
                    return (CommandOpcodeEnum.DISABLE_TRANSMITTER);
                case 0x5003:
                    return (CommandOpcodeEnum.GET_TRANSMITTER_CONFIGURATION);
                case 0x5004:
                    return (CommandOpcodeEnum.SET_TRANSMITTER_CONFIGURATION);
                case 0x5005:
                    return (CommandOpcodeEnum.TX_RDS_RAW_GROUPS);
                case 0x5006:
                    return (CommandOpcodeEnum.TX_GROUP_CONTROL);
                case 0x5007:
                    return (CommandOpcodeEnum.TX_GET_BUFFER_SIZE);
                case 0x5008:
                    return (CommandOpcodeEnum.TX_RADIO_TEXT);
                case 0x5009:
                    return (CommandOpcodeEnum.TX_PROGRAM_SERVICE);
                // The 0x54 block runs 0x5401 to 0x5409; 0x540A and everything up to 0x5800 decode
                // as invalid.
                case 0x5401:
                    return (CommandOpcodeEnum.TUNE_STATION);
                case 0x5402:
                    return (CommandOpcodeEnum.DEFAULT_DATA_READ);
                case 0x5403:
                    return (CommandOpcodeEnum.DEFAULT_DATA_WRITE);
                case 0x5404:
                    return (CommandOpcodeEnum.RESET);
                case 0x5405:
                    return (CommandOpcodeEnum.FEATURES_LIST);
                case 0x5406:
                    return (CommandOpcodeEnum.DO_CALIBRATION);
                case 0x5407:
                    return (CommandOpcodeEnum.SET_CALIBRATION_DATA);
                case 0x5408:
                    return (CommandOpcodeEnum.SET_SPUR_FILTERING_TABLE);
                case 0x5409:
                    return (CommandOpcodeEnum.GET_SPUR_FILTERING_ENTRY);
                // Only 0x5801 and 0x5802 exist in the 0x58 block, so 0x5803 already returns
                // InvalidCommandOpcodeValue.
                case 0x5801:
                    return (CommandOpcodeEnum.READ_GROUP_COUNTERS);
                case 0x5802:
                    return (CommandOpcodeEnum.READ_EXT_GROUP_COUNTERS);
                // 0x5C01 gives POKE, not POKE_DATA; the DATA items live at 0xFC02 and 0xFC03.
                case 0x5C01:
                    return (CommandOpcodeEnum.POKE);
                case 0x5C02:
                    return (CommandOpcodeEnum.PEEK);
                case 0x5C03:
                    return (CommandOpcodeEnum.TX_TEST);
                case 0x5C04:
                    return (CommandOpcodeEnum.RX_TEST);
                case 0x5C05:
                    return (CommandOpcodeEnum.CHIP_TEST_VCO_BIST);
                case 0x5C06:
                    return (CommandOpcodeEnum.CHIP_TEST_PROCESS_CALIBRATION);
                case 0x5C07:
                    return (CommandOpcodeEnum.CHIP_TEST_RSB_CALIBRATION);
                case 0x5C08:
                    return (CommandOpcodeEnum.CHIP_TEST_DC_CALIBRATION);
                case 0x5C09:
                    return (CommandOpcodeEnum.GPIO_CONFIGURATION);
                case 0x5C0A:
                    return (CommandOpcodeEnum.TONE_CONFIGURATION);
                // 0x5C0B is the last value of the 0x5C block; everything from 0x5C0C up to 0xFC01
                // matches no case.
                case 0x5C0B:
                    return (CommandOpcodeEnum.TUNE);
                // The 0xFC block begins at 0xFC02; 0xFC01 has no item and takes the default.
                case 0xFC02:
                    return (CommandOpcodeEnum.PEEK_DATA);
                // C# forbids two case labels with the same constant in one switch, so 0xFC03 can
                // return only one item. POKE_DATA is the one chosen, and this method never
                // produces MULTI_POKE_DATA. Trace: MULTI_POKE_DATA goes through
                // CommandOpcodeToValue to 0xFC03, then here to POKE_DATA.
                case 0xFC03:
                    // Ambiguity: 2 items have this same value - 0xFC03
                    return (CommandOpcodeEnum.POKE_DATA);
                case 0xFC04:
                    return (CommandOpcodeEnum.SSBI_PEEK_REGISTER);
                case 0xFC05:
                    return (CommandOpcodeEnum.SSBI_POKE_REGISTER);
                // 0xFC06 has no case, so the step from 0xFC05 to 0xFC07 leaves a gap whose value
                // returns InvalidCommandOpcodeValue.
                case 0xFC07:
                    return (CommandOpcodeEnum.GET_STATIONS_INTERNAL_DEBUG_PARAMETERS);
                case 0xFC08:
                    return (CommandOpcodeEnum.SET_INTERNAL_TONE_GENERATOR);
                case 0xFC09:
                    return (CommandOpcodeEnum.PIN_CONNECTIVITY_TEST);
                case 0xFC0A:
                    return (CommandOpcodeEnum.SET_LOG_CONFIGURATION);
                case 0xFC0B:
                    return (CommandOpcodeEnum.GET_LOG_CONFIGURATION);
                case 0xFC0C:
                    return (CommandOpcodeEnum.GET_DEMOD_INPUT_DATA);
                // 0xFC0D is the largest value with an item. Every value above it, including the
                // UInt32.MaxValue that CommandOpcodeToValue returns for unmapped items, reaches
                // the default.
                case 0xFC0D:
                    return (CommandOpcodeEnum.SET_GET_RESET_AGC);
                // The default also catches gaps inside blocks, such as 0xFC06 or 0x4C00, not only
                // values beyond the table. It returns an item rather than throwing, so callers
                // must compare the result with InvalidCommandOpcodeValue before using it.
                // CommandOpcodeToValue turns that item into UInt32.MaxValue, and
                // CommandOpcodeToString turns it into "Invalid CommandOpcode Value".
                default:
                    // Out-of-range value.
                    return (CommandOpcodeEnum.InvalidCommandOpcodeValue);
            }
        }

        /// <summary>
        /// To Command Opcode Description
        /// 
        /// Provides all the values and their associated enumerations.
        /// </summary>
        /// <returns>Enumeration Descriptions</returns>
        public static String CommandOpcodeToDescription()
        {
            // Builds a new text on every call, with nothing cached: one line per enum item in
            // ascending value order. Each line is "0x" plus upper-case hex digits with no zero
            // padding, an equals sign and the item's text; for example NOP prints as "0x0 = NOP"
            // while ENABLE_RECEIVER prints as "0x4C01 = ENABLE_RECEIVER". These lines are
            // literals, not produced by calling the other methods, so a changed value or text has
            // to be edited here as well.
            StringBuilder builder = new StringBuilder();
            // AppendLine ends every entry with Environment.NewLine ("\r\n" on Windows, "\n" on
            // other systems), the last entry included, so splitting the result on new lines gives
            // one trailing empty element.
            builder.AppendLine("0x0 = NOP");
            builder.AppendLine("0x4C01 = ENABLE_RECEIVER");
            builder.AppendLine("0x4C02 = DISABLE_RECEIVER");
            builder.AppendLine("0x4C03 = GET_RECEIVER_CONFIGURATION");
            builder.AppendLine("0x4C04 = SET_RECEIVER_CONFIGURATION");
            builder.AppendLine("0x4C05 = SET_MUTE_MODE");
            builder.AppendLine("0x4C06 = SET_STEREO_MODE");
            builder.AppendLine("0x4C07 = SET_ANTENNA");
            builder.AppendLine("0x4C08 = SET_SIGNAL_THRESHOLD");
            builder.AppendLine("0x4C09 = GET_SIGNAL_THRESHOLD");
            builder.AppendLine("0x4C0A = GET_STATION_PARAMETERS");
            builder.AppendLine("0x4C0B = GET_PROGRAM_SERVICE");
            builder.AppendLine("0x4C0C = GET_RADIO_TEXT");
            builder.AppendLine("0x4C0D = GET_ALTERNATIVE_RADIO_FREQUENCY_LIST");
            builder.AppendLine("0x4C0E = SEARCH_STATIONS");
            builder.AppendLine("0x4C0F = SEARCH_RDS_STATIONS");
            builder.AppendLine("0x4C10 = SEARCH_STATION_LIST");
            builder.AppendLine("0x4C11 = CANCEL_SEARCH");
            builder.AppendLine("0x4C12 = RDS_GROUPS");
            builder.AppendLine("0x4C13 = RDS_GROUP_PROCESSING");
            builder.AppendLine("0x4C14 = ENABLE_WAN_AVOIDANCE_CONTROL");
            builder.AppendLine("0x4C15 = ENABLE_NOTCH_CONTROL");
            builder.AppendLine("0x4C16 = ASYNC_EVENT_CONTROL");
            builder.AppendLine("0x4C17 = SET_CHANNEL_DETECTION_THRESHOLDS");
            builder.AppendLine("0x4C18 = GET_CHANNEL_DETECTION_THRESHOLDS");
            builder.AppendLine("0x4C19 = SET_SOFT_MUTE");
            builder.AppendLine("0x4C1A = GET_SOFT_MUTE");
            builder.AppendLine("0x4C1B = SET_BLEND");
            builder.AppendLine("0x4C1C = GET_BLEND");
            builder.AppendLine("0x4C1D = SET_HI_LO_INJECTION");
            builder.AppendLine("0x4C1E = GET_HI_LO_INJECTION");
            builder.AppendLine("0x4C1F = LOW_PASS_FILTER_CONTROL");
            // Entries follow the same blocks as the switches; the jump from 0x4C1F to 0x5001 marks
            // no missing line, since no item has a value in between.
            builder.AppendLine("0x5001 = ENABLE_TRANSMITTER");
            builder.AppendLine("0x5002 = DISABLE_TRANSMITTER");
            builder.AppendLine("0x5003 = GET_TRANSMITTER_CONFIGURATION");
            builder.AppendLine("0x5004 = SET_TRANSMITTER_CONFIGURATION");
            builder.AppendLine("0x5005 = TX_RDS_RAW_GROUPS");
            builder.AppendLine("0x5006 = TX_GROUP_CONTROL");
            builder.AppendLine("0x5007 = TX_GET_BUFFER_SIZE");
            builder.AppendLine("0x5008 = TX_RADIO_TEXT");
            builder.AppendLine("0x5009 = TX_PROGRAM_SERVICE");
            builder.AppendLine("0x5401 = TUNE_STATION");
            builder.AppendLine("0x5402 = DEFAULT_DATA_READ");
            builder.AppendLine("0x5403 = DEFAULT_DATA_WRITE");
            builder.AppendLine("0x5404 = RESET");
            builder.AppendLine("0x5405 = FEATURES_LIST");
            builder.AppendLine("0x5406 = DO_CALIBRATION");
            builder.AppendLine("0x5407 = SET_CALIBRATION_DATA");
            builder.AppendLine("0x5408 = SET_SPUR_FILTERING_TABLE");
            builder.AppendLine("0x5409 = GET_SPUR_FILTERING_ENTRY");
            builder.AppendLine("0x5801 = READ_GROUP_COUNTERS");
            builder.AppendLine("0x5802 = READ_EXT_GROUP_COUNTERS");
            builder.AppendLine("0x5C01 = POKE");
            builder.AppendLine("0x5C02 = PEEK");
            builder.AppendLine("0x5C03 = TX_TEST");
            builder.AppendLine("0x5C04 = RX_TEST");
            builder.AppendLine("0x5C05 = CHIP_TEST_VCO_BIST");
            builder.AppendLine("0x5C06 = CHIP_TEST_PROCESS_CALIBRATION");
            builder.AppendLine("0x5C07 = CHIP_TEST_RSB_CALIBRATION");
            builder.AppendLine("0x5C08 = CHIP_TEST_DC_CALIBRATION");
            builder.AppendLine("0x5C09 = GPIO_CONFIGURATION");
            builder.AppendLine("0x5C0A = TONE_CONFIGURATION");
            // Counting every entry, the list holds 75 lines, matching the 75 items with a case in
            // CommandOpcodeToValue and CommandOpcodeToString; keeping these counts equal is a
            // quick check after adding an opcode.
            builder.AppendLine("0x5C0B = TUNE");
            builder.AppendLine("0xFC02 = PEEK_DATA");
            // The value 0xFC03 appears on this line and the next, so the list has 75 lines but
            // only 74 distinct values, matching the 74 cases of ValueToCommandOpcode. A caller
            // that builds a value-to-name map from this text meets a duplicate key here.
            builder.AppendLine("0xFC03 = POKE_DATA");
            builder.AppendLine("0xFC03 = MULTI_POKE_DATA");
            builder.AppendLine("0xFC04 = SSBI_PEEK_REGISTER");
            builder.AppendLine("0xFC05 = SSBI_POKE_REGISTER");
            // "0xFC07" follows "0xFC05" with no line for 0xFC06, mirroring the gap in
            // ValueToCommandOpcode.
            builder.AppendLine("0xFC07 = GET_STATIONS_INTERNAL_DEBUG_PARAMETERS");
            builder.AppendLine("0xFC08 = SET_INTERNAL_TONE_GENERATOR");
            builder.AppendLine("0xFC09 = PIN_CONNECTIVITY_TEST");
            builder.AppendLine("0xFC0A = SET_LOG_CONFIGURATION");
            builder.AppendLine("0xFC0B = GET_LOG_CONFIGURATION");
            builder.AppendLine("0xFC0C = GET_DEMOD_INPUT_DATA");
            // This entry prints "Set Get Reset AGC", the same spaced text CommandOpcodeToString
            // returns, rather than the SET_GET_RESET_AGC identifier. The text after the equals
            // sign therefore cannot be parsed back into a member name for 0xFC0D.
            builder.AppendLine("0xFC0D = Set Get Reset AGC");
            // The StringBuilder is local, so each caller gets its own string and separate calls
            // share no state.
            return (builder.ToString());
        }
        #endregion
    }
}
