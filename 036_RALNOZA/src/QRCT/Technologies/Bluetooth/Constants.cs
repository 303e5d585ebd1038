/*
 * Gathers the Bluetooth module's lookup data in one class: a table that maps packet type names to
 * lengths as strings, a set of int-backed enums, and string constants that name the module. In
 * each enum the Description attribute holds the text for a choice and the numeric value is what
 * the code carries. The underscore member names are only labels and often differ from the value:
 * BTPacketType._12 equals 14. Every BTPacketType Description has a matching case in
 * GetPacketLength, so those texts can be passed to it directly; BTPacketType._12 reads "BT_DM5",
 * which returns "224".
 */
using System.ComponentModel;

namespace RALNOZA.QRCT.Technologies.Bluetooth
{
    /// <summary>
    /// Has no access modifier, so it is internal and visible only inside this assembly. It holds
    /// only static methods, constants and nested enums, so no instance is ever needed.
    /// </summary>
    class Constants
    {
        #region GetPacketLength

        /// <summary>
        /// Maps a packet type name to its length and returns the number as a string, so a caller
        /// that needs an integer must parse it. The name must match a case exactly, because a C#
        /// string switch compares ordinally and is case-sensitive.
        /// </summary>
        public static string GetPacketLength(string btPacketType)
        {
            // This is the fallback for any name with no case, such as null or a spelling like
            // "bt_dh5". The switch skips every case and the method returns "27", the same text
            // that BT_DH1 gives.
            var packetLength = "27";

            switch (btPacketType)
            {
                // BT_NULL and BT_POLL are the only names mapped to "0".
                case "BT_NULL":
                    packetLength = "0";
                    break;
                case "BT_POLL":
                    packetLength = "0";
                    break;
                case "BT_FHS":
                    packetLength = "18";
                    break;
                case "BT_DM1":
                    packetLength = "17";
                    break;
                case "BT_DH1":
                    packetLength = "27";
                    break;
                case "BT_HV1":
                    packetLength = "10";
                    break;
                case "BT_HV2":
                    packetLength = "20";
                    break;
                case "BT_HV3":
                    packetLength = "30";
                    break;
                case "BT_HDV":
                    packetLength = "19";
                    break;
                case "BT_AUX1":
                    packetLength = "29";
                    break;
                case "BT_DM3":
                    packetLength = "121";
                    break;
                case "BT_DH3":
                    packetLength = "183";
                    break;
                case "BT_DM5":
                    packetLength = "224";
                    break;
                case "BT_DH5":
                    packetLength = "339";
                    break;
                case "BT_EV3":
                    packetLength = "30";
                    break;
                case "BT_EV4":
                    packetLength = "120";
                    break;
                case "BT_EV5":
                    packetLength = "180";
                    break;
                case "BT2_DH1":
                    packetLength = "54";
                    break;
                case "BT3_DH1":
                    packetLength = "83";
                    break;
                case "BT2_DH3":
                    packetLength = "367";
                    break;
                case "BT3_DH3":
                    packetLength = "552";
                    break;
                case "BT2_DH5":
                    packetLength = "679";
                    break;
                case "BT3_DH5":
                    packetLength = "1021";
                    break;
                case "BT2_EV3":
                    packetLength = "60";
                    break;
                case "BT3_EV3":
                    packetLength = "90";
                    break;
                case "BT2_EV5":
                    packetLength = "360";
                    break;
                case "BT3_EV5":
                    packetLength = "540";
                    break;
                // The four LE names all map to "255".
                case "BT_LE1":
                    packetLength = "255";
                    break;
                case "BT_LE2":
                    packetLength = "255";
                    break;
                case "BT_LELR_S2":
                    packetLength = "255";
                    break;
                case "BT_LELR_S8":
                    packetLength = "255";
                    break;
                // Five stacked labels share one body, so BT_QHS_P2 through BT_QHS_P6 all return
                // "1023", the largest length in the table.
                case "BT_QHS_P2":
                case "BT_QHS_P3":
                case "BT_QHS_P4":
                case "BT_QHS_P5":
                case "BT_QHS_P6":
                    packetLength = "1023";
                    break;
            }
            return packetLength;
        }

        #endregion
        #region Enums

        /// <summary>
        /// Interface IDs run 0 to 4 with no gaps, so each member's suffix, value and position
        /// agree.
        /// </summary>
        public enum PinConnectivityInterfaceIDOptions : int
        {
            [Description("HCI_UART_PINS")]
            _0 = 0,
            [Description("SLIMBUS_PINS")]
            _1 = 1,
            [Description("WCI2_PINS")]
            _2 = 2,
            [Description("WSI_PINS")]
            _3 = 3,
            [Description("SENSOR_UART_PINS")]
            _4 = 4,
        }

        /// <summary>
        /// The value is an index, not a rate, and the indexes do not rise with the rate. Index 4 is
        /// 9600 bps, 5 is 230400 bps and 12 drops back to 125000 bps, so comparing two values says
        /// nothing about which speed is higher.
        /// </summary>
        public enum BaudRateIDOptions : int
        {
            [Description("115200_bps")]
            _0 = 0,
            [Description("57600_bps")]
            _1 = 1,
            [Description("38400_bps")]
            _2 = 2,
            [Description("19200_bps")]
            _3 = 3,
            [Description("9600_bps")]
            _4 = 4,
            [Description("230400_bps")]
            _5 = 5,
            [Description("250000_bps")]
            _6 = 6,
            [Description("460800_bps")]
            _7 = 7,
            [Description("500000_bps")]
            _8 = 8,
            [Description("720000_bps")]
            _9 = 9,
            [Description("921600_bps")]
            _10 = 10,
            [Description("1000000_bps")]
            _11 = 11,
            [Description("125000_bps")]
            _12 = 12,
            [Description("2000000_bps")]
            _13 = 13,
            [Description("3000000_bps")]
            _14 = 14,
            [Description("4000000_bps")]
            _15 = 15,
            [Description("1600000_bps")]
            _16 = 16,
            [Description("3200000_bps")]
            _17 = 17,
            [Description("3500000_bps")]
            _18 = 18,
        }

        /// <summary>
        /// Values start at 1, so each suffix is one less than its value; _0 carries 1.
        /// </summary>
        public enum BTHCIFilterOptions : int
        {
            [Description("Auto Accept Off")]
            _0 = 1,
            [Description("Auto Accept On Role Siwtch Disabled")]
            _1 = 2,
            [Description("Auto Accept On Role Siwtch Enabled")]
            _2 = 3,
        }

        /// <summary>
        /// Value 3, inquiry and page scan together, equals 1 OR 2, the bitwise combination of the
        /// two single-scan values.
        /// </summary>
        public enum BTHCIScanOptions : int
        {
            [Description("No Scan Enabled")]
            _0 = 0,
            [Description("Inquiry Scan Enabled")]
            _1 = 1,
            [Description("Page Scan Enabled")]
            _2 = 2,
            [Description("Inquiry Scan Page Scan Enabled")]
            _3 = 3,
        }

        public enum PowerControlFlags : int
        {
            [Description("0x00 = Write to RAM")]
            _0 = 0,
            [Description("0x1 = Write to OTP")]
            _1 = 1,
        }

        public enum PowerControlTechnology : int
        {
            [Description("0x00 = BR")]
            _0 = 0,
            [Description("0x1 = EDR")]
            _1 = 1,
            [Description("0x2 = BLE")]
            _2 = 2,
            [Description("0x3 = QHS Classic Mode")]
            _3 = 3,
            [Description("0x4 = QHS LE Mode")]
            _4 = 4,
            [Description("0x5 = QHS ISO Mode")]
            _5 = 5,
            /// <summary>
            /// Values 0 to 5 have no gaps, then the NA entry jumps to 255, so a range check of 0 to
            /// 5 excludes NA.
            /// </summary>
            [Description("0xFF = NA")]
            _255 = 255,
        }

        /// <summary>
        /// Levels 0 to 11, with suffix, value and description all equal; ListModeTXPower holds the
        /// same twelve entries.
        /// </summary>
        public enum PowerLevel : int
        {
            [Description("0")]
            _0 = 0,
            [Description("1")]
            _1 = 1,
            [Description("2")]
            _2 = 2,
            [Description("3")]
            _3 = 3,
            [Description("4")]
            _4 = 4,
            [Description("5")]
            _5 = 5,
            [Description("6")]
            _6 = 6,
            [Description("7")]
            _7 = 7,
            [Description("8")]
            _8 = 8,
            [Description("9")]
            _9 = 9,
            [Description("10")]
            _10 = 10,
            [Description("11")]
            _11 = 11,
        }

        /// <summary>
        /// The values jump from 2 to 5, so Enum.IsDefined returns false for 3 and 4.
        /// </summary>
        public enum VoiceSettingModeID : int
        {
            [Description("0x00 = Disable loopback mode")]
            _0 = 0,
            [Description("0x1 = Local loopback at ACI")]
            _1 = 1,
            [Description("0x2 = Local loopback at CODEC")]
            _2 = 2,
            [Description("0x5 = Local loopback at BB")]
            _5 = 5,
        }

        /// <summary>
        /// Tx is 2 and Rx is 3, not 0 and 1, so the suffix cannot stand in for the value.
        /// </summary>
        public enum QHSTestMode : int
        {
            [Description("Tx")]
            _0 = 2,
            [Description("Rx")]
            _1 = 3,
        }

        /// <summary>
        /// Rates run from 6 to 10, with the same values and texts as BLEPacketType _6 to _10, so a
        /// value means the same rate in either enum.
        /// </summary>
        public enum QHSPhyRate : int
        {
            [Description("QHS2P_2Mbps")]
            _0 = 6,
            [Description("QHS2P_3Mbps")]
            _1 = 7,
            [Description("QHS2P_4Mbps")]
            _2 = 8,
            [Description("QHS2P_5Mbps")]
            _3 = 9,
            [Description("QHS2P_6Mbps")]
            _4 = 10,
        }

        /// <summary>
        /// There is no _1 member: the suffixes skip from _0 to _2, while the values run 1 to 4
        /// without a gap, with 3 for S=8 and 4 for S=2.
        /// </summary>
        public enum BLEDataRateOptions : int
        {
            [Description("LE1M")]
            _0 = 1,
            [Description("LE2M")]
            _2 = 2,
            [Description("LELR S=8")]
            _3 = 3,
            [Description("LELR S=2")]
            _4 = 4,
        }

        /// <summary>
        /// Same members, values and texts as BLEDataRateOptions.
        /// </summary>
        public enum BLEDataRateOptionsV3 : int
        {
            [Description("LE1M")]
            _0 = 1,
            [Description("LE2M")]
            _2 = 2,
            [Description("LELR S=8")]
            _3 = 3,
            [Description("LELR S=2")]
            _4 = 4
        }


        /// <summary>
        /// Extends the data-rate values 1 to 4 with 5 for simultaneous LE1M and coded scanning and
        /// 6 to 10 for the QHS rates, giving one unbroken run from 1 to 10.
        /// </summary>
        public enum BLEPacketType : int
        {
            [Description("LE1M")]
            _0 = 1,
            [Description("LE2M")]
            _2 = 2,
            [Description("LELR S=8")]
            _3 = 3,
            [Description("LELR S=2")]
            _4 = 4,
            [Description("LE1M and Coded Simultaneous Scan")]
            _5 = 5,
            [Description("QHS2P_2Mbps")]
            _6 = 6,
            [Description("QHS2P_3Mbps")]
            _7 = 7,
            [Description("QHS2P_4Mbps")]
            _8 = 8,
            [Description("QHS2P_5Mbps")]
            _9 = 9,
            [Description("QHS2P_6Mbps")]
            _10 = 10,
        }

        /// <summary>
        /// Payload codes run 0 to 7, but a pattern's code differs from TransmitPattern: PRBS9 is 0
        /// here and 4 there, and PRBS15 is 3 here and 5 there.
        /// </summary>
        public enum BLEPayloadOptions : int
        {
            [Description("Pseudo-Random bit sequence 9")]
            _0 = 0,
            [Description("Pattern of alternating bits ‘11110000'")]
            _1 = 1,
            [Description("Pattern of alternating bits ‘10101010'")]
            _2 = 2,
            [Description("Pseudo-Random bit sequence 15")]
            _3 = 3,
            [Description("Pattern of All ‘1’ bits")]
            _4 = 4,
            [Description("Pattern of All ‘0’ bits")]
            _5 = 5,
            [Description("Pattern of alternating bits ‘00001111'")]
            _6 = 6,
            [Description("Pattern of alternating bits ‘0101’")]
            _7 = 7,
        }

        public enum ListModeTXPower : int
        {
            [Description("0")]
            _0 = 0,
            [Description("1")]
            _1 = 1,
            [Description("2")]
            _2 = 2,
            [Description("3")]
            _3 = 3,
            [Description("4")]
            _4 = 4,
            [Description("5")]
            _5 = 5,
            [Description("6")]
            _6 = 6,
            [Description("7")]
            _7 = 7,
            [Description("8")]
            _8 = 8,
            [Description("9")]
            _9 = 9,
            [Description("10")]
            _10 = 10,
            [Description("11")]
            _11 = 11,
        }

        /// <summary>
        /// Modes run 0 to 11, and each description's mode number is one more than its value, so
        /// Mode1 is 0 and Mode12 is 11.
        /// </summary>
        public enum ListModeTXMode : int
        {
            [Description("Mode1 [GFSK + EDR + LE]")]
            _0 = 0,
            [Description("Mode2 [GFSK + EDR]")]
            _1 = 1,
            [Description("Mode3 [LE]")]
            _2 = 2,
            [Description("Mode4 [LE 2M]")]
            _3 = 3,
            [Description("Mode5 [LE Long Range S=8]")]
            _4 = 4,
            [Description("Mode6 [LE Long Range S=2]")]
            _5 = 5,
            [Description("Mode7 [LE Long Range S=8 + S=2]")]
            _6 = 6,
            [Description("Mode8 [LE 1M + LE 2M + LE Long Range S=8]")]
            _7 = 7,
            [Description("Mode9 [LE 1M + LE 2M + LE Long Range S=8 + LE Long Range S=2]")]
            _8 = 8,
            [Description("Mode10 [GFSK + EDR + LE + LE 2M]")]
            _9 = 9,
            [Description("Mode11 [GFSK + EDR + LE1M + LE 2M + LELR (S=8)]")]
            _10 = 10,
            [Description("Mode12 [GFSK + EDR + LE1M + LE 2M + LELR(S=8) + LELR(S=2)]")]
            _11 = 11,
        }

        /// <summary>
        /// The values 4, 7 and 10 have gaps, so the suffixes 0 to 2 are only positions.
        /// </summary>
        public enum BLETestType : int
        {
            [Description("CW")]
            _0 = 4,
            [Description("LE1M")]
            _1 = 7,
            [Description("LE2M")]
            _2 = 10,
        }

        /// <summary>
        /// Only two values, 0 for LE1M and 8 for LE2M, which differ from the LE1M and LE2M values
        /// in BLETestType and BLEDataRateOptions.
        /// </summary>
        public enum BLETestTypeMain : int
        {
            [Description("LE1M")]
            _0 = 0,
            [Description("LE2M")]
            _8 = 8,
        }

        public enum BTTransmitType : int
        {
            [Description("BURST_PACKETS")]
            _0 = 0,
            [Description("CONTINUOUS_MODE")]
            _1 = 1,
        }

        /// <summary>
        /// The values have gaps: they jump from 11 to 14 at BT_DM5 and later to 64 and 82. Members
        /// must therefore be found by value or description, not by suffix or position. Each
        /// description is an exact key that GetPacketLength expects.
        /// </summary>
        public enum BTPacketType : int
        {
            [Description("BT_NULL")]
            _0 = 0,
            [Description("BT_POLL")]
            _1 = 1,
            [Description("BT_FHS")]
            _2 = 2,
            [Description("BT_DM1")]
            _3 = 3,
            [Description("BT_DH1")]
            _4 = 4,
            [Description("BT_HV1")]
            _5 = 5,
            [Description("BT_HV2")]
            _6 = 6,
            [Description("BT_HV3")]
            _7 = 7,
            [Description("BT_HDV")]
            _8 = 8,
            [Description("BT_AUX1")]
            _9 = 9,
            [Description("BT_DM3")]
            _10 = 10,
            [Description("BT_DH3")]
            _11 = 11,
            [Description("BT_DM5")]
            _12 = 14,
            [Description("BT_DH5")]
            _13 = 15,
            [Description("BT_EV3")]
            _14 = 23,
            [Description("BT_EV4")]
            _15 = 28,
            [Description("BT_EV5")]
            _16 = 29,
            [Description("BT2_DH1")]
            _17 = 36,
            [Description("BT3_DH1")]
            _18 = 40,
            [Description("BT2_DH3")]
            _19 = 42,
            [Description("BT3_DH3")]
            _20 = 43,
            [Description("BT2_DH5")]
            _21 = 46,
            [Description("BT3_DH5")]
            _22 = 47,
            [Description("BT2_EV3")]
            _23 = 54,
            [Description("BT3_EV3")]
            _24 = 55,
            [Description("BT2_EV5")]
            _25 = 60,
            [Description("BT3_EV5")]
            _26 = 61,
            [Description("BT_LE1")]
            _27 = 64,
            [Description("BT_LE2")]
            _28 = 65,
            [Description("BT_LELR_S2")]
            _29 = 66,
            [Description("BT_LELR_S8")]
            _30 = 67,
            /// <summary>
            /// The five QHS types, 82 to 86, all get "1023" from GetPacketLength.
            /// </summary>
            [Description("BT_QHS_P2")]
            _31 = 82,
            [Description("BT_QHS_P3")]
            _32 = 83,
            [Description("BT_QHS_P4")]
            _33 = 84,
            [Description("BT_QHS_P5")]
            _34 = 85,
            [Description("BT_QHS_P6")]
            _35 = 86,
        }

        /// <summary>
        /// Values 0 to 3 pick a lower or upper BR and EDR subset, and the full set sits apart at
        /// 99, so a 0 to 3 range check excludes it.
        /// </summary>
        public enum BTTxPacketType : int
        {
            [Description("Lower-BR, lower-EDR")]
            _0 = 0,
            [Description("Lower-BR, upper-EDR")]
            _1 = 1,
            [Description("Upper-BR, lower-EDR")]
            _2 = 2,
            [Description("Upper-BR, upper-EDR")]
            _3 = 3,
            [Description("Full Packet Set")]
            _99 = 99
        }

        /// <summary>
        /// Values 4, 11 and 15 equal the BTPacketType values of BT_DH1, BT_DH3 and BT_DH5.
        /// </summary>
        public enum BTTxAclPacketType : int
        {
            [Description("DH1")]
            _0 = 4,
            [Description("DH3")]
            _1 = 11,
            [Description("DH5")]
            _2 = 15,
        }

        /// <summary>
        /// Values 36 to 47 equal the BTPacketType values of BT2_DH1 through BT3_DH5, so the two
        /// enums agree on these codes.
        /// </summary>
        public enum BTTxEDRAclPacketType : int
        {
            [Description("2-DH1")]
            _0 = 36,
            [Description("3-DH1")]
            _1 = 40,
            [Description("2-DH3")]
            _2 = 42,
            [Description("3-DH3")]
            _3 = 43,
            [Description("2-DH5")]
            _4 = 46,
            [Description("3-DH5")]
            _5 = 47,
        }

        /// <summary>
        /// Value 0 carries the text "Select" rather than a chip name, so only 1 and 2 name a chip.
        /// </summary>
        public enum BluetoothChipOptions : int
        {
            [Description("Select")]
            _0 = 0,
            [Description("QCA6174/WCN2243/36xx")]
            _1 = 1,
            [Description("AR3002")]
            _2 = 2,
        }
        /// <summary>
        /// Values run 0 to 8 without gaps. Only 8 refers to a payload pattern held in a separate
        /// field.
        /// </summary>
        public enum TransmitPattern : int
        {
            [Description("ALL_ZEROES")]
            _0 = 0,
            [Description("ALL_ONES")]
            _1 = 1,
            [Description("ALTERNATING_BIT_10101010")]
            _2 = 2,
            [Description("ALTERNATING_NIBBLE_11110000")]
            _3 = 3,
            [Description("PSEUDO_RANDOM_9")]
            _4 = 4,
            [Description("PSEUDO_RANDOM_15")]
            _5 = 5,
            [Description("ALTERNATE_BITS_01010101")]
            _6 = 6,
            [Description("ALTERNATE_NIBBLES_00001111")]
            _7 = 7,
            [Description("Pattern defined in Payload Pattern field, it is only for Prod Test Tx/Rx Enhanced CMD")]
            _8 = 8
        }
        /// <summary>
        /// DH1, DH3 and DH5 use 4, 11 and 15, as in BTPacketType. The EDR types use 20 to 31 where
        /// BTPacketType uses 36 to 47, so those values cannot pass between the two enums; BT2_DH1
        /// is 20 here and 36 there.
        /// </summary>
        public enum CSRPacketType : int
        {
            [Description("BT_DH1")]
            _0 = 4,
            [Description("BT_DH3")]
            _1 = 11,
            [Description("BT_DH5")]
            _2 = 15,
            [Description("BT2_DH1")]
            _3 = 20,
            [Description("BT3_DH1")]
            _4 = 24,
            [Description("BT2_DH3")]
            _5 = 26,
            [Description("BT3_DH3")]
            _6 = 27,
            [Description("BT2_DH5")]
            _7 = 30,
            [Description("BT3_DH5")]
            _8 = 31,
        }
        /// <summary>
        /// Three payloads at 4, 6 and 7, with no member for 5.
        /// </summary>
        public enum CSRTXPayload : int
        {
            [Description("BT_PRBS9")]
            _0 = 4,
            [Description("BT_10101010")]
            _1 = 6,
            [Description("BT_11110000")]
            _2 = 7,
        }
        /// <summary>
        /// Zero-based: CH0 is 0 and CH1 is 1.
        /// </summary>
        public enum RFChain : int
        {
            [Description("CH0")]
            _0 = 0,
            [Description("CH1")]
            _1 = 1,
        }

        /// <summary>
        /// One-based, unlike RFChain: CH0 is 1 and CH1 is 2, so converting an RFChain value to this
        /// enum means adding 1.
        /// </summary>
        public enum BT_RF_CHAIN_ID : int
        {
            [Description("CH0")]
            _1 = 1,
            [Description("CH1")]
            _2 = 2,
        }
        /// <summary>
        /// Values run 4 to 13 without gaps: Carrier is 4, then come groups of PRBS9, PRBS15 and
        /// Pattern for 1, 2 and 3 in order. Group n's PRBS9 is therefore 5 + 3 × (n − 1); for group
        /// 2 that gives 8.
        /// </summary>
        public enum TestType : int
        {
            [Description("Carrier")]
            _0 = 4,
            [Description("1-PRBS9")]
            _1 = 5,
            [Description("1-PRBS15")]
            _2 = 6,
            [Description("1-Pattern")]
            _3 = 7,
            [Description("2-PRBS9")]
            _4 = 8,
            [Description("2-PRBS15")]
            _5 = 9,
            [Description("2-Pattern")]
            _6 = 10,
            [Description("3-PRBS9")]
            _7 = 11,
            [Description("3-PRBS15")]
            _8 = 12,
            [Description("3-Pattern")]
            _9 = 13,
        }

        #endregion

        #region Constants
        /// <summary>
        /// CATEGORY_NAME and TECHNOLOGY_BLUETOOTH hold the same text. The module ID uses the first,
        /// while control registration and the licence check use the second.
        /// </summary>
        public const string CATEGORY_NAME = "Bluetooth";
        public const string TECHNOLOGY_COMMON = "Common";
        //Technology UI model name
        public const string TECHNOLOGY_BLUETOOTH = "Bluetooth";
        //Command of the CSR8811 Warm Reset button
        public const string COMMAND_NAME_BT_CSR_WARMRESET = "QLIB_FTM_BT_CSR8811_WarmReset";
        #endregion
    }
}
