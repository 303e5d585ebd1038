/*
 * Contract for a Bluetooth target that is also a QMCC and QRCT target. It keeps resource IDs in
 * the registry, connects to and disconnects from a device under test by resource ID, reports
 * hardware and software version, and turns QMSL text logging on or off. Commands go through
 * CallAPI by name.
 */
using System.Collections.Generic;
using System.Reflection;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IUDTBluetooth: IQMCCTarget,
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
        void ConnectToDUT(string resourceID);
        void IsDUTConnected();
        void DisconnectDUT();
        void GetPhoneHwSwVersion(ref string swBuild);
        void GetLastApiLogs(ref string inputLog, ref string outputLog);
        /// <summary>
        /// Input and output travel through objects described by PropertyInfo lists; every parameter
        /// after ApiName is optional, so a call may pass only the name.
        /// </summary>
        void CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);
        /// <summary>
        /// Overload that also hands back the input and output logs through its ref strings.
        /// </summary>
        void CallAPI(string ApiName, ref string InputLog, ref string OutputLog,
                    IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null,
                    object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false);
    }
}
