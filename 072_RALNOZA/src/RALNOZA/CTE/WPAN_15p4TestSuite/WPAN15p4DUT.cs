/*
 * Declares the settings, enumerations and result structure used with a 15.4 device under test,
 * together with the IWPAN15p4DUT interface that a device driver implements. DUTDetails is handed
 * to SetDUTDetails, and the transmit and receive test requests take the packet-type, mode and flag
 * enums. GetRxStats fills an RxStats through its out parameter. Most members report success as a
 * bool, while Peek, MLMEScanWithEDOut and MCPSDataRequest return their results through out
 * strings.
 */
using System.Collections.Generic;
using QC.QMSLPhone;
using Microsoft.Office.Interop.Excel;

namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    public struct DUTDetails
    {

        public string connectionType;
        public string comport;
        public int baudRate;
        public string handShakeType;
        public string diagTargetType;
        public string diagType;
        public bool useQPST;
    }

    public enum PhoneTargetType
    {
        QLIB_TARGET_TYPE_MSM_MDM,
        QLIB_TARGET_TYPE_APQ,
        QLIB_TARGET_TYPE_X86_STANDALONE
    };

    public enum DiagType
    {
        QLIB_DIAG_TYPE_STANDARD,
        QLIB_DIAG_TYPE_LITE,
        QLIB_DIAG_TYPE_MAX_INVALID
    };

    public enum WPAN_15p4_TxRxMode
    {
        CONT_CARRIER_ONLY,
        CONT_MOD_DATA,
        BURST_MOD_DATA
    };

    public enum WPAN_15p4_PacketType
    {
        WPAN_15p4_QPSK_PN9,
        WPAN_15p4_QPSK_PN16,
        WPAN_15p4_QPSK_ALL_1,
        WPAN_15p4_QPSK_ALL_0,
        WPAN_15p4_QPSK_ALT_01,
        WPAN_15p4_QPSK_ALT_10,
        WPAN_15p4_QPSK_USER,
        /// <summary>
        /// CW is pinned to 99, while the entries above take the implicit values 0 to 6, so its
        /// integer value does not follow the sequence.
        /// </summary>
        CW = 99
    };

    public struct RxStats
    {
        public uint packetCount;
        public uint packetErrorCount;
        public uint bitErrorCount;
        public uint rssi;
    };

    public enum RxBurstFlagOptions
    {
        /// <summary>
        /// Explicit values 0 to 3 fix the integer each flag option maps to.
        /// </summary>
        PHR_NO_CRC = 0,
        NO_PHR_NO_CRC = 1,
        PHR_CRC = 2,
        CRC_NO_PHR = 3,
    };

    public interface IWPAN15p4DUT
    {
        bool SetDUTDetails(DUTDetails dutDetails);
        bool Connect();
        bool Disconnect();
        bool EnableTestMode();
        bool SendEndTestCommand ();

        //Vendor specific commands
        void SendWPAN15p4Commands(byte[] commandBytes);
        /// <summary>
        /// mode may be omitted, in which case it defaults to CONT_MOD_DATA. powerLevel is a byte,
        /// so it ranges from 0 to 255.
        /// </summary>
        bool VS_TxTestRequest(int txChannel, WPAN_15p4_PacketType packetType, byte powerLevel, WPAN_15p4_TxRxMode mode = WPAN_15p4_TxRxMode.CONT_MOD_DATA);
        bool VS_RxTestRequest(int rxChannel, WPAN_15p4_PacketType packetType, int payloadLength, RxBurstFlagOptions flags);
        bool GetRxStats(out RxStats rxStatistics);
        bool MLMEReset(uint resetPIBAttributes);

        //Greenhills Peek Poke, for setting and crash debugging
        bool Load_NVMFile(string filename, bool skipResponses);
        bool SendBTCommands(byte[] bytes);
        void Poke(string Address, string Data);
        /// <summary>
        /// ElementSize and NumberOfElements default to 4 and 1 when omitted.
        /// </summary>
        void Peek(string Address, out string DataHex, uint ElementSize = 4, uint NumberOfElements = 1);

        //15.4 Stack commands
        void MLMEScanWithEDOut(uint scanType, uint channel, uint duration, out string ED_Out);
        void MLMESet(uint PIBAttribute, uint PIBAttributeIndex, uint PIBAttributeLength, List<uint> PIBAttributeValue);
        void MCPSDataRequest(uint SrcAddrMode, uint DstAddrMode, uint DstPANID, ulong DstAddr, uint MSDULength, out string Status);
       
        //Generic Command
        void WPAN_15p4_SELECT_INTERFACE(byte interfaceID);

    }
}
