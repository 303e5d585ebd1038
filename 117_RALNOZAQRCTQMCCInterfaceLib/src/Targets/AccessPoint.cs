/*
 * Exposes a WLAN test target to MEF hosts as an IQRCTTarget. It connects to a device through one
 * of three routes: a user defined transport DLL, a numbered COM port, or a NORTENIX device and
 * protocol handle pair. After connecting, it forwards test commands to QmccCommandManager.
 * Connect, disconnect, IsDUTConnected and both CallAPI overloads store their command and response
 * text as the last API logs before checking the native result, then throw unless that result is 1.
 * The Pritebex, GEN6, self-init and NV methods are plain pass-throughs that hand back the
 * manager's out values or byte status without checking them. NORTENIX port discovery switches the
 * library mode first, then calls a direct QMSL import with fixed-size handle arrays and one
 * unmanaged description buffer per slot.
 */
using System;
using System.Collections.Generic;

using System.Reflection;
using System.IO;
using System.Collections;

using System.ComponentModel.Composition;              // For Exporting the Module
using System.Runtime.InteropServices;                  // For Marshaling
using RALNOZA.QRCT.ModuleLib.Interfaces;

using RALNOZA.QRCT.QMCCInterfaceLib.Utilities;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Targets
{
    [Export(typeof(IQRCTTarget))]
    public class AccessPoint : UDTCommon, IAccessPoint
    {
        /// <summary>
        /// This and lastApiOutputLog are overwritten on each connect, disconnect, IsDUTConnected
        /// and CallAPI. The Pritebex and GEN6 pass-through methods never touch them.
        /// </summary>
        private string lastApiInputLog = string.Empty;
        private string lastApiOutputLog = string.Empty;

        /// <summary>
        /// Both DllImport declarations below load from this file name, so changing it redirects
        /// both.
        /// </summary>
        const string qmslDllName = @"QMSL_MSVC10R.dll";

        static string ELBERIA_BIN_LOCATION = @"C:\Program Files (x86)\Qualcomm\ELBERIA\QRCT4\";
        /// <summary>
        /// Worked once, when the type initializes. A later change to ELBERIA_BIN_LOCATION does not
        /// update this path.
        /// </summary>
        static string WLAN_UDT_DLL = ELBERIA_BIN_LOCATION + @"QMSL_WLAN_Transport.dll";

        #region Public Properties

        /// <summary>
        /// Reads and writes the static WLAN_UDT_DLL, so a path set through one AccessPoint instance
        /// is seen by every instance and used by the next UDT connect.
        /// </summary>
        public string UdtDll
        {
            get
            {
                return WLAN_UDT_DLL;
            }
            set
            {
                WLAN_UDT_DLL = value;
            }
        }
        /// <summary>
        /// Read by the NORTENIX ConnectToDUT, after the mode switch, to decide whether to connect
        /// at all.
        /// </summary>
        public QmslLibraryMode LibraryMode
        {
            get;
            set;
        }
        public string SelectedNORTENIXPortDescription
        {
            get;
            set;
        }
        /// <summary>
        /// Fixed to WLAN whichever route was used to connect.
        /// </summary>
        public ApplicationConstants.QRCTTargetType TargetType
        {
            get
            {
                return ApplicationConstants.QRCTTargetType.WLAN;
            }
        }
        #endregion Public Properties

        #region Public Methods

        #region QMSL Methods
        /// <summary>
        /// Treats 0 as failure and any other value as success, unlike the connect methods, which
        /// require exactly 1. The last API logs are not touched here.
        /// </summary>
        public void EnableQMSLTextLog(string filename)
        {
            int retVal = QmccCommandManager.EnableQmslTextLogging(filename);
            if (retVal == 0)
            {
                throw new Exception("EnableQmslTextLogging() failed");
            }
        }

        /// <summary>
        /// Same return rule as EnableQMSLTextLog: only 0 is a failure.
        /// </summary>
        public void DisableQMSLTextLog()
        {
            int retVal = QmccCommandManager.DisableQmslTextLogging();
            if (retVal == 0)
            {
                throw new Exception("DisableQMSLTextLog() failed");
            }
        }

        #endregion

        #region Common QRCT Interface Functions

        /// <summary>
        /// Always throws NotSupportedException, so hosts cannot list resource IDs through this
        /// target.
        /// </summary>
        public void UpdateDUTResourceIds(ref List<String> resourceIdListOut)
        {
            throw new NotSupportedException();
        }

        // Connect through user defined transport by passing qmsl plugin, or through QPST for COM ports
        public void ConnectToDUT(String ipAddress)
        {
            // Starts at 0 so that any branch that skips assigning it would count as a failure.
            byte retVal = 0;

            string cmd = string.Empty;
            string response = string.Empty;

            int comPortNumber = 30001;

            // ToUpper makes the COM test case-insensitive, and a null ipAddress throws
            // NullReferenceException here. Anything else, such as an IP address, goes to the user
            // defined transport with the current UdtDll.
            if (!ipAddress.ToUpper().StartsWith("COM"))
            {
                retVal = ConnectDUTUsingUDT(UdtDll, ipAddress, out cmd, out response);
                // The logs are stored before the result check, so after a failed connect
                // GetLastApiLogs still shows that call's command and response.
                SetLastApiLog(cmd, response);

                if (retVal != 1) { throw new Exception("ConnectServerWithUserDefinedTransport() failed"); }
            }
            else
            {
                // Cuts the three-letter prefix from the original string. "com7" becomes "7" and
                // connects on port 7, while "COM" alone becomes "" and "COMx" becomes "x", and
                // both of those fail TryParse below.
                ipAddress = ipAddress.Substring(3);
                if (!int.TryParse(ipAddress, out comPortNumber))
                {
                    throw new Exception("Invalid Com Port Parameter!");
                }
                // COM ports go through QPST with the parsed number; the initial value of
                // comPortNumber is overwritten by TryParse before it gets here.
                retVal = ConnectDUTUsingQPST(comPortNumber, out cmd, out response);
                SetLastApiLog(cmd, response);

                if (retVal != 1) { throw new Exception("ConnectServerUsingQpst() failed"); }
            }
            
        }

        /// <summary>
        /// NORTENIX connect. It switches the library mode before checking it, so the connect call runs
        /// only if that switch actually set LibraryMode to NORTENIX. Otherwise the method returns
        /// without connecting and without throwing.
        /// </summary>
        public void ConnectToDUT(ulong device_handle, ulong protocol_handle)
        {
            byte retVal = 0;
            SetQmslLibraryMode_NORTENIX();
            SetTargetType();
            if (LibraryMode == QmslLibraryMode.NORTENIX)
            {
                string cmd, response;
                retVal = ConnectDUTUsingNORTENIX(device_handle, protocol_handle, out cmd, out response);
                // Stored before the check, as in the other connect paths, so a failed NORTENIX
                // connect still leaves its logs readable.
                SetLastApiLog(cmd, response);

                if (retVal != 1)
                {
                    throw new Exception("ConnectServerUsingNortenix() failed");
                }
            }
        }

        /// <summary>
        /// Lists attached devices in NORTENIX mode. The caller's arrays are replaced with fresh
        /// 10-slot arrays, so the caller must use numListSize, not the array length, to know how
        /// many entries are valid. Descriptions past that count stay empty strings.
        /// </summary>
        public void UpdateNORTENIXPorts(ref UInt32 numListSize, ref UInt64[] deviceHandleList, ref UInt64[] protocolHandleList, ref String[] descriptionList)
        {
            SetQmslLibraryMode_NORTENIX();

            // A capacity of 10 matches the SizeConst of both handle array parameters on the native
            // import.
            UInt32 numList = 10;
            UInt64[] device_handle_list = new UInt64[numList];
            UInt64[] protocol_handle_list = new UInt64[numList];
            // Size in bytes of each unmanaged description buffer allocated per slot.
            UInt32 iDescriptionLength = 256;
            String[] sDescriptionList = new String[numList];
            for (int i = 0; i < numList; i++)
            {
                sDescriptionList[i] = "";
            }

            // If this throws, the copies below never run and none of the caller's ref arguments
            // change.
            GetAvailablePhonesHandleIDList(ref numList, ref device_handle_list, ref protocol_handle_list, ref iDescriptionLength, ref sDescriptionList);

            numListSize = numList;
            deviceHandleList = device_handle_list;
            protocolHandleList = protocol_handle_list;
            descriptionList = sDescriptionList;
        }

        /// <summary>
        /// Cdecl import. The two handle arrays are marked Out, so values written by the native side
        /// appear in the managed arrays. iNumListSize goes in as the capacity and is read back as
        /// the count found, and the descriptions travel through a reference to an IntPtr.
        /// </summary>
        [DllImport(qmslDllName,
        EntryPoint = "QLIB_GetAvailablePhonesHandleIDList",
        SetLastError = true,
        CallingConvention = CallingConvention.Cdecl)]
        private static extern byte QLIB_GetAvailablePhonesHandleIDList(
            System.UInt32 protocol_type,		// 0 FULL, 1 ONLY_DIAG, (i/p)
            ref System.UInt32 iNumListSize,		// Size of each Array(IN) No Of Available Items 
            [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U8, SizeConst = 10)]
            System.UInt64[] iDeviceHandleList,
            [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U8, SizeConst = 10)]
            System.UInt64[] iProtocolHandleList,
            ref System.UInt32 iDescriptionLength,
            ref IntPtr pDescriptionList,
            ref System.UInt32 iErrorCode
            );

        [DllImport(qmslDllName,
        EntryPoint = "QLIB_GetComPortNumber",
        SetLastError = true,
        CallingConvention = CallingConvention.Cdecl)]
        private static extern byte QLIB_GetComPortNumber(System.UInt32 hResourceContext, System.UInt16[] physicalPort);

        /// <summary>
        /// Wraps the native listing. It allocates one unmanaged buffer per slot, calls the import,
        /// turns the reported entries into managed strings, and frees the buffers. sDescriptionList
        /// must have at least iNumListSize entries, or the fill loop throws, and that exception is
        /// rewrapped like every other exception here.
        /// </summary>
        public void GetAvailablePhonesHandleIDList(ref System.UInt32 iNumListSize, ref System.UInt64[] iDeviceHandleList, ref System.UInt64[] iProtocolHandleList, ref System.UInt32 iDescriptionLength, ref System.String[] sDescriptionList)
        {
            System.UInt32 iErrorCode = 0;
            // The native call overwrites iNumListSize with the number found. This saved capacity
            // lets the free loop release exactly as many buffers as were allocated, even when
            // fewer phones are found.
            System.UInt32 iSizeOfList = iNumListSize;
            try
            {
                // With a capacity of 0 this array is empty, so pinteger[0] below throws
                // IndexOutOfRangeException, which reaches the caller as the wrapped failure.
                IntPtr[] pinteger = new IntPtr[iNumListSize];
                for (int i = 0; i < iSizeOfList; i++)
                {
                    pinteger[i] = Marshal.AllocHGlobal((int)iDescriptionLength);
                    sDescriptionList[i] = "";
                }

                // Passes the first pointer slot by reference. Protocol type 0 picks the list mode
                // noted on the import.
                byte retVal = QLIB_GetAvailablePhonesHandleIDList(0, ref iNumListSize, iDeviceHandleList, iProtocolHandleList,
                                                                ref iDescriptionLength, ref pinteger[0], ref iErrorCode);
                // Finding no phones is treated as a failure, not as an empty result.
                if (retVal == 0 || iNumListSize == 0)
                {
                    throw new Exception("GetNortenixPorts() failed");
                }

                // Converts only the slots the native side reported, reading each buffer as a
                // null-terminated ANSI string. For example, with capacity 10 and 2 found,
                // descriptions 0 and 1 are filled and 2 to 9 stay "".
                for (int i = 0; i < iNumListSize; i++)
                {
                    // convert back to string
                    sDescriptionList[i] = Marshal.PtrToStringAnsi(pinteger[i]);
                }

                // free allocated marshaled spaces
                for (int i = 0; i < iSizeOfList; i++)
                {
                    Marshal.FreeHGlobal(pinteger[i]);
                    // Clears the freed address so the slot holds no stale pointer.
                    pinteger[i] = System.IntPtr.Zero;
                }
            }
            catch (Exception e)
            {
                // The inner message is joined with no separator, so it reads "GetNortenixPorts()
                // failedGetNortenixPorts() failed".
                throw new Exception("GetNortenixPorts() failed" + e.Message);

            }
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void SaveLastLibraryToRegistry()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks the link through the generic manager CallAPI with no property lists or command
        /// objects, so only the API name selects the native call. It stores the logs, then throws
        /// with the raw return value in the message unless the result is 1.
        /// </summary>
        public void IsDUTConnected()
        {
            byte retVal = 0;

            String api_name_str = "QLIB_IsPhoneConnected";
            String inputLog = String.Empty;
            String outputLog = String.Empty;

            retVal = QmccCommandManager.CallAPI(api_name_str, ref inputLog, ref outputLog, null, null, null, null);
            SetLastApiLog(inputLog, outputLog);

            if (retVal != 1) { throw new Exception("QLIB_IsPhoneConnected() failed. Return value: "+retVal); }
        }

        /// <summary>
        /// Calls DisconnectDUTOnUDT whichever route the connection used. It stores the logs before
        /// throwing on any result other than 1.
        /// </summary>
        public void DisconnectDUT()
        {
            string cmd, response;
            byte retVal = DisconnectDUTOnUDT(out cmd, out response);
            SetLastApiLog(cmd, response);
            if (retVal != 1)
            {
                throw new Exception("QLIB_IsPhoneConnected() failed. Return value: " + retVal);
            }

        }

        #endregion

        #region Additional NV API
        /// <summary>
        /// Always throws NotSupportedException; this target reports no hardware or software
        /// version.
        /// </summary>
        public void GetPhoneHwSwVersion(ref string swBuild)
        {
            throw new NotSupportedException();
        }
        #endregion Additional NV API

        /// <summary>
        /// Runs a named native API through QmccCommandManager, passing the property lists, command
        /// objects and flags through unchanged. The logs are captured locally and stored before the
        /// result check, so a failed call still leaves its logs for GetLastApiLogs.
        /// </summary>
        public void CallAPI(string ApiName, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false)
        {
            String inputLog = String.Empty;
            String outputLog = String.Empty;
            
            byte retVal = QmccCommandManager.CallAPI(ApiName, ref inputLog, ref outputLog, SortedPropertiesIn, CommandObjectIn, SortedPropertiesOut, CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput, GetLargeParamByteArray);
            SetLastApiLog(inputLog, outputLog);

            if (retVal != 1)
                throw new Exception(ApiName + " failed");
        }

        /// <summary>
        /// Same as the overload above, except that the caller's own log strings are filled too. The
        /// caller sees that call's logs directly, and the stored copies are updated as well.
        /// </summary>
        public void CallAPI(string ApiName, ref String InputLog, ref String OutputLog, IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null, IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false, bool GetLargeParamByteArray = false)
        {
            byte retVal = QmccCommandManager.CallAPI(ApiName, ref InputLog, ref OutputLog, SortedPropertiesIn, CommandObjectIn, SortedPropertiesOut, CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput, GetLargeParamByteArray);
            SetLastApiLog(InputLog, OutputLog);

            if (retVal != 1)
                throw new Exception(ApiName + " failed");
        }

        // Pritebex Specific 
        #region Pritebex API
        #region TxPritebex_V3  
        // TX 802.11b/g/n Pritebex 
        public void TxPritebex(uint mode, uint freq, uint dataRate, uint txPwr, uint antenna,
        uint enANI, uint scramblerOff, uint aifsn, uint pktSz, uint TxPattern, uint ShortGuard, // PKT_TYPE => Short preamble
        uint NumPackets, uint WlanMode, uint tpcm, uint txChain)
        {
            // Passes straight through. Neither this nor the other Pritebex and GEN6 wrappers update
            // the last-API logs.
            QmccCommandManager.TxPritebex(mode, freq, dataRate, txPwr, antenna, enANI,
             scramblerOff, aifsn, pktSz, TxPattern, ShortGuard, // PKT_TYPE => Short preamble
             NumPackets, WlanMode, tpcm, txChain);
        }
        #endregion
        #region NEW Pritebex API for V4
        // V4 TX 802.11b/g/n Pritebex 
        public void TxPritebex_V4(uint mode, uint freq, uint dataRate, uint txPwr, uint antenna,
        uint enANI, uint scramblerOff, uint aifsn, uint pktSz, uint TxPattern, uint ShortGuard, // PKT_TYPE => Short preamble
        uint NumPackets, uint WlanMode, uint tpcm)
        {
            // Same as TxPritebex but without txChain; the other arguments pass through in the same
            // order.
            QmccCommandManager.TxPritebex_V4(mode, freq, dataRate, txPwr, antenna, enANI,
             scramblerOff, aifsn, pktSz, TxPattern, ShortGuard, // PKT_TYPE => Short preamble
             NumPackets, WlanMode, tpcm);
        }
        #endregion
        #region RxPritebex_V3     
        /// <summary>
        /// Returns nothing, so any failure reporting is left to QmccCommandManager.
        /// </summary>
        public void RxPritebex(uint mode, uint enANI, uint freq, uint antenna, uint rxChain)
        {
            QmccCommandManager.RxPritebex(mode, enANI, freq, antenna, rxChain);
        }
        #endregion
        #region NEW Pritebex API for V4
        /// <summary>
        /// Unlike RxPritebex, this takes WlanMode instead of rxChain, placed between freq and
        /// antenna.
        /// </summary>
        public void RxPritebex_V3(uint mode, uint enANI, uint freq, uint WlanMode, uint antenna)
        {
            QmccCommandManager.RxPritebex_V3(mode, enANI, freq, WlanMode, antenna);
        }
        #endregion
        #region Rx Report Pritebex
        /// <summary>
        /// All four out values come straight from the manager, with nothing checked or converted
        /// here.
        /// </summary>
        public void RxPritebex_Report(out uint totalPkt, out double rssi, out uint iCRCErr, out uint iSECErr)
        {
            QmccCommandManager.RxPritebex_Report(out totalPkt, out rssi, out iCRCErr, out iSECErr);
        }
        #endregion
        #region V4 Rx Report Pritebex
        /// <summary>
        /// Same shape as RxPritebex_Report, with the values taken from the V4 report call.
        /// </summary>
        public void RxPritebex_V4_Report(out uint totalPkt, out double rssi, out uint iCRCErr, out uint iSECErr)
        {
            QmccCommandManager.RxPritebex_V4_Report(out totalPkt, out rssi, out iCRCErr, out iSECErr);
        }
        #endregion

        #region Set MAC Pritebex
        /// <summary>
        /// Returns the manager's byte status without checking it, so the caller must test it. The
        /// other byte-returning MAC, OTP and NV methods below work the same way.
        /// </summary>
        public byte Set_MAC_Pritebex(byte[] mac, int macLocation)
        {
            return QmccCommandManager.Set_MAC_Pritebex(mac, macLocation);
        }

        /// <summary>
        /// mac is whatever array the manager hands back for the given location.
        /// </summary>
        public byte Get_MAC_Pritebex(int macLocation, out byte[] mac)
        {
            return QmccCommandManager.Get_MAC_Pritebex(macLocation, out mac);
        }

        public byte Set_OTP_MAC_Pritebex(byte[] mac)
        {
            return QmccCommandManager.Set_OTP_MAC_Pritebex(mac);
        }

        /// <summary>
        /// otp comes back as an array of strings built by the manager from otpOffset and length.
        /// </summary>
        public byte Read_OTP_Pritebex(int otpOffset, int length, out String[] otp)
        {
            return QmccCommandManager.Read_OTP_Pritebex(otpOffset, length, out otp);
        }

        public byte Set_MAC_V3_Pritebex(byte[] mac)
        {
            return QmccCommandManager.Set_MAC_V3_Pritebex(mac);
        }
        #endregion

        #region Pritebex Miscellaneous
        /// <summary>
        /// Pass-through with no status, log or check.
        /// </summary>
        public void SetDriver(uint driverMode)
        {
            QmccCommandManager.SetDriver(driverMode);
        }

        public void SetSleepWake(uint Mode)
        {
            QmccCommandManager.SetSleepWake(Mode);
        }
        #endregion

        #region Thermal Value
        /// <summary>
        /// thermVal is set by the manager; nothing here validates it.
        /// </summary>
        public void GetThermalVal(out uint thermVal)
        {
            QmccCommandManager.GetThermalVal(out thermVal);
        }
        #endregion

        #region AR6004 SelfInit
        /// <summary>
        /// Start and commit are separate calls. The commit takes only a single-byte location, so it
        /// cannot carry the channel or chain mask passed here.
        /// </summary>
        public void SelfInitStart_AR6004(UInt32 Channel, UInt32 ChainMask)
        {
            QmccCommandManager.SelfInitStart_AR6004(Channel, ChainMask);
        }

        public void SelfInitCommit_AR6004(byte commit_location)
        {
            QmccCommandManager.SelfInitCommit_AR6004(commit_location);
        }
        #endregion

        #region AR6003 SelfInit
        public void SelfInitStart_AR6003()
        {
            QmccCommandManager.SelfInitStart_AR6003();
        }

        /// <summary>
        /// All seven result arrays are out parameters created by the manager; their lengths are
        /// decided there.
        /// </summary>
        public void GetSelfInitResult_AR6003(out sbyte[] olpcGainDelta_diff, out sbyte[] olpcGainDelta_abs, out byte[] thermCalVal, out double[] lineSlope, out double[] lineVariance, out double[] cmac_psat, out double[] cmac_olpc)
        {
            QmccCommandManager.GetSelfInitResult_AR6003(out olpcGainDelta_diff, out olpcGainDelta_abs, out thermCalVal, out lineSlope, out lineVariance, out cmac_psat, out cmac_olpc);
        }
        #endregion

        /// <summary>
        /// Unlike the AR6003 version, this needs channel and chainMask to pick which results to
        /// return.
        /// </summary>
        public void GetSelfInitResult_AR6004(uint channel, uint chainMask, out uint[] olpcGainDelta, out uint[] thermCal, out uint[] cmac_olpc, out uint[] cmac_psat, out uint[] cmac_olpc_Pcdac, out uint[] cmac_psat_Pcdac, out uint[] PsatParm)
        {
            QmccCommandManager.GetSelfInitResult_AR6004(channel, chainMask, out olpcGainDelta, out thermCal, out cmac_olpc, out cmac_psat, out cmac_olpc_Pcdac, out cmac_psat_Pcdac, out PsatParm);
        }
        #endregion

        #region AR6004 Generation
        //AR6004 Gen functions
        public void START_GEN6(int wlanID, out byte nv_version, ref String log)
        {
            // Returns the device NV version through nv_version. Like the GEN6 wrappers after it,
            // it hands the ref log to the manager, so the caller gets that call's log text while
            // the stored last API logs stay unchanged.
            QmccCommandManager.START_GEN6(wlanID,out nv_version,ref log);
        }

        public void STOP_GEN6(ref String log)
        {
            QmccCommandManager.STOP_GEN6(ref log);
        }

        public void GEN6_ENABLE_DPD(byte enable, ref String log)
        {
            QmccCommandManager.GEN6_ENABLE_DPD(enable, ref log);
        }

        /// <summary>
        /// channelBondingState is passed unchanged next to the channel.
        /// </summary>
        public void SET_CHANNEL_GEN6_V2(UInt32 channel,UInt32 channelBondingState, ref String log)
        {
            QmccCommandManager.SET_CHANNEL_GEN6_V2(channel,channelBondingState, ref log);
        }

        public void ANTENNA_SELECT(UInt32 antenna, ref String log)
        {
            QmccCommandManager.ANTENNA_SELECT(antenna, ref log);
        }

        public void ENABLE_CHAINS(byte iChain, ref String log)
        {
            QmccCommandManager.ENABLE_CHAINS(iChain, ref log);
        }

        public void GEN6_CLOSE_TPC_LOOP_V2(byte modeVal, ref String log)
        {
            QmccCommandManager.GEN6_CLOSE_TPC_LOOP_V2(modeVal, ref log);
        }

        public void GEN6_SET_TX_WAVEFORM_GAIN_V2(UInt32 gain, ref String log)
        {
            QmccCommandManager.GEN6_SET_TX_WAVEFORM_GAIN_V2(gain, ref log);
        }

        /// <summary>
        /// The only GEN6 power setter here that takes a double; the value reaches the manager
        /// unconverted.
        /// </summary>
        public void GEN6_SET_CLOSED_LOOP_POWER(double txPwr, ref String log)
        {
            QmccCommandManager.GEN6_SET_CLOSED_LOOP_POWER(txPwr, ref log);
        }

        public void GEN6_SET_PWR_INDEX_SOURCE(UInt32 source, ref String log)
        {
            QmccCommandManager.GEN6_SET_PWR_INDEX_SOURCE(source, ref log);
        }

        //tx related functions
        public void Tx_SET_FRAME_GEN6(UInt32 iNumTestFrame, UInt16 iPayloadSize,UInt16 payloadType,UInt16 payloadFixedByte, UInt32 iFrameSpacing, byte iFCSCal, UInt32 iRate, UInt32 iPreamble, ref String log)
        {
            // Carries payload type and fixed byte as well as the frame fields, together with a
            // log.
            QmccCommandManager.Tx_SET_FRAME_GEN6(iNumTestFrame, iPayloadSize,payloadType,payloadFixedByte, iFrameSpacing, iFCSCal, iRate, iPreamble, ref log);
        }

        /// <summary>
        /// Unlike Tx_SET_FRAME_GEN6, this takes no payload type, fixed byte or log, so no log text
        /// reaches the caller.
        /// </summary>
        public void Tx_CONFIGURE_FRAME_GEN6(UInt32 iNumTestFrame, UInt16 iPayloadSize,  UInt32 iFrameSpacing, byte iFCSCal, UInt32 iRate, UInt32 iPreamble)
        {
            QmccCommandManager.Tx_CONFIGURE_FRAME_GEN6(iNumTestFrame, iPayloadSize,  iFrameSpacing, iFCSCal, iRate, iPreamble);
        }

        public void TX_PKT_START_STOP_GEN6(byte onOff, ref String log)
        {
            QmccCommandManager.TX_PKT_START_STOP_GEN6(onOff, ref log);
        }

        /// <summary>
        /// No log parameter; only the on/off byte comes back.
        /// </summary>
        public void QUERY_TX_ONOFF_GEN6(out byte onOff)
        {
            QmccCommandManager.QUERY_TX_ONOFF_GEN6(out onOff);
        }

        public void TX_WAVEFORM_GAIN_V2_GEN6(UInt32 gain, ref String log)
        {
            QmccCommandManager.TX_WAVEFORM_GAIN_V2_GEN6(gain, ref log);
        }

        public void TX_FORCE_PKTGAIN_GEN6(byte chain, byte gain, ref String log)
        {
            QmccCommandManager.TX_FORCE_PKTGAIN_GEN6(chain, gain, ref log);
        }

        public void TX_WAVEFORM_GAIN_GEN6(byte gain, ref String log)
        {
            QmccCommandManager.TX_WAVEFORM_GAIN_GEN6(gain, ref log);
        }

        /// <summary>
        /// Overloaded with the UInt32 version above; which one runs depends on the argument's
        /// static type.
        /// </summary>
        public void TX_WAVEFORM_GAIN_V2_GEN6(byte gain, ref String log)
        {
            QmccCommandManager.TX_WAVEFORM_GAIN_V2_GEN6(gain, ref log);
        }

        //Gen RF WAVEFORM
        public void GEN6_GEN_RF_CW(Int32 tone, UInt32 ampl, ref String log)
        {
            // tone is signed and ampl unsigned; both pass through unchanged.
            QmccCommandManager.GEN6_GEN_RF_CW(tone, ampl, ref log);
        }

        public void GEN6_START_RF_WAVEFORM(ref String log)
        {
            QmccCommandManager.GEN6_START_RF_WAVEFORM(ref log);
        }

        public void GEN6_STOP_RF_WAVEFORM(ref String log)
        {
            QmccCommandManager.GEN6_STOP_RF_WAVEFORM(ref log);
        }

        public void GEN6_STOP_WAVEFORM(ref String log)
        {
            QmccCommandManager.GEN6_STOP_WAVEFORM(ref log);
        }

        //Get Tx status
        public void GEN6_QUERY_TX_STATUS(out byte txStatus, out UInt16 rawAdc, out UInt32 legacy, out UInt32 txbShort, out UInt32 txbLong, out UInt32 gfSimo20, out UInt32 mmSimo20,
            out UInt32 gfMimo20, out UInt32 mmMimo20, out UInt32 txbSlr, out UInt32 total, ref String log)
        {
            // All eleven status values are out parameters filled by the manager, plus the log.
            QmccCommandManager.GEN6_QUERY_TX_STATUS(out txStatus, out rawAdc, out legacy, out txbShort, out txbLong, out gfSimo20, out mmSimo20, out gfMimo20, out mmMimo20, out txbSlr, out total,ref log);
        }

        //Rx Related
        public void GEN6_SET_RX_DISABLE_MODE_V2(UInt32 mask, ref String log)
        {
            QmccCommandManager.GEN6_SET_RX_DISABLE_MODE_V2(mask, ref log);
        }
        /// <summary>
        /// rssiVals is a single Int16 out value, with numRxChains reported alongside it.
        /// </summary>
        public void GEN6_GET_RX_RSSI_VAL(out Int16 rssiVals, out UInt16 numRxChains, ref String log)
        {
            QmccCommandManager.GEN6_GET_RX_RSSI_VAL(out rssiVals, out numRxChains, ref log);
        }

        public void GEN6_GET_UNICAST_MAC_PKT_RSSI(out Int16 rssiVals, out UInt16 numRxChains, ref String log)
        {
            QmccCommandManager.GEN6_GET_UNICAST_MAC_PKT_RSSI(out rssiVals, out numRxChains, ref log);
        }

        public void GEN6_RESET_RX_PACKET_STATISTICS(ref String log)
        {
            QmccCommandManager.GEN6_RESET_RX_PACKET_STATISTICS(ref log);
        }

        /// <summary>
        /// Three separate counts come back: total, MAC and error packets.
        /// </summary>
        public void GEN6_GET_RX_PACKET_COUNTS(out UInt32 totalPkts, out UInt32 macPkts, out UInt32 errPkts, ref String log)
        {
            QmccCommandManager.GEN6_GET_RX_PACKET_COUNTS(out totalPkts, out macPkts, out errPkts, ref log);
        }

        public void GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF(UInt32 conf, ref String log)
        {
            QmccCommandManager.GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF(conf, ref log);
        }

        //XML Binary frm interface
        public void GEN6_READ_XML_WRITE_NVBIN(String xmlfileName, String binfileName, String dictionaryfileName, ref String log)
        {
            // Takes three file names: the XML source, the binary output, and a dictionary file,
            // all passed to the manager as given.
            QmccCommandManager.GEN6_READ_XML_WRITE_NVBIN(xmlfileName, binfileName, dictionaryfileName, ref log);
        }

        public void GEN6_READ_NVBIN_WRITE_XML(String xmlfileName, String binfileName, String dictionaryfileName, ref String log)
        {
            QmccCommandManager.GEN6_READ_NVBIN_WRITE_XML(xmlfileName, binfileName, dictionaryfileName, ref log);
        }

        public void GEN6_READ_XML_WRITE_NV(String xmlfileName, ref String log)
        {
            QmccCommandManager.GEN6_READ_XML_WRITE_NV(xmlfileName, ref log);
        }

        public void GEN6_READ_NV_WRITE_XML(String xmlfileName, ref String log)
        {
            QmccCommandManager.GEN6_READ_NV_WRITE_XML(xmlfileName, ref log);
        }

        /// <summary>
        /// whichMac selects which stored address is read; macAddr is created by the manager.
        /// </summary>
        public void GEN6_GET_MAC_ADDR_V2(int whichMac, out byte[] macAddr, ref String log)
        {

            QmccCommandManager.GEN6_GET_MAC_ADDR_V2(whichMac, out macAddr, ref log);
        }

        public void GEN6_SET_MAC_ADDR_V2(int whichMac, byte[] macAddr, ref String log)
        {

            QmccCommandManager.GEN6_SET_MAC_ADDR_V2(whichMac, macAddr, ref log);
        }

        /// <summary>
        /// Load an NV definition file (required before running GEN6_QPART_READ_NVBIN_WRITE_XML or GEN6_QPART_READ_XML_WRITE_NVBIN)
        /// </summary>
        /// <param name="nvDefFile">File name for NV Definition file</param>
        /// <param name="noOfNVItems">Number of NV Items available in BIN file</param>
        /// <param name="log">API Log</param>
        /// <param name="clearNVDefFile">True/False to clear the NV Def file</param>
        /// <returns>Success or Failure</returns>
        public byte LoadNVDefinitionFile(string nvDefFile, bool clearNVDefFile, out int noOfNVItems, bool isTPCNV, ref String log)
        {
            return QmccCommandManager.LoadNVDefinitionFile(nvDefFile, clearNVDefFile, out noOfNVItems,isTPCNV, ref log);
        }

        /// <summary>
        /// noOfNVItems comes back from the manager, and the byte status is not checked here.
        /// </summary>
        public byte LoadNVItems(string fileName, bool clearLoadedValues, out int noOfNVItems, bool isTPCNV, ref String log)
        {
            return QmccCommandManager.LoadNVItems(fileName, clearLoadedValues, out noOfNVItems, isTPCNV, ref log);
        }

        /// <summary>
        /// Returns the manager's int result directly rather than a status byte.
        /// </summary>
        public int GetNVItemByteSizeByIndex(int index, ref string log)
        {
            return QmccCommandManager.GetNVItemByteSizeByIndex(index, ref log);
        }

        public byte GetNVFieldNamesByIndex(int index, out String nvFieldNames, bool isTPCNV, ref String log)
        {
            return QmccCommandManager.GetNVFieldNamesByIndex(index, out nvFieldNames, isTPCNV, ref log);
        }

        public byte GetNVDefByIndex(int index, out String defString, bool isTPCNV, ref String log)
        {
            return QmccCommandManager.GetNVDefByIndex(index, out defString, isTPCNV, ref log);
        }

        /// <summary>
        /// nvType and encoding are passed as plain ints, and the value comes back as a string.
        /// </summary>
        public byte GetNVValueString(int index, int nvType, int encoding, out String valString, bool isTPCNV, ref String log)
        {
            return QmccCommandManager.GetNVValueString(index, nvType, encoding, out valString, isTPCNV, ref log);
        }

        public byte SetNVValueString(int index, int nvType, int encoding, String valString, bool isTPCNV, ref String log)
        {
            return QmccCommandManager.SetNVValueString(index, nvType, encoding, valString, isTPCNV, ref log);
        }

        /// <summary>
        /// Loads only the items from iStartNVItem to iStopNVItem, as the manager applies those
        /// bounds.
        /// </summary>
        public byte LoadNVFromBDFbin2XML(string fileName, bool clearLoadedValues, out int noOfNVItems, bool isTPCNV, int iStartNVItem, int iStopNVItem, ref String log)
        {
            return QmccCommandManager.LoadNVFromBDFbin2XML(fileName, clearLoadedValues, out noOfNVItems, isTPCNV, iStartNVItem, iStopNVItem, ref log);
        }

        public byte LoadNVFromBDFXML2bin(string fileName, bool clearLoadedValues, out int noOfNVItems, bool isTPCNV, ref String log)
        {
            return QmccCommandManager.LoadNVFromBDFXML2bin(fileName, clearLoadedValues, out noOfNVItems, isTPCNV, ref log);
        }

        /// <summary>
        /// NV 40 specifics
        /// </summary>
        public int getNVItemIndexByName(string NVname, out string defString, bool isTPCNV, ref string log)
        {
            // Returns the index as an int and the definition through defString.
            return QmccCommandManager.getNVItemIndexByName(NVname, out defString, isTPCNV, ref log);
        }

        /// <summary>
        /// Returns the array with no status or log, so an empty or null result is the only signal
        /// available.
        /// </summary>
        public string[] GetCustomTypeFieldNames(string customTypeName, bool isTPCNV)
        {
            return QmccCommandManager.GetCustomTypeFieldNames(customTypeName, isTPCNV);
        }

        public string[] GetCustomTypeArray(string customTypeName, bool isTPCNV)
        {
            return QmccCommandManager.GetCustomTypeArray(customTypeName, isTPCNV);
        }


        /// <summary>
        /// Copies out the logs from the most recent call that stored them; both are empty strings
        /// until the first such call.
        /// </summary>
        public void GetLastApiLogs(ref string inputLog, ref string outputLog)
        {
            inputLog = lastApiInputLog;
            outputLog = lastApiOutputLog;
        }

        private void SetLastApiLog(string inputLog, string outputLog)
        {
            lastApiInputLog = inputLog;
            lastApiOutputLog = outputLog;
        }

        #endregion

        #endregion Public Methods
    }
}
