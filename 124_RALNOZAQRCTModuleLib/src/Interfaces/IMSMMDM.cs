/*
 * Declares the modem target contract. Callers enumerate COM or NORTENIX ports, connect, set phone,
 * boot and target modes, and query ESN, version and build ID. The contract also covers QMSL text
 * logs and F3 messages, named library calls through CallAPI, RFFE register access, EFS file
 * operations, reset, and a license check. DeviceChanged passes the MPSS string ID, which
 * DecodeMPSSString turns into a ModemFamily.
 */
namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public interface IMSMMDM : IQMCCTarget, IQRCTTarget
    {
        QmslLibraryMode LibraryMode { get; set; }
        DeviceInfo ConnectedNORTENIXDeviceInfo { get; set; }
        DeviceInfo SelectedNORTENIXDeviceInfo { get; set; }

        /// <summary>
        /// Device port number
        /// </summary>
        int COMPortNo { get; }

        /// <summary>
        /// To get selected com port number.
        /// </summary>
        int SelectedCOMPortNo { get; set; }
        string MPSS_SWBuildID { get; }
        byte EnableQMSLTextLog(string filename);

        /// <summary>
        /// To enable qmsl text log - Synchronous & Asynchronous
        /// </summary>
        /// <param name="filename">output file path</param>
        /// <param name="QMSLLogType">qmsl text log type. 1 - Synchronous, 2 - Asynchronous and 3 - Sync and Async</param>
        byte EnableQMSLTextLog(string filename, uint QMSLLogType);

        string GetQmslAsyncTextLog();
        uint GetNumAsyncTextLogs();
        /// <summary>
        /// Takes one bool for both enable and disable. GetF3MessageLog and GetNumF3MessageLogs pair
        /// with it the way GetQmslAsyncTextLog and GetNumAsyncTextLogs pair with the async text
        /// log.
        /// </summary>
        byte EnableF3MessageLogging(bool isEnable);

        string GetF3MessageLog();

        uint GetNumF3MessageLogs();

        byte DisableQMSLTextLog();

        bool UpdateComPorts(ref List<UInt16> comPortListOut);
        void UpdateNORTENIXPorts(ref uint numListSize, ref ulong[] deviceHandleList, ref ulong[] protocolHandleList, ref string[] descriptionList);


        bool ConnectServer(System.UInt16 comPort);

        bool ConnectServerUsingNortenix(ulong device_handle, ulong protocol_handle);

        bool SetPhoneMode(string phoneControlMode);
        bool SetBootMode(string bootMode);
        bool SetTargetType(string targetType);
        bool IsPhoneConnected();
        bool DisconnectAllServers();
        bool GetPhoneMode(ref string phoneMode);
        bool GetEsn(ref ulong esn);

        /// <summary>
        /// Errors can come back through both the ref errorMsg string and the errorCB callback,
        /// which receives a string.
        /// </summary>
        bool LicenseCheck(string productID, string featureID, ref string errorMsg, System.Action<string> errorCB);

        string GetLimeVersion();
        bool GetPhoneHwSwVersion(ref string swBuild);
         byte CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        byte CallAPI(string ApiName, ref string InputLog, ref string OutputLog, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        byte CallAPI(string ApiName, IList<object> SortedPropertiesIn, object CommandObjectIn,
              ref IList<object> SortedPropertiesOut, object CommandObjectOut,
              ref string InputLog, ref string OutputLog, bool SendSync = false, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        //---------------------RFFE COMMANDS----------------------------//
        byte ReadRFFE(byte NumBytesIn, byte Mode, byte Channel, byte SlaveId, ushort Address, byte Speed, out ulong[] Data);
        /// <summary>
        /// Takes the same addressing arguments as ReadRFFE, but passes Data in as a ulong array
        /// rather than returning it.
        /// </summary>
        byte WriteRFFE(byte NumBytesIn, byte Mode, byte Channel, byte SlaveId, ushort Address, byte Speed, ulong[] Data);


        //--------------------PING TEST---------------------------------//
        byte ActivateFtmProtocol();

        //--------------------EFS Commands----------------------------//
        byte EFS_PutFile(string LocalFile, string EfsFile);
        /// <summary>
        /// For both put and get, LocalFile comes first and EfsFile second.
        /// </summary>
        byte EFS_GetFile(string LocalFile, string EfsFile);
        byte EFS_DeleteFile(string EfsFile);
        byte EFS_MkDir(string EfsFile);
        byte EFS_RmDir(string EfsFile);
        byte Reset();
        /// <summary>
        /// Handlers receive only the MPSS string ID; pass it to DecodeMPSSString to get the modem
        /// family.
        /// </summary>
        event DeviceChangedEventHandler DeviceChanged;
        ModemFamily DecodeMPSSString(string MPSS_Build_ID);
    }
}
