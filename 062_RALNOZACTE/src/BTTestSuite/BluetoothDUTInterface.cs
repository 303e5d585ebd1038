using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Bluetooth Tx transmit type option
    /// </summary>
    public enum BTTransmitType
    {
        /// <summary>
        /// Declaration order fixes the underlying values (0 and 1), so inserting a member shifts
        /// every later value.
        /// </summary>
        BURST_PACKETS,
        CONTINUOUS_MODE
    }

    /// <summary>
    /// Bluetooth Tx transmit pattern option
    /// </summary>
    public enum BT_LE_TransmittPatternPayload
    {
        /// <summary>
        /// Values run 0 to 7 in declaration order; reordering changes the code sent for a pattern.
        /// </summary>
        PN_9,
        Alternating_Nibbles_11110000,
        Alternating_Bits_10101010,
        PN_15,
        ALL_ONES,
        ALL_ZEROS,
        Alternating_Nibbles_00001111,
        Alternating_Bits_01010101
    }
    /// <summary>
    /// Pin Connectivity Interfaces
    /// </summary>
    public enum PINConnectivityInterfaceID
    {
        HCI_UART_PINS,
        SLIMBUS_PINS,
        WCI2_PINS,
        WSI_PINS,
        SENSOR_UART_PINS
    }

    public enum BLE_TransmitType
    {
        /// <summary>
        /// Explicit values are used, so the numbers rather than the names reach the chip; LE_2M_PHY
        /// is 8, not 1.
        /// </summary>
        LE_1M_PHY = 0,
        LE_2M_PHY = 8
    }

    /// <summary>
    /// This variant uses its own numbering (4, 7, 10) and must not be swapped with BLE_TransmitType
    /// even where names match.
    /// </summary>
    public enum BLE_TransmitType_QCA402x
    {
        CW = 4,
        LE_1M_PHY=7,
        LE_2M_PHY =10
    }

    public enum ModulationType
    {
        BR_EDR = 0,
        /// <summary>
        /// Bluetooth Low Energy
        /// </summary>
        BLE = 1,
        QHS = 2
    }
    /// <summary>
    /// NA is 255 so it sits apart from the real technologies 0 to 5 and fits in one byte.
    /// </summary>
    public enum BTTechnology
    {
        BR = 0,
        EDR = 1,
        LE = 2,
        QHS_Classic_Mode = 3,
        QHS_LE_Mode = 4,
        QHS_LE_Isochronous_Mode = 5,
        NA = 255
    }
    /// <summary>
    /// Unlike BT_LE_TransmittPatternPayload, this enum starts with all zeroes, so the two cannot be
    /// cast into each other.
    /// </summary>
    public enum BlueTooth_TransmittPatternPayload
    {
        ALL_ZEROES,
        ALL_ONES,
        ALTERNATING_BIT,
        ALTERNATING_NIBBLE,
        PSEUDO_RANDOM
    }

    /// <summary>
    /// Bluetooth Tx transmit pattern option
    /// </summary>
    public enum BlueTooth_ProdTxRxEnhancedPatternPayload
    {
        /// <summary>
        /// Values run 0 to 8 in declaration order; the last member means the pattern comes from a
        /// separate field.
        /// </summary>
        ALL_ZEROES,
        ALL_ONES,
        ALTERNATING_BIT_10101010,
        ALTERNATING_NIBBLE_11110000,
        PSEUDO_RANDOM_9,
        PSEUDO_RANDOM_15,
        ALTERNATE_BITS_01010101,
        ALTERNATE_NIBBLES_00001111,
        Pattern_Defined_In_PAYLOAD_PATTERN_Field
    }

    /// <summary>
    /// Bluetooth Tx transmit type option
    /// </summary>
    public enum BlueTooth_TransmitType
    {
        /// <summary>
        /// Values start at 0x04, so casting 0 to this enum gives no named member.
        /// </summary>
        BT_1_CARRIER = 0x04,
        BT_1_PRBS9 = 0x05,
        BT_1_PRBS15 = 0x06,
        BT_1_PATTERN = 0x07,
        BT_2_PRBS9 = 0x08,
        BT_2_PRBS15 = 0x09,
        BT_2_PATTERN = 0x0A,
        BT_3_PRBS9 = 0x0B,
        BT_3_PRBS15 = 0x0C,
        BT_3_PATTERN = 0x0D
    }

    /// <summary>
    /// Bluetooth Tx/Rx packet type option
    /// </summary>
    public enum BlueTooth_PacketType
    {
        /// <summary>
        /// Values are out of declaration order; 0x24 and 0x28 are separate codes, and 0x05 to 0x08
        /// are listed after the 0x2F codes.
        /// </summary>
        BT_NULL = 0x00,
        BT_POLL = 0x01,
        BT_FHS = 0x02,
        BT_DM1 = 0x03,
        BT_DH1 = 0x04,
        BT_AUX1 = 0x09,
        BT_DM3 = 0x0A,
        BT_DH3 = 0x0B,
        BT_DM5 = 0x0E,
        BT_DH5 = 0x0F,
        BT_2_DH1 = 0x24,
        BT_2_DH3 = 0x2A,
        BT_2_DH5 = 0x2E,
        BT_3_DH1 = 0x28,
        BT_3_DH3 = 0x2B,
        BT_3_DH5 = 0x2F,
        BT_HV1 = 0x05,
        BT_HV2 = 0x06,
        BT_HV3 = 0x07,
        BT_DV = 0x08,
        BT_EV3 = 0x17,
        BT_EV4 = 0x1C,
        BT_EV5 = 0x1D,
        BT_2_EV3 = 0x36,
        BT_2_EV5 = 0x3C,
        BT_3_EV3 = 0x37,
        BT_3_EV5 = 0x3D,

        /// <summary>
        /// LE codes start at 0x40 and QHS codes at 0x52, keeping them apart from the classic codes.
        /// </summary>
        BT_LE1 = 0x40,
        BT_LE2 = 0x41,
        BT_LELR_S2 = 0x42,
        BT_LELR_S8 = 0x43,

        BT_QHS_P2 = 0x52,
        BT_QHS_P3 = 0x53,
        BT_QHS_P4 = 0x54,
        BT_QHS_P5 = 0x55,
        BT_QHS_P6 = 0x56,
    }


    /// <summary>
    /// Holds one channel's receive counts; all counters are unsigned and only the RSSI reading can
    /// be negative.
    /// </summary>
    public struct BTRxStatsChannel
    {
        public uint packetReceived;
        public uint packetAccessError;
        public uint hecError;
        public uint crcError;
        public uint totalPacketBitErrors;
        public uint firstHalfBitErrors;
        public uint lastHalfBitErrors;
        public int rssiReading;
    }

    public enum PhoneTargetType
    {
        QLIB_TARGET_TYPE_MSM_MDM,
        QLIB_TARGET_TYPE_APQ,
        QLIB_TARGET_TYPE_X86_STANDALONE
    }

    public enum DiagType
    {
        QLIB_DIAG_TYPE_STANDARD,
        QLIB_DIAG_TYPE_LITE,
        QLIB_DIAG_TYPE_MAX_INVALID
    }

    public enum PokeOptions
    {
        Poke8,
        Poke16,
        Poke32
    }

    public enum PeekOptions
    {
        Peek8,
        Peek16,
        Peek32
    }

    /// <summary>
    /// RFChainID numbers chains from 0, while VSRFChainID numbers the same chains from 1, so do not
    /// cast one to the other.
    /// </summary>
    public enum RFChainID
    {
        CH0 = 0x00,
        CH1 = 0x01
    }

    public enum VSRFChainID
    {
        CH0 = 0x01,
        CH1 = 0x02
    }

    /// <summary>
    /// Values start at 1, so a default-initialised variable of this type (0) names no PHY.
    /// </summary>
    public enum LePhyTypeEnum
    {
        LE_1M_PHY = 1,
        LE_2M_PHY = 2,
        LE_Coded_PHY_S8 = 3,
        LE_Coded_PHY_S2 = 4,
        LE1M_and_Coded_Simultaneous_Scan = 5,
        LE_HS_2M = 6,
        LE_HS_3M = 7,
        LE_HS_4M = 8,
        LE_HS_5M = 9,
        LE_HS_6M = 10,
    }

    /// <summary>
    /// Implicit values start at 0 for TxMode1, so each mode's value is one less than the number in
    /// its name.
    /// </summary>
    public enum Bluetooth_ListMode_TxMode
    {
        TxMode1_BR_EDR_LE,
        TxMode2_BR_EDR,
        TxMode3_LE1M,
        TxMode4_LE2M,
        TxMode5_LELR8,
        TxMode6_LELR2,
        TxMode7_LELR8_LELR2,
        TxMode8_LE1M_LE2M_LELR8,
        TxMode9_LE1M_LE2M_LELR8_LELR2,
        TxMode10_BR_EDR_LE1M_LE2M,
        TxMode11_BR_EDR_LE1M_LE2M_LELR8,
        TxMode12_BR_EDR_LE1M_LE2M_LELR8_LELR2
    }

    /// <summary>
    /// Production - Get PER
    /// </summary>
    public struct BTRXPERStatsAR3002
    {
        /// <summary>
        /// Packet error rate for this pair is packetCRCErrors / packetReceived; for example 5
        /// errors in 1000 packets gives 0.5%; guard against zero received.
        /// </summary>
        public uint packetCRCErrors;
        public uint packetReceived;
    }

    // Python : PROD_TEST_SUBCOMMAND_getPER
    public enum BlueTooth_PacketTypeAR3002PER
    {
        /// <summary>
        /// 0 = 0x00 = ALL
        /// </summary>
        BT_ALL,

        /// <summary>
        /// // 1 = 0x01 = ALL_ExceptDM1_DM3_DM5
        /// </summary>
        BT_ALL_ExceptDM1_DM3_DM5,

        // 2 = 0x02 = DM1
        BT_DM1,

        // 3 = 0x03 = DM3
        BT_DM3,

        // 4 = 0x04 = DM5
        BT_DM5,

        // 5 = 0x05 = DH1
        BT_DH1,

        // 6 = 0x06 = DH3,
        BT_DH3,

        // 7 = 0x07 = DH5
        BT_DH5,

        // 8 = 0x08 = CF1
        BT_2_DH1,

        // 9 = 0x09 = CF3
        BT_2_DH3,

        // 10 = 0x0A = CF5
        BT_2_DH5,

        // 11 = 0x0B = EF1
        BT_3_DH1,

        // 12 = 0x0C = EF3
        BT_3_DH3,

        // 13 = 0x0D = EF5
        BT_3_DH5
    }
    
    
    public enum BTPowerControlFlag
    {
        /// <summary>
        /// Put into RAM
        /// </summary>
        WRITE_TO_RAM,

       /// <summary>
       ///  Write to OTP
       /// </summary>
        WRITE_TO_OTP
    }

    /// <summary>
    /// Implicit values do not follow speed order: bps_115200 is 0 and bps_230400 is 5, so never
    /// compare members to rank speeds; the Description text carries the rate.
    /// </summary>
    public enum BaudRate
    {
        [Description("115200 bps")]
        bps_115200,

        [Description("57600 bps")]
        bps_57600,

        [Description("38400 bps")]
        bps_38400,

        [Description("19200 bps")]
        bps_19200,

        [Description("9600 bps")]
        bps_9600,

        [Description("230400 bps")]
        bps_230400,

        [Description("250000 bps")]
        bps_250000,

        [Description("460800 bps")]
        bps_460800,

        [Description("500000 bps")]
        bps_500000,

        [Description("720000 bps")]
        bps_720000,

        [Description("921600 bps")]
        bps_921600,

        [Description("1000000 bps")]
        bps_1000000,

        [Description("125000 bps")]
        bps_125000,

        [Description("2000000 bps")]
        bps_2000000,

        [Description("3000000 bps")]
        bps_3000000,

        [Description("4000000 bps")]
        bps_4000000,

        [Description("1600000 bps")]
        bps_1600000,

        [Description("3200000 bps")]
        bps_3200000,

        [Description("3500000 bps")]
        bps_3500000,
    }

    /// <summary>
    /// The counters are for list-mode receive; only the field names, not the code, set what each
    /// one counts.
    /// </summary>
    public struct BTListModeRxStats
    {
        public uint packetReceived;
        public uint packetReceivedAccessOk;
        public uint packetReceivedHECOk;
        public uint packetReceivedPktTypeOk;
        public uint packetReceivedCRCOk;
        public uint packetReceivedPayloadOk;
        public uint bitErrors;
    }

    /// <summary>
    /// BER is bitsInError / totalBitsReceived; for example 12 errors in 1,000,000 bits gives
    /// 1.2e-5; with no bits received it cannot be formed.
    /// </summary>
    public struct CSR_BTRxStats
    {
        public UInt64 totalBitsReceived;
        public UInt64 bitsInError;
        public double BER;
        public double PER;
    }

    /// <summary>
    /// Contract each DUT driver implements so test scripts can run against different chips through
    /// one type.
    /// </summary>
    public interface IBTDUT
    {
        Dictionary<string, string> OptionalConfigureInfoList { get; set; }

        bool Connect(out string VersionInfo);
        bool Connect();
        bool SendACLPacketsFromFile(string fileName);
        bool SendFileTransfer(string fileName);
        bool Disconnect();

        // Bluetooth Command
        bool EnableBluetoothTestMode();
        // To take advantage of some of the built-in features that QTIL provides such as the Tx Power Index that shows up as part of the log during the Tx burst, please pass false to this API. During the ENABLE_BLUETOOTH_TEST_MODE command, QTIL will check to see if the Legacy logging must be disabled, and pass this information to the FW
        void DisableLegacyLoggingMode(bool disableLegacyLogMode);

        /// <summary>
        /// BluetoothAddress is passed as raw bytes here, while CreateConnection takes the address
        /// as a string.
        /// </summary>
        bool StartRXBurst(int RxChannel, byte[] BluetoothAddress, BlueTooth_PacketType PacketType, byte LTAddress);
        bool RXBurstConfig(int NumofPackets);
        bool GetRxStats(out BTRxStatsChannel[] RxStatistics);
        bool StartTXBurst(int TxChannel, BlueTooth_PacketType PacketType, BlueTooth_TransmittPatternPayload TransmitPattern, byte PowerLevel, byte[] BluetoothAddress, bool HoppingOn);
        /// <summary>
        /// numberOfAverages only appears on the transmit call; the receive call takes a per-mode
        /// packet count instead.
        /// </summary>
        void PROD_TEST_ListMode_TX(byte channel, Bluetooth_ListMode_TxMode txMode, int numberOfAverages, byte[] BluetoothAddress);
        void PROD_TEST_ListMode_RX(byte channel, UInt32 NumberOfPacketsForEachMode, byte[] BluetoothAddress, byte LTAddress);
        bool PROD_TEST_ListMode_RxStats(out BTListModeRxStats[] ListModeRxStatistics);

        bool ResetDUT();
        void HCIReset();
        void SendHCICommands(byte[] HCI_Command);
        bool Cleanup();

        bool SetNVMFilename(string NVMFilename);
        bool SetJALLANORFilename(string JALLANORFilename);

        // SetupQTIL and Setup DUT
        void Poke(string Address, string Data, PokeOptions PokeType);
        /// <summary>
        /// The address goes in as a string; the result comes back both as hex text and as an
        /// integer.
        /// </summary>
        void Peek(string Address, out string DataHex, PeekOptions PeekType, out int DataDecimal);
        void SSBI_Write(string Address, string Data);
        void SSBI_Read(string Address, out string DataHex, out int DataDecimal);

        // BT_LE and BT_QHS Command
        void BT_LE_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern);
        void BT_LE_ENHANCED_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern, LePhyTypeEnum phyMode);
        /// <summary>
        /// Optional maxPackets defaults to 0 and txPowerIndex to 0x09; callers that leave them out
        /// get those values.
        /// </summary>
        void BT_QHS_PROD_TEST_TX_Command(int txChannel, UInt32 payloadLength, BT_LE_TransmittPatternPayload transmitPattern, LePhyTypeEnum phyType, int maxPackets = 0, int txPowerIndex = 0x09);
        void BT_LE_RX_Command(int rxChannel);
        void BT_LE_ENHANCED_RX_Command(int rxChannel, LePhyTypeEnum phyType, int modulationIndex);
        /// <summary>
        /// Defaults give PN_9, a zero payload length and zero packets and power index when they are
        /// not set.
        /// </summary>
        void BT_QHS_PROD_TEST_RX_Command(int rxChannel, LePhyTypeEnum phyType, int modulationIndex, BT_LE_TransmittPatternPayload transmitPattern = BT_LE_TransmittPatternPayload.PN_9, byte payloadLength = 0, int maxPackets = 0, int txPowerIndex = 0);
        /// <summary>
        /// The packet count is 16 bits, so it can report no more than 65535 packets.
        /// </summary>
        void BT_LE_Test_End(out UInt16 numOfPackets);
        void PROD_TEST_HCI_GET_PER_AR3002(out BTRXPERStatsAR3002 perStatistics, BlueTooth_PacketTypeAR3002PER PacketType);
        void PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(byte ichannel, byte iPowerLevel);
        void PROD_TEST_STOP();
        void SetBluetoothChipID(int BluetoothChipID);
        void PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(byte channel, byte transmitOutputPower, BlueTooth_TransmitType transmitType, byte patternLength, UInt32 bitPattern);
        void BT_LE_TX_Continuous(byte channel, byte transmitOutputPower, BLE_TransmitType transmitType, byte patternLength, UInt32 bitPattern);
        void BT_LE_PROD_TEST_TXCONT_QCA402x(byte channel, byte transmitOutputPower, BLE_TransmitType_QCA402x transmitType, byte patternLength, UInt32 bitPattern);
        void PROD_TEST_SUBCOMMAND_RX_CONTINUOUS(byte techType, byte channel, byte swGain);
        void LoadNVMFile(string filename, bool skipResponseChecks);
        void PatchFirmware(string filename, bool skipResponseChecks);
        /// <summary>
        /// Gets the RSSI value of the last packet received in leDirectTest state during LE DUT mode. 
        /// If the DUT is in any other state returns zero and invalid packets are ignored. 
        /// </summary>
        /// <param name="RxChannel"></param>
        /// <param name="numOfAverages"></param>
        /// <returns>Returns RSSI value with a resolution of 1/9th of dB. (in u8Q3 format) When returned value is 0, the DUT will use Legacy RSSI log to populate RSSI value.</returns>
        Int16 GetRSSI(int RxChannel, int numOfAverages = 255);

        void SetDelayAfterHCIReset(int delayms);
        void SetDelayAfterTxON(int delayms);
        void GetACL_ConnectionHandle(out string aclHandle);
        void GetLE_ConnectionHandle(out string leHandle);
        void GetSCO_ConnectionHandle(out string scoHandle);
        void GeteSCO_ConnectionHandle(out string escoHandle);

        /// <summary>
        /// This call takes a timeout in milliseconds; RunScriptAsync takes none.
        /// </summary>
        bool RunScript(string filename, string workingDirectory, int timeoutMs);

        bool RunScriptAsync(string filename, string workingDirectory);

        void Set_ConfigXtalFTrim(byte capValue);
        
        void PIN_CONNECTIVITY_TEST(PINConnectivityInterfaceID InterfaceID);
        void BT_SELECT_INTERFACE(byte interfaceID);

        /// <summary>
        /// Besides the usual transmit test fields, this takes CTE length, slot type and switching
        /// pattern length, one byte each.
        /// </summary>
        bool BT_LE_HCI_Transmitter_Test_V3(int TX_CHANNEL, byte PayloadLength, byte PACKET_PAYLOAD_TYPE,
                                     byte DATA_RATE, byte CTELength, byte Supplemental_Slot_Type, byte LengthOfSwitchingPattern);

        /// <summary>
        /// Execute Warm Reset
        /// </summary>
        void CSR8811_WarmReset();
        void CSR8811_Pause();
        void CSR8811_SetTxPower(byte txPowerLevel);
        void CSR8811_SetBLETxPower(Int16 BLEtxPowerLevel);
        void CSR8811_SetPacketType(UInt16 packetType, UInt16 payloadLength);
        void CSR8811_Tx_Data_ON(UInt16 txFrequency, byte payloadType, byte packetType);

        void CSR8811_ConfigXtalFTrim(UInt16 xtalFTrimValue);
        void CSR8811_SET_BD_ADDR(byte UAP, byte[] LAP);
        void CSR8811_Rx_BER_ON(UInt16 iRxFreq, UInt16 iNumberOfPackets);
        /// <summary>
        /// This method returns total number of bits received and the number of bits received in error in a DWORD format
        /// </summary>
        /// <param name="iBitsInError">Number of bits received in error</param>
        /// <param name="iTotalBitsReceived">Total number of bits received</param>
        void CSR8811_Get_Rx_Stats(out UInt64 iBitsInError, out UInt64 iTotalBitsReceived);

        void Inquiry(string LAP, byte Inquiry_Length, byte Num_Responses);
        /// <summary>
        /// Inquuiry with BDAddress results.
        /// </summary>
        /// <param name="LAP"></param>
        /// <param name="Inquiry_Length"></param>
        /// <param name="Num_Responses"></param>
        /// <param name="timeoutMS"></param>
        /// <returns>[0]:=NumResponse as string. List of all BDAddress as strings</returns>
        Tuple<string, List<string>> InquiryWithBDAddress(string LAP, byte Inquiry_Length, byte Num_Responses, int timeoutMS);

        void InquiryCancel();
        void PeriodicInquiryMode(Int32 Max_Period_Length, Int32 Min_Period_Length, string LAP, byte Inquiry_Length, byte Num_Responses);
        void ExitPeriodicInquiryMode();
        void CreateConnection(string BluetoothAddress, Int32 PacketTypeMask, byte Page_Scan_Repetition_Mode, Int32 Clock_Offset, byte Allow_Role_Switch);
        void DisconnectConnection(Int32 Connection_Handle, byte Reason);
        void AcceptConnectionRequest(string BluetoothAddress, byte Role);
        void SetupSynchronousConnection(Int32 Connection_Handle, Int32 Transmit_Bandwidth, Int32 Receive_Bandwidth, Int32 Max_Latency, Int32 Voice_Setting, byte Retransmission_Effort, Int32 Packet_Type);
        void ChangeConnectionPacketType(Int32 Connection_Handle, Int32 Packet_Type);
        void SniffMode(Int32 Connection_Handle, Int32 Sniff_Max_Interval, Int32 Sniff_Min_Interval, Int32 Sniff_Attempt, Int32 Sniff_Timeout);
        void ExitSniffMode(Int32 Connection_Handle);
        void WriteLinkPolicySettings(Int32 Connection_Handle, Int32 LinkPolicySettings);
        void SetEventFilterClearAll();
        void SetEventFilterInquiryResult(byte Inquiry_Result_Filter_Condition_Type, string ConditionList);
        void SetEventFilterConnectionSetup(byte Connection_Setup_Filter_Condition_Type, string ConditionList);
        void WriteScanenable(byte scanEnable);
        void SetEventMask(UInt64 EventMask);
        void HostBufferSize(Int32 Host_ACL_Data_Packet_Length, byte Host_Synchronous_Data_Packet_Length, Int32 Host_Total_Num_ACL_Data_Packets, Int32 Host_Total_Num_Synchronous_Data_Packets);
        void WriteInquiryMode(byte Inquiry_Mode);
        void WriteInquiryScanType(byte Scan_Type);
        void WritePageScanType(byte Page_Scan_Type);
        void ReadVoiceSetting(out string voiceSetting);
        void WriteSimplePairingMode(byte Simple_Pairing_Mode);
        void ReadLocalVersionInfomation(out string VersionInfo);
        void ReadBDAddress(out string BDAddress);
        void ReadBufferSize(out Int32 HC_ACL_Data_Packet_Length, out byte HC_Synchronous_Data_Packet_Length, out Int32 HC_Total_Num_ACL_Data_Packets, out Int32 HC_Total_Num_Synchronous_Data_Packets);
        void ReadLocalSupportedFeatures(out string localSupportedFeatures);
        void WriteHoldModeActivity(byte Hold_Mode_Activity);
        void WriteAuthenticationEnable(byte Authentication_Enable);
        void EnableDeviceUnderTestMode();
        void AddScoConnection(Int32 Connection_Handle, Int32 Packet_Type);

        bool CreateLEConnection(UInt32 LeScanInterval, UInt32 LeScanWindow, UInt32 InitiatorFilterPolicy,
                    UInt32 PeerAddressType, string PeerAddress, UInt32 OwnAddressType, UInt32 ConnIntervalMin,
                    UInt32 ConnIntervalMax, UInt32 ConnLatency, UInt32 SupervisionTimeout, UInt32 MinimumCeLength,
                    UInt32 MaximumCeLength);

        bool LESetAdvertiseEnabled(bool Enable);

        // These commands do not change any vendor specific settings.
        // For Setting any of these options and making it effective from scratch, use BT_SETUP_SOC, and pass these options
        // through the Optional Cofiguration Info.
        #region Production BT Configuration Commands

        void BT_SET_PERSIST_ACCESS_OPT(byte cfgType, byte[] address);
        byte[] BT_GET_PERSIST_ACCESS_OPT(byte cfgType);

        bool BT_SET_BAUDRATE(byte BTbaudRateID);
        bool BT_VOICE_LOOPBACK(byte loopBackMode, UInt16 voicesetting);

        /// <summary>
        /// Technology, PowerLevel and OffsetValue are parallel arrays, so entry i of each describes
        /// one correction and they should be the same length.
        /// </summary>
        bool BT_SET_TECH_PL_MAPPING_CORRECTION(byte Flags, byte[] Technology, byte[] PowerLevel, float[] OffsetValue);
        /// <summary>
        /// Same as the call above with an extra RFChain array in parallel with the others.
        /// </summary>
        bool BT_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain(byte flags, byte[] RFChain, byte[] technology, byte[] powerLevel, float[] offsetValue);

        /// <summary>
        /// num_pairs gives how many entries of technology and power are used, so both arrays need
        /// at least that many.
        /// </summary>
        bool BT_SET_TECH_BASED_MAX_RADIATED_POWER(byte num_pairs, byte[] technology, float[] power);
        bool BT_SET_RF_CHAIN(byte txChainID, byte rxChainID);

        #endregion

        #region Vendor Specific Production Tests Commands

        /// <summary>
        /// Transmits BLE packets on all 40 channels, alternatively switching from channel to channel.
        /// Since there are 40 channels in BT low energy transmission band, all of them are selected by default unless
        /// you specify which channels you want to use by providing a bitmask array.
        /// Please specify 5 bytes is required.
        /// </summary>
        /// <param name="ihopChannelsStr">a 5-byte array,  each bit in the array represents a channel number. If the bit in the bitMask is set to 1, the
        /// corresponding channel will be used for transmit. If it is 0, the channel will default be not used</param>
        /// <param name="ipayloadLength">Payload Length in bytes. Min = 0x00 and Max = 0xFF.</param>
        /// <param name="ipayload_type">Options. 0x00 for PRBS9, 0x01 for 11110000 and 0x02 for 10101010.</param>
        /// <param name="ipacket_type">Options: 0x01 for uncoded (Default), 0x02 for coded.</param>
        /// <param name="itransmitOutputPower">Transmit output power. Power value should be written as a 2s complement Hex value. Min = 0xFF and Max = 0x10 . The corresponding value is specified in dBm.QTIL fetches the value from PCL. This is provide windiing capability. Therefore the value by default should be 0xFF.</param>

        bool BT_HCI_VS_Prod_Test_LE_Tx_Burst(byte ihopChannelsStr, ushort ipayloadLength, byte ipayload_type,
                                      byte ipacket_type, byte itransmitOutputPower);

        /// <summary>
        /// The caller supplies OffsetArray, and its size must cover the banks, technologies and
        /// power levels returned.
        /// </summary>
        bool BT_GET_TECH_PL_MAPPING_CORRECTION(out byte NumBanks, out byte NumTech, out byte NumPL, byte[] OffsetArray);
        bool BT_HCI_VS_Prod_Test_Tx_Enhanced(byte iChannel, byte iPacket_Type, byte iPayload_Type,
                                                    UInt32 iPayload_Pattern, byte iTransmit_Type, byte iLT_ADDR, byte iHopping,
                                                    byte[] iDeviceAddress, UInt32 iMax_Packets, byte ioff_Slots, byte iPower_Level);

        #endregion

        #region NVM Commands

        /// <summary>
        /// The caller supplies the value buffer; the length comes back separately, so the buffer
        /// must be large enough for the tag.
        /// </summary>
        bool BT_GET_NVM_TAG_VALUE(byte nvmTagNumber, out byte nvmTagLength, byte[] nvmTagValues);
        /// <summary>
        /// nvmTagLength should equal the number of bytes meant to be taken from nvmTagValues.
        /// </summary>
        bool BT_SET_NVM_TAG_VALUE(byte nvmTagNumber, byte nvmTagLength, byte[] nvmTagValues);
        #endregion

    }
}
