/*
 * UDTCommon connects to and disconnects from a device under test through
 * QmccCommandManager.CallAPI, by three routes: a user-defined transport, a COM port, or a device
 * and protocol handle pair. Each route fills an input object, turns it into an ordered property
 * list with GetSortedListFromCommandObject, and passes both to the shim. A return of 1 means
 * success. The public wrappers store the input and output logs of the last call before checking
 * the result, and throw on any other value. User-defined transport settings live under a
 * current-user registry key as three parallel string arrays. Each change reads them all, edits a
 * list and rewrites all three.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;
using RALNOZA.QRCT.QMCCInterfaceLib.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Targets
{
    /// <summary>
    /// One row of the registry-persisted transport settings. Index i of each of the three registry
    /// arrays fills one instance.
    /// </summary>
    public class QRCTUserDefinedTransportSetting
    {
        public string ResourceID;
        public string UserDefinedTransport;
        public string technology;
        public int controlValue;

        /// <summary>
        /// Copies all four fields one by one. The strings are immutable, so the copy shares nothing
        /// that can change under it.
        /// </summary>
        public QRCTUserDefinedTransportSetting(QRCTUserDefinedTransportSetting s)
        {
            this.ResourceID = s.ResourceID;
            this.UserDefinedTransport = s.UserDefinedTransport;
            this.technology = s.technology;
            this.controlValue = s.controlValue;
        }

        public QRCTUserDefinedTransportSetting() { }

        /// <summary>
        /// For example, ResourceID "R1" with technology "Wigig" gives "R1 (UDT Wigig)".
        /// </summary>
        public override string ToString()
        {
            return ResourceID + " (UDT " + technology + ")";
        }
    }

    /// <summary>
    /// The shim receives the DLL path first and the resource id second.
    /// </summary>
    public class ConnectServerUDTIn
    {
        [Order(1)]
        public String ResourceDll { get; set; }

        [Order(2)]
        public String ResourceId { get; set; }
    }

    public abstract class UDTCommon
    {
        /// <summary>
        /// Path relative to HKEY_CURRENT_USER, so each Windows user has their own list.
        /// </summary>
        private const string UserDefinedTransportRegKey = "SOFTWARE\\Talvavan\\QRCT\\QMSLUserDefinedTransport";
        private const string udtEnabled = "UDTEnabled";
        private const string resourceIdArrayKey = "ResourceIdArray";
        private const string qmslUdtDllArrayKey = "QMSLUdtDllArray";
        private const string qmslUdtTechnologyKey = "QMSLUdtTechnology";

        /// <summary>
        /// Overwritten by every call that goes through SetLastApiLog, so these hold only the most
        /// recent call's logs.
        /// </summary>
        public string lastApiInputLog = string.Empty;
        public string lastApiOutputLog = string.Empty;

        /// <summary>
        /// Fixed value, cast straight to the enum. SetQmslLibraryMode_NORTENIX overrides it with 2
        /// before sending.
        /// </summary>
        public QmslLibraryMode LibraryMode
        {
            get
            {
                return (QmslLibraryMode)1;
            }
        }

        /// <summary>
        /// Always PHONESIM here. UDTWiGig hides this with new, so code that holds a UDTCommon
        /// reference still sees PHONESIM.
        /// </summary>
        public ApplicationConstants.QRCTTargetType TargetType
        {
            get
            {
                return ApplicationConstants.QRCTTargetType.PHONESIM;
            }
        }

        /// <summary>
        /// Uses the CallAPI overload without logs, so lastApiInputLog and lastApiOutputLog are not
        /// updated. Returns true only when the shim returns 1.
        /// </summary>
        private bool SetQmslLibraryMode()
        {
            bool returnValue = false;
            
            // Call shim layer
            byte result;

            SetLibraryModeIn setLibraryModeIn = new SetLibraryModeIn() { LibraryMode = (byte)this.LibraryMode };

            result = QmccCommandManager.CallAPI("QLIB_SetLibraryMode", GetSortedListFromCommandObject(setLibraryModeIn),
                                                    setLibraryModeIn, null, null);

            if (result == 1)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Sends a local PHONESIM value, not this.TargetType, so subclasses that hide TargetType
        /// still send PHONESIM.
        /// </summary>
        public bool SetTargetType()
        {
            bool returnValue = false;
            
            // Call shim layer
            byte result = 0;

            ApplicationConstants.QRCTTargetType targetType = ApplicationConstants.QRCTTargetType.PHONESIM;

            SetTargetTypeIn setTargetTypeIn = new SetTargetTypeIn() { TargetType = (sbyte)targetType };

            result = QmccCommandManager.CallAPI("QLIB_SetTargetType", GetSortedListFromCommandObject(setTargetTypeIn),
                                                    setTargetTypeIn, null, null);

            if (result == 1)
            {
                returnValue = true;
            }

            return returnValue;
        }

        public bool SetQmslLibraryMode_NORTENIX()
        {
            bool returnValue = false;

            // Call shim layer
            byte result;

            SetLibraryModeIn setLibraryModeIn = new SetLibraryModeIn() { LibraryMode = (byte)this.LibraryMode };

            // The value taken from LibraryMode is overwritten, so QLIB_SetLibraryMode always
            // receives 2 on this path.
            setLibraryModeIn.LibraryMode = 2;

            result = QmccCommandManager.CallAPI("QLIB_SetLibraryMode", GetSortedListFromCommandObject(setLibraryModeIn),
                                                    setLibraryModeIn, null, null);

            if (result == 1)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Unlike the QPST and NORTENIX paths, this does not set library mode or target type before
        /// connecting.
        /// </summary>
        protected byte ConnectDUTUsingUDT(String resourceDll, String resourceId, out string InputLog, out string OutputLog)
        {
            byte apiResult = 0;
            // ConnectServerUDTIn's Order attributes put the DLL path ahead of the resource id.
            ConnectServerUDTIn connectServerUDTIn = new ConnectServerUDTIn() { ResourceDll = resourceDll, ResourceId = resourceId };
            InputLog = string.Empty;
            OutputLog = string.Empty;

            // Returns the raw shim result without checking it. Callers such as
            // UDTWiGig.ConnectToDUT treat anything but 1 as failure.
            apiResult = QmccCommandManager.CallAPI("ConnectServerWithUserDefinedTransport",
                                                    ref InputLog, ref OutputLog, GetSortedListFromCommandObject(connectServerUDTIn),
                                                    connectServerUDTIn, null, null);

            return apiResult;
        }

        /// <summary>
        /// The port number is cast to UInt16, and the wait time is fixed at 2000.
        /// </summary>
        protected byte ConnectDUTUsingQPST(int comPortValue, out string InputLog, out string OutputLog)
        {
            byte apiResult = 0;
            ConnectServerIn connectServerIn = new ConnectServerIn()
            {
                ComPortNum = (UInt16)comPortValue,
                ConnectWaitTime = 2000
            };

            // Library mode and target type must be set before ConnectServer. Their results are
            // ignored, so the connect is attempted even if either one fails.
            SetQmslLibraryMode();

            SetTargetType();

            InputLog = string.Empty;
            OutputLog = string.Empty;

            apiResult = QmccCommandManager.CallAPI("ConnectServer",
                                                    ref InputLog, ref OutputLog, GetSortedListFromCommandObject(connectServerIn),
                                                    connectServerIn, null, null);

            return apiResult;
        }

        protected byte ConnectDUTUsingNORTENIX(ulong device_handle, ulong protocol_handle, out string InputLog, out string OutputLog)
        {
            byte apiResult = 0;
            ConnectServer_NORTENIX_In connectServerIn = new ConnectServer_NORTENIX_In()
            {
                device_handle_id = device_handle,
                protocol_handle_id = protocol_handle,
                iWait_ms = 2000
            };

            // Mode 2 is set here instead of the LibraryMode value, then the target type, and only
            // then the handle-based connect.
            SetQmslLibraryMode_NORTENIX();

            SetTargetType();

            InputLog = string.Empty;
            OutputLog = string.Empty;

            apiResult = QmccCommandManager.CallAPI("ConnectServerWithWaitByHandleID",
                                                    ref InputLog, ref OutputLog, GetSortedListFromCommandObject(connectServerIn),
                                                    connectServerIn, null, null);

            return apiResult;
        }
        
        /// <summary>
        /// Static, and passes no properties. QLIB_DisconnectAllServers drops every server
        /// connection, not only one opened through a user-defined transport.
        /// </summary>
        protected static byte DisconnectDUTOnUDT(out string InputLog, out string OutputLog)
        {
            byte apiResult = 0;
            InputLog = string.Empty;
            OutputLog = string.Empty;

            apiResult = QmccCommandManager.CallAPI("QLIB_DisconnectAllServers",
                                                    ref InputLog, ref OutputLog, null, null, null, null);

            return apiResult;
        }

        /// <summary>
        /// Reflection does not guarantee the order in which properties are returned, so the sort by
        /// FieldOrder fixes the argument sequence. Untagged properties get -1 and come first.
        /// OrderBy is stable, so ties keep reflection order. For ConnectServer_NORTENIX_In the
        /// result is device_handle_id, protocol_handle_id, iWait_ms.
        /// </summary>
        protected IList<PropertyInfo> GetSortedListFromCommandObject(object CommandObject)
        {
            var Properties = CommandObject
                .GetType()
                .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Select(property => new
                {
                    Property = property,
                    Value = property.GetValue(CommandObject, null),
                    Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), false)
                })
                .OrderBy(property => property.Order != null ? property.Order.FieldOrder : -1)
                .Select(value => value.Property).ToList();

            return Properties;
        }

        /// <summary>
        /// Technology names are compared in upper case, so "wigig" matches "Wigig". Both lists are
        /// appended to, never cleared, and grow in step, so the same index in each refers to the
        /// same registry row.
        /// </summary>
        protected void GetUDTSettingsFromRegistryForTech(String matchingTechName, ref List<string> resourceIdList, 
                                                    ref List<string> udtDllList)
        {
            QRCTUserDefinedTransportSetting[] setting = GetUDTSettingsFromRegistry();

            foreach (QRCTUserDefinedTransportSetting s in setting)
            {
                if (s.technology.ToUpper().CompareTo(matchingTechName.ToUpper()) == 0)
                {
                    resourceIdList.Add(s.ResourceID);
                    udtDllList.Add(s.UserDefinedTransport);
                }
            }
        }

        /// <summary>
        /// Appends at the end without checking for an identical row, so duplicates are possible.
        /// controlValue stays 0. The whole set is written back.
        /// </summary>
        protected void AddUDTSettingToRegistryForTech(String matchingTechName, String resourceId, String udtDll)
        {
            List<QRCTUserDefinedTransportSetting> listOfUdtSetting = GetUDTSettingsFromRegistry().ToList<QRCTUserDefinedTransportSetting>();

            QRCTUserDefinedTransportSetting newRow = new QRCTUserDefinedTransportSetting();
            newRow.UserDefinedTransport = udtDll;
            newRow.technology = matchingTechName;
            newRow.ResourceID = resourceId;

            listOfUdtSetting.Add(newRow);

            SaveUDTSettingsToRegistry(listOfUdtSetting.ToArray());
        }

        /// <summary>
        /// deleteIndex counts only rows of the matching technology. With rows [Wigig A, X B, Wigig
        /// C], deleting Wigig index 1 skips A (techIndex becomes 1, count 1), passes B (count 2),
        /// and matches C, setting overallIndex to 2. An index with no match removes nothing, but
        /// the unchanged set is still rewritten.
        /// </summary>
        protected void DeleteUDTSettingFromRegistryForTech(String matchingTechName, int deleteIndex)
        {
            List<QRCTUserDefinedTransportSetting> listOfUdtSetting = GetUDTSettingsFromRegistry().ToList<QRCTUserDefinedTransportSetting>();

            int techIndex = 0;
            int overallIndex = -1;
            int count = 0;

            foreach (QRCTUserDefinedTransportSetting setting in listOfUdtSetting)
            {
                if (setting.technology.ToUpper().CompareTo(matchingTechName.ToUpper()) == 0)
                {
                    if (techIndex == deleteIndex)
                    {
                        overallIndex = count;
                        break;
                    }
                    techIndex++;
                }
                count++;
            }

            if (overallIndex != -1)
            {
                listOfUdtSetting.RemoveAt(overallIndex);
            }

            SaveUDTSettingsToRegistry(listOfUdtSetting.ToArray());
        }

        /// <summary>
        /// Returns an empty array when the key or ResourceIdArray is absent. The row count comes
        /// from ResourceIdArray alone, so the DLL and technology arrays must be at least as long.
        /// The casts require multi-string registry values.
        /// </summary>
        private QRCTUserDefinedTransportSetting[] GetUDTSettingsFromRegistry()
        {
            QRCTUserDefinedTransportSetting[] setting = new QRCTUserDefinedTransportSetting[0];
            RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(UserDefinedTransportRegKey);

            if (regKey != null)
            {
                string[] resourceIdArray = (string[])regKey.GetValue(resourceIdArrayKey);
                string[] qmslUdtDllArray = (string[])regKey.GetValue(qmslUdtDllArrayKey);
                string[] qmslUdtTechnology = (string[])regKey.GetValue(qmslUdtTechnologyKey);

                if (resourceIdArray != null)
                {
                    if (resourceIdArray.Length > 0)
                    {
                        setting = new QRCTUserDefinedTransportSetting[resourceIdArray.Length];
                        for (int i = 0; i < resourceIdArray.Length; i++)
                        {
                            setting[i] = new QRCTUserDefinedTransportSetting();
                            setting[i].ResourceID = resourceIdArray[i];
                            setting[i].technology = qmslUdtTechnology[i];
                            setting[i].UserDefinedTransport = qmslUdtDllArray[i];
                        }
                    }
                }
                regKey.Close();
            } 

            return setting;
        }

        private void SaveUDTSettingsToRegistry(QRCTUserDefinedTransportSetting[] setting)
        {
            // Opens the key for writing, or creates it if it does not exist yet.
            RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(UserDefinedTransportRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            
            if (regKey == null)
            {
                regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(UserDefinedTransportRegKey);
            }

            if (regKey != null)
            {
                // The settings are split back into three parallel arrays, in the same index order
                // that GetUDTSettingsFromRegistry reads them. An empty input writes empty arrays,
                // which read back as no settings.
                string[] resourceIdArray = new string[setting.Length];
                string[] qmslUdtDllArray = new string[setting.Length];
                string[] qmslUdtTechnologyArray = new string[setting.Length];

                for (int i = 0; i < setting.Length; i++)
                {
                    resourceIdArray[i] = setting[i].ResourceID;
                    qmslUdtDllArray[i] = setting[i].UserDefinedTransport;
                    qmslUdtTechnologyArray[i] = setting[i].technology;
                }

                regKey.SetValue(resourceIdArrayKey, resourceIdArray);
                regKey.SetValue(qmslUdtDllArrayKey, qmslUdtDllArray);
                regKey.SetValue(qmslUdtTechnologyKey, qmslUdtTechnologyArray);

                regKey.Close();
                Microsoft.Win32.Registry.LocalMachine.Close();
            }
        }

        /// <summary>
        /// Debug API
        /// </summary>
        public void IsDUTConnected()
        {
            byte apiResult = 0;
            string inputLog = String.Empty;
            string outputLog = String.Empty;

            // Returns nothing. Success is shown only by the absence of an exception.
            apiResult = QmccCommandManager.CallAPI("QLIB_IsPhoneConnected", ref inputLog, ref outputLog,
                                                       null, null, null, null);

            // Logs are stored before the result check, so GetLastApiLogs can report them even
            // after the throw.
            this.SetLastApiLog(inputLog, outputLog);

            if (apiResult != 1)
            {
                throw new System.Exception("QLIB_IsPhoneConnected() failed. Return value: " + apiResult);
            }
        }

        public void DisconnectDUT()
        {
            string InputLog;
            string OutputLog;

            // Uses the static helper, so every server connection is dropped and the last-call logs
            // are replaced.
            byte apiResult = DisconnectDUTOnUDT(out InputLog, out OutputLog);
            this.SetLastApiLog(InputLog, OutputLog);

            if (apiResult != 1)
            {
                throw new System.Exception("QLIB_DisconnectAllServers() failed. Return value: " + apiResult);
            }
        }

        /// <summary>
        /// Generic API
        /// </summary>
        /// <param name="ApiName"></param>
        /// <param name="SortedPropertiesIn"></param>
        /// <param name="CommandObjectIn"></param>
        /// <param name="SortedPropertiesOut"></param>
        /// <param name="CommandObjectOut"></param>
        public void CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null,
                                        object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false,
                                        bool GetLargeParamByteArray = false)
        {
            // Log strings start empty, and the shim fills them through ref.
            String InputLog = String.Empty;
            String OutputLog = String.Empty;

            byte apiResult = QmccCommandManager.CallAPI(ApiName, ref InputLog, ref OutputLog, SortedPropertiesIn, 
                                                        CommandObjectIn, SortedPropertiesOut, CommandObjectOut,
                                                        ConvertByteArrToVoidRef, IsRfTestPropArrayInput,
                                                        GetLargeParamByteArray);
            // Stored before the check so a failed call's logs are still available. Any result
            // other than 1 throws.
            this.SetLastApiLog(InputLog, OutputLog);

            if (apiResult != 1)
            {
                throw new System.Exception(ApiName + " failed");
            }
        }

        /// <summary>
        /// Same as the overload above, but the caller's log strings are handed to the shim and its
        /// results come back through ref.
        /// </summary>
        public void CallAPI(string ApiName, ref string InputLog, ref string OutputLog, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null,
                                        object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false,
                                        bool GetLargeParamByteArray = false)
        {
            byte apiResult = QmccCommandManager.CallAPI(ApiName, ref InputLog, ref OutputLog, SortedPropertiesIn,
                                                        CommandObjectIn, SortedPropertiesOut, CommandObjectOut,
                                                        ConvertByteArrToVoidRef, IsRfTestPropArrayInput,
                                                        GetLargeParamByteArray);

            this.SetLastApiLog(InputLog, OutputLog);

            if (apiResult != 1)
            {
                throw new System.Exception(ApiName + " failed");
            }
        }

        public void SetLastApiLog(string inputLog, string outputLog)
        {
            this.lastApiInputLog = inputLog;
            this.lastApiOutputLog = outputLog;
        }

        public void GetLastApiLogs(ref string inputLog, ref string outputLog)
        {
            inputLog = this.lastApiInputLog;
            outputLog = this.lastApiOutputLog;
        }
        /// <summary>
        /// The shim signals failure with 0, so here any nonzero result counts as success, unlike
        /// CallAPI, which requires exactly 1.
        /// </summary>
        public void EnableQMSLTextLog(String filename)
        {
            if (QmccCommandManager.EnableQmslTextLogging(filename) == 0)
            {
                throw new System.Exception("EnableQmslTextLogging() failed");
            }
        }

        public void DisableQMSLTextLog()
        {
            if (QmccCommandManager.DisableQmslTextLogging() == 0)
            {
                throw new System.Exception("DisableQMSLTextLog() failed");
            }
        }
    }
}
