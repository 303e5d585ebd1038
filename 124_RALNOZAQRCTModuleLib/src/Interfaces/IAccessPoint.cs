/*
 * Declares the access-point target contract. Callers choose a library mode, list DUT resource IDs
 * or NORTENIX ports, and connect over IP or through handles. Beyond connecting, it covers NV
 * definitions and values, test transmit and receive, MAC and OTP access, self-initialisation, and
 * a GEN6 command family. Connection, test and GEN6 members return void, so the contract reports no
 * status for them. The NV load, get and set members and the Pritebex MAC and OTP members return a
 * byte status, and most GEN6 members take a ref log string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Reflection;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// Calls the Mobile Control Center (QMCC) API's.
    /// </summary>
    public interface IAccessPoint :IQMCCTarget, IQRCTTarget
    {
        /// <summary>
        /// LibraryMode: IP/USB
        /// </summary>
        QmslLibraryMode LibraryMode { get; set; }

        /// <summary>
        /// User selected Description of the usb.
        /// </summary>
        string SelectedNORTENIXPortDescription { get; set; }

        /// <summary>
        /// name of the development system
        /// </summary>
        string UdtDll { get; set; }

        /// <summary>
        /// Unlike the IAPQ and IQDL versions, this returns nothing, so a failed enable is not
        /// reported through a return value.
        /// </summary>
        void EnableQMSLTextLog(string filename);

        /// <summary>
        /// To disable qmsl text log.
        /// </summary>
        void DisableQMSLTextLog();

        void UpdateDUTResourceIds(ref List<string> resourceIdListOut);

        /// <summary>
        /// Connects over IP. The overload below connects through NORTENIX device and protocol handles.
        /// </summary>
        void ConnectToDUT(string ipAddress);

        void ConnectToDUT(ulong device_handle, ulong protocol_handle);

        void SaveLastLibraryToRegistry();

        /// <summary>
        /// Returns void, so callers get no connected flag back from this member.
        /// </summary>
        void IsDUTConnected();

        void DisconnectDUT();

        void UpdateNORTENIXPorts(ref uint numListSize, ref ulong[] deviceHandleList, ref ulong[] protocolHandleList, ref string[] descriptionList);

        void GetPhoneHwSwVersion(ref string swBuild);
        void GetLastApiLogs(ref string inputLog, ref string outputLog);

        void CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        void CallAPI(string ApiName, ref string InputLog, ref string OutputLog, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        /// <summary>
        /// LoadNVDefinitionFile and LoadNVItems report a count through noOfNVItems. The members
        /// below address items by an int index, and getNVItemIndexByName maps a name to such an
        /// index while also returning the definition string.
        /// </summary>
        byte LoadNVDefinitionFile(string nvDefFile, bool clearNVDefFile, out int noOfNVItems, bool isTPCNV, ref string log);
        byte LoadNVItems(string fileName, bool clearLoadedValues, out int noOfNVItems, bool isTPCNV, ref string log);
        int GetNVItemByteSizeByIndex(int index, ref string log);
        byte GetNVFieldNamesByIndex(int index, out string nvFieldNames, bool isTPCNV, ref string log);
        byte GetNVDefByIndex(int index, out string defString, bool isTPCNV, ref string log);
        byte GetNVValueString(int index, int nvType, int encoding, out string valString, bool isTPCNV, ref string log);
        byte SetNVValueString(int index, int nvType, int encoding, string valString, bool isTPCNV, ref string log);
        /// <summary>
        /// Only the bin-to-XML direction takes the iStartNVItem and iStopNVItem pair;
        /// LoadNVFromBDFXML2bin has no range parameters.
        /// </summary>
        byte LoadNVFromBDFbin2XML(string fileName, bool clearLoadedValues, out int noOfNVItems, bool isTPCNV, int iStartNVItem, int iStopNVItem, ref string log);
        byte LoadNVFromBDFXML2bin(string fileName, bool clearLoadedValues, out int noOfNVItems, bool isTPCNV, ref string log);
        int getNVItemIndexByName(string NVname, out string defString, bool isTPCNV, ref string log);
        string[] GetCustomTypeFieldNames(string customTypeName, bool isTPCNV);
        string[] GetCustomTypeArray(string customTypeName, bool isTPCNV);

        /// <summary>
        /// TxPritebex takes a txChain argument that TxPritebex_V4 lacks. The receive side differs
        /// in the same way: RxPritebex takes rxChain, while RxPritebex_V3 takes WlanMode and puts
        /// antenna last.
        /// </summary>
        void TxPritebex(uint mode, uint freq, uint dataRate, uint txPwr, uint antenna, uint enANI, uint scramblerOff, uint aifsn, uint pktSz, uint TxPattern, uint ShortGuard, uint NumPackets, uint WlanMode, uint tpcm, uint txChain);
        void TxPritebex_V4(uint mode, uint freq, uint dataRate, uint txPwr, uint antenna, uint enANI, uint scramblerOff, uint aifsn, uint pktSz, uint TxPattern, uint ShortGuard, uint NumPackets, uint WlanMode, uint tpcm);
        void RxPritebex(uint mode, uint enANI, uint freq, uint antenna, uint rxChain);
        void RxPritebex_V3(uint mode, uint enANI, uint freq, uint WlanMode, uint antenna);
        /// <summary>
        /// Total packet count, RSSI as a double, and CRC and SEC error counts all come back through
        /// out parameters.
        /// </summary>
        void RxPritebex_Report(out uint totalPkt, out double rssi, out uint iCRCErr, out uint iSECErr);
        void RxPritebex_V4_Report(out uint totalPkt, out double rssi, out uint iCRCErr, out uint iSECErr);
        byte Set_MAC_Pritebex(byte[] mac, int macLocation);
        /// <summary>
        /// macLocation chooses which stored MAC is read, and it has to match the location used with
        /// Set_MAC_Pritebex.
        /// </summary>
        byte Get_MAC_Pritebex(int macLocation, out byte[] mac);
        byte Set_OTP_MAC_Pritebex(byte[] mac);
        byte Read_OTP_Pritebex(int otpOffset, int length, out string[] otp);
        byte Set_MAC_V3_Pritebex(byte[] mac);
        void SetDriver(uint driverMode);
        void SetSleepWake(uint Mode);
        void GetThermalVal(out uint thermVal);
        /// <summary>
        /// Takes the same channel and chain mask pair as GetSelfInitResult_AR6004. The AR6003 start
        /// takes no arguments, and its result member returns arrays through out parameters.
        /// </summary>
        void SelfInitStart_AR6004(uint Channel, uint ChainMask);
        void SelfInitCommit_AR6004(byte commit_location);
        void SelfInitStart_AR6003();
        void GetSelfInitResult_AR6003(out sbyte[] olpcGainDelta_diff, out sbyte[] olpcGainDelta_abs, out byte[] thermCalVal, out double[] lineSlope, out double[] lineVariance, out double[] cmac_psat, out double[] cmac_olpc);
        void GetSelfInitResult_AR6004(uint channel, uint chainMask, out uint[] olpcGainDelta, out uint[] thermCal, out uint[] cmac_olpc, out uint[] cmac_psat, out uint[] cmac_olpc_Pcdac, out uint[] cmac_psat_Pcdac, out uint[] PsatParm);
        /// <summary>
        /// Tx_SET_FRAME_GEN6 and Tx_CONFIGURE_FRAME_GEN6 share frame count, payload size, spacing,
        /// FCS, rate and preamble. Only the SET form also takes payload type, a fixed payload byte
        /// and a log.
        /// </summary>
        void Tx_SET_FRAME_GEN6(uint iNumTestFrame, ushort iPayloadSize, ushort payloadType, ushort payloadFixedByte, uint iFrameSpacing, byte iFCSCal, uint iRate, uint iPreamble, ref string log);
        void Tx_CONFIGURE_FRAME_GEN6(uint iNumTestFrame, ushort iPayloadSize, uint iFrameSpacing, byte iFCSCal, uint iRate, uint iPreamble);
        void QUERY_TX_ONOFF_GEN6(out byte onOff);
        void TX_PKT_START_STOP_GEN6(byte onOff, ref string log);
        /// <summary>
        /// TX_WAVEFORM_GAIN_V2_GEN6 is overloaded on uint and byte. A constant such as 20 binds to
        /// the byte form because byte converts implicitly to uint, and a constant such as 300 can
        /// only bind to the uint form. An int variable matches neither overload without a cast.
        /// </summary>
        void TX_WAVEFORM_GAIN_V2_GEN6(uint gain, ref string log);
        void TX_FORCE_PKTGAIN_GEN6(byte chain, byte gain, ref string log);
        void START_GEN6(int wlanID, out byte nv_version, ref string log);
        void STOP_GEN6(ref string log);
        void ENABLE_CHAINS(byte iChain, ref string log);
        void SET_CHANNEL_GEN6_V2(uint channel, uint channelBondingState, ref string log);
        void ANTENNA_SELECT(uint antenna, ref string log);
        void GEN6_ENABLE_DPD(byte enable, ref string log);
        void GEN6_CLOSE_TPC_LOOP_V2(byte modeVal, ref string log);
        void GEN6_SET_TX_WAVEFORM_GAIN_V2(uint gain, ref string log);
        void GEN6_SET_CLOSED_LOOP_POWER(double txPwr, ref string log);
        void GEN6_SET_PWR_INDEX_SOURCE(uint source, ref string log);
        void TX_WAVEFORM_GAIN_GEN6(byte gain, ref string log);
        void TX_WAVEFORM_GAIN_V2_GEN6(byte gain, ref string log);
        void GEN6_GEN_RF_CW(Int32 tone, uint ampl, ref string log);
        void GEN6_START_RF_WAVEFORM(ref string log);
        void GEN6_STOP_RF_WAVEFORM(ref string log);
        void GEN6_STOP_WAVEFORM(ref string log);
        /// <summary>
        /// A status byte, a raw ADC reading, per-format packet counters and a total all come back
        /// as out parameters.
        /// </summary>
        void GEN6_QUERY_TX_STATUS(out byte txStatus, out ushort rawAdc, out uint legacy, out uint txbShort, out uint txbLong, out uint gfSimo20, out uint mmSimo20, out uint gfMimo20, out uint mmMimo20, out uint txbSlr, out uint total, ref string log);
        void GEN6_GET_RX_RSSI_VAL(out short rssiVals, out ushort numRxChains, ref string log);
        void GEN6_GET_UNICAST_MAC_PKT_RSSI(out short rssiVals, out ushort numRxChains, ref string log);
        void GEN6_RESET_RX_PACKET_STATISTICS(ref string log);
        void GEN6_SET_RX_DISABLE_MODE_V2(uint mask, ref string log);
        void GEN6_GET_RX_PACKET_COUNTS(out uint totalPkts, out uint macPkts, out uint errPkts, ref string log);
        void GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF(uint conf, ref string log);
        /// <summary>
        /// These two convert between an XML file and an NV binary with the help of a dictionary
        /// file, in the direction the name gives. The two members after them take only an XML file
        /// name.
        /// </summary>
        void GEN6_READ_XML_WRITE_NVBIN(string xmlfileName, string binfileName, string dictionaryfileName, ref string log);
        void GEN6_READ_NVBIN_WRITE_XML(string xmlfileName, string binfileName, string dictionaryfileName, ref string log);
        void GEN6_READ_XML_WRITE_NV(string xmlfileName, ref string log);
        void GEN6_READ_NV_WRITE_XML(string xmlfileName, ref string log);
        /// <summary>
        /// whichMac selects the address for both the GET and SET forms.
        /// </summary>
        void GEN6_GET_MAC_ADDR_V2(int whichMac, out byte[] macAddr, ref string log);
        void GEN6_SET_MAC_ADDR_V2(int whichMac, byte[] macAddr, ref string log);
    }
}
