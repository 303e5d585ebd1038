/*
 * Contract for a WiGig target, parallel to the Bluetooth one in registry, logging, version and
 * CallAPI members. Connecting differs: interface names are scanned at a DmTools IP address, and
 * ConnectToDUT takes that address plus one interface name instead of a resource ID.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IUDTWiGig: IQMCCTarget,
                                    IQRCTTarget
    {
        string UdtDll { get; set; }
        void EnableQMSLTextLog(string filename);
        void DisableQMSLTextLog();
        /// <summary>
        /// The list is passed by ref, so the implementation may fill it or replace it.
        /// </summary>
        void GetResourceIdListFromRegistry(ref List<string> resourceIdListOut);
        void SaveResourceIdToRegistry(string resourceId);
        void DeleteResourceIdIndexFromRegistry(int index);
        /// <summary>
        /// Fills interfaceNames by ref with the interfaces found at ipDmTools; a name from it,
        /// together with the same address, is what ConnectToDUT takes.
        /// </summary>
        void ScanInterfacesFromDmTools(String ipDmTools, ref List<string> interfaceNames);
        void ConnectToDUT(String ipDmTools, string interfaceName);
        void IsDUTConnected();
        void DisconnectDUT();
        void GetPhoneHwSwVersion(ref string swBuild);
        void GetLastApiLogs(ref string inputLog, ref string outputLog);
        void CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);
        /// <summary>
        /// Overload that also hands back the input and output logs through its ref strings.
        /// </summary>
        void CallAPI(string ApiName, ref string InputLog, ref string OutputLog,
                    IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null,
                    object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);
    }
}
