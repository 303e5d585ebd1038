/*
 * Wraps a native test-command library behind static methods. Most of them lock the shared
 * qmsl_CommandCenter object, call Reset to clear its parameter queue, push arguments with AddParam
 * calls in the exact order the named API expects, run APICall, and then pop results with GetParam
 * calls in the API's output order. The CallAPI overloads do the same generically: they walk
 * objects or value lists through AddInputs/AddInput and GetOutputs/GetOutput and build readable
 * "ApiName(a, b)" strings for the input and output logs. Byte arrays passed by pointer are pinned
 * in pinnedInputHandles and released once APICall returns. The NV toolset methods load definition
 * files and item values, convert between bin and XML files, and read or set NV values on either
 * the main command center or the separate qmslCmdCtrTPC instance chosen by isTPCNV.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using ELBERIA.QMSL_CommandCenter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Utilities
{
    /// <summary>
    /// All state is static and shared by every caller. The wrappers that take the lock on
    /// qmsl_CommandCenter hold it from Reset through the last pop, because the pushed parameters
    /// and popped results live inside that one object. Another thread's Reset or AddParam in
    /// between would mix two calls.
    /// </summary>
    public static class QmccCommandManager
    {
        public static string chipsetid;

        /// <summary>
        /// This single command-center instance is used by nearly every wrapper and also serves as
        /// the lock object. It keeps the pushed parameters and the returned results between steps.
        /// That is why each sequence starts with Reset and why pushes and pops must follow the
        /// target API's argument order exactly.
        /// </summary>
        private static readonly QMSL_CommandCenter qmsl_CommandCenter = new QMSL_CommandCenter();
        /// <summary>
        /// Holds the readable input text for the current CallAPI, such as "NAME(1, 2 )". CallAPI
        /// clears it inside the lock, and AddInput and LogRFTestPropertyStreamIn append to it, so
        /// its content belongs to whichever call holds the lock.
        /// </summary>
        private static StringBuilder commandInputStringBuilder = new StringBuilder();
        /// <summary>
        /// Holds the readable output text for the current CallAPI. GetOutput appends one entry plus
        /// ", " per value read, and CallAPI then trims the final comma and closes the parenthesis.
        /// </summary>
        private static StringBuilder commandOutputStringBuilder = new StringBuilder();
        /// <summary>
        /// Byte arrays queued by address stay pinned until the API call that uses them returns.
        /// </summary>
        private static readonly List<GCHandle> pinnedInputHandles = new List<GCHandle>();

        /// <summary>
        /// Frees each handle that AddInput queued and empties the list. CallAPI calls it right
        /// after APICall returns. Running it before the call would let the garbage collector move
        /// an array that the native side is still reading through its pointer.
        /// </summary>
        private static void ReleasePinnedInputs()
        {
            for (int i = 0; i < pinnedInputHandles.Count; i++)
            {
                pinnedInputHandles[i].Free();
            }
            // Clearing after the loop means handles freed here are not freed again on the next
            // call's release pass.
            pinnedInputHandles.Clear();
        }

        #region QMSL NV API Calls with structure fields

        #region QMSL NV API Calls for structure fields enabling GEN5 chipset support

        /// <summary>
        /// Forwards straight to QMCCImports without touching qmsl_CommandCenter or its lock; eMsg
        /// and errorCB are handed through.
        /// </summary>
        public static bool LicenseCheck(string pID, string fID, ref string eMsg, Action<string> errorCB)
        {
            return QMCCImports.LicenseCheck(pID, fID, ref eMsg, errorCB);
        }

        /// <summary>
        /// Forwards to QMCCImports and returns its text as is, without taking the command-center
        /// lock.
        /// </summary>
        public static string GetLimeVersion()
        {
            return QMCCImports.GetLimeVersion();
        }

        /// <summary>
        /// Makes a call to API
        /// </summary>
        /// <param name="ApiName">Name of API</param>
        /// <param name="SortedPropertiesIn">Sorted Input Properties</param>
        /// <param name="CommandObjectIn">Input Command Object</param>
        /// <param name="SortedPropertiesOut">Sorted Output Properties</param>
        /// <param name="CommandObjectOut">Output Command Object</param>
        /// <param name="ConvertByteArrToVoidRef">Should Convert ByteArray To VoidRef</param>
        /// <param name="IsRfTestPropArrayInput">Is RfTestProperty Input Array</param>
        /// <param name="GetLargeParamByteArray">Should Get LargeParamByteArray</param>
        /// <returns>Status result of API</returns>
        public static byte CallAPI(string ApiName,
                            IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null,
                            IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null,
                            bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false,
                            bool GetLargeParamByteArray = false)
        {
            // The input and output log strings built by the full overload are discarded here;
            // callers that need them use the ref overload below.
            string InputLog = string.Empty;
            string OutputLog = string.Empty;
            return CallAPI(ApiName, ref InputLog, ref OutputLog, SortedPropertiesIn, CommandObjectIn,
                            SortedPropertiesOut, CommandObjectOut, ConvertByteArrToVoidRef, IsRfTestPropArrayInput,
                            GetLargeParamByteArray);
        }

        /// <summary>
        /// Makes a call to API
        /// </summary>
        /// <param name="ApiName">Name of API</param>
        /// <param name="InputLog">Input to QMSL API</param>
        /// <param name="OutputLog">Output of QMSL API</param>
        /// <param name="SortedPropertiesIn">Sorted Input Properties</param>
        /// <param name="CommandObjectIn">Input Command Object</param>
        /// <param name="SortedPropertiesOut">Sorted Output Properties</param>
        /// <param name="CommandObjectOut">Output Command Object</param>
        /// <param name="ConvertByteArrToVoidRef">Should Convert ByteArray To VoidRef</param>
        /// <param name="IsRfTestPropArrayInput">Is RfTestProperty Input Array</param>
        /// <param name="GetLargeParamByteArray">Should Get LargeParamByteArray</param>
        /// <returns>Status result of API</returns>
        public static byte CallAPI(string ApiName,
                            ref string InputLog, ref string OutputLog,
                            IList<PropertyInfo> SortedPropertiesIn = null, object CommandObjectIn = null,
                            IList<PropertyInfo> SortedPropertiesOut = null, object CommandObjectOut = null,
                            bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false,
                            bool GetLargeParamByteArray = false)
        {
            // Stays 0 when ApiName is null or empty, so that case returns 0 without any native
            // call; the Reset below still runs first.
            byte status = 0;

            // The lock spans the parameter pushes, the call, the unpinning and the output pops,
            // because all of them act on state kept inside qmsl_CommandCenter.
            lock (qmsl_CommandCenter)
            {
                // Runs first so this call starts from an empty parameter queue instead of whatever
                // an earlier wrapper left behind.
                qmsl_CommandCenter.Reset();

                if (!string.IsNullOrEmpty(ApiName))
                {
                    commandInputStringBuilder.Clear();
                    // On a cleared builder this Insert at position 0 acts like Append, giving the
                    // log prefix "NAME(" that AddInputs then extends with "value, " entries.
                    commandInputStringBuilder.Insert(0, ApiName + "(");
                    // Inputs are pushed only when both the property list and the object are
                    // present. With either one missing, the API is called with no parameters and
                    // the log reads "NAME()".
                    if (SortedPropertiesIn != null && CommandObjectIn != null)
                    {
                        AddInputs(SortedPropertiesIn, CommandObjectIn, ConvertByteArrToVoidRef, IsRfTestPropArrayInput);
                    }
                    // Strips the separator after the last value. For example, "NAME(1, 2, " loses
                    // its last comma to give "NAME(1, 2 ", and becomes "NAME(1, 2 )" after the
                    // closing parenthesis. The index > 0 test skips the removal when no comma was
                    // written and LastIndexOf returns -1.
                    int index = commandInputStringBuilder.ToString().LastIndexOf(",");
                    if (index > 0) commandInputStringBuilder.Remove(index, ",".Length);
                    commandInputStringBuilder.Append(")");
                    // The log is assigned before the native call, so a caller sees the input text
                    // even when the call then fails.
                    InputLog = commandInputStringBuilder.ToString();

                    // The code below treats only a status of 1 as success. Any other value skips
                    // output reading and is returned as it is.
                    status = qmsl_CommandCenter.APICall(ApiName);
                    // Unpinning must follow the call, because a pointer queued by AddInput stays
                    // in use until APICall returns. It also runs on a non-1 status, so a failed
                    // call does not leave arrays pinned.
                    ReleasePinnedInputs();

                    // On failure OutputLog keeps the value it had on entry. The short overload
                    // passes an empty string, so its output log stays empty.
                    if (status == 1)
                    {
                        commandOutputStringBuilder.Clear();
                        commandOutputStringBuilder.Insert(0, ApiName + "(");
                        if (SortedPropertiesOut != null && CommandObjectOut != null)
                        {
                            // GetOutputs reads one result per property in list order and writes
                            // each value back into CommandObjectOut. The sorted property order
                            // must therefore match the order in which the API returns its outputs.
                            GetOutputs(SortedPropertiesOut, CommandObjectOut, GetLargeParamByteArray);
                        }
                        index = commandOutputStringBuilder.ToString().LastIndexOf(",");
                        if (index > 0) commandOutputStringBuilder.Remove(index, ",".Length);
                        commandOutputStringBuilder.Append(")");
                        // Uses the same trimming as the input log: "NAME(5, 7, " becomes "NAME(5,
                        // 7 )".
                        OutputLog = commandOutputStringBuilder.ToString();
                    }

                }
            }
            // This is the raw status byte from APICall, or 0 when ApiName was empty.
            return status;
        }

        /// <summary>
        /// Makes a call to API
        /// </summary>
        /// <param name="ApiName">Name of API</param>
        /// <param name="SortedPropertiesIn">Sorted Input Properties</param>
        /// <param name="CommandObjectIn">Input Command Object</param>
        /// <param name="SortedPropertiesOut">Sorted Output Properties</param>
        /// <param name="CommandObjectOut">Output Command Object</param>
        /// <param name="InputLog">Input to QMSL API</param>
        /// <param name="OutputLog">Output of QMSL API</param>
        /// <param name="SendSync">is SendSynchronous</param>
        /// <param name="ConvertByteArrToVoidRef">Should Convert ByteArray To VoidRef</param>
        /// <param name="IsRfTestPropArrayInput">Is RfTestProperty Input Array</param>
        /// <param name="GetLargeParamByteArray">Should Get LargeParamByteArray</param>
        /// <returns>Status result of API</returns>
        public static byte CallAPI(string ApiName,
                                    IList<object> SortedPropertiesIn, object CommandObjectIn,
                                    ref IList<object> SortedPropertiesOut, object CommandObjectOut,
                                    ref string InputLog, ref string OutputLog, bool SendSync = false,
                                    bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArrayInput = false,
                                    bool GetLargeParamByteArray = false)
        {
            // Follows the same sequence as the PropertyInfo overload, with three differences. The
            // inputs are the values themselves, the outputs are written into SortedPropertiesOut
            // in place, and with SendSync the outputs come from offsets in the response packet
            // instead of from popped results.
            byte status = 0;

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                if (!string.IsNullOrEmpty(ApiName))
                {
                    commandInputStringBuilder.Clear();
                    commandInputStringBuilder.Insert(0, ApiName + "(");
                    // Here CommandObjectIn only gates whether inputs are added; the values are
                    // taken from SortedPropertiesIn directly.
                    if (SortedPropertiesIn != null && CommandObjectIn != null)
                    {
                        AddInputs(SortedPropertiesIn, CommandObjectIn, ConvertByteArrToVoidRef, IsRfTestPropArrayInput);
                    }
                    int index = commandInputStringBuilder.ToString().LastIndexOf(",");
                    if (index > 0) commandInputStringBuilder.Remove(index, ",".Length);
                    commandInputStringBuilder.Append(")");
                    InputLog = commandInputStringBuilder.ToString();
                    status = qmsl_CommandCenter.APICall(ApiName);
                    // Released right after the call, as in the other overload, so a non-1 status
                    // does not leave arrays pinned.
                    ReleasePinnedInputs();
                    if (status == 1)
                    {
                        commandOutputStringBuilder.Clear();
                        commandOutputStringBuilder.Insert(0, ApiName + "(");
                        if (SortedPropertiesOut != null && CommandObjectOut != null)
                        {
                            // SortedPropertiesOut is passed by ref, and its elements are replaced
                            // one by one with the values read. CommandObjectOut must be an
                            // ArrayList of descriptors that line up index for index with that
                            // list.
                            GetOutputs(ref SortedPropertiesOut, CommandObjectOut, SendSync, GetLargeParamByteArray);
                        }
                        index = commandOutputStringBuilder.ToString().LastIndexOf(",");
                        if (index > 0) commandOutputStringBuilder.Remove(index, ",".Length);
                        commandOutputStringBuilder.Append(")");
                        OutputLog = commandOutputStringBuilder.ToString();
                    }
                }
            }

            return status;
        }

        #endregion QMSL NV API Calls for structure fields enabling GEN5 chipset support

        #region QMSL Config API's

        #region Logging

        /// <summary>
        /// Like the API wrappers, this resets the shared command center under the lock and then
        /// switches text logging on to the given file.
        /// </summary>
        public static byte EnableQmslTextLogging(string filename)
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                status = qmsl_CommandCenter.EnableTextLogging(filename);
            }
            return status;
        }

        /// <summary>
        /// Same as the one-argument overload, but QMSLLogType is also passed to EnableTextLogging.
        /// </summary>
        public static byte EnableQmslTextLogging(string filename, uint QMSLLogType)
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                status = qmsl_CommandCenter.EnableTextLogging(filename, QMSLLogType);
            }
            return status;
        }

        /// <summary>
        /// Resets under the lock, then turns text logging off; the returned byte is the library's
        /// status.
        /// </summary>
        public static byte DisableQmslTextLogging()
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                status = qmsl_CommandCenter.DisableTextLogging();
            }
            return status;
        }

        /// <summary>
        /// Unlike the other wrappers, this calls Reset on its own and returns Reset's status. It
        /// runs under the same lock, so it cannot clear parameters that another thread is in the
        /// middle of pushing.
        /// </summary>
        public static byte Reset()
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                status = qmsl_CommandCenter.Reset();
            }
            return status;
        }

        /// <summary>
        /// Reads the count without the lock or a Reset, whereas GetQmslAsyncTextLog below takes
        /// both before it fetches a message.
        /// </summary>
        public static UInt32 GetNumAsyncTextLogs()
        {
            return qmsl_CommandCenter.GetNumAsyncTextLogs();
        }

        /// <summary>
        /// Resets under the lock, then returns the message text from GetQmslAsyncTextLog.
        /// </summary>
        public static string GetQmslAsyncTextLog()
        {
            string asyncMessage;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                asyncMessage = qmsl_CommandCenter.GetQmslAsyncTextLog();
            }
            return asyncMessage;
        }

        /// <summary>
        /// Like GetNumAsyncTextLogs, this count is read without the lock or a Reset.
        /// </summary>
        public static UInt32 GetNumF3MessageLogs()
        {
            return qmsl_CommandCenter.GetNumF3MessageLogs();
        }

        /// <summary>
        /// Resets under the lock before fetching one F3 message text, in the same way as
        /// GetQmslAsyncTextLog.
        /// </summary>
        public static string GetF3MessageLog()
        {
            string f3Message;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                f3Message = qmsl_CommandCenter.GetF3MessageLog();
            }
            return f3Message;
        }

        /// <summary>
        /// isEnable is passed through as is, so the same method switches F3 message logging either
        /// on or off.
        /// </summary>
        public static byte EnableF3MessageLogging(bool isEnable)
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                status = qmsl_CommandCenter.EnableF3MessageLogging(isEnable);
            }
            return status;
        }

        #endregion Logging

        /// <summary>
        /// Pushes driverMode as the single unsigned long argument and runs the driver-load API
        /// under the lock.
        /// </summary>
        public static void SetDriver(
            uint driverMode)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_Load_Driver";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(driverMode);

                status = qmsl_CommandCenter.APICall(apiName);
            }
        }

        /// <summary>
        /// Pushes one unsigned long argument, Mode, before the sleep/wake API runs.
        /// </summary>
        public static void SetSleepWake(uint Mode)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_V3_SLEEP_WAKE";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(Mode);

                status = qmsl_CommandCenter.APICall(apiName);
            }
        }

        /// <summary>
        /// thermVal is popped as an unsigned char and widened to uint, so it ranges from 0 to 255.
        /// It is assigned inside the lock right after the call, whatever the status.
        /// </summary>
        public static void GetThermalVal(out uint thermVal)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_GET_THERM";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);
                thermVal = qmsl_CommandCenter.GetParamUnsignedChar();
            }
        }

        #endregion QMSL Config API's

        #region Calibration API's

        /// <summary>
        /// Both values are pushed as unsigned ints, Channel first and ChainMask second.
        /// </summary>
        public static void SelfInitStart_AR6004(
            uint Channel,
            uint ChainMask)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_SELF_INIT_CAL";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedInt(Channel);
                qmsl_CommandCenter.AddParamUnsignedInt(ChainMask);

                status = qmsl_CommandCenter.APICall(apiName);
            }
        }

        /// <summary>
        /// commit_location goes out as one unsigned char.
        /// </summary>
        public static void SelfInitCommit_AR6004(byte commit_location)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_SELF_INIT_COMMIT";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedChar(commit_location);

                status = qmsl_CommandCenter.APICall(apiName);
            }
        }

        /// <summary>
        /// Pushes channel and chainMask, runs the result query, then pops fourteen unsigned longs
        /// into seven two-element arrays.
        /// </summary>
        public static void GetSelfInitResult_AR6004(
                            uint channel,
                            uint chainMask,
                            out uint[] olpcGainDelta,
                            out uint[] thermCal,
                            out uint[] cmac_olpc,
                            out uint[] cmac_psat,
                            out uint[] cmac_olpc_Pcdac,
                            out uint[] cmac_psat_Pcdac,
                            out uint[] PsatParm)
        {
            byte status = 0;

            // The arrays are created before the lock, so every out parameter is assigned even if
            // the call or a pop throws.
            olpcGainDelta = new uint[2];
            thermCal = new uint[2];
            cmac_psat = new uint[2];
            cmac_olpc = new uint[2];
            cmac_psat_Pcdac = new uint[2];
            cmac_olpc_Pcdac = new uint[2];
            PsatParm = new uint[2];

            string apiName = "QLIB_FTM_WLAN_Pritebex_GET_SELF_INIT_CAL_RESULT";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedInt(channel);
                qmsl_CommandCenter.AddParamUnsignedInt(chainMask);

                status = qmsl_CommandCenter.APICall(apiName);

                // Pops are interleaved by index. The first seven values fill element 0 of each
                // array in the order listed, and the next seven fill element 1. For example, the
                // third value popped goes to cmac_olpc[0] and the eighth goes to olpcGainDelta[1].
                // Only this pop order has to match the API; the allocation order above does not.
                for (int i = 0; i < 2; i++)
                {
                    olpcGainDelta[i] = qmsl_CommandCenter.GetParamUnsignedLong();
                    thermCal[i] = qmsl_CommandCenter.GetParamUnsignedLong();
                    cmac_olpc[i] = qmsl_CommandCenter.GetParamUnsignedLong();
                    cmac_psat[i] = qmsl_CommandCenter.GetParamUnsignedLong();
                    cmac_olpc_Pcdac[i] = qmsl_CommandCenter.GetParamUnsignedLong();
                    cmac_psat_Pcdac[i] = qmsl_CommandCenter.GetParamUnsignedLong();
                    PsatParm[i] = qmsl_CommandCenter.GetParamUnsignedLong();
                }
            }
        }

        public static void SelfInitStart_AR6003()
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_SELF_INIT_START";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);
            }
        }

        /// <summary>
        /// Pops three groups of seven values, again interleaved by index. Each group holds two
        /// signed chars, one unsigned char and then four doubles, for 21 pops in all. For example,
        /// the eighth pop lands in olpcGainDelta_diff[1].
        /// </summary>
        public static void GetSelfInitResult_AR6003(
                            out sbyte[] olpcGainDelta_diff,
                            out sbyte[] olpcGainDelta_abs,
                            out byte[] thermCalVal,
                            out double[] lineSlope,
                            out double[] lineVariance,
                            out double[] cmac_psat,
                            out double[] cmac_olpc)
        {
            byte status = 0;

            // All seven arrays are sized for the three groups read below. They exist before the
            // lock, so they are assigned even if a pop throws.
            olpcGainDelta_diff = new sbyte[3];
            olpcGainDelta_abs = new sbyte[3];
            thermCalVal = new byte[3];
            lineSlope = new double[3];
            lineVariance = new double[3];
            cmac_psat = new double[3];
            cmac_olpc = new double[3];

            string apiName = "QLIB_FTM_WLAN_Pritebex_GET_SELF_INIT_RESULT";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);

                for (int i = 0; i < 3; i++)
                {
                    // GetParamChar returns a signed byte, so negative deltas keep their sign;
                    // thermCalVal two lines below comes back unsigned instead.
                    olpcGainDelta_diff[i] = qmsl_CommandCenter.GetParamChar();
                    olpcGainDelta_abs[i] = qmsl_CommandCenter.GetParamChar();
                    thermCalVal[i] = qmsl_CommandCenter.GetParamUnsignedChar();
                    lineSlope[i] = qmsl_CommandCenter.GetParamDouble();
                    lineVariance[i] = qmsl_CommandCenter.GetParamDouble();
                    cmac_psat[i] = qmsl_CommandCenter.GetParamDouble();
                    cmac_olpc[i] = qmsl_CommandCenter.GetParamDouble();
                }
            }
        }

        #endregion Calibration API's

        #region MAC APIs

        /// <summary>
        /// Pushes mac[0] to mac[5] as six unsigned chars. A shorter array throws
        /// IndexOutOfRangeException inside the lock, which the lock statement releases, and any
        /// bytes past index 5 are ignored.
        /// </summary>
        public static byte Set_RX_MAC_Pritebex(byte[] mac)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_SET_RX_MAC_ADDRESS";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                for (int i = 0; i < 6; i++)
                {
                    qmsl_CommandCenter.AddParamUnsignedChar(mac[i]);
                }
                status = qmsl_CommandCenter.APICall(apiName);
            }

            return status;
        }

        /// <summary>
        /// Uses the same six-byte push as Set_RX_MAC_Pritebex, sent to the V3 set-address API
        /// instead.
        /// </summary>
        public static byte Set_MAC_V3_Pritebex(byte[] mac)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_V3_SET_MAC_ADDRESS";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                for (int i = 0; i < 6; i++)
                {
                    qmsl_CommandCenter.AddParamUnsignedChar(mac[i]);
                }
                status = qmsl_CommandCenter.APICall(apiName);
            }

            return status;
        }

        /// <summary>
        /// The six address bytes go first and macLocation goes last as a signed int.
        /// Get_MAC_Pritebex, by contrast, pushes the location as its only argument.
        /// </summary>
        public static byte Set_MAC_Pritebex(byte[] mac, int macLocation)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_WRITE_MAC_ADDRESS";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                for (int i = 0; i < 6; i++)
                {
                    qmsl_CommandCenter.AddParamUnsignedChar(mac[i]);
                }
                qmsl_CommandCenter.AddParamInt(macLocation);
                status = qmsl_CommandCenter.APICall(apiName);
            }

            return status;
        }

        /// <summary>
        /// Pushes macLocation, runs the read, then pops six unsigned chars into mac. The pops run
        /// whatever status the call returns, and that status is returned alongside the bytes.
        /// </summary>
        public static byte Get_MAC_Pritebex(int macLocation, out byte[] mac)
        {
            byte status = 0;

            // mac is created before the lock so the out parameter is set on every path that
            // returns.
            mac = new byte[6];

            string apiName = "QLIB_FTM_WLAN_Pritebex_READ_MAC_ADDRESS";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamInt(macLocation);

                status = qmsl_CommandCenter.APICall(apiName);

                for (int i = 0; i < 6; i++)
                {
                    mac[i] = qmsl_CommandCenter.GetParamUnsignedChar();
                }
            }

            return status;
        }

        /// <summary>
        /// Uses the same six-byte push as the other setters, sent to the OTP address API.
        /// </summary>
        public static byte Set_OTP_MAC_Pritebex(byte[] mac)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_SET_OTP_MAC_ADDRESS";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                for (int i = 0; i < 6; i++)
                {
                    qmsl_CommandCenter.AddParamUnsignedChar(mac[i]);
                }
                status = qmsl_CommandCenter.APICall(apiName);
            }

            return status;
        }

        #endregion MAC API

        #region OTP API

        /// <summary>
        /// Pushes otpOffset and length as signed longs, then pops one string per requested item
        /// into otp.
        /// </summary>
        public static byte Read_OTP_Pritebex(int otpOffset, int length, out string[] otp)
        {
            byte status = 0;

            // otp has eight slots, so length must be at most 8; a larger length makes otp[i] throw
            // after the call. When length is smaller, the slots past it stay null.
            otp = new string[8];

            string apiName = "QLIB_FTM_WLAN_Pritebex_ReadSegmentOTP";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamLong(otpOffset);
                qmsl_CommandCenter.AddParamLong(length);

                status = qmsl_CommandCenter.APICall(apiName);

                for (int i = 0; i < length; i++)
                {
                    otp[i] = qmsl_CommandCenter.GetParamString();
                }
            }

            return status;
        }

        #endregion OTP API

        #region RF Test API

        /// <summary>
        /// Pushes five unsigned longs in the order mode, enANI, freq, WlanMode, antenna. RxPritebex
        /// below uses a different order and takes a rxChain argument.
        /// </summary>
        public static void RxPritebex_V3(
                            uint mode,
                            uint enANI,
                            uint freq,
                            uint WlanMode,
                            uint antenna)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_V3_CONT_RECEIVE_HT";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(mode);
                qmsl_CommandCenter.AddParamUnsignedLong(enANI);
                qmsl_CommandCenter.AddParamUnsignedLong(freq);
                qmsl_CommandCenter.AddParamUnsignedLong(WlanMode);
                qmsl_CommandCenter.AddParamUnsignedLong(antenna);

                status = qmsl_CommandCenter.APICall(apiName);
            }

        }
        /// <summary>
        /// Pushes fourteen arguments in declaration order. txPwr is the one exception to the
        /// unsigned long type: it is converted implicitly from uint to double, so 15 goes out as
        /// 15.0.
        /// </summary>
        public static void TxPritebex_V4(
                            uint mode,
                            uint freq,
                            uint dataRate,
                            uint txPwr,
                            uint antenna,
                            uint enANI,
                            uint scramblerOff,
                            uint aifsn,
                            uint pktSz,
                            uint TxPattern,
                            uint ShortGuard,
                            uint NumPackets,
                            uint WlanMode,
                            uint tpcm)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_V4_CONT_TRANSMIT";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(mode);
                qmsl_CommandCenter.AddParamUnsignedLong(freq);
                qmsl_CommandCenter.AddParamUnsignedLong(dataRate);
                qmsl_CommandCenter.AddParamDouble(txPwr);
                qmsl_CommandCenter.AddParamUnsignedLong(antenna);
                qmsl_CommandCenter.AddParamUnsignedLong(enANI);
                qmsl_CommandCenter.AddParamUnsignedLong(scramblerOff);
                qmsl_CommandCenter.AddParamUnsignedLong(aifsn);
                qmsl_CommandCenter.AddParamUnsignedLong(pktSz);
                qmsl_CommandCenter.AddParamUnsignedLong(TxPattern);
                qmsl_CommandCenter.AddParamUnsignedLong(ShortGuard);
                qmsl_CommandCenter.AddParamUnsignedLong(NumPackets);
                qmsl_CommandCenter.AddParamUnsignedLong(WlanMode);
                qmsl_CommandCenter.AddParamUnsignedLong(tpcm);

                status = qmsl_CommandCenter.APICall(apiName);
            }
        }

        /// <summary>
        /// Has the same five-slot shape as RxPritebex_V3, but antenna comes fourth and rxChain
        /// fifth, where V3 has WlanMode and antenna.
        /// </summary>
        public static void RxPritebex(
                            uint mode,
                            uint enANI,
                            uint freq,
                            uint antenna,
                            uint rxChain)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_Rx";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(mode);
                qmsl_CommandCenter.AddParamUnsignedLong(enANI);
                qmsl_CommandCenter.AddParamUnsignedLong(freq);
                qmsl_CommandCenter.AddParamUnsignedLong(antenna);
                qmsl_CommandCenter.AddParamUnsignedLong(rxChain);

                status = qmsl_CommandCenter.APICall(apiName);
            }

        }
        /// <summary>
        /// Makes the same fourteen pushes as TxPritebex_V4, including txPwr as a double, and adds
        /// txChain as a fifteenth unsigned long at the end.
        /// </summary>
        public static void TxPritebex(
                            uint mode,
                            uint freq,
                            uint dataRate,
                            uint txPwr,
                            uint antenna,
                            uint enANI,
                            uint scramblerOff,
                            uint aifsn,
                            uint pktSz,
                            uint TxPattern,
                            uint ShortGuard,
                            uint NumPackets,
                            uint WlanMode,
                            uint tpcm,
                            uint txChain)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_Tx";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(mode);
                qmsl_CommandCenter.AddParamUnsignedLong(freq);
                qmsl_CommandCenter.AddParamUnsignedLong(dataRate);
                qmsl_CommandCenter.AddParamDouble(txPwr);
                qmsl_CommandCenter.AddParamUnsignedLong(antenna);
                qmsl_CommandCenter.AddParamUnsignedLong(enANI);
                qmsl_CommandCenter.AddParamUnsignedLong(scramblerOff);
                qmsl_CommandCenter.AddParamUnsignedLong(aifsn);
                qmsl_CommandCenter.AddParamUnsignedLong(pktSz);
                qmsl_CommandCenter.AddParamUnsignedLong(TxPattern);
                qmsl_CommandCenter.AddParamUnsignedLong(ShortGuard);
                qmsl_CommandCenter.AddParamUnsignedLong(NumPackets);
                qmsl_CommandCenter.AddParamUnsignedLong(WlanMode);
                qmsl_CommandCenter.AddParamUnsignedLong(tpcm);
                qmsl_CommandCenter.AddParamUnsignedLong(txChain);

                status = qmsl_CommandCenter.APICall(apiName);
            }
        }
        /// <summary>
        /// Pops four results in this order: total packets as an unsigned long, RSSI as a double,
        /// then two unsigned long error counts. The out values are set whatever the status.
        /// </summary>
        public static void RxPritebex_Report(
                            out uint totalPkt,
                            out double rssi,
                            out uint iCRCErr,
                            out uint iSECErr)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_Rx_Report";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);

                totalPkt = qmsl_CommandCenter.GetParamUnsignedLong();
                rssi = qmsl_CommandCenter.GetParamDouble();
                iCRCErr = qmsl_CommandCenter.GetParamUnsignedLong();
                iSECErr = qmsl_CommandCenter.GetParamUnsignedLong();
            }

        }
        /// <summary>
        /// Uses the same four-value layout as RxPritebex_Report, read from the V4 receive-report
        /// API.
        /// </summary>
        public static void RxPritebex_V4_Report(
                           out uint totalPkt,
                           out double rssi,
                           out uint iCRCErr,
                           out uint iSECErr)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_Pritebex_V4_RECEIVE_REPORT";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);

                totalPkt = qmsl_CommandCenter.GetParamUnsignedLong();
                rssi = qmsl_CommandCenter.GetParamDouble();
                iCRCErr = qmsl_CommandCenter.GetParamUnsignedLong();
                iSECErr = qmsl_CommandCenter.GetParamUnsignedLong();
            }
        }
        #endregion RF Test API

        #region GEN6 RF Test API

        /// <summary>
        /// Pushes wlanID, runs the start API, pops the one-byte nv_version and appends a line to
        /// log. For wlanID 0, an nv_version of 3 and status 1, the text "
        /// QLIB_FTM_WLAN_GEN6_START(0,3) status:1" is added after the caller's log.
        /// </summary>
        public static void START_GEN6(int wlanID, out byte nv_version, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_START";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamInt(wlanID);

                status = qmsl_CommandCenter.APICall(apiName);
                nv_version = qmsl_CommandCenter.GetParamUnsignedChar();
                log1 = apiName + "(" + wlanID + "," + nv_version + ")";
            }
            // The log is extended outside the lock, using values already copied into locals.
            log = log + " " + log1 + " status:" + status;
        }

        /// <summary>
        /// Pushes no arguments and appends " QLIB_FTM_WLAN_GEN6_STOP status:N" to the caller's log.
        /// </summary>
        public static void STOP_GEN6(ref string log)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_GEN6_STOP";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " status:" + status;
        }

        /// <summary>
        /// enable goes out as one unsigned char and is echoed into the log together with the
        /// status.
        /// </summary>
        public static void GEN6_ENABLE_DPD(byte enable, ref string log)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_GEN6_ENABLE_DPD";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedChar(enable);

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " enable:" + enable + " status:" + status;
        }

        /// <summary>
        /// channel and channelBondingState are pushed as unsigned ints, in that order. The log text
        /// is built inside the lock and names the call with a "_V2" suffix, for example "
        /// QLIB_FTM_WLAN_GEN6_SET_CHANNEL_V2 channel:36 ChannState:0 status:1".
        /// </summary>
        public static void SET_CHANNEL_GEN6_V2(uint channel, uint channelBondingState, ref string log)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_GEN6_SET_CHANNEL";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedInt(channel);
                qmsl_CommandCenter.AddParamUnsignedInt(channelBondingState);

                status = qmsl_CommandCenter.APICall(apiName);
                log = log + " " + apiName + "_V2 channel:" + channel + " ChannState:" + channelBondingState + " status:" + status;
            }
        }

        /// <summary>
        /// antenna is pushed as an unsigned int. The API name differs from the GEN6 family, but the
        /// log format is the same.
        /// </summary>
        public static void ANTENNA_SELECT(uint antenna, ref string log)
        {
            byte status;

            string apiName = "QLIB_FTM_WLAN_WCN_ANTENNA_SELECT";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedInt(antenna);

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " antenna:" + antenna + " status:" + status;
        }

        /// <summary>
        /// iChain is a byte but is widened and pushed through the unsigned int call rather than as
        /// an unsigned char.
        /// </summary>
        public static void ENABLE_CHAINS(byte iChain, ref string log)
        {
            byte status;

            string apiName = "QLIB_FTM_WLAN_GEN6_ENABLE_CHAINS";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedInt(iChain);

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " iChain:" + iChain + " status:" + status;
        }

        /// <summary>
        /// modeVal goes out as one unsigned char.
        /// </summary>
        public static void GEN6_CLOSE_TPC_LOOP_V2(byte modeVal, ref string log)
        {
            byte status;

            string apiName = "QLIB_FTM_WLAN_GEN6_CLOSE_TPC_LOOP_V2";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedChar(modeVal);

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " modeVal:" + modeVal + " status:" + status;
        }

        /// <summary>
        /// Sends gain as an unsigned int to the same API as the uint overload of
        /// TX_WAVEFORM_GAIN_V2_GEN6. Only the log format differs: " NAME gain:5 status:1" here,
        /// versus " NAME(5) " there.
        /// </summary>
        public static void GEN6_SET_TX_WAVEFORM_GAIN_V2(uint gain, ref string log)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedInt(gain);

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " gain:" + gain + " status:" + status;
        }

        /// <summary>
        /// txPwr is pushed as a double without conversion and echoed into the log.
        /// </summary>
        public static void GEN6_SET_CLOSED_LOOP_POWER(double txPwr, ref string log)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_GEN6_SET_CLOSED_LOOP_POWER";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamDouble(txPwr);

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " txPwr:" + txPwr + " status:" + status;
        }

        /// <summary>
        /// source is widened from uint to a 64-bit value and pushed with AddParamLongLong; the log
        /// labels it "txPwr:".
        /// </summary>
        public static void GEN6_SET_PWR_INDEX_SOURCE(uint source, ref string log)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_GEN6_SET_PWR_INDEX_SOURCE";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamLongLong(source);

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " txPwr:" + source + " status:" + status;
        }

        /// <summary>
        /// Pushes eight arguments in declaration order with mixed widths: an unsigned long, three
        /// unsigned shorts, an unsigned long, an unsigned char, then two unsigned longs. The log
        /// gains only the API name, not the values or the status.
        /// </summary>
        public static void Tx_SET_FRAME_GEN6(uint iNumTestFrame, ushort iPayloadSize, ushort payloadType, ushort payloadFixedByte, uint iFrameSpacing,
                            byte iFCSCal, uint iRate, uint iPreamble, ref string log)
        {
            byte status = 0;
            string apiName = "QLIB_FTM_WLAN_GEN6_SET_TX_FRAME_V2";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(iNumTestFrame);
                qmsl_CommandCenter.AddParamUnsignedShort(iPayloadSize);
                qmsl_CommandCenter.AddParamUnsignedShort(payloadType);
                qmsl_CommandCenter.AddParamUnsignedShort(payloadFixedByte);
                qmsl_CommandCenter.AddParamUnsignedLong(iFrameSpacing);
                qmsl_CommandCenter.AddParamUnsignedChar(iFCSCal);
                qmsl_CommandCenter.AddParamUnsignedLong(iRate);
                qmsl_CommandCenter.AddParamUnsignedLong(iPreamble);

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " ";
        }

        /// <summary>
        /// Follows the same sequence as Tx_SET_FRAME_GEN6 without payloadType and payloadFixedByte.
        /// It is sent to the non-V2 frame API and writes no log.
        /// </summary>
        public static void Tx_CONFIGURE_FRAME_GEN6(uint iNumTestFrame, ushort iPayloadSize, uint iFrameSpacing, byte iFCSCal, uint iRate, uint iPreamble)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_GEN6_SET_TX_FRAME";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(iNumTestFrame);
                qmsl_CommandCenter.AddParamUnsignedShort(iPayloadSize);
                qmsl_CommandCenter.AddParamUnsignedLong(iFrameSpacing);
                qmsl_CommandCenter.AddParamUnsignedChar(iFCSCal);
                qmsl_CommandCenter.AddParamUnsignedLong(iRate);
                qmsl_CommandCenter.AddParamUnsignedLong(iPreamble);

                status = qmsl_CommandCenter.APICall(apiName);
            }

        }

        /// <summary>
        /// Pops a single unsigned char into onOff after the query, whatever the status.
        /// </summary>
        public static void QUERY_TX_ONOFF_GEN6(out byte onOff)

        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_GEN6_QUERY_TX_ONOFF";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);
                onOff = qmsl_CommandCenter.GetParamUnsignedChar();
            }
        }

        /// <summary>
        /// onOff is pushed as an unsigned char, and the log records "NAME(onOff)" without the
        /// status.
        /// </summary>
        public static void TX_PKT_START_STOP_GEN6(byte onOff, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_TX_PKT_START_STOP";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedChar(onOff);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + onOff + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// This overload handles uint gains and pushes gain as an unsigned int. A byte argument
        /// resolves to the byte overload further down, which uses the same API name but pushes an
        /// unsigned char. The caller's variable type therefore decides the width sent.
        /// </summary>
        public static void TX_WAVEFORM_GAIN_V2_GEN6(uint gain, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedInt(gain);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + gain + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// Pushes chain and then gain, each as an unsigned char; the log shows "NAME(chain,gain)".
        /// </summary>
        public static void TX_FORCE_PKTGAIN_GEN6(byte chain, byte gain, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_FORCE_PKT_TX_GAIN";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedChar(chain);
                qmsl_CommandCenter.AddParamUnsignedChar(gain);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + chain + "," + gain + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// Sends the non-V2 waveform gain as one unsigned char, to a different API from the V2
        /// overloads.
        /// </summary>
        public static void TX_WAVEFORM_GAIN_GEN6(byte gain, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedChar(gain);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + gain + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// This is the byte overload of TX_WAVEFORM_GAIN_V2_GEN6. It calls the same API as the uint
        /// overload, but gain is pushed as an unsigned char.
        /// </summary>
        public static void TX_WAVEFORM_GAIN_V2_GEN6(byte gain, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_SET_TX_WAVEFORM_GAIN_V2";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedChar(gain);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + gain + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// tone is signed and pushed with AddParamLong, so negative values such as -5 pass through;
        /// ampl goes out as an unsigned long.
        /// </summary>
        public static void GEN6_GEN_RF_CW(int tone, uint ampl, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_GEN_RF_CW";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamLong(tone);
                qmsl_CommandCenter.AddParamUnsignedLong(ampl);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + tone + "," + ampl + ")";
            }
            log = log + " " + log1 + " status:" + status;
        }

        /// <summary>
        /// Takes no arguments; the log records the API name and status.
        /// </summary>
        public static void GEN6_START_RF_WAVEFORM(ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_START_RF_WAVEFORM";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName;
            }
            log = log + " " + log1 + " status:" + status;
        }

        /// <summary>
        /// Has the same no-argument shape and log format as GEN6_START_RF_WAVEFORM, but calls the
        /// stop API.
        /// </summary>
        public static void GEN6_STOP_RF_WAVEFORM(ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_STOP_RF_WAVEFORM";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName;
            }
            log = log + " " + log1 + " status:" + status;
        }

        /// <summary>
        /// Makes a no-argument call to a separate API from GEN6_STOP_RF_WAVEFORM, with the same log
        /// format.
        /// </summary>
        public static void GEN6_STOP_WAVEFORM(ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_STOP_WAVEFORM";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName;
            }
            log = log + " " + log1 + " status:" + status;
        }

        /// <summary>
        /// Pushes nothing, then pops nine unsigned long counters followed by one unsigned char. The
        /// pop order is legacy, gfSimo20, gfMimo20, mmSimo20, mmMimo20, txbShort, txbLong, txbSlr,
        /// total, which differs from the parameter list order. The assignment order below, not the
        /// signature, is what must match the API's output order.
        /// </summary>
        public static void GEN6_QUERY_TX_STATUS(
                                    out byte txStatus, out ushort rawAdc,
                                    out uint legacy, out uint txbShort, out uint txbLong,
                                    out uint gfSimo20, out uint mmSimo20,
                                    out uint gfMimo20, out uint mmMimo20, out uint txbSlr,
                                    out uint total, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_QUERY_TX_STATUS";
            apiName = "QLIB_FTM_WLAN_GEN6_QUERY_TX_STATUS";
            // rawAdc is set up front so the out parameter is assigned on every path; it is not
            // read from the response.
            rawAdc = 0;

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);

                legacy = qmsl_CommandCenter.GetParamUnsignedLong();
                gfSimo20 = qmsl_CommandCenter.GetParamUnsignedLong();
                gfMimo20 = qmsl_CommandCenter.GetParamUnsignedLong();
                mmSimo20 = qmsl_CommandCenter.GetParamUnsignedLong();
                mmMimo20 = qmsl_CommandCenter.GetParamUnsignedLong();
                txbShort = qmsl_CommandCenter.GetParamUnsignedLong();
                txbLong = qmsl_CommandCenter.GetParamUnsignedLong();
                txbSlr = qmsl_CommandCenter.GetParamUnsignedLong();
                total = qmsl_CommandCenter.GetParamUnsignedLong();
                txStatus = qmsl_CommandCenter.GetParamUnsignedChar();
                // Any nonzero raw txStatus collapses to 1, so 5 becomes 1 and 0 stays 0.
                if (txStatus > 0)
                {
                    txStatus = 1;
                }
                else
                {
                    txStatus = 0;
                    rawAdc = 0;
                }

                log1 = apiName;
            }
            // This log entry starts with a newline rather than a space and records only the total
            // counter and the status.
            log = log + "\n" + log1 + " total:" + total + " status:" + status;
        }

        /// <summary>
        /// mask is pushed as an unsigned long and echoed into the log.
        /// </summary>
        public static void GEN6_SET_RX_DISABLE_MODE_V2(uint mask, ref string log)
        {
            byte status;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_SET_RX_DISABLE_MODE_V2";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(mask);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + mask + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// Pops a signed short and then an unsigned short. The log is built after the lock is
        /// released, from the copied locals, in the form " NAME(rssiVals:-40)(numRxChains:1) ".
        /// </summary>
        public static void GEN6_GET_RX_RSSI_VAL(out short rssiVals, out ushort numRxChains, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_GET_RX_RSSI_VAL";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);

                rssiVals = qmsl_CommandCenter.GetParamShort();
                numRxChains = qmsl_CommandCenter.GetParamUnsignedShort();
            }
            log1 = apiName + "(rssiVals:" + rssiVals + ")(numRxChains:" + numRxChains + ")";
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// Uses the same pop layout and log format as GEN6_GET_RX_RSSI_VAL, reading from the
        /// unicast MAC packet RSSI API.
        /// </summary>
        public static void GEN6_GET_UNICAST_MAC_PKT_RSSI(out short rssiVals, out ushort numRxChains, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_GET_UNICAST_MAC_PKT_RSSI";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);

                rssiVals = qmsl_CommandCenter.GetParamShort();
                numRxChains = qmsl_CommandCenter.GetParamUnsignedShort();
            }
            log1 = apiName + "(rssiVals:" + rssiVals + ")(numRxChains:" + numRxChains + ")";
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// Pushes no arguments and pops nothing; the log records just the API name.
        /// </summary>
        public static void GEN6_RESET_RX_PACKET_STATISTICS(ref string log)
        {
            byte status = 0;
            string apiName = "QLIB_FTM_WLAN_GEN6_RESET_RX_PACKET_STATISTICS";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + " ";
        }

        /// <summary>
        /// Pops three unsigned long counters in the order total, MAC, error. For values 100, 98 and
        /// 2, the log gains " NAME(100,98,2) ".
        /// </summary>
        public static void GEN6_GET_RX_PACKET_COUNTS(out uint totalPkts, out uint macPkts, out uint errPkts, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_GET_RX_PACKET_COUNTS";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);

                totalPkts = qmsl_CommandCenter.GetParamUnsignedLong();
                macPkts = qmsl_CommandCenter.GetParamUnsignedLong();
                errPkts = qmsl_CommandCenter.GetParamUnsignedLong();
            }
            log1 = apiName + "(" + totalPkts + "," + macPkts + "," + errPkts + ")";
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// Pushes conf as an unsigned long and pops nothing; the log records " NAME(conf)" without
        /// the status.
        /// </summary>
        public static void GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF(uint conf, ref string log)
        {
            byte status = 0;

            string apiName = "QLIB_FTM_WLAN_GEN6_GET_UNICAST_MAC_PKT_RSSI_CONF";
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedLong(conf);

                status = qmsl_CommandCenter.APICall(apiName);
            }
            log = log + " " + apiName + "(" + conf + ")";
        }

        #endregion GEN6 RF Test API

        #region XML + BIN API

        /// <summary>
        /// Pushes three file paths as strings in the order XML, bin, dictionary, and echoes them
        /// into the log in that order.
        /// </summary>
        public static void GEN6_READ_XML_WRITE_NVBIN(string xmlfileName, string binfileName, string dictionaryfileName, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_READ_XML_WRITE_NVBIN";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                qmsl_CommandCenter.AddParamString(xmlfileName);
                qmsl_CommandCenter.AddParamString(binfileName);
                qmsl_CommandCenter.AddParamString(dictionaryfileName);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + xmlfileName + "," + binfileName + "," + dictionaryfileName + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// Pushes the same three paths in the same XML, bin, dictionary order as
        /// GEN6_READ_XML_WRITE_NVBIN; only the API name differs.
        /// </summary>
        public static void GEN6_READ_NVBIN_WRITE_XML(string xmlfileName, string binfileName, string dictionaryfileName, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_READ_NVBIN_WRITE_XML";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                qmsl_CommandCenter.AddParamString(xmlfileName);
                qmsl_CommandCenter.AddParamString(binfileName);
                qmsl_CommandCenter.AddParamString(dictionaryfileName);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + xmlfileName + "," + binfileName + "," + dictionaryfileName + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// Pushes one XML path as the only string argument.
        /// </summary>
        public static void GEN6_READ_XML_WRITE_NV(string xmlfileName, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_READ_XML_WRITE_NV";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                qmsl_CommandCenter.AddParamString(xmlfileName);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + xmlfileName + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// Uses the same single-path push as GEN6_READ_XML_WRITE_NV, with the read-NV API.
        /// </summary>
        public static void GEN6_READ_NV_WRITE_XML(string xmlfileName, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_READ_NV_WRITE_XML";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                qmsl_CommandCenter.AddParamString(xmlfileName);

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + xmlfileName + ")";
            }
            log = log + " " + log1 + " ";
        }

        public static void GEN6_GET_MAC_ADDR_V2(int whichMac, out byte[] macAddr, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_GET_MAC_ADDR_V2";

            // macAddr and temp_macAddr refer to the same array, which receives the six popped
            // bytes.
            byte[] temp_macAddr = new byte[6];
            macAddr = temp_macAddr;

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                // whichMac is the only argument pushed.
                qmsl_CommandCenter.AddParamInt(whichMac);

                status = qmsl_CommandCenter.APICall(apiName);

                // Six unsigned chars are popped into the shared array, whatever the status.
                for (int i = 0; i < 6; i++)
                {
                    macAddr[i] = qmsl_CommandCenter.GetParamUnsignedChar();
                }
                // Each byte is formatted with "X" and no padding. The bytes 00 0A FF 10 20 30
                // therefore log as "0:A:FF:10:20:30".
                log1 = apiName + "(" + macAddr[0].ToString("X") + ":" + macAddr[1].ToString("X") + ":" + macAddr[2].ToString("X")
                    + ":" + macAddr[3].ToString("X") + ":" + macAddr[4].ToString("X") + ":" + macAddr[5].ToString("X") + ")";
            }
            log = log + " " + log1 + " ";
        }

        /// <summary>
        /// whichMac goes first and the six address bytes after it, the reverse of Set_MAC_Pritebex,
        /// where the location is pushed last. macAddr needs at least six elements.
        /// </summary>
        public static void GEN6_SET_MAC_ADDR_V2(int whichMac, byte[] macAddr, ref string log)
        {
            byte status = 0;
            string log1;
            string apiName = "QLIB_FTM_WLAN_GEN6_SET_MAC_ADDR_V2";

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamInt(whichMac);
                for (int i = 0; i < 6; i++)
                {
                    qmsl_CommandCenter.AddParamUnsignedChar(macAddr[i]);
                }

                status = qmsl_CommandCenter.APICall(apiName);
                log1 = apiName + "(" + macAddr[0].ToString("X") + ":" + macAddr[1].ToString("X") + ":" + macAddr[2].ToString("X")
                    + ":" + macAddr[3].ToString("X") + ":" + macAddr[4].ToString("X") + ":" + macAddr[5].ToString("X") + ")";
            }
            log = log + " " + log1 + " ";
        }

        #endregion XML + BIN API

        #region RFFE, FTM and EFS API

        /// <summary>
        /// Chooses the multi-byte API when NumBytesIn is above 1 and the single-byte API when it is
        /// exactly 1. For NumBytesIn 0 neither branch runs, so apiName stays null and is passed to
        /// APICall as is.
        /// </summary>
        public static byte ReadRFFE(byte NumBytesIn, byte Mode, byte Channel, byte SlaveId, ushort Address, byte Speed, out ulong[] Data)
        {
            string apiName = null;
            byte status = 0;
            bool isMultiByte = false;
            // Data stays null unless the call returns status 1.
            Data = null;

            if (NumBytesIn > 1)
            {
                apiName = "QLIB_FTM_RFFE_MULTIBYTE_READWRITE_CMD";
                isMultiByte = true;
            }
            else if (NumBytesIn == 1)
            {
                apiName = "QLIB_FTM_RFFE_READWRITE_CMD";
                isMultiByte = false;
            }

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedChar(Mode);
                // This slot holds 1 here and 0 in WriteRFFE. Mode, Channel, SlaveId and Address
                // fill the other header slots the same way in both methods.
                qmsl_CommandCenter.AddParamUnsignedChar(1);
                qmsl_CommandCenter.AddParamUnsignedChar(Channel);
                qmsl_CommandCenter.AddParamUnsignedChar(SlaveId);
                qmsl_CommandCenter.AddParamUnsignedShort(Address);
                // In multi-byte mode, the byte count is followed by four zero unsigned longs in
                // the slots where WriteRFFE sends Data[0] to Data[3]. In single-byte mode, one
                // zero unsigned char fills the data slot. Speed is pushed last in both modes.
                if (isMultiByte)
                {
                    qmsl_CommandCenter.AddParamUnsignedChar(NumBytesIn);
                    qmsl_CommandCenter.AddParamUnsignedLong(0);
                    qmsl_CommandCenter.AddParamUnsignedLong(0);
                    qmsl_CommandCenter.AddParamUnsignedLong(0);
                    qmsl_CommandCenter.AddParamUnsignedLong(0);
                }
                else
                {
                    qmsl_CommandCenter.AddParamUnsignedChar(0);
                }
                qmsl_CommandCenter.AddParamUnsignedChar(Speed);

                status = qmsl_CommandCenter.APICall(apiName);

                // Results are popped only on status 1: four unsigned longs for a multi-byte read,
                // or one unsigned char for a single-byte read, each widened to ulong. For example,
                // a single-byte read that returns 0x5A gives Data = { 0x5A }.
                if (status == 1)
                {
                    if (isMultiByte)
                    {
                        Data = new ulong[4];
                        Data[0] = qmsl_CommandCenter.GetParamUnsignedLong();
                        Data[1] = qmsl_CommandCenter.GetParamUnsignedLong();
                        Data[2] = qmsl_CommandCenter.GetParamUnsignedLong();
                        Data[3] = qmsl_CommandCenter.GetParamUnsignedLong();
                    }
                    else
                    {
                        Data = new ulong[1];
                        Data[0] = qmsl_CommandCenter.GetParamUnsignedChar();
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Uses the same API choice and header as ReadRFFE, with 0 in the second slot. Data must
        /// hold four elements in multi-byte mode and one otherwise. Each element is cut to its low
        /// 32 bits by the uint cast, so 0x100000005 goes out as 5. The single-byte path sends
        /// Data[0] as an unsigned long where ReadRFFE sends an unsigned char zero.
        /// </summary>
        public static byte WriteRFFE(byte NumBytesIn, byte Mode, byte Channel, byte SlaveId, ushort Address, byte Speed, ulong[] Data)
        {
            string apiName = null;
            byte status = 0;
            bool isMultiByte = false;

            if (NumBytesIn > 1)
            {
                apiName = "QLIB_FTM_RFFE_MULTIBYTE_READWRITE_CMD";
                isMultiByte = true;
            }
            else if (NumBytesIn == 1)
            {
                apiName = "QLIB_FTM_RFFE_READWRITE_CMD";
                isMultiByte = false;
            }

            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamUnsignedChar(Mode);
                qmsl_CommandCenter.AddParamUnsignedChar(0);
                qmsl_CommandCenter.AddParamUnsignedChar(Channel);
                qmsl_CommandCenter.AddParamUnsignedChar(SlaveId);
                qmsl_CommandCenter.AddParamUnsignedShort(Address);
                if (isMultiByte)
                {
                    qmsl_CommandCenter.AddParamUnsignedChar(NumBytesIn);
                    qmsl_CommandCenter.AddParamUnsignedLong((uint)Data[0]);
                    qmsl_CommandCenter.AddParamUnsignedLong((uint)Data[1]);
                    qmsl_CommandCenter.AddParamUnsignedLong((uint)Data[2]);
                    qmsl_CommandCenter.AddParamUnsignedLong((uint)Data[3]);
                }
                else
                {
                    qmsl_CommandCenter.AddParamUnsignedLong((uint)Data[0]);
                }
                qmsl_CommandCenter.AddParamUnsignedChar(Speed);

                status = qmsl_CommandCenter.APICall(apiName);
            }

            return status;
        }

        /// <summary>
        /// Takes no arguments and returns the API's raw status byte.
        /// </summary>
        public static byte ActivateFtmProtocol()
        {
            string apiName = "QLIB_FTM_COMMON_ACTIVATE_FTM_PROTOCOL";
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();

                status = qmsl_CommandCenter.APICall(apiName);
            }
            return status;
        }

        /// <summary>
        /// Pushes LocalFile and then EfsFile and runs QLIB_EfsWrite; EFS_GetFile below takes the
        /// two paths in the opposite order.
        /// </summary>
        public static byte EFS_PutFile(string LocalFile, string EfsFile)
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamString(LocalFile);
                qmsl_CommandCenter.AddParamString(EfsFile);

                status = qmsl_CommandCenter.APICall("QLIB_EfsWrite");
            }
            return status;
        }

        /// <summary>
        /// EfsFile is pushed before LocalFile for QLIB_EfsRead, the reverse of EFS_PutFile.
        /// </summary>
        public static byte EFS_GetFile(string EfsFile, string LocalFile)
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamString(EfsFile);
                qmsl_CommandCenter.AddParamString(LocalFile);

                status = qmsl_CommandCenter.APICall("QLIB_EfsRead");
            }
            return status;
        }

        /// <summary>
        /// The delete and directory helpers each push one path string and return the API status
        /// directly.
        /// </summary>
        public static byte EFS_DeleteFile(string EfsFile)
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamString(EfsFile);

                status = qmsl_CommandCenter.APICall("QLIB_EfsDelete");
            }
            return status;
        }

        public static byte EFS_MkDir(string EfsFolder)
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamString(EfsFolder);

                status = qmsl_CommandCenter.APICall("QLIB_EfsMkDir");
            }
            return status;
        }

        public static byte EFS_RmDir(string EfsFolder)
        {
            byte status = 0;
            lock (qmsl_CommandCenter)
            {
                qmsl_CommandCenter.Reset();
                qmsl_CommandCenter.AddParamString(EfsFolder);

                status = qmsl_CommandCenter.APICall("QLIB_EfsRmDir");
            }
            return status;
        }

        #endregion RFFE, FTM and EFS API

        #region Add inputs for QMSL NV API's
        /// <summary>
        /// Reads each property of CommandObjectIn through reflection in the list's order and hands
        /// the value to AddInput, so that order is the push order. A property that returns null
        /// makes AddInput throw when it calls GetType.
        /// </summary>
        private static void AddInputs(IList<PropertyInfo> SortedPropertiesIn, object CommandObjectIn,
                                      bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArray = false)
        {
            if (SortedPropertiesIn != null && CommandObjectIn != null)
            {
                foreach (PropertyInfo propertyInfoIn in SortedPropertiesIn)
                {
                    object inputObject = propertyInfoIn.GetValue(CommandObjectIn, null);
                    AddInput(inputObject, ConvertByteArrToVoidRef, IsRfTestPropArray);
                }
            }
        }

        /// <summary>
        /// In this value-list variant, each element is passed to AddInput in order. CommandObjectIn
        /// is only checked for null and is never read.
        /// </summary>
        private static void AddInputs(IList<object> SortedPropertiesIn, object CommandObjectIn, bool ConvertByteArrToVoidRef = false, bool IsRfTestPropArray = false)
        {
            if (SortedPropertiesIn != null && CommandObjectIn != null)
            {
                foreach (object obj in SortedPropertiesIn)
                {
                    AddInput(obj, ConvertByteArrToVoidRef, IsRfTestPropArray);
                }
            }
        }

        /// <summary>
        /// Dispatches on the exact runtime type, pushes the value with the matching AddParam call
        /// and, for most types, logs "value, " into the input builder. Types not listed here, such
        /// as bool, float or any enum type, match no branch and are skipped with no push and no log
        /// entry.
        /// </summary>
        private static unsafe void AddInput(object inputObject, bool ConvertByteArrToVoidRef, bool IsRfTestPropArray)
        {
            var inputObjectType = inputObject.GetType();

            // sbyte goes out through the signed Char call, and byte goes out through UnsignedChar
            // in the next branch.
            if (inputObjectType.Equals(typeof(sbyte)))
            {
                sbyte value = Convert.ToSByte(inputObject);
                commandInputStringBuilder.Append(value + ", ");
                qmsl_CommandCenter.AddParamChar(value);
            }
            else if (inputObjectType.Equals(typeof(byte)))
            {
                byte value = Convert.ToByte(inputObject);
                commandInputStringBuilder.Append(value + ", ");
                qmsl_CommandCenter.AddParamUnsignedChar(value);
            }
            else if (inputObjectType.Equals(typeof(short)))
            {
                short value = Convert.ToInt16(inputObject);
                commandInputStringBuilder.Append(value + ", ");
                qmsl_CommandCenter.AddParamShort(value);
            }
            else if (inputObjectType.Equals(typeof(ushort)))
            {
                ushort value = Convert.ToUInt16(inputObject);
                commandInputStringBuilder.Append(value + ", ");
                qmsl_CommandCenter.AddParamUnsignedShort(value);
            }
            else if (inputObjectType.Equals(typeof(int)))
            {
                int value = Convert.ToInt32(inputObject);
                commandInputStringBuilder.Append(value + ", ");
                qmsl_CommandCenter.AddParamInt(value);
            }
            else if (inputObjectType.Equals(typeof(uint)))
            {
                uint value = Convert.ToUInt32(inputObject);
                commandInputStringBuilder.Append(value + ", ");
                qmsl_CommandCenter.AddParamUnsignedInt(value);
            }
            else if (inputObjectType.Equals(typeof(long)))
            {
                long value = Convert.ToInt64(inputObject);
                commandInputStringBuilder.Append(value + ", ");
                // long and ulong go out through the LongLong calls, while int and uint use the Int
                // and UnsignedInt calls above.
                qmsl_CommandCenter.AddParamLongLong(value);
            }
            else if (inputObjectType.Equals(typeof(ulong)))
            {
                ulong value = Convert.ToUInt64(inputObject);
                commandInputStringBuilder.Append(value + ", ");
                qmsl_CommandCenter.AddParamUnsignedLongLong(value);
            }
            else if (inputObjectType.Equals(typeof(string)))
            {
                // The log shows the trimmed text, but the untrimmed string is what gets pushed.
                string value = inputObject.ToString();
                commandInputStringBuilder.Append(value.Trim() + ", ");
                qmsl_CommandCenter.AddParamString(value);
            }
            else if (inputObjectType.Equals(typeof(double)))
            {
                double value = Convert.ToDouble(inputObject);
                commandInputStringBuilder.Append(value + ", ");
                qmsl_CommandCenter.AddParamDouble(value);
            }
            else if (inputObjectType.Equals(typeof(byte[])))
            {
                byte[] value = (byte[])inputObject;
                // Without ConvertByteArrToVoidRef, the array is handed over with its length and
                // nothing is logged for it.
                if (!ConvertByteArrToVoidRef)
                {
                    qmsl_CommandCenter.AddParamByteArray(value, value.Length);
                }
                else
                {
                    // With IsRfTestPropArray, the bytes are logged as decoded uint/long records;
                    // otherwise each byte is logged in decimal.
                    if (IsRfTestPropArray)
                    {
                        LogRFTestPropertyStreamIn(value);
                    }
                    else
                    {
                        foreach (byte byteValue in value)
                        {
                            commandInputStringBuilder.Append(byteValue + ", ");
                        }
                    }

                    // The array stays pinned until the API call that reads it has returned.
                    GCHandle pinnedHandle = GCHandle.Alloc(value, GCHandleType.Pinned);
                    pinnedInputHandles.Add(pinnedHandle);
                    {
                        // The address comes from the pinned handle, so it stays valid until
                        // ReleasePinnedInputs frees the handle after APICall.
                        void* vptr = pinnedHandle.AddrOfPinnedObject().ToPointer();
                        qmsl_CommandCenter.AddParamVoidPointer(vptr);
                    }
                }

            }
            else if (inputObjectType.Equals(typeof(uint[])))
            {
                // Each element becomes its own unsigned int parameter, so a three-element array
                // adds three arguments. These values are not written to the input log.
                uint[] value = (uint[])inputObject;
                for (int i = 0; i < value.Length; i++)
                {
                    qmsl_CommandCenter.AddParamUnsignedInt(value[i]);
                }
            }
        }
        #endregion Add inputs for QMSL NV API's

        #region Read outputs for QMSL NV API's
        public static void GetOutputs(IList<PropertyInfo> SortedPropertiesOut, object CommandObjectOut, bool GetLargeParamByteArray = false)
        {
            // Walks the properties with a manual index because a count property followed by a list
            // property is consumed as a pair, which advances the index by two.
            if (SortedPropertiesOut != null && CommandObjectOut != null)
            {
                int iProperties = 0;
                while (iProperties < SortedPropertiesOut.Count)
                {
                    bool bIsOutputList = false;
                    bool bIsOutputBytePtr = false;
                    // The current value matters only for its type. GetOutput dispatches on it and
                    // then replaces it with what it reads, so each output property needs a
                    // non-null initial value of the right type.
                    object outputObject = SortedPropertiesOut[iProperties].GetValue(CommandObjectOut, null);
                    object datatype = null;

                    // Only a property that has a successor can start a pair; the last property is
                    // read on its own.
                    if (iProperties + 1 < SortedPropertiesOut.Count)
                    {
                        datatype = SortedPropertiesOut[iProperties + 1].GetValue(CommandObjectOut, null);
                        // The next property's value must be a List<T> itself, because
                        // GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>)) holds only
                        // for the List<> definition. List<byte[]> is tested first, so it takes the
                        // byte-buffer path rather than the general list path.
                        if (datatype is IList<byte[]> && datatype.GetType().IsGenericType && datatype.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>)))
                        {
                            bIsOutputBytePtr = true;
                            // The parameter is overwritten, so once a List<byte[]> pair is seen,
                            // every later byte[] read in this call uses GetLargeParamByteArray.
                            GetLargeParamByteArray = true;
                        }
                        else if (datatype is IList && datatype.GetType().IsGenericType && datatype.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>)))
                        {
                            bIsOutputList = true;
                        }
                    }
                    if (bIsOutputList)
                    {
                        GetOutput(ref outputObject, GetLargeParamByteArray);
                        SortedPropertiesOut[iProperties].SetValue(CommandObjectOut, outputObject, null);

                        // The count is whatever GetOutput just read into the current property,
                        // converted to long. For example, if a ushort count property reads 3 and
                        // is followed by a List<int> property, three int values are popped into a
                        // new List<int>. That new list replaces the next property's value.
                        long value = Convert.ToInt64(outputObject);
                        Type type = datatype.GetType().GetGenericArguments()[0];
                        Type genericType = typeof(List<>);

                        Type finalGeneric = genericType.MakeGenericType(new Type[] { type });
                        var newObj = (IList)Activator.CreateInstance(finalGeneric);

                        for (int i = 0; i < value; i++)
                        {
                            object list_value = null;
                            if (type.Equals(typeof(string)))
                            {
                                // string has no parameterless constructor, so an empty string is
                                // built from an empty char array. This gives GetOutput a value of
                                // type string to dispatch on.
                                list_value = Activator.CreateInstance(type, string.Empty.ToCharArray());
                            }
                            else
                            {
                                // For value types this yields the default, such as 0, which serves
                                // only to select the GetOutput branch.
                                list_value = Activator.CreateInstance(type);
                            }
                            GetOutput(ref list_value, GetLargeParamByteArray);
                            newObj.Add(list_value);
                        }
                        SortedPropertiesOut[iProperties + 1].SetValue(CommandObjectOut, newObj, null);

                        // Both the count property and the list property are consumed.
                        iProperties += 2;
                    }
                    else if (bIsOutputBytePtr)
                    {
                        GetOutput(ref outputObject, GetLargeParamByteArray);
                        SortedPropertiesOut[iProperties].SetValue(CommandObjectOut, outputObject, null);

                        long value = Convert.ToInt64(outputObject);
                        Type type = datatype.GetType().GetGenericArguments()[0];
                        Type genericType = typeof(List<>);

                        Type finalGeneric = genericType.MakeGenericType(new Type[] { type });
                        var newObj = (IList)Activator.CreateInstance(finalGeneric);

                        // A count of 0 or less reads nothing and leaves the list property as it
                        // was. Otherwise one byte array of exactly that length is filled and
                        // stored as the single element of a new List<byte[]>; a count of 16, for
                        // example, reads one 16-byte buffer.
                        if (value > 0)
                        {
                            object byte_value = new byte[value];
                            GetOutput(ref byte_value, GetLargeParamByteArray);
                            newObj.Add(byte_value);
                            SortedPropertiesOut[iProperties + 1].SetValue(CommandObjectOut, newObj, null);
                        }

                        iProperties += 2;
                    }
                    else
                    {
                        // For a plain property, one value is read and written back, and the index
                        // moves on by one.
                        GetOutput(ref outputObject, GetLargeParamByteArray);
                        SortedPropertiesOut[iProperties].SetValue(CommandObjectOut, outputObject, null);
                        iProperties++;
                    }
                }
            }
        }

        /// <summary>
        /// Fills SortedPropertiesOut in place, element by element. CommandObjectOut must be an
        /// ArrayList parallel to that list. Its elements expose a "size" property and, when
        /// SendSync is set, an "Offset" property, and these choose how and where each value is
        /// read.
        /// </summary>
        public static void GetOutputs(ref IList<object> SortedPropertiesOut, object CommandObjectOut, bool SendSync = false, bool GetLargeParamByteArray = false)
        {
            if (SortedPropertiesOut != null && CommandObjectOut != null)
            {
                for (int i = 0; i < SortedPropertiesOut.Count; i++)
                {
                    object outputObject = SortedPropertiesOut[i];
                    // Offset is read only when SendSync is set, and it is converted to short.
                    // Otherwise 0 is used and the result is popped in order instead.
                    short offset = Convert.ToInt16(SendSync ? ((ArrayList)CommandObjectOut)[i].GetType().GetProperty("Offset").GetValue(((ArrayList)CommandObjectOut)[i], null) : 0);
                    // size is turned into text and compared in GetOutput with the text of the
                    // FTMDATASIZE constants. A size that matches none of them falls back to
                    // dispatch on the element's own type.
                    string size = ((ArrayList)CommandObjectOut)[i].GetType().GetProperty("size").GetValue(((ArrayList)CommandObjectOut)[i], null).ToString();
                    GetOutput(ref outputObject, GetLargeParamByteArray, SendSync, size, offset);
                    // The element is replaced with the value read; for size-matched entries this
                    // is a string rather than the original type.
                    SortedPropertiesOut[i] = outputObject;
                    outputObject = null;
                }
            }
        }

        /// <summary>
        /// Reads one value, stores it back through outputObject and appends its text to the output
        /// log. The branch order decides the source. With SendSync and a matching size, the value
        /// comes from the response packet at offset. Without SendSync, a matching size pops the
        /// next result. Only when size matches nothing does the runtime type of outputObject choose
        /// the read. Size-matched reads return text, mostly uppercase hex, while type-matched reads
        /// return the typed value.
        /// </summary>
        private static void GetOutput(ref object outputObject, bool bGetLargeParamByteArray, bool SendSync = false, string size = "", short offset = 0)
        {
            var outputObjectType = outputObject.GetType();

            if (SendSync && size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_SINGLE_SIZE.ToString())
            {
                // Formatted with "X" and no padding, so 0x00FF becomes "FF" and 10 becomes "A".
                // The string, not a number, is stored in outputObject.
                string value = qmsl_CommandCenter.GetUnsignedShortFromRespPkt(offset).ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (SendSync && size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_CHAR_SIZE.ToString())
            {
                string value = qmsl_CommandCenter.GetUnsignedCharFromRespPkt(offset).ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (SendSync && size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_INT_SIZE.ToString())
            {
                string value = qmsl_CommandCenter.GetUnsignedIntFromRespPkt(offset).ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (SendSync && size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_LONGLONG_SIZE.ToString())
            {
                string value = qmsl_CommandCenter.GetUnsignedLongLongFromRespPkt(offset).ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (SendSync && size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_LONG_SIZE.ToString())
            {
                string value = qmsl_CommandCenter.GetUnsignedLongFromRespPkt(offset).ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (SendSync && size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_SINGLE_SIZE_2COMP.ToString())
            {
                string value = "";
                ushort value1 = qmsl_CommandCenter.GetUnsignedShortFromRespPkt(offset);
                // Keeps the low 10 bits and reads them as a signed 10-bit value: anything above
                // 0x1FF has 0x400 subtracted. Raw 0x03FF gives 1023 - 1024 = -1, 0x0200 gives
                // -512, and 0x01FF stays 511. The result is decimal text, not hex.
                value1 &= 0x3FF;
                if (value1 > 0x1FF)
                {
                    value = ((short)(value1 - 0x400)).ToString();
                }
                else
                {
                    value = value1.ToString();
                }
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (SendSync && size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_CHAR_SIZE_2COMP.ToString())
            {
                string value = "";
                ushort value1 = qmsl_CommandCenter.GetUnsignedShortFromRespPkt(offset);
                // Applies the same idea with 15 bits: the low 15 bits are kept, and values above
                // 0x3FFF have 0x8000 subtracted. So 0x7FFF gives -1 and 0x4000 gives -16384, while
                // 0x3FFF stays 16383.
                value1 &= 0x7FFF;
                if (value1 > 0x3FFF)
                {
                    value = ((short)(value1 - 0x8000)).ToString();
                }
                else
                {
                    value = value1.ToString();
                }
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_SINGLE_SIZE.ToString())
            {
                // The non-SendSync size branches mirror the ones above but pop the next result
                // instead of reading at offset.
                string value = qmsl_CommandCenter.GetParamUnsignedShort().ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_CHAR_SIZE.ToString())
            {
                string value = qmsl_CommandCenter.GetParamUnsignedChar().ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_INT_SIZE.ToString())
            {
                string value = qmsl_CommandCenter.GetParamUnsignedInt().ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_LONGLONG_SIZE.ToString())
            {
                string value = qmsl_CommandCenter.GetParamUnsignedLongLong().ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_LONG_SIZE.ToString())
            {
                string value = qmsl_CommandCenter.GetParamUnsignedLong().ToString("X");
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_SINGLE_SIZE_2COMP.ToString())
            {
                string value = "";
                ushort value1 = qmsl_CommandCenter.GetParamUnsignedShort();
                // Applies the same 10-bit sign handling as the response-packet branch, this time
                // to a popped unsigned short.
                value1 &= 0x3FF;
                if (value1 > 0x1FF)
                {
                    value = ((short)(value1 - 0x400)).ToString();
                }
                else
                {
                    value = value1.ToString();
                }
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (size == ApplicationConstants.FTMDATASIZE.QMSL_FTM_RESULT_SIZE_CHAR_SIZE_2COMP.ToString())
            {
                string value = "";
                ushort value1 = qmsl_CommandCenter.GetParamUnsignedShort();
                // Applies the same 15-bit sign handling as the response-packet branch, this time
                // to a popped unsigned short.
                value1 &= 0x7FFF;
                if (value1 > 0x3FFF)
                {
                    value = ((short)(value1 - 0x8000)).ToString();
                }
                else
                {
                    value = value1.ToString();
                }
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(sbyte)))
            {
                // From here on, the type of outputObject picks the read. With SendSync, most
                // branches read at offset from the response packet; otherwise the next result is
                // popped.
                sbyte value = SendSync ? qmsl_CommandCenter.GetCharFromRespPkt(offset) : qmsl_CommandCenter.GetParamChar();
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(byte)))
            {
                byte value = SendSync ? qmsl_CommandCenter.GetUnsignedCharFromRespPkt(offset) : qmsl_CommandCenter.GetParamUnsignedChar();
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(short)))
            {
                short value = SendSync ? qmsl_CommandCenter.GetShortFromRespPkt(offset) : qmsl_CommandCenter.GetParamShort();
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(ushort)))
            {
                ushort value = SendSync ? qmsl_CommandCenter.GetUnsignedShortFromRespPkt(offset) : qmsl_CommandCenter.GetParamUnsignedShort();
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(int)))
            {
                int value = SendSync ? qmsl_CommandCenter.GetIntFromRespPkt(offset) : qmsl_CommandCenter.GetParamInt();
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(uint)))
            {
                uint value = SendSync ? qmsl_CommandCenter.GetUnsignedIntFromRespPkt(offset) : qmsl_CommandCenter.GetParamUnsignedInt();
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(long)))
            {
                // A long is read with GetLongFromRespPkt at an offset or popped with
                // GetParamLongLong, the width AddInput uses when it pushes long inputs.
                long value = SendSync ? qmsl_CommandCenter.GetLongFromRespPkt(offset) : qmsl_CommandCenter.GetParamLongLong();
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(ulong)))
            {
                ulong value = SendSync ? qmsl_CommandCenter.GetUnsignedLongFromRespPkt(offset) : qmsl_CommandCenter.GetParamUnsignedLong();
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(string)))
            {
                // Strings have no response-packet variant and are popped even when SendSync is
                // set. The stored value and the log text are both trimmed.
                string value = qmsl_CommandCenter.GetParamString();
                commandOutputStringBuilder.Append(value.Trim() + ", ");
                outputObject = value.Trim();
            }
            else if (outputObjectType.Equals(typeof(double)))
            {
                double value = SendSync ? qmsl_CommandCenter.GetDoubleFromRespPkt(offset) : qmsl_CommandCenter.GetParamDouble();
                commandOutputStringBuilder.Append(value + ", ");
                outputObject = value;
            }
            else if (outputObjectType.Equals(typeof(byte[])))
            {
                // The array is filled in place, so its length decides how many bytes are read, and
                // outputObject keeps the same reference. bGetLargeParamByteArray picks the
                // large-array read.
                byte[] value = (byte[])outputObject;
                if (!bGetLargeParamByteArray)
                {
                    qmsl_CommandCenter.GetParamByteArray(value, value.Length);
                }
                else
                {
                    qmsl_CommandCenter.GetLargeParamByteArray(value, value.Length);
                }

                // Every byte of the filled array is logged in decimal.
                foreach (byte byteValue in value)
                {
                    commandOutputStringBuilder.Append(byteValue + ", ");
                }
            }
            else if (outputObjectType.Equals(typeof(uint[])))
            {
                uint[] value = (uint[])outputObject;
                // Exactly 32 values are read whatever the array's length, so the array needs at
                // least 32 elements. With SendSync, each of the 32 reads uses the same offset.
                for (int i = 0; i < 32; i++)
                {
                    uint arrValue = SendSync ? qmsl_CommandCenter.GetUnsignedIntFromRespPkt(offset) : qmsl_CommandCenter.GetParamUnsignedInt();
                    value[i] = arrValue;
                    commandOutputStringBuilder.Append(arrValue + ", ");
                }
            }
            else if (outputObjectType.Equals(typeof(ushort[])))
            {
                ushort[] value = (ushort[])outputObject;
                // Uses the same fixed count of 32 as the uint[] branch, read as unsigned shorts.
                for (int i = 0; i < 32; i++)
                {
                    ushort arrValue = SendSync ? qmsl_CommandCenter.GetUnsignedShortFromRespPkt(offset) : qmsl_CommandCenter.GetParamUnsignedShort();
                    value[i] = arrValue;
                    commandOutputStringBuilder.Append(arrValue + ", ");
                }
            }
            else if (outputObjectType.Equals(typeof(double[])))
            {
                double[] value = (double[])outputObject;
                // double[] here and int[] below both read exactly 4096 values, so those arrays
                // need at least 4096 elements; each value also goes into the output log.
                for (int i = 0; i < 4096; i++)
                {
                    double arrValue = SendSync ? qmsl_CommandCenter.GetDoubleFromRespPkt(offset) : qmsl_CommandCenter.GetParamDouble();
                    value[i] = arrValue;
                    commandOutputStringBuilder.Append(arrValue + ", ");
                }
            }
            else if (outputObjectType.Equals(typeof(int[])))
            {
                int[] value = (int[])outputObject;
                for (int i = 0; i < 4096; i++)
                {
                    int arrValue = SendSync ? qmsl_CommandCenter.GetIntFromRespPkt(offset) : qmsl_CommandCenter.GetParamInt();
                    value[i] = arrValue;
                    commandOutputStringBuilder.Append(arrValue + ", ");
                }
            }
        }

        #endregion Read outputs for QMSL NV API's

        /// <summary>
        /// Logs the byte stream as fixed 12-byte records: a 4-byte unsigned value followed by an
        /// 8-byte signed value, decoded by BitConverter in the machine's byte order. The loop stops
        /// once fewer than 12 bytes remain, so a 26-byte stream logs two records and ignores its
        /// last two bytes.
        /// </summary>
        private static void LogRFTestPropertyStreamIn(byte[] inputStream)
        {
            int iStartPos = 0;

            // iUshortSize holds 4, matching the ToUInt32 read below.
            int iUshortSize = 4;
            int iInt64Size = 8;

            while (!(inputStream.Length - iStartPos < (iUshortSize + iInt64Size)))
            {
                commandInputStringBuilder.Append(BitConverter.ToUInt32(inputStream, iStartPos) + ", ");
                iStartPos += iUshortSize;

                commandInputStringBuilder.Append(BitConverter.ToInt64(inputStream, iStartPos) + ", ");
                iStartPos += iInt64Size;
            }
        }

        #region QMSL NV toolset API calls (with structure names)

        /// <summary>
        /// Loads an xml file with NV item definitions.
        /// </summary>
        /// <param name="nvDefFile">xml file to be loaded</param>
        /// <param name="clearNVDefFile">Indicates if existing items should be cleared.</param>
        /// <param name="noOfNVItems">The no of items loaded</param>
        /// <param name="log"></param>
        /// <returns>if API call is success, returns 1. Else 0.</returns>
        public static unsafe byte LoadNVDefinitionFile(string nvDefFile, bool clearNVDefFile, out int noOfNVItems, bool isTPCNV, ref string log)
        {
            // Picks the command center by isTPCNV, optionally clears it, then loads the definition
            // file. Success requires that the library reports no error, or only redefined items,
            // and that at least one item was read. In that case noOfNVItems is set and 1 is
            // returned. These NV methods run without the qmsl_CommandCenter lock.
            noOfNVItems = 0;

            // log is reset rather than appended to, so earlier text in the caller's log is lost;
            // later messages are appended to this empty string.
            log = "";
            try
            {
                ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
                if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }
                qmslCmdCenter.Reset();

                // With clearNVDefFile, both the loaded values and the definitions are dropped
                // before the new file is read, and txtDefFilesLoaded is replaced below rather than
                // extended.
                if (clearNVDefFile)
                {
                    qmslCmdCenter.NV_ClearNVValues();               //Clears the current value
                    qmslCmdCenter.NV_ClearNVDefinition();           //Clears the item definition	
                }

                int isErrors;
                int iReadItems;

                // Success is judged from isErrors and iReadItems, which the call writes through
                // pointers to these locals.
                byte result = qmslCmdCenter.NV_LoadNVDefinitionFile(nvDefFile, &iReadItems, &isErrors);

                // NV_ITEM_REDEFINED counts as success, so a file that repeats items already
                // defined still loads.
                if (isErrors == (int)QMSL_NV_RESULT_CODE.ERROR_FREE || isErrors == (int)QMSL_NV_RESULT_CODE.NV_ITEM_REDEFINED)
                {
                    // A file that loads without error but defines no items returns 0, with
                    // noOfNVItems left at 0.
                    if (iReadItems == 0)
                    {
                        log = "No NV items found in the file " + nvDefFile;
                        return 0;
                    }

                    noOfNVItems = iReadItems;

                    // Only the main command center's files are tracked. TPC loads return 1 without
                    // touching txtDefFilesLoaded or the log.
                    if (!isTPCNV)
                    {
                        if (clearNVDefFile)
                        {
                            txtDefFilesLoaded = nvDefFile;
                        }
                        else
                        {
                            // Appends with a comma separator. For example, after "a.xml" is loaded
                            // and then "b.xml" without clearing, the field reads "a.xml,b.xml".
                            if (txtDefFilesLoaded.Trim().Length > 0)
                            {
                                txtDefFilesLoaded += ",";
                            }
                            txtDefFilesLoaded += nvDefFile;
                        }

                        log += "LoadNVDefinitionFile--" + nvDefFile + " SUCCESS";
                    }

                    return 1;
                }
                else
                {
                    // The numeric error code is turned into its QMSL_NV_RESULT_CODE name for the
                    // log; a code outside the enum prints as its number.
                    log += "LoadNVDefinitionFile--Error loading NV file " + nvDefFile + " - " + ((QMSL_NV_RESULT_CODE)isErrors).ToString();
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the native wrapper is logged and turns into 0; noOfNVItems
                // stays 0 unless it had already been set.
                log += "LoadNVDefinitionFile--Error loading NV file " + nvDefFile + " - " + ex.Message;
                return 0;
            }

        }

        /// <summary>
        /// A second, separate command center with its own NV definitions and values. Each NV method
        /// with an isTPCNV flag switches to it when the flag is true.
        /// </summary>
        private static readonly ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCtrTPC = new ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter();
        /// <summary>
        /// Holds the comma-joined names of definition files loaded into the main command center,
        /// and is empty when none has been loaded. LoadNVItems checks it for both command centers
        /// before loading values.
        /// </summary>
        private static string txtDefFilesLoaded = "";

        /// <summary>
        /// Loads the NV items from a file. Items are loaded as per the NV Definition.
        /// </summary>
        /// <param name="fileName">The file from which NVs are to be loaded.</param>
        /// <param name="clearLoadedValues">Indicates if already loaded values should be cleared.</param>
        /// <param name="noOfNVItems">The no of items loaded</param>
        /// <param name="log"></param>
        /// <returns>Returns 1 in case of success, else 0</returns>
        public static unsafe byte LoadNVItems(string fileName, bool clearLoadedValues, out int noOfNVItems, bool isTPCNV, ref string log)
        {
            // Both counts start at -1, so a failed load leaves noOfNVItems at -1.
            int errors = -1;
            noOfNVItems = -1;
            int iNoOfNVItems = -1;

            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }
            qmslCmdCenter.Reset();

            int iNoOfNVDefDefined;
            GetNumOfNVDefinition(qmslCmdCenter, out iNoOfNVDefDefined);

            // The main center's file list gates both modes. Even with isTPCNV set, a definition
            // file must first have been loaded into the main center.
            if (txtDefFilesLoaded == "")
            {
                log += "Need to load NV definition file first";
                return 0;
            }
            // clearLoadedValues drops the values already loaded before the file is read.
            if (clearLoadedValues)
            {
                qmslCmdCenter.NV_ClearNVValues();						// Clears the current value
            }
            qmslCmdCenter.NV_LoadNVsFromSource(fileName, &iNoOfNVItems, &errors);

            // Either no error or at least one item loaded counts as success. A file that loads 10
            // items along with an error code still returns 1 and reports 10.
            if (errors == (int)QMSL_NV_RESULT_CODE.ERROR_FREE || iNoOfNVItems > 0)
            {
                noOfNVItems = iNoOfNVItems;
                return 1;
            }
            else
            {
                // On failure the error code is logged by its enum name, and noOfNVItems stays -1.
                log += "LoadNVItems failed from:" + ((QMSL_NV_RESULT_CODE)errors).ToString();
                return 0;
            }

        }

        /// <summary>
        /// Gets the size of a NV Item.
        /// </summary>
        /// <param name="index">The index of the NV item for which size is to be retrieved.</param>
        /// <param name="log"></param>
        /// <returns>size in bytes</returns>
        public static unsafe int GetNVItemByteSizeByIndex(int index, ref string log)
        {
            // Uses only the main command center, with no isTPCNV choice. A nonzero return code and
            // an exception both give 0.
            try
            {
                int returnCode = 0;
                int size = 0;

                byte status = qmsl_CommandCenter.NV_GetNVSizeByIndex(index, &size, &returnCode);
                if (returnCode == (int)QMSL_NV_RESULT_CODE.ERROR_FREE)
                {
                    return size;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                log += "GetNVItemByteSizeByIndex: " + ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Writes an NV Item to XML. (Convert bin file to xml)
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="noOfNVItems"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public static unsafe byte LoadNVFromBDFbin2XML(string fileName, bool clearLoadedValues, out int noOfNVItems, bool isTPCNV, int iStartNVItem, int iStopNVItem, ref string log)
        {
            // Converts a binary NV file to XML. For the main center it loads fileName + ".bin" for
            // items iStartNVItem to iStopNVItem, then writes the schema and fileName + ".xml".
            // With fileName "cal", that reads cal.bin and writes cal.xml.
            int loadNVFromSrcResCode = -1;
            noOfNVItems = -1;
            int iNoOfNVItems = -1;
            // nFlevel is 1 for the main center and 0 for TPC, and is passed to
            // NV_WriteNVsToSource.
            byte nFlevel = (byte)(!isTPCNV ? 1 : 0);
            byte result = 0;
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }

            // For TPC the bin load is skipped, and the XML is written from whatever
            // qmslCmdCtrTPC already holds.
            if (!isTPCNV)
            {
                result = qmsl_CommandCenter.NV_LoadNVItemsFromBDF(fileName + ".bin", &iNoOfNVItems,
                                                                   iStartNVItem,
                                                                   iStopNVItem,
                                                                   &loadNVFromSrcResCode);
                // A zero result ends the conversion. Two specific result codes get their own log
                // messages, and any other code is logged as a number.
                if (result == 0)
                {
                    if (loadNVFromSrcResCode == 21)
                    {
                        log += "LoadNVFromBDFbin2XML bin file data doesn't match NV definition xml, please use Dbgview to view the details.";
                        return 0;
                    }
                    else if (loadNVFromSrcResCode == 25)
                    {
                        log += "LoadNVFromBDFbin2XML bin file" + fileName + " couldn't be open.";
                        return 0;
                    }
                    else
                    {
                        log += "LoadNVFromBDFbin2XML bin to XML convert fail. errCode:" + loadNVFromSrcResCode;
                        return 0;
                    }
                }
            }
            // For TPC, iNoOfNVItems is never written, so noOfNVItems comes back as -1 even on
            // success.
            noOfNVItems = iNoOfNVItems;

            //write to xml
            result = qmslCmdCenter.NV_WriteNVsToSourceSchema((ushort)1);
            // The schema write must succeed before the XML is written; either failure returns 0
            // with a log message.
            if (result == 0)
            {
                log += "LoadNVFromBDFbin2XML NV_WriteNVsToSourceSchema failed, Error!";
                return 0;
            }
            // loadNVFromSrcResCode is reused here to receive the write's result code.
            result = qmslCmdCenter.NV_WriteNVsToSource(fileName + ".xml", &loadNVFromSrcResCode, nFlevel);
            if (result == 0)
            {
                log += "LoadNVFromBDFbin2XML NV_WriteNVsToSource failed, please use Dbgview to view the details.";
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Writes an NV Item to bin file. (Converts xml to Bin)
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="noOfNVItems"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public static unsafe byte LoadNVFromBDFXML2bin(string fileName, bool clearLoadedValues, out int noOfNVItems, bool isTPCNV, ref string log)
        {
            // Runs on the command center chosen by isTPCNV. noOfNVItems stays -1 unless the XML
            // load passes the check below.
            int loadNVFromSrcResCode = -1;
            noOfNVItems = -1;
            int iNoOfNVItems = -1;

            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }

            // The XML is read from fileName + ".xml" and the binary is written to fileName +
            // ".binBeforeChecksum". A failing result code or an exception returns 0.
            try
            {
                //load from xml
                qmslCmdCenter.NV_LoadNVsFromSource(fileName + ".xml", &iNoOfNVItems, &loadNVFromSrcResCode);
                // The load fails only when there is an error code and no items. An error code with
                // 5 items read still moves on to the write, with noOfNVItems set to 5.
                if (loadNVFromSrcResCode != (int)QMSL_NV_RESULT_CODE.ERROR_FREE && iNoOfNVItems <= 0)
                {
                    log += "LoadNVFromBDFXML2bin load failed from:" + ((QMSL_NV_RESULT_CODE)loadNVFromSrcResCode).ToString();
                    return 0;
                }
                noOfNVItems = iNoOfNVItems;
                //write to bdf
                qmslCmdCenter.NV_WriteNVsToBDF(fileName + ".binBeforeChecksum", &loadNVFromSrcResCode);
                // The write is judged only by its result code, which reuses the load's variable.
                if (loadNVFromSrcResCode != (int)QMSL_NV_RESULT_CODE.ERROR_FREE)
                {
                    log += "LoadNVFromBDFXML2bin write failed:" + ((QMSL_NV_RESULT_CODE)loadNVFromSrcResCode).ToString();
                    return 0;
                }
            }
            catch (Exception ex)
            {
                log += "LoadNVFromBDFXML2bin " + ex.Message;
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Gets the details of a custom type given the name.
        /// </summary>
        /// <param name="customTypeName">Name of the custom type</param>
        /// <returns>List of custom type definitions</returns>
        public static unsafe string[] GetCustomTypeArray(string customTypeName, bool isTPCNV)
        {
            // Asks the chosen center for the type definition as one comma-separated string and
            // splits it. Splitting an empty result gives a one-element array holding an empty
            // string, not an empty array.
            string data = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }
            string[] arrCustomTypeDef;
            int returnCode;

            qmslCmdCenter.NV_GetNVDataTypeDefinition(customTypeName, ref data, &returnCode);

            arrCustomTypeDef = data.Split(new char[] { ',' });
            return arrCustomTypeDef;
        }

        /// <summary>
        /// Gets the Field names of a custom type given the name.
        /// </summary>
        /// <param name="customTypeName">Name of the custom type</param>
        /// <returns>List of custom type fields</returns>
        public static unsafe string[] GetCustomTypeFieldNames(string customTypeName, bool isTPCNV)
        {
            // Follows the same pattern for field names: text like "a,b" gives two elements, and an
            // empty result still yields one empty element.
            string data = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }
            string[] arrCustomTypeFieldNames;
            int returnCode;

            qmslCmdCenter.NV_GetNVDataTypeDefinitionFieldNames(customTypeName, ref data, &returnCode);

            arrCustomTypeFieldNames = data.Split(new char[] { ',' });
            return arrCustomTypeFieldNames;
        }

        /// <summary>
        /// Gets the definition of a NV Item give the index.
        /// </summary>
        /// <param name="index">The index of the NV item for which the definition is to be retrieved.</param>
        /// <param name="log"></param>
        /// <returns>Returns the definition separated by comma.</returns>
        public static unsafe byte GetNVFieldNamesByIndex(int index, out string nvFieldNames, bool isTPCNV, ref string log)
        {
            // Fetches the field names of the item at index into nvFieldNames; an exception is
            // logged and returns 0.
            nvFieldNames = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }
            try
            {
                int status;
                byte result = qmslCmdCenter.NV_GetNVDefinitionFieldNames(index, ref nvFieldNames, &status);
                if (status == (int)QMSL_NV_RESULT_CODE.ERROR_FREE)
                {
                    return 1;
                }
            }
            catch (Exception ex)
            {
                log += "GetNVFieldNamesByIndex: " + ex.Message;
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Gets the value of an NV Item.
        /// </summary>
        /// <param name="index">The index of the NV item for which the value is to be retrieved.</param>
        /// <param name="valString">Returns the value.</param>
        /// <param name="log"></param>
        /// <returns>returns 1 if success, else 0</returns>
        public static unsafe byte GetNVValueString(int index, int nvType, int encoding, out string valString, bool isTPCNV, ref string log)
        {
            // An nvType equal to NV_TYPE.BY_ID looks the item up by NV ID; any other value, not
            // only BY_INDEX, uses the index lookup. encoding is passed through, and 1 is returned
            // only when the return code is ERROR_FREE.
            byte result = 0;
            valString = "";
            int returnCode;
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }
            try
            {
                byte returnValue = 0;
                if (nvType == (int)NV_TYPE.BY_ID)
                    returnValue = qmslCmdCenter.NV_GetNVValueStringByNVID(index, ref valString, 0, encoding, &returnCode);
                else
                    returnValue = qmslCmdCenter.NV_GetNVValueStringByIndex(index, ref valString, 0, encoding, &returnCode);

                if (returnCode == (int)QMSL_NV_RESULT_CODE.ERROR_FREE)
                    result = 1;
                else
                {
                    result = 0;
                }

                return result;
            }
            catch (Exception ex)
            {
                log += "GetNVValueString: " + ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Sets the value of an NV Item
        /// </summary>
        /// <param name="index">The index of the NV item for which value is to be set</param>
        /// <param name="valString">The value to be set</param>
        /// <param name="log"></param>
        /// <returns>returns 1 if success, else 0</returns>
        public static unsafe byte SetNVValueString(int index, int nvType, int encoding, string valString, bool isTPCNV, ref string log)
        {
            // Builds a zero-terminated signed-byte copy of valString and passes it to the ID or
            // index setter, chosen by nvType as in GetNVValueString. A result of 1 means the
            // return code was ERROR_FREE.
            byte result = 0;
            int returnCode = 0;
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }
            try
            {
                // Each char is narrowed to one signed byte, so ASCII text is passed unchanged, for
                // example 'A' becomes 65. The extra last byte stays 0 and ends the string.
                sbyte[] sArray = new sbyte[valString.Length + 1];
                byte returnValue = 0;
                // fixed pins sArray only within this block, so both native setters must be called
                // inside it while pValString is valid.
                fixed (sbyte* pValString = sArray)
                {
                    char[] cArray = valString.ToCharArray(0, valString.Length);
                    // The cast keeps only the low 8 bits of each char, so a character outside
                    // ASCII changes: 'é' (233) becomes -23.
                    for (int i = 0; i < valString.Length; i++)
                        pValString[i] = (sbyte)cArray[i];

                    if (nvType == (int)NV_TYPE.BY_ID)
                        returnValue = qmslCmdCenter.NV_SetNVValueStringByNVID(index, pValString, 0, encoding, &returnCode);
                    else
                        returnValue = qmslCmdCenter.NV_SetNVValueStringByIndex(index, pValString, 0, encoding, &returnCode);
                    if (returnCode == (int)QMSL_NV_RESULT_CODE.ERROR_FREE)
                        result = 1;
                }

                return result;
            }
            catch (Exception ex)
            {
                log = "GetNVValueString: " + ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Retrieves the NV definition given the Index of the NV Item.
        /// </summary>
        /// <param name="index">The index of the NV item for which the definition to be retrieved.</param>
        /// <param name="defString">Returns the definition if the function call succeeds.</param>
        /// <param name="log"></param>
        /// <returns>Returns the definition separated by comma.</returns>
        public static unsafe byte GetNVDefByIndex(int index, out string defString, bool isTPCNV, ref string log)
        {
            // Returns 1 with the comma-separated definition in defString when the status is
            // ERROR_FREE. It returns 0 otherwise, or when an exception is thrown.
            defString = "";
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }
            try
            {
                int status = 0;
                byte result = qmslCmdCenter.NV_GetNVDefinitionByIndex(index, ref defString, &status);
                if (status == (int)QMSL_NV_RESULT_CODE.ERROR_FREE)
                    return 1;
                else
                    return 0;


            }
            catch (Exception ex)
            {
                log += "GetNVDefByIndex: " + ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Retrieves NV Item Index given the name of the item.
        /// </summary>
        /// <param name="NVname">name of the NV Item</param>
        /// <param name="defString"></param>
        /// <param name="log"></param>
        /// <returns>Index of the NV Item, in case of failure returns 0.</returns>
        public static int getNVItemIndexByName(string NVname, out string defString, bool isTPCNV, ref string log)
        {
            // Performs a linear search: fetches definitions by index from 0 and returns the first
            // whose text starts with NVname or its uppercase form. Matching is by prefix, so
            // "BAND" also matches a definition starting with "BANDX". If nothing matches, or only
            // one definition exists, 0 comes back, the same value as a match at index 0.
            int NVItemIndex = 0;
            int index = 0;
            int noOfNVDef = 1;
            ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter;
            if (isTPCNV) { qmslCmdCenter = qmslCmdCtrTPC; } else { qmslCmdCenter = qmsl_CommandCenter; }

            //Get the number of NV Def defined.
            GetNumOfNVDefinition(qmslCmdCenter, out noOfNVDef);

            // Definition 0 is fetched before the loop, so each pass tests the text already in
            // defString and then fetches the next index.
            GetNVDefByIndex(NVItemIndex, out defString, isTPCNV, ref log);
            if (noOfNVDef == 1) return NVItemIndex;
            // Example: with definitions "A,..." and "BAND,..." and NVname "band", index 0 fails,
            // index 1 is fetched, "BAND" matches the uppercase name, and 1 is returned.
            while (index < noOfNVDef)
            {
                //Parse the NVDef to check if the NV item name is found in the definition
                if (defString.StartsWith(NVname) || defString.StartsWith(NVname.ToUpper()))
                {
                    NVItemIndex = index;
                    break;
                }
                GetNVDefByIndex(++index, out defString, isTPCNV, ref log);
            }
            return NVItemIndex;
        }

        //Assumes the NVDef file is loaded.
        private static unsafe byte GetNumOfNVDefinition(ELBERIA.QMSL_CommandCenter.QMSL_CommandCenter qmslCmdCenter, out int noOfNVDefs)
        {
            // Writes the library's definition count through a pointer to a local and copies it
            // out. The returned byte is 1 on every path.
            noOfNVDefs = 0;
            int value = 0;
            qmslCmdCenter.NV_GetNumOfNVDefinition(&value);
            noOfNVDefs = value;
            return 1;
        }

        #endregion QMSL NV Toolset APIs

        #region Extract data from out params of QMSL API call

        #region Enums

        /// <summary>
        /// Gives names to the integer result codes that the NV calls report. Values run from 0
        /// upward in declaration order, so casting 13 gives NV_ITEM_REDEFINED. The methods above
        /// cast raw codes to this type to compare them and to print a name in the log; a code past
        /// the last member prints as its number.
        /// </summary>
        [ComVisible(false)]
        private enum QMSL_NV_RESULT_CODE
        {
            //Operation was successful.
            ERROR_FREE = 0,
            //MSXML parser failed to instantiate.
            MSXML_FAILED_TO_INSTANTIATE,

            //Failed to load a source XML file.
            MSXML_FAILED_TO_LOAD_SRC,
            //Failed to save a source XML file.
            MSXML_FAILED_TO_SAVE_SRC,
            //Failed to load the NV definition XML file.
            MSXML_FAILED_TO_LOAD_DEF,
            //Source XML failed a schema validation check.
            SOURCE_XML_VALIDATION_FAILED,
            //NV definition XML failed a schema validation check.
            DEF_XML_VALIDATION_FAILED,
            //Failed to load the source QCN file.
            FAILED_TO_OPEN_QCN,

            // Array index is out of bound.
            INDEX_OUT_OF_BOUND,
            //NV item is not previously defined.
            NV_ITEM_NOT_DEFINED,
            //NV item has no values.
            NV_ITEM_NO_VALUE,
            //An error occurred while trying to set the value of this NV item.
            NV_ITEM_FAILED_TO_SET_VALUE,
            //An error occurred while trying to get the value of this NV item.
            NV_ITEM_FAILED_TO_GET_VALUE,
            //Attempting to define an NV item that is already previously defined.
            NV_ITEM_REDEFINED,
            //Failed to open the source file
            FAILED_TO_OPEN_SRC,
            //Failed to open the QDF file
            FAILED_TO_OPEN_QDF,
            //Failed to connect to the mobile phone
            FAILED_TO_CONNECT_TO_MOBILE,
            //Failed to open the html file
            FAILED_TO_OPEN_HTML,
            //Failed to open the cache directory
            FAILED_TO_OPEN_QCN_STORAGE,
            //Failed to open the NV item filter file
            FAILED_TO_OPEN_FILTER_FILE,
            //failed to read some NV or EFS item from the QCN file.
            FAILED_TO_READ_ITEM_FROM_QCN_FILE,
            //failed to read some NV or EFS item from the source file.
            FAILED_TO_READ_ITEM_FROM_SRC_FILE,
            //failed to read some NV or EFS item(s) from the mobile
            FAILED_TO_READ_RFNV_OR_EFS_ITEM_FROM_MOBILE,
            //failed to write some NV or EFS item(s) to the mobile
            FAILED_TO_WRITE_RFNV_OR_EFS_ITEM_TO_MOBILE,

            //some unexpected error happened inside NVTool
            NVTool_UNKNOWN
        };

        /// <summary>
        /// Selects lookup by NV ID (0) or by index (1). Callers pass it as an int, and the NV value
        /// methods treat any value other than BY_ID as an index lookup.
        /// </summary>
        public enum NV_TYPE
        {
            BY_ID = 0,
            BY_INDEX
        }
        #endregion Enums

        #endregion Extract data from out params of QMSL API call
    }
}
#endregion QMSL NV toolset API calls (with structure names)
