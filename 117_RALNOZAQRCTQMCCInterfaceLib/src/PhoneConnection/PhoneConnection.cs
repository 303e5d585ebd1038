/*
 * Wraps the QmccCommandManager command layer as a mobile test target exported through MEF. It
 * turns the layer's byte status codes into booleans and keeps the connection state that callers
 * read back. Port discovery and connection depend on LibraryMode: SetQmslLibraryMode pushes that
 * mode to the library, UpdateComPorts picks ports for the mode, and ConnectServer connects,
 * confirms the link with IsPhoneConnected and records the port in COMPortNo. Typed commands fill
 * small input or output objects whose public properties are ordered by
 * GetSortedListFromCommandObject and handed by API name to CallAPI. Build IDs read from the phone
 * can be mapped to a ModemFamily by fixed substrings or, failing those, by an optional XML decoder
 * file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.QMCCInterfaceLib.Utilities;
using Microsoft.Win32;
using xml = System.Xml.Serialization;
using System.Reflection;

namespace RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection
{
    /// <summary>
    /// Exported under IQRCTTarget only, so a MEF container importing that contract receives this
    /// class, while its other interfaces are reachable by casting the same instance.
    /// </summary>
    [Export(typeof(IQRCTTarget))]
    public class PhoneConnection : IMSMMDM, IQMCCTarget, IQRCTTarget
    {
        /// <summary>
        /// These paths start at ":\" without a drive letter; IsQPSTServerPresent prefixes each
        /// candidate drive character to form a full path.
        /// </summary>
        private const string QPST_SERVER_EXE_PATH_1 = @":\program files\Talvavan\QPST\bin\QPSTServer.exe";
        private const string QPST_SERVER_EXE_PATH_2 = @":\program files (x86)\Qualcomm\QPST\bin\QPSTServer.exe";
        private const string LAST_LIBRARY_MODE_REG_KEY_PATH = @"Software\Talvavan\QRCT\LastQMSLLibraryMode";
        /// <summary>
        /// Passed unchanged as ConnectWaitTime in the ConnectServer input object; the unit is
        /// whatever the library expects.
        /// </summary>
        private const uint CONNECT_WAIT_TIME = 2000;
        /// <summary>
        /// Every status check in this class compares the returned byte against this value, and any
        /// other value counts as failure.
        /// </summary>
        private const byte API_SUCCESS = 1;

        public event DeviceChangedEventHandler DeviceChanged;

        /// <summary>
        /// Drives branching in UpdateComPorts, ConnectServer and SetQmslLibraryMode; UpdateComPorts
        /// may overwrite it from QPST to QMSL_INTERNAL.
        /// </summary>
        public QmslLibraryMode LibraryMode { get; set; }

        public ApplicationConstants.QRCTTargetType TargetType
        {
            get { return ApplicationConstants.QRCTTargetType.Mobile; }
        }

        public DeviceInfo ConnectedNORTENIXDeviceInfo { get; set; }

        public DeviceInfo SelectedNORTENIXDeviceInfo { get; set; }

        /// <summary>
        /// Holds -1 whenever no connection is recorded; ConnectServer sets it and
        /// DisconnectAllServers clears it.
        /// </summary>
        public int COMPortNo { get; private set; }

        public int SelectedCOMPortNo { get; set; }

        /// <summary>
        /// Set only by GetPhoneHwSwVersion and stays null until that call succeeds.
        /// </summary>
        public string MPSS_SWBuildID { get; private set; }

        public PhoneConnection()
        {
            LibraryMode = QmslLibraryMode.NOT_SELECTED;

            SelectedCOMPortNo = -1;

            COMPortNo = -1;
        }

        #region NORTENIX_Connection

        /// <summary>
        /// Enumerates NORTENIX phones into fixed-size buffers and then replaces all four ref
        /// arguments with those buffers, so the caller's previous arrays are discarded even when
        /// fewer entries are found.
        /// </summary>
        public void UpdateNORTENIXPorts(ref uint numListSize, ref ulong[] deviceHandleList, ref ulong[] protocolHandleList,
                                    ref string[] descriptionList)
        {
            // The library mode must be set before the helper queries devices; the boolean result
            // of this call is not checked here.
            SetQmslLibraryMode();

            // Passed by ref as the buffer capacity; after the helper call it holds the count the
            // helper reports and is returned through numListSize.
            uint numberOfNORTENIXPortsToSupport = 10;

            ulong[] outputDeviceHandleList = new ulong[numberOfNORTENIXPortsToSupport];

            ulong[] outputProtocolHandleList = new ulong[numberOfNORTENIXPortsToSupport];

            uint descriptionSize = 256;

            string[] outputDescriptionList = new string[numberOfNORTENIXPortsToSupport];

            for (int x = 0; x < numberOfNORTENIXPortsToSupport; ++x)
            {
                // Each slot starts as an empty string rather than null, so every description slot
                // holds a string before the helper writes into it.
                outputDescriptionList[x] = "";
            }

            NortenixHelper.GetAvailablePhonesHandleIDList(ref numberOfNORTENIXPortsToSupport, ref outputDeviceHandleList,
                                                      ref outputProtocolHandleList, ref descriptionSize,
                                                      ref outputDescriptionList);

            numListSize = numberOfNORTENIXPortsToSupport;
            deviceHandleList = outputDeviceHandleList;
            protocolHandleList = outputProtocolHandleList;
            descriptionList = outputDescriptionList;
        }

        /// <summary>
        /// Sets the library mode, then connects through the given NORTENIX device and protocol
        /// handles; a non-success code is raised as an exception rather than returned as false.
        /// </summary>
        public bool ConnectServerUsingNortenix(ulong device_handle, ulong protocol_handle)
        {
            byte apiErrorCodeOut;
            string inputLogOut;
            string outputLogOut;

            SetQmslLibraryMode();

            apiErrorCodeOut = NortenixHelper.ConnectServerUsingNortenix(device_handle, protocol_handle, out inputLogOut,
                                                                out outputLogOut);

            if (apiErrorCodeOut != API_SUCCESS)
            {
                throw new Exception("ConnectServerUsingNortenix() failed");
            }

            return (apiErrorCodeOut == 1) ? true : false;
        }

        #endregion NORTENIX_Connection

        #region TEXT_LOG_WRAPPERS

        /// <summary>
        /// The logging wrappers below pass straight through to QmccCommandManager and return its
        /// byte or count results without translating them.
        /// </summary>
        public byte EnableQMSLTextLog(string filename)
        {
            return QmccCommandManager.EnableQmslTextLogging(filename);
        }

        public byte EnableQMSLTextLog(string filename, uint QMSLLogType)
        {
            return QmccCommandManager.EnableQmslTextLogging(filename, QMSLLogType);
        }

        public byte DisableQMSLTextLog()
        {
            return QmccCommandManager.DisableQmslTextLogging();
        }

        public uint GetNumAsyncTextLogs()
        {
            return QmccCommandManager.GetNumAsyncTextLogs();
        }

        public string GetQmslAsyncTextLog()
        {
            return QmccCommandManager.GetQmslAsyncTextLog();
        }

        public uint GetNumF3MessageLogs()
        {
            return QmccCommandManager.GetNumF3MessageLogs();
        }

        public string GetF3MessageLog()
        {
            return QmccCommandManager.GetF3MessageLog();
        }

        public byte EnableF3MessageLogging(bool isEnable)
        {
            return QmccCommandManager.EnableF3MessageLogging(isEnable);
        }

        #endregion TEXT_LOG_WRAPPERS

        /// <summary>
        /// Fills comPortListOut with the ports usable in the current LibraryMode and returns true;
        /// on failure, or when the mode is NOT_SELECTED, it returns false and leaves the list
        /// untouched.
        /// </summary>
        public bool UpdateComPorts(ref List<ushort> comPortListOut)
        {
            bool status = false;
            byte apiErrorCodeOut = 0;

            #region If previous connection mode uses QPST, while No QPST Server is running, than switch to Browse for Device with Enumerated Ports

            // A QPST mode is kept only while the QPST server executable exists on some drive;
            // otherwise the mode is switched for good to QMSL_INTERNAL before ports are
            // enumerated.
            if ((LibraryMode == QmslLibraryMode.QPST) && (!IsQPSTServerPresent()))
            {
                LibraryMode = QmslLibraryMode.QMSL_INTERNAL;
            }

            #endregion If previous connection mode uses QPST, while No QPST Server is running, than switch to Browse for Device with Enumerated Ports

            if ((LibraryMode == QmslLibraryMode.QMSL_INTERNAL) || (LibraryMode == QmslLibraryMode.QPST))
            {
                // The mode must reach the library before port enumeration, so a failed mode set
                // aborts with false.
                if (!SetQmslLibraryMode())
                {
                    return false;
                }

                ActiveComPortsOut outputObject = new ActiveComPortsOut();
                outputObject.ComPorts = new List<ushort>();

                // No input object is sent; the library fills outputObject.ComPorts through the
                // sorted output property list.
                apiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_GetAvailablePhonesPortList",
                                                             null, null,
                                                             GetSortedListFromCommandObject(outputObject), outputObject);

                if (apiErrorCodeOut == API_SUCCESS)
                {
                    status = true;
                    comPortListOut = outputObject.ComPorts;
                }
            }
            else if (LibraryMode == QmslLibraryMode.QMSL_TCPIP_Server)
            {
                // TCP/IP server mode needs no enumeration: the list always holds one fixed entry
                // and the call always succeeds.
                ActiveComPortsOut outputObject = new ActiveComPortsOut();
                outputObject.ComPorts = new List<ushort>();

                outputObject.ComPorts.Add((ushort)30001);

                status = true;
                comPortListOut = outputObject.ComPorts;
            }

            return status;
        }

        /// <summary>
        /// Connects using the transport that LibraryMode selects and returns true only if the
        /// connect call succeeds and IsPhoneConnected then confirms the link; any exception yields
        /// false with COMPortNo reset to -1.
        /// </summary>
        public bool ConnectServer(ushort comPort)
        {
            bool status = false;

            try
            {
                byte apiErrorCodeOut = 0;

                ConnectServerIn inputObject = new ConnectServerIn()
                {
                    ComPortNum = comPort,
                    ConnectWaitTime = PhoneConnection.CONNECT_WAIT_TIME
                };

                // The configuration is read before the mode is checked, so a failure here aborts
                // QMSL and QPST connects as well, through the catch below.
                ConfigManager config = ConfigFactory.ConfigManager;

                string port = ConfigFactory.ConfigManager.Config.AppSettings.QMSL_IP_Server_Port;
                uint timeoutSec =
                ConfigFactory.ConfigManager.Config.AppSettings.QMSL_IP_Server_Port_Initial_Connection_Timeout_In_Sec;
                
                // The TCP/IP call takes its port and timeout from configuration, not from comPort;
                // comPort is only recorded in COMPortNo on success.
                ConnectServer_TCPIP_In inputObjectTCPIP = new ConnectServer_TCPIP_In()
                {
                    Port = port,
                    InitialConnectionTimeoutInSec = timeoutSec
                };

                if ((LibraryMode == QmslLibraryMode.QMSL_INTERNAL) || (LibraryMode == QmslLibraryMode.QPST))
                {
                    //This will not be called, but if it is called, it should fail
                    //since QMSL and QPST clients cannot use ConnectServer function.

                    apiErrorCodeOut = QmccCommandManager.CallAPI("ConnectServer",
                                                                 GetSortedListFromCommandObject(inputObject),
                                                                 inputObject);
                }
                else if (LibraryMode == QmslLibraryMode.QMSL_TCPIP_Server)
                {
                    apiErrorCodeOut = QmccCommandManager.CallAPI("ConnectServer_TCPIP",
                                                                 GetSortedListFromCommandObject(inputObjectTCPIP),
                                                                 inputObjectTCPIP);
                }

                // When LibraryMode is NOT_SELECTED neither branch runs, the code stays 0 and the
                // port is cleared.
                if (apiErrorCodeOut == API_SUCCESS)
                {
                    status = true;
                    COMPortNo = comPort;
                }
                else
                {
                    COMPortNo = -1;
                }

                // A successful connect call is still reported as failure if the library does not
                // see a phone afterwards; COMPortNo keeps the port in that case.
                if (IsPhoneConnected() == false)
                {
                    status = false;
                }
            }
            catch (Exception)
            {
                COMPortNo = -1;
            }

            return status;
        }

        /// <summary>
        /// Parses the mode text as a 16-bit integer and sends it with QLIB_DIAG_CONTROL_F;
        /// non-numeric or out-of-range text throws from Convert and is not caught here, while a
        /// null string converts to 0.
        /// </summary>
        public bool SetPhoneMode(string phoneControlMode)
        {
            bool status = false;

            byte apiErrorCodeOut = 0;

            SetPhoneModeIn inputObject = new SetPhoneModeIn()
            {
                PhoneMode = Convert.ToInt16(phoneControlMode)
            };

            apiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_DIAG_CONTROL_F",
                                                          GetSortedListFromCommandObject(inputObject), inputObject);

            if (apiErrorCodeOut == API_SUCCESS)
            {
                status = true;
            }

            return status;

        }

        /// <summary>
        /// Parses bootMode the same way as SetPhoneMode and sends it with QLIB_ChangeFTM_BootMode,
        /// passing 0 in the NoResetAfterModeChange field.
        /// </summary>
        public bool SetBootMode(string bootMode)
        {
            bool status = false;

            byte apiErrorCodeOut = 0;

            SetBootModeIn inputObject = new SetBootModeIn()
            {
                BootMode = Convert.ToInt16(bootMode),
                NoResetAfterModeChange = 0
            };

            apiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_ChangeFTM_BootMode",
                                                          GetSortedListFromCommandObject(inputObject), inputObject);

            if (apiErrorCodeOut == API_SUCCESS)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Convert.ToSByte accepts only -128 to 127, so text such as "200" throws an
        /// OverflowException that propagates to the caller.
        /// </summary>
        public bool SetTargetType(string targetType)
        {
            bool status = false;
            byte bApiErrorCodeOut = 0;
            
            SetTargetTypeIn inputObject = new SetTargetTypeIn()
            {
                TargetType = Convert.ToSByte(targetType)
            };

            bApiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_SetTargetType",
                                                          GetSortedListFromCommandObject(inputObject), inputObject);

            if (bApiErrorCodeOut == API_SUCCESS)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Sends no arguments and treats the API result itself as the answer; ConnectServer relies
        /// on it to confirm a connection.
        /// </summary>
        public bool IsPhoneConnected()
        {
            bool status = false;
            byte apiErrorCodeOut = 0;

            apiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_IsPhoneConnected", null, null, null);

            if (apiErrorCodeOut == API_SUCCESS)
            {
                status = true;
            }

            return status;

        }

        /// <summary>
        /// COMPortNo is reset only when the disconnect call succeeds; on failure the recorded port
        /// stays.
        /// </summary>
        public bool DisconnectAllServers()
        {
            bool status = false;
            byte apiErrorCodeOut = 0;

            apiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_DisconnectAllServers", null, null, null);

            if (apiErrorCodeOut == API_SUCCESS)
            {
                status = true;
                COMPortNo = -1;
            }
            
            return status;
        }

        /// <summary>
        /// The ref argument is overwritten only on success, so on failure the caller keeps whatever
        /// value it passed in.
        /// </summary>
        public bool GetPhoneMode(ref string phoneMode)
        {
            bool status = false;
            byte bApiErrorCodeOut = 0;

            GetPhoneModeOut outputObject = new GetPhoneModeOut();
            outputObject.PhoneMode = string.Empty;

            bApiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_GetPhoneOperatingMode_String",
                                                          null, null, GetSortedListFromCommandObject(outputObject),
                                                          outputObject);

            if (bApiErrorCodeOut == API_SUCCESS)
            {
                status = true;
                phoneMode = outputObject.PhoneMode;
            }

            return status;
        }

        /// <summary>
        /// Reads the ESN into a fresh output object and copies it to esn only on success.
        /// </summary>
        public bool GetEsn(ref ulong esn)
        {
            bool status = false;
            byte apiErrorCodeOut = 0;
            
            GetEsnOut outputObject = new GetEsnOut();

            apiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_DIAG_READ_ESN_F",
                                                          null, null, GetSortedListFromCommandObject(outputObject),
                                                          outputObject);

            if (apiErrorCodeOut == API_SUCCESS)
            {
                status = true;
                esn = outputObject.Esn;
            }

            return status;
        }

        /// <summary>
        /// On success stores the software revision both in swBuild and in MPSS_SWBuildID, then
        /// raises DeviceChanged with it; ModelStr is received but not returned.
        /// </summary>
        public bool GetPhoneHwSwVersion(ref string swBuild)
        {
            bool status = false;
            byte apiErrorCodeOut = 0;

            GetPhoneVersionOut outputObject = new GetPhoneVersionOut();
            outputObject.ModelStr = outputObject.SwRevision = string.Empty;

            apiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_DIAG_EXT_BUILD_ID_F",
                                                          null, null, GetSortedListFromCommandObject(outputObject),
                                                          outputObject);

            if (apiErrorCodeOut == API_SUCCESS)
            {
                status = true;
                swBuild = outputObject.SwRevision;
                MPSS_SWBuildID = outputObject.SwRevision;

                if (DeviceChanged != null) DeviceChanged(MPSS_SWBuildID);
            }

            return status;
        }

        /// <summary>
        /// Any exception from the command manager is logged as an error and turned into an empty
        /// string.
        /// </summary>
        public string GetLimeVersion()
        {
            string result;

            try
            {
                result = QmccCommandManager.GetLimeVersion();
            }
            catch (Exception exp)
            {
                LoggerFactory.Logger.LogMessage(exp.Message, LogCategory.Error);
                result = String.Empty;
            }

            return result;
        }

        /// <summary>
        /// Exceptions are logged and reported as false; errorMsg and errorCB are handed through for
        /// the manager to use.
        /// </summary>
        public bool LicenseCheck(string productID, string featureID, ref string errorMsg, Action<string> errorCB)
        {
            bool result;

            try
            {
                result = QmccCommandManager.LicenseCheck(productID, featureID, ref errorMsg, errorCB);
            }
            catch (Exception exp)
            {
                LoggerFactory.Logger.LogMessage(exp.Message, LogCategory.Error);
                result = false;
            }

            return result;
        }

        #region Simple_Commands

        /// <summary>
        /// Wrapper method for simple commands
        /// </summary>
        /// <param name="ApiName"></param>
        /// <param name="SortedPropertiesIn"></param>
        /// <param name="CommandObjectIn"></param>
        /// <param name="SortedPropertiesOut"></param>
        /// <param name="CommandObjectOut"></param>
        /// <param name="ConvertByteArrToVoidRef"></param>
        /// <returns></returns>
        public byte CallAPI(string ApiName,
                            IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null,
                            IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null,
                            bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false,
                            bool GetLargeParamByteArray = false)
        {
            return QmccCommandManager.CallAPI(ApiName, SortedPropertiesIn, CommandObjectIn, SortedPropertiesOut,
                                              CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput,
                                              GetLargeParamByteArray);
        }

        /// <summary>
        /// Wrapper method for simple commands
        /// </summary>
        /// <param name="ApiName"></param>
        /// <param name="InputLog"></param>
        /// <param name="OutputLog"></param>
        /// <param name="SortedPropertiesIn"></param>
        /// <param name="CommandObjectIn"></param>
        /// <param name="SortedPropertiesOut"></param>
        /// <param name="CommandObjectOut"></param>
        /// <param name="ConvertByteArrToVoidRef"></param>
        /// <returns></returns>
        public byte CallAPI(string ApiName, ref string InputLog, ref string OutputLog, IList<PropertyInfo> SortedPropertiesIn = null,
                            object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null,
                            object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false,
                            bool GetLargeParamByteArray = false)
        {
            return QmccCommandManager.CallAPI(ApiName, ref InputLog, ref OutputLog, SortedPropertiesIn, CommandObjectIn, SortedPropertiesOut,
                                              CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput,
                                              GetLargeParamByteArray);
        }

        /// <summary>
        /// Wrapper method for sync commands
        /// </summary>
        /// <param name="ApiName"></param>
        /// <param name="SortedPropertiesIn"></param>
        /// <param name="CommandObjectIn"></param>
        /// <param name="SortedPropertiesOut"></param>
        /// <param name="CommandObjectOut"></param>
        /// <param name="InputLog"></param>
        /// <param name="OutputLog"></param>
        /// <param name="SendSync"></param>
        /// <param name="ConvertByteArrToVoidRef"></param>
        /// <returns></returns>
        public byte CallAPI(string ApiName, IList<object> SortedPropertiesIn, object CommandObjectIn,
                            ref IList<object> SortedPropertiesOut, object CommandObjectOut, ref string InputLog,
                            ref string OutputLog, bool SendSync = false, bool ConvertByteArrToVoidRef = false,
                            bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false)
        {
            return QmccCommandManager.CallAPI(ApiName, SortedPropertiesIn, CommandObjectIn, ref SortedPropertiesOut,
                                              CommandObjectOut, ref InputLog, ref OutputLog, SendSync,
                                              ConvertByteArrToVoidRef,
                                              IsRfTestPropArrayInput, GetLargeParamByteArray);
        }

        #endregion Simple_Commands

        #region Private_Methods

        /// <summary>
        /// Tries each of 24 consecutive characters as a drive letter in front of both QPST server
        /// paths and stops at the first file that exists; only existence is checked, not whether
        /// the server is running.
        /// </summary>
        private bool IsQPSTServerPresent()
        {
            bool result = false;
            char[] reservedCharSet = Enumerable.Range(99, 24).Select(i => (char)i).ToArray();

            for (int i = 0; i < reservedCharSet.Length; i++)
            {
                if (File.Exists(reservedCharSet[i].ToString() + QPST_SERVER_EXE_PATH_1) ||
                    File.Exists(reservedCharSet[i].ToString() + QPST_SERVER_EXE_PATH_2))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Sends LibraryMode to the library; NOT_SELECTED is sent as QMSL_TCPIP_Server, but the
        /// LibraryMode property itself is left unchanged.
        /// </summary>
        private bool SetQmslLibraryMode()
        {
            bool status = false;
            byte apiErrorCodeOut = 0;

            SetLibraryModeIn inputObject = new SetLibraryModeIn()
            {
                LibraryMode = (byte)LibraryMode
            };

            if (LibraryMode == QmslLibraryMode.NOT_SELECTED)
                inputObject.LibraryMode = (byte)QmslLibraryMode.QMSL_TCPIP_Server;

            apiErrorCodeOut = QmccCommandManager.CallAPI("QLIB_SetLibraryMode",
                                                          GetSortedListFromCommandObject(inputObject), inputObject);

            if (apiErrorCodeOut == API_SUCCESS)
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Returns the object's public instance properties in OrderAttribute FieldOrder order,
        /// which is the order CallAPI receives the arguments in.
        /// </summary>
        private IList<PropertyInfo> GetSortedListFromCommandObject(object CommandObject)
        {
            IList<PropertyInfo> sortedlst =
            CommandObject.GetType()
                         .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                         .Select(property => new
                         {
                             Property = property,
                             Value = property.GetValue(CommandObject, null),
                             Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute),
                                                                                  false)
                         })
                         .OrderBy(property => property.Order != null ? property.Order.FieldOrder : -1)
                         .Select(value => value.Property)
                         .ToList();
            return sortedlst;
        }

        #endregion Private_Methods

        #region QMSL API using Var Args

        /// <summary>
        /// The RFFE, reset and FTM methods below forward to QmccCommandManager and return its
        /// status byte unchanged.
        /// </summary>
        public byte Reset()
        {
            byte result = QmccCommandManager.Reset();

            return result;
        }

        public void AddInput(object inputObject, bool ConvertByteArrToVoidRef, bool IsRfTestPropArray)
        {

        }

        public byte ReadRFFE(byte NumBytesIn, byte Mode, byte Channel, byte SlaveId, ushort Address, byte Speed,
                             out ulong[] Data)
        {
            return QmccCommandManager.ReadRFFE(NumBytesIn, Mode, Channel, SlaveId, Address, Speed, out Data);
        }

        public byte WriteRFFE(byte NumBytesIn, byte Mode, byte Channel, byte SlaveId, ushort Address, byte Speed,
                              ulong[] Data)
        {
            return QmccCommandManager.WriteRFFE(NumBytesIn, Mode, Channel, SlaveId, Address, Speed, Data);
        }

        public byte ActivateFtmProtocol()
        {
            byte result = QmccCommandManager.ActivateFtmProtocol();

            return result;
        }

        #endregion QMSL API using Var Args

        #region EFS APIs

        /// <summary>
        /// The EFS methods forward file and folder operations on the phone's EFS to
        /// QmccCommandManager and return its raw status bytes, not booleans.
        /// </summary>
        public byte EFS_PutFile(string LocalFile, string EfsFile)
        {
            return QmccCommandManager.EFS_PutFile(LocalFile, EfsFile);
        }

        public byte EFS_GetFile(string EfsFile, string LocalFile)
        {
            return QmccCommandManager.EFS_GetFile(EfsFile, LocalFile);
        }

        public byte EFS_DeleteFile(string EfsFile)
        {
            return QmccCommandManager.EFS_DeleteFile(EfsFile);
        }

        public byte EFS_MkDir(string EfsFolder)
        {
            return QmccCommandManager.EFS_MkDir(EfsFolder);
        }
        
        public byte EFS_RmDir(string EfsFolder)
        {
            return QmccCommandManager.EFS_RmDir(EfsFolder);
        }

        #endregion EFS APIs

        /// <summary>
        /// Maps the root element of the optional decoder file; each child Decoder element becomes
        /// one entry of OEM_Def.
        /// </summary>
        [xml.XmlRoot("OEM_MPSS_Build_ID_Decoder")]
        public class MPSS_Decoder_File
        {
            [xml.XmlArrayItem("Decoder", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
            public Decoder[] OEM_Def { get; set; }
        }

        [xml.XmlType]
        public class Decoder
        {
            [xml.XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string OEM_MPSS_build_id_contain { get; set; }

            [xml.XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public ModemFamily Talvavan_MPSS { get; set; }
        }

        /// <summary>
        /// Maps a build ID to a ModemFamily by the first matching substring in a fixed order, and
        /// only consults the custom XML file when none match; a null ID throws from
        /// string.Contains.
        /// </summary>
        public ModemFamily DecodeMPSSString(string MPSS_Build_ID)
        {
            ModemFamily result = ModemFamily.UNKNOWN;

            if(MPSS_Build_ID.Contains("MPSS.CE"))
                return ModemFamily.CE;
            else if(MPSS_Build_ID.Contains("MPSS.HE"))
                return ModemFamily.HE;
            else if(MPSS_Build_ID.Contains("MPSS.AT"))
                return ModemFamily.AT;
            else if(MPSS_Build_ID.Contains("MPSS.TH"))
                return ModemFamily.TH;
            else if(MPSS_Build_ID.Contains("MPSS.TA"))
                return ModemFamily.TA;
            else if(MPSS_Build_ID.Contains("MPSS.JO"))
                return ModemFamily.JO;
            else if(MPSS_Build_ID.Contains("MPSS.BO"))
                return ModemFamily.BO;
            else if(MPSS_Build_ID.Contains("MPSS.TR"))
                return ModemFamily.TR;
            else if(MPSS_Build_ID.Contains("MPSS.DPM"))
                return ModemFamily.DPM;
            else if(MPSS_Build_ID.Contains("MPSS.DI"))
                return ModemFamily.DI;
            else if(MPSS_Build_ID.Contains("MPSS.HI"))
            {
                // Within the HI family the version is checked next: "MPSS.HI.1.0.x" gives HI10,
                // "MPSS.HI.2.0.x" or "MPSS.HI.4.0.x" give HI20AndAbove, and for example
                // "MPSS.HI.3.0.x" falls back to HI.
                if(MPSS_Build_ID.Contains("MPSS.HI.1.0"))
                {
                    return ModemFamily.HI10;
                }
                else if(MPSS_Build_ID.Contains("MPSS.HI.2.0") || MPSS_Build_ID.Contains("MPSS.HI.4.0"))
                {
                    return ModemFamily.HI20AndAbove;
                }
                else
                {
                    return ModemFamily.HI;
                }
            }
            else
            {
                result = Decode_MPSS_Build_ID_From_Custom_File(MPSS_Build_ID);
                return result;
            }
        }

        /// <summary>
        /// Reads the decoder file on every call and returns the family of the first rule whose
        /// substring occurs in the build ID, in file order; no match, a missing file or any read or
        /// parse error gives ModemFamily.UNKNOWN.
        /// </summary>
        private ModemFamily Decode_MPSS_Build_ID_From_Custom_File(string MPSS_Build_ID)
        {
            ModemFamily result = ModemFamily.UNKNOWN;

            ///User might want to decode Build ID's that do not conform to QISC standard. Such build ID's can be decoded
            ///using the file "OEM_MPSS_Build_ID_Decoder.xml". If this file
            ///is not found, the function simply returns "UNDEFINED".
            string decoder_file_path = @"C:\Talvavan\ELBERIA\QRCT\OEM_MPSS_Build_ID_Decoder.xml";

            if(System.IO.File.Exists(decoder_file_path))
            {
                FileStream fs = null;
                try
                {
                    xml.XmlSerializer serializer = new xml.XmlSerializer(typeof(MPSS_Decoder_File));
                    fs = new FileStream(decoder_file_path, FileMode.Open, FileAccess.Read);
                    System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fs);
                    MPSS_Decoder_File decode = (MPSS_Decoder_File)serializer.Deserialize(reader);
                    // The stream is closed right after deserializing, before rules are matched, so
                    // an early return from the loop leaves no open file.
                    fs.Close();

                    if(decode.OEM_Def != null)
                    {
                        for(int i = 0; i < decode.OEM_Def.Length; i++)
                        {
                            // Rules are tried in file order and the first match wins, so a broader
                            // substring listed earlier hides later, more specific ones.
                            if(MPSS_Build_ID.Contains(decode.OEM_Def[i].OEM_MPSS_build_id_contain))
                                return decode.OEM_Def[i].Talvavan_MPSS;
                        }
                    }
                }
                catch(Exception)
                {
                    // On a failed read or deserialization the stream may still be open, so it is
                    // closed here before UNKNOWN is returned; an unknown enum name in the file
                    // also lands here.
                    if(fs != null)
                        fs.Close();

                    result = ModemFamily.UNKNOWN;
                }
            }
            else
            {
                result = ModemFamily.UNKNOWN;
            }

            return result;
        }
    }
}
