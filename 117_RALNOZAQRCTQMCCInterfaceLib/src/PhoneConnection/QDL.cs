using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel.Composition;
using System.Collections;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.QMCCInterfaceLib.Utilities;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection
{
    /// <summary>
    /// Exported through MEF as IQRCTTarget so a composing host can discover this class as a phone
    /// target without referencing it directly.
    /// </summary>
    [Export(typeof(RALNOZA.QRCT.ModuleLib.Interfaces.IQRCTTarget))]
    public class QDL : IQDL
    {
        #region IQDL member

        /// <summary>
        /// Wait time in milliseconds handed to ConnectServer; values that are too small caused
        /// connects to fail.
        /// </summary>
        private const uint CONNECT_WAIT_TIME = 2000; //Ran into some issues with this time in testing (small values caused connect fail)

        public QmslLibraryMode LibraryMode { get; set; }

        public byte EnableQMSLTextLog(string filename)
        {
            return QmccCommandManager.EnableQmslTextLogging(filename);
        }

        public byte DisableQMSLTextLog()
        {
            return QmccCommandManager.DisableQmslTextLogging();
        }

        public ApplicationConstants.QRCTDIAGType DIAGType
        {
            get
            {
                return ApplicationConstants.QRCTDIAGType.QCC_DIAGPKT;
            }
        }

        public ApplicationConstants.QRCTTargetType TargetType
        {
            get
            {
                return ApplicationConstants.QRCTTargetType.QCC_PHONE;
            }
        }

        /// <summary>
        /// Public fields overwritten by every call that goes through SetLastApiLog, so they only
        /// ever describe the most recent request and response.
        /// </summary>
        public string lastApiInputLog = string.Empty;
        public string lastApiOutputLog = string.Empty;

#region API
        /// <summary>
        /// Connects to the phone using QTUS COM ports and opens the interface
        /// </summary>
        /// <param name="device_handle">NORTENIX device handle of the phone</param>
        /// <param name="protocol_handle">NORTENIX protocol handle of the phone</param>
        /// <returns>true if success, false otherwise</returns>
        public bool ConnectServerUsingNortenix(ulong device_handle, ulong protocol_handle)
        {
            byte retVal = 0;
            // Library mode and target type are sent before connecting so the connection is opened
            // under those settings; their own results are not checked here.
            SetQmslLibraryMode();
            SetTargetType();

            string InputLog, OutputLog;
            retVal = NortenixHelper.ConnectServerUsingNortenix(device_handle, protocol_handle, out InputLog, out OutputLog);

            // Logs are stored before the result check so they are still available through
            // GetLastApiLogs when the connect throws.
            SetLastApiLog(InputLog, OutputLog);

            // A failure is thrown rather than returned, so this method never returns false.
            if (retVal != 1)
            {
                throw new System.Exception("ConnectServerUsingNortenix() failed");
            }
            return retVal == 1;
        }

        /// <summary>
        /// Gets the available phones list.
        /// Uses NORTENIX COM ports
        /// </summary>
        /// <param name="numListSize">Will entail the number of items in the lists, if 0 connected devices are not available.</param>
        /// <param name="deviceHandleList">List of NORTENIX device handles from the available Phones</param>
        /// <param name="protocolHandleList">List of NORTENIX protocol handles from the available Phones</param>
        /// <param name="descriptionList">List of details of the phone e.g COM port Number , Serial Number, IP PORT</param>
        public void UpdateNORTENIXPorts(ref uint numListSize, ref ulong[] deviceHandleList, ref ulong[] protocolHandleList, ref string[] descriptionList)
        {
            SetQmslLibraryMode();

            // Capacity for at most 10 phones; the helper reads this as the list size and writes
            // back the number actually found.
            uint maxListSize = 10;
            ulong[] DeviceHandleList = new ulong[maxListSize];
            ulong[] ProtocolHandleList = new ulong[maxListSize];
            uint iDescriptionLength = 256; // !!IMP this is set to 256, reducing this can result in crash since we are not allocating the memory size of iDescriptionLength for unamnaged packet.
            string[] DescriptionList = new string[maxListSize];
            // Every slot starts as an empty string so entries beyond the returned count are never
            // null.
            for (int i = 0; i < maxListSize; i++)
            {
                DescriptionList[i] = "";
            }
            NortenixHelper.GetAvailablePhonesHandleIDList(ref maxListSize, ref DeviceHandleList, ref ProtocolHandleList, ref iDescriptionLength, ref DescriptionList);

            // Only the first numListSize entries of the returned arrays are meaningful; the
            // remaining slots keep their defaults.
            numListSize = maxListSize;
            deviceHandleList = DeviceHandleList;
            protocolHandleList = ProtocolHandleList;
            descriptionList = DescriptionList;
        }


        /// <summary>
        /// Calls the API with the passed objects that contain the needed parameters.
        /// This API will handle the conversion to packets as well as parsing any response packets.
        /// Log counterpart will be handled internally.
        /// Only intended to be called from another API. (If no command object is input, a command is not sent to the phone)
        /// </summary>
        /// <param name="ApiName">Name of the API as defined on the phone</param>
        /// <param name="CommandObjectIn">Object containing the data as input command to the phone (optional)</param>
        /// <param name="CommandObjectOut">Object containing the expected response to be parsed by this API (optional)</param>
        /// <param name="ConvertByteArrToVoidRef">optional parameter, to send void ref type as input parameter provide ConvertByteArrToVoidRef=true in the Input command and InputMetaDataLength for that parameter. Disable this option for the NV input parameter where there is default NV parameters accepted from the Input command.</param>
        /// <param name="IsRfTestPropArrayInput">In some RF TESTS, there is special Input parameter format which just calls for Input the length of Input data, followed the InputData parameters. Please enable this option this option if in RF TESTS the ACCEPTED INPUT PARAMETER is Array of RFTESTPARAMS Type.</param>
        /// <param name="GetLargeParamByteArray">Optional parameter -- useful for functions returning large arrays as output parameter which can't be handled by QMSL library.GetLargeParamByteArray=true will enable functions to return large array as output parameters. Please disable this option for the functions returning small array as output parameters like NV and ADC read/write, since it adds additional parameter "GetParamOutput byte* InDataLocation" for sending input array ref type input parameters for the Command Center command line application.</param>
        public void CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false)
        {

            string InputLog = string.Empty, OutputLog = string.Empty;
            // Passes the call through unchanged; which parameters get sent or parsed is decided by
            // the command manager from the sorted property lists.
            byte retVal = QmccCommandManager.CallAPI(ApiName, ref InputLog, ref OutputLog, SortedPropertiesIn, CommandObjectIn,
                                                                     SortedPropertiesOut, CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput, GetLargeParamByteArray);

            // Logs are stored before the result check so a failing call can still be inspected
            // afterwards.
            SetLastApiLog(InputLog, OutputLog);

            if (retVal != 1)
            {
                throw new System.Exception(ApiName + " failed");
            }
        }

        /// <summary>
        /// Same as the overload above, but the caller's log strings go in by reference and get the
        /// logs back directly as well as through SetLastApiLog.
        /// </summary>
        public void CallAPI(string ApiName, ref string InputLog, ref string OutputLog, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false)
        {
            byte retVal = QmccCommandManager.CallAPI(ApiName, ref InputLog, ref OutputLog, SortedPropertiesIn, CommandObjectIn,
                                                                     SortedPropertiesOut, CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput, GetLargeParamByteArray);

            SetLastApiLog(InputLog, OutputLog);

            if (retVal != 1)
            {
                throw new System.Exception(ApiName + " failed");
            }
        }

        public void SetLastApiLog(string inputLog, string outputLog)
        {
            lastApiInputLog = inputLog;
            lastApiOutputLog = outputLog;
        }

        public void GetLastApiLogs(ref string inputLog, ref string outputLog)
        {
            inputLog = lastApiInputLog;
            outputLog = lastApiOutputLog;
        }
#endregion

        /// <summary>
        /// Connects to the phone using QCN commands.
        /// Uses COM ports
        /// </summary>
        /// <param name="comPort">The human readable COM port value</param>
        /// <returns>true if success, false otherwise</returns>
        public bool ConnectServer(ushort comPort)
        {
            bool retVal = false;
            byte result = 0;

            ConnectServerIn Input = new ConnectServerIn();
            Input.ComPortNum = comPort;
            Input.ConnectWaitTime = CONNECT_WAIT_TIME;

            // This call does not pass log strings, so the last API logs stay as they were.
            result = QmccCommandManager.CallAPI("ConnectServer", GetSortedListFromCommandObject(Input), Input);

            if (result == 1)
            {
                retVal = true;
            }

            //  If ConnectServer() not successfull due to
            //  result not being "1", but "-1",
            //  then check actual connection using
            //  explicit command
            retVal = IsPhoneConnected();

            return retVal;
        }

        /// <summary>
        /// Disconnects all phones/ports
        /// This is typically called before the application that uses this library closes
        /// </summary>
        /// <returns>true if success, false if not</returns>
        public bool DisconnectAllServers()
        {
            bool retVal = false;
            byte result = 0;

            result = QmccCommandManager.CallAPI("QLIB_DisconnectAllServers");

            if (result == 1)
            {
                retVal = true;
            }

            return retVal;
        }

        public bool GetPhoneHwSwVersion(ref string swBuild)
        {
            bool retVal = false;
            byte result = 0;

            GetPhoneVersionOut Output = new GetPhoneVersionOut();
            // Both strings start empty so swBuild never gets null; swBuild is left untouched when
            // the call fails.
            Output.ModelStr = Output.SwRevision = string.Empty;

            result = QmccCommandManager.CallAPI("QLIB_DIAG_EXT_BUILD_ID_F", null, null, GetSortedListFromCommandObject(Output), Output);

            if (result == 1)
            {
                retVal = true;
                swBuild = Output.SwRevision;
            }

            return retVal;
        }

        /// <summary>
        /// Detect if there's a phone connected
        /// </summary>
        /// <returns>true if connected, else false if not</returns>
        public bool IsPhoneConnected()
        {
            bool retVal = false;
            byte result = 0;

            result = QmccCommandManager.CallAPI("QLIB_IsPhoneConnected");

            if (result == 1)
            {
                retVal = true;
            }

            return retVal;

        }

        /// <summary>
        /// Gets a list of the COM ports currently open in the system.
        /// Populating a C++ List<unsigned short> is identical to populating C# List<ushort>
        /// The size will tell how many ports are populated in the list
        /// Example after calling this method:
        /// if (ports.size() == 2)
        /// {
        ///   port1 = ports[0]
        ///   port2 = ports[1]
        /// }
        /// </summary>
        /// <param name="comPortListOut">Output list of port(s)</param>
        /// <returns>true if success, false if not</returns>
        public bool UpdateComPorts(ref List<ushort> comPortListOut)
        {
            bool retVal = false;
            byte result = 0;

            // Target type, DIAG type and library mode are set in this order, and the method stops
            // at the first one that fails.
            if (!SetTargetType())
            {
                return false;
            }

            if (!SetDIAGType())
            {
                return false;
            }

            if (!SetQmslLibraryMode())
            {
                return false;
            }

            ActiveComPortsOut Output = new ActiveComPortsOut();
            Output.ComPorts = new List<ushort>();
            result = QmccCommandManager.CallAPI("QLIB_GetAvailablePhonesPortList", null, null, GetSortedListFromCommandObject(Output), Output);

            if (result == 1)
            {
                retVal = true;
                // The caller's list is replaced, not filled, and only on success; on failure it
                // keeps its previous value.
                comPortListOut = Output.ComPorts;
            }

            return retVal;
        }
#endregion


        #region private members


        /// <summary>
        /// Sets the QMSL to either using the phone's int2str lookup table or string table
        /// Useful for talking to old phones where the str2 table is different than the static int one in the latest versions
        /// </summary>
        private bool SetQmslLibraryMode()
        {
            bool retVal = false;

            byte result = 0;

            SetLibraryModeIn Input = new SetLibraryModeIn();
            // Every mode except ANDROID maps to STATIC_INT, and ANDROID maps to ELBERIA.
            Input.LibraryMode = (byte)QmslLibraryMode.STATIC_INT;

            if (LibraryMode == QmslLibraryMode.ANDROID)
            {
                Input.LibraryMode = (byte)QmslLibraryMode.ELBERIA;
            }

            result = QmccCommandManager.CallAPI("QLIB_SetLibraryMode", GetSortedListFromCommandObject(Input), Input);

            if (result == 1)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Sets the Targettype to either using the phone or streaming data
        /// </summary>
        public bool SetTargetType()
        {
            bool retVal = false;

            byte result = 0;
            // This local hides the TargetType property; both hold QCC_PHONE.
            ApplicationConstants.QRCTTargetType TargetType = ApplicationConstants.QRCTTargetType.QCC_PHONE;

            SetTargetTypeIn Input = new SetTargetTypeIn();
            // The native call takes the enum narrowed to a signed byte.
            Input.TargetType = (sbyte)TargetType;

            result = QmccCommandManager.CallAPI("QLIB_SetTargetType", GetSortedListFromCommandObject(Input), Input);

            if (result == 1)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Sets the DIAGType persistently. To be used only with specific files and testing requirements.
        /// </summary>
        public bool SetDIAGType()
        {
            bool retVal = false;

            byte result = 0;

            SetDIAGTypeIn Input = new SetDIAGTypeIn();
            Input.DIAGType = (sbyte)DIAGType;

            result = QmccCommandManager.CallAPI("QLIB_SetDiagType", GetSortedListFromCommandObject(Input), Input);


            if (result == 1)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Sorts the properties for passed command object in the same way they were defined by first converting a MethodInfo to a the properties info in the command object class sorted via their order attribute field
        /// </summary>
        /// <param name="CommandObject">Command Object</param>
        /// <returns>Sorted list of properties</returns>
        private IList<PropertyInfo> GetSortedListFromCommandObject(Object CommandObject)
        {
            // Properties without an OrderAttribute sort as -1, ahead of all ordered ones. OrderBy
            // is stable, so ties keep the order reflection returns. The Value read here is never
            // used, but it still runs every getter.
            IList<PropertyInfo> Pinfo = CommandObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                              .Select(property => new
            {
                Property = property,
                Value = property.GetValue(CommandObject, null),
                Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), false)
            }).OrderBy(property => { return property.Order != null ? property.Order.FieldOrder : -1; })
                              .Select(value => value.Property).ToList();

            return Pinfo;
        }

#endregion
    }
}
