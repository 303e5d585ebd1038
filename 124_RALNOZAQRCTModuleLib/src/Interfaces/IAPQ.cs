/*
 * Declares the operations used on this target: pick a COM port or a NORTENIX device and protocol
 * handle pair, connect, set phone, boot and target modes, query identity and version, and run
 * named library calls. Port lists and query results come back through ref parameters. The CallAPI
 * overloads differ in how arguments travel. The first takes reflected PropertyInfo lists with
 * command objects, the second adds ref input and output logs, and the third takes plain object
 * lists with a ref output list and a SendSync flag.
 */
using System;
using System.Collections.Generic;

using System.Reflection;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// Modem target reached over COM or NORTENIX handles. The bool and byte results report whether each
    /// call succeeded.
    /// </summary>
    public interface IAPQ : IQMCCTarget, IQRCTTarget
    {
		QmslLibraryMode LibraryMode { get; set; }

        DeviceInfo ConnectedNORTENIXDeviceInfo { get; set; }
        DeviceInfo SelectedNORTENIXDeviceInfo { get; set; }
        int COMPortNo { get; }
        int SelectedCOMPortNo { get; set; }
        string MPSS_SWBuildID { get; }

        byte EnableQMSLTextLog(string filename);

        byte EnableQMSLTextLog(string filename, uint QMSLLogType);
        string GetQmslAsyncTextLog();
        uint GetNumAsyncTextLogs();
        byte DisableQMSLTextLog();

        bool UpdateComPorts(ref List<System.UInt16> comPortListOut);

        bool ConnectServer(System.UInt16 comPort);

        bool SetPhoneMode(string phoneControlMode);
        bool SetBootMode(string bootMode);
        bool SetTargetType(string targetType);
        bool IsPhoneConnected();

        bool DisconnectAllServers();

        bool GetPhoneMode(ref string phoneMode);

        bool GetEsn(ref ulong esn);

        bool GetPhoneHwSwVersion(ref string swBuild);
         /// <summary>
         /// Every optional flag defaults to false and each property list and command object
         /// defaults to null, so CallAPI(name) on its own is a valid call.
         /// </summary>
         byte CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        byte CallAPI(string ApiName, ref string InputLog, ref string OutputLog, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        byte CallAPI(string ApiName, IList<object> SortedPropertiesIn, object CommandObjectIn,
              ref IList<object> SortedPropertiesOut, object CommandObjectOut,
              ref string InputLog, ref string OutputLog, bool SendSync = false, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);

        bool ConnectServerUsingNortenix(ulong device_handle, ulong protocol_handle);
        /// <summary>
        /// The device and protocol handle arrays hold ulong values of the same type that
        /// ConnectServerUsingNortenix takes, and they come back alongside numListSize.
        /// </summary>
        void UpdateNORTENIXPorts(ref uint numListSize, ref ulong[] deviceHandleList, ref ulong[] protocolHandleList, ref string[] descriptionList);
	}
}
