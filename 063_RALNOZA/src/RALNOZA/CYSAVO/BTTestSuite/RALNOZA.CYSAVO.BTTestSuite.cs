/*
 * Declares the shared contract for driving a Bluetooth device under test. It holds result structs
 * for receive statistics, enums whose explicit integer values select packet types, payload
 * patterns, transmit modes and memory access widths, the IBTDUT interface that a driver
 * implements, and BTException. Results come back as bool status values and out parameters, and
 * statistics arrive as struct arrays. None of the operations are implemented here.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace RALNOZA.CYSAVO.BTTestSuite
{
    /// <summary>
    /// Holds the two counters returned by PROD_TEST_HCI_GET_PER_AR3002.
    /// </summary>
    public struct BTRXPERStatsAR3002
    {
        public UInt32 packetCRCErrors;
        public UInt32 packetReceived;
    }

    /// <summary>
    /// One entry of the array that GetRxStats returns. The counters are unsigned 32-bit, while
    /// rssiReading is signed so it can carry negative readings.
    /// </summary>
    public struct BTRxStatsChannel
    {
        public UInt32 packetReceived;
        public UInt32 packetAccessError;
        public UInt32 hecError;
        public UInt32 crcError;
        public UInt32 totalPacketBitErrors;
        public UInt32 firstHalfBitErrors;  // Not used for BT
        public UInt32 lastHalfBitErrors;   // Not used for BT
        public Int32 rssiReading;
    }

    /// <summary>
    /// One entry of the array that PROD_TEST_ListMode_RxStats returns. Each field after
    /// packetReceived counts the packets that passed a further check.
    /// </summary>
    public struct BTListModeRxStats
    {
        public UInt32 packetReceived;
        public UInt32 packetReceivedAccessOk;
        public UInt32 packetReceivedHECOk;
        public UInt32 packetReceivedPktTypeOk;
        public UInt32 packetReceivedCRCOk;
        public UInt32 packetReceivedPayloadOk;
        public UInt32 bitErrors;
    }

    /// <summary>
    /// The numbers are explicit and are neither contiguous nor listed in numeric order; for
    /// example, BT_2_DH3 = 42 comes after BT_3_DH1 = 40. Integer casts rely on these exact values,
    /// so the entries must not be renumbered.
    /// </summary>
    public enum BlueTooth_PacketType
    {
        BT_NULL = 0,
        BT_POLL = 1,
        BT_FHS = 2,
        BT_DM1 = 3,
        BT_DH1 = 4,
        BT_AUX1 = 9,
        BT_DM3 = 10,
        BT_DH3 = 11,
        BT_DM5 = 14,
        BT_DH5 = 15,

        //Extended type
        BT_2_DH1 = 36,
        BT_2_DH3 = 42,
        BT_2_DH5 = 46,

        BT_3_DH1 = 40,
        BT_3_DH3 = 43,
        BT_3_DH5 = 47,

        BT_HV1 = 5,
        BT_HV2 = 6,
        BT_HV3 = 7,
        BT_DV = 8,

        BT_EV3 = 23,
        BT_EV4 = 28,
        BT_EV5 = 29,
        BT_2_EV3 = 54,
        BT_2_EV5 = 60,
        BT_3_EV3 = 55,
        BT_3_EV5 = 61,
    }

    /// <summary>
    /// Uses its own numbering from 0 to 13 for the AR3002 PER query. Names shared with
    /// BlueTooth_PacketType carry different values here: BT_DM1 is 2 here but 3 there. A value
    /// therefore cannot be cast from one enum to the other.
    /// </summary>
    public enum BlueTooth_PacketTypeAR3002PER
    {
        BT_ALL = 0,
        BT_ALL_ExceptDM1_DM3_DM5 = 1,
        BT_DM1 = 2,
        BT_DM3 = 3,
        BT_DM5 = 4,
        BT_DH1 = 5,
        BT_DH3 = 6,
        BT_DH5 = 7,
        BT_2_DH1 = 8,
        BT_2_DH3 = 9,
        BT_2_DH5 = 10,
        BT_3_DH1 = 11,
        BT_3_DH3 = 12,
        BT_3_DH5 = 13
    }

    /// <summary>
    /// The payload pattern passed to StartTXBurst.
    /// </summary>
    public enum BlueTooth_TransmittPatternPayload
    {
        ALL_ZEROES = 0,
        ALL_ONES = 1,
        ALTERNATING_BIT = 2,
        ALTERNATING_NIBBLE = 3,
        PSEUDO_RANDOM = 4
    }

    public enum Bluetooth_ListMode_TxMode
    {
        TxMode1_BR_EDR_LE = 0,
        TxMode2_BR_EDR = 1,
        TxMode3_LE = 2
    }

    /// <summary>
    /// Starts at 4, not 0, and is passed as transmitType to PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY.
    /// </summary>
    public enum BlueTooth_TransmitType
    {
        BT_1_CARRIER = 4,
        BT_1_PRBS9 = 5,
        BT_1_PRBS15 = 6,
        BT_1_PATTERN = 7,
        BT_2_PRBS9 = 8,
        BT_2_PRBS15 = 9,
        BT_2_PATTERN = 10,
        BT_3_PRBS9 = 11,
        BT_3_PRBS15 = 12,
        BT_3_PATTERN = 13
    }

    /// <summary>
    /// Numbers differ from BlueTooth_TransmittPatternPayload: ALL_ONES is 1 there and 4 here, so
    /// the two enums are not interchangeable.
    /// </summary>
    public enum BT_LE_TransmittPatternPayload
    {
       PN_9 = 0,
       Alternating_Nibbles_11110000 = 1,
       Alternating_Bits_10101010 = 2,
       PN_15 = 3,
       ALL_ONES = 4,
       ALL_ZEROS = 5,
       Alternating_Nibbles_00001111 = 6,
       Alternating_Bits_01010101 = 7
    }

    public enum PhoneTargetType
    {
        QLIB_TARGET_TYPE_MSM_MDM = 0,
        QLIB_TARGET_TYPE_APQ = 1,
        QLIB_TARGET_TYPE_MAX_INVALID = 2
    }

    /// <summary>
    /// Selects 8-, 16- or 32-bit access for Peek, with the values 0, 1 and 2.
    /// </summary>
    public enum PeekOptions
    {
        Peek8 = 0,
        Peek16 = 1,
        Peek32 = 2
    }

    /// <summary>
    /// Selects 8-, 16- or 32-bit access for Poke, with the same numbering as PeekOptions.
    /// </summary>
    public enum PokeOptions
    {
        Poke8 = 0,
        Poke16 = 1,
        Poke32 = 2
    }
    /// <summary>
    /// Interface that needs implementation by DUT drivers.
    /// </summary>
    public interface IBTDUT 
    {
        /// <summary>Optional configuration parameters (e.g. port info)</summary>
        System.Collections.Generic.Dictionary<String, String> OptionalConfigureInfoList { get; set; }
        
        /// <summary>
        /// Returns success as a bool and hands back the version text through the out parameter.
        /// </summary>
        bool Connect(out string VersionInfo);
        bool Disconnect();
        bool EnableBluetoothTestMode();
        void DisableLegacyLoggingMode(bool disableLegacyLogMode);
        /// <summary>
        /// The Bluetooth address is passed as a raw byte array together with a one-byte LT address.
        /// </summary>
        bool StartRXBurst(int RxChannel, Byte[] BluetoothAddress, BlueTooth_PacketType PacketType, byte LTAddress);
        bool RXBurstConfig(int NumofPackets);
        /// <summary>
        /// Fills an array of per-channel statistics and returns whether the read succeeded.
        /// </summary>
        bool GetRxStats(out BTRxStatsChannel[] RxStatistics);
        bool StartTXBurst(int TxChannel, BlueTooth_PacketType PacketType, BlueTooth_TransmittPatternPayload TransmitPattern, Byte PowerLevel, Byte[] BluetoothAddress, Boolean HoppingOn);
        bool ResetDUT();
        void HCIReset();
        void SendHCICommands(Byte[] HCI_Command);
        bool Cleanup();
        bool SetNVMFilename(String NVMFilename);
        bool SetJALLANORFilename(String JALLANORFilename);
        void Poke(string Address, string Data, PokeOptions PokeType);
        /// <summary>
        /// Reads a value at a string address and returns it both as a hex string and as an int.
        /// </summary>
        void Peek(string Address, out string DataHex, PeekOptions PeekType, out int DataDecimal);
        void SSBI_Write(string Address, string Data);
        void SSBI_Read(string Address, out string DataHex, out int DataDecimal);
        void BT_LE_TX_Command(int txChannel, Byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern);
        void BT_LE_RX_Command(int rxChannel);
        /// <summary>
        /// Ends an LE test and reports the packet count as a signed 16-bit value.
        /// </summary>
        void BT_LE_Test_End(out short numOfPackets);
        /// <summary>
        /// Returns the PER counters for the packet type chosen with the AR3002-specific enum.
        /// </summary>
        void PROD_TEST_HCI_GET_PER_AR3002(out BTRXPERStatsAR3002 perStatistics, BlueTooth_PacketTypeAR3002PER PacketType);
        void PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(byte ichannel, byte iPowerLevel);
        void PROD_TEST_STOP();
        void SetBluetoothChipID(int BluetoothChipID);
        /// <summary>
        /// bitPattern is a 32-bit value, and patternLength is passed separately as a byte.
        /// </summary>
        void PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(byte channel, byte transmitOutputPower, BlueTooth_TransmitType transmitType, byte patternLength, UInt32 bitPattern);
        void LoadNVMFile(String filename, bool skipResponseChecks);
        void PatchFirmware(String filename, bool skipResponseChecks);
        Int16 GetRSSI(int RxChannel); //if not available, return a default value, e.g. 0
        void PROD_TEST_ListMode_TX(byte channel, Bluetooth_ListMode_TxMode txMode, int numberOfAverages, byte[] BluetoothAddress);
        void PROD_TEST_ListMode_RX(byte channel, UInt32 NumberOfPacketsForEachMode, byte[] BluetoothAddress, byte LTAddress);
        /// <summary>
        /// Works like GetRxStats: a bool status plus an out array, here of list-mode statistics.
        /// </summary>
        bool PROD_TEST_ListMode_RxStats(out BTListModeRxStats[] ListModeRxStatistics);
    } 

    /// <summary>
    /// Marked Serializable; each constructor only forwards its message and inner exception to
    /// Exception.
    /// </summary>
    [Serializable]
    public class BTException : Exception
    {
        public BTException() { }
        public BTException(string ExceptionMessage) : base(ExceptionMessage) { }
        public BTException(string ExceptionMessage, Exception innerException) : base(ExceptionMessage, innerException) { }
    }
}
