/*
 * Connects managed callers to the native command-center library. It reads the library's version
 * text, checks product and feature licences with a per-process cache of passes, lists phones by
 * NORTENIX device and protocol handles into unmanaged description buffers, and connects to one
 * handle pair through QmccCommandManager. Two dispatchers forward the library's general and FTM
 * log events to module-level events, adding a time-of-day string decoded from 8 bytes at offset 8
 * of each packet. Start logging before expecting events, and match each start with one stop to
 * remove the handler it added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Runtime.InteropServices;
using ELBERIA.QMSL_CommandCenter;

using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.QMCCInterfaceLib.PhoneConnection;
using System.Reflection;
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Utilities
{
    public static class QMCCImports
    {
        /// <summary>
        /// Shared by all callers for the life of the process. It holds productID_featureID keys
        /// that have passed, so a pair that passed once skips the native check afterwards. Failed
        /// pairs are never added and are checked again on every call.
        /// </summary>
        private static List<String> alreadyValidList = new List<String>();

        public static string GetLimeVersion()
        {
            // The native call writes the version text into this builder, which is returned as a
            // plain string.
            StringBuilder LimeVersionOut = new StringBuilder();
            QMCCImportsWrapper.GetLimeVersion(LimeVersionOut);
            return LimeVersionOut.ToString();
        }

        public static bool LicenseCheck(string productID, string featureID, ref string errorMsg, Action<string> errorCB)
        {
            bool success = true;

            // Cache key; for example, productID "P1" and featureID "F2" give "P1_F2".
            string id = productID + "_" + featureID;
            if (alreadyValidList.Contains(id))
            {
                return success;
            }

            // Wraps the caller's Action so the native check can pass messages to errorCB.
            QMCCImportsWrapper.LWLogCallback callBack = new QMCCImportsWrapper.LWLogCallback(errorCB);
            StringBuilder returnedError = new StringBuilder();
            // Setting Length to 1024 pads the builder so the native side has room to write its
            // error text. errorMsg is assigned only on failure and otherwise keeps its incoming
            // value.
            returnedError.Length = 1024;

            if (false == QMCCImportsWrapper.LicenseCheck(productID, featureID, returnedError, callBack))
            {
                errorMsg = returnedError.ToString();
                success = false;
            }
            else
            {
                alreadyValidList.Add(id); // valid so don't have to check this ID pair again
            }

            return success;
        }        

        /// <summary>
        /// Passes straight through to the wrapper. The description argument refers to the first
        /// slot of a caller-built array of unmanaged string buffers.
        /// </summary>
        public static byte GetAvailablePhonesHandleIDList(uint protocol_type, ref uint iNumListSize, ulong[] iDeviceHandleList, ulong[] iProtocolHandleList, ref uint iDescriptionLength, ref IntPtr pDescriptionList, ref uint iErrorCode)
        {
            return QMCCImportsWrapper.GetAvailablePhonesHandleIDList(protocol_type, ref iNumListSize, iDeviceHandleList, iProtocolHandleList, ref iDescriptionLength, ref pDescriptionList, ref iErrorCode);
        }

    } // end of class QMCCImports

    /// <summary>
    /// Provides convenient methods of one API related test proc(s).
    /// </summary>
    public class NortenixHelper
    {
        /// <summary>
        /// Gets the available phones list.
        /// Uses NORTENIX COM ports
        /// </summary>
        /// <param name="iNumListSize">Will entail the number of items in the lists, if 0 connected devices are not available.</param>
        /// <param name="iDeviceHandleList">List of NORTENIX device handles from the available Phones</param>
        /// <param name="iProtocolHandleList">List of NORTENIX protocol handles from the available Phones</param>
        /// <param name="sDescriptionList">List of details of the phone e.g COM port Number , Serial Number, IP PORT</param>
        public static void GetAvailablePhonesHandleIDList(ref uint iNumListSize, ref ulong[] iDeviceHandleList, ref ulong[] iProtocolHandleList, ref uint iDescriptionLength, ref string[] sDescriptionList)
        {
            uint iErrorCode = 0;

            // Saved before the native call, which may lower iNumListSize to the number of phones
            // found. Allocation and the free loop in finally both use this saved count, so every
            // buffer allocated here is released.
            uint outputCount = iNumListSize;
            IntPtr[] pDescriptionList = null;

            try
            {
                pDescriptionList = new IntPtr[iNumListSize];

                for (int counter = 0; counter < outputCount; counter++)
                {
                    // Each slot gets iDescriptionLength bytes of unmanaged memory for one
                    // description. sDescriptionList must already have at least iNumListSize
                    // entries.
                    pDescriptionList[counter] = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)iDescriptionLength);
                    sDescriptionList[counter] = "";
                }

                // Protocol type 0 is passed fixed. The first slot is passed by reference so the
                // native side receives the start of the pointer array and can fill each buffer.
                byte result = QMCCImports.GetAvailablePhonesHandleIDList(0, ref iNumListSize, iDeviceHandleList, iProtocolHandleList, ref iDescriptionLength, ref pDescriptionList[0], ref iErrorCode);

                // A zero result and an empty list both throw, so a return from this method always
                // means at least one phone. The catch below rewraps the message.
                if (result == 0 || iNumListSize == 0)
                {
                    throw new Exception("GetNortenixPorts() failed");
                }

                for (int counter = 0; counter < iNumListSize; counter++)
                {
                    // Reads each buffer as an ANSI string up to its first null byte. Only the
                    // first iNumListSize entries are read; later entries keep the empty string set
                    // above.
                    sDescriptionList[counter] = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pDescriptionList[counter]);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are wrapped again, so the message repeats "GetNortenixPorts() failed"
                // with the inner text added straight after it.
                throw new Exception("GetNortenixPorts() failed" + ex.Message);
            }
            finally
            {
                if (pDescriptionList != null)
                {
                    for (int counter = 0; counter < outputCount; counter++)
                    {
                        // Runs on both success and failure. Each slot is reset afterwards so the
                        // array holds no pointer to freed memory.
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(pDescriptionList[counter]);
                        pDescriptionList[counter] = IntPtr.Zero;
                    }
                }
            }
        }


        /// <summary>
        /// Calls the ConnectServerUsingNortenix QMSL API with hardcoded input parameters, and outputs the connection status
        /// </summary>
        /// <returns>Passes the return from the API</returns>
        public static byte ConnectServerUsingNortenix(ulong device_handle, ulong protocol_handle, out string InputLog, out string OutputLog)
        {
            byte retVal = 0;

            PhoneConnection.ConnectServer_NORTENIX_In Input = new PhoneConnection.ConnectServer_NORTENIX_In();

            Input.device_handle_id = device_handle;
            Input.protocol_handle_id = protocol_handle;
            // The wait is fixed at 2000 ms; callers cannot change it.
            Input.iWait_ms = 2000;

            // Out parameters must be assigned before they can be passed by ref, so both start
            // empty and CallAPI fills them.
            InputLog = string.Empty;
            OutputLog = string.Empty;

            retVal = QmccCommandManager.CallAPI("ConnectServerNortenix", ref InputLog, ref OutputLog, GetSortedListFromCommandObject(Input), Input);

            return retVal;
        }

        /// <summary>
        /// Sorts the properties for passed command object in the same way they were defined by first converting a MethodInfo to a the properties info in the command object class sorted via their order attribute field
        /// </summary>
        /// <param name="CommandObject">Command Object</param>
        /// <returns>Sorted list of properties</returns>
        private static IList<PropertyInfo> GetSortedListFromCommandObject(Object CommandObject)
        {
            // Orders public instance properties by OrderAttribute.FieldOrder; properties without
            // the attribute get -1 and sort first. OrderBy is stable, so ties keep reflection
            // order. For example, A (order 2), B (no attribute) and C (order 1) give B, C, A. Each
            // property getter is invoked during the projection.
            IList<PropertyInfo> Pinfo = CommandObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                              .Select(property => new
                              {
                                  Property = property,
                                  Value = property.GetValue(CommandObject, null),
                                  Order = (OrderAttribute)Attribute.GetCustomAttribute(property, typeof(OrderAttribute), false)
                              }).OrderBy(property => { return property.Order != null ? property.Order.FieldOrder : -1; }).Select(value => value.Property).ToList();

            return Pinfo;
        }
    } //end of class NORTENIXHelper

    public class QMCCLogDispatcher : IAsyncLog
    {
        private CLogDispatcher logDispatcher;
        public event LogReceivedEventHandler log;
        public QMCCLogDispatcher()
        {
            logDispatcher = CLogDispatcher.GetLogDispatcher();
        }

        unsafe private void logDispatcher_LogReceivedHandler(object sender, ELBERIA.QMSL_CommandCenter.LogReceivedEventArgs e)
        {
            // Arguments are built only when something has subscribed to log; with no subscriber
            // the packet is not forwarded.
            if (log != null)
            {
                RALNOZA.QRCT.ModuleLib.Interfaces.LogReceivedEventArgs parm = new RALNOZA.QRCT.ModuleLib.Interfaces.LogReceivedEventArgs(e.packetSize, e.data);

                parm.packetSize = e.packetSize;
                parm.data = e.data;
                // The timestamp comes from the 8 bytes at offset 8, so the packet must hold at
                // least 16 bytes.
                parm.AMSSTimeString = TimeStampHelper.ConvertTime(e.data + 8);

                log(this, parm);
            }
        }

        public void StopLogging()
        {
            logDispatcher.StopLogging();

            // Removing a newly created delegate works because delegates compare equal by target
            // and method, so this undoes one earlier subscription made by StartLogging.
            logDispatcher.LogReceivedHandler -= new CLogDispatcher.LogReceivedEventHandler(logDispatcher_LogReceivedHandler);
        }

        public void StartLogging(byte iEquipmentID, ushort iLogID)
        {
            logDispatcher.StartLogging(iEquipmentID, iLogID);

            // Subscribes after starting. Each call adds another handler, so two StartLogging calls
            // without a StopLogging raise log twice per packet.
            logDispatcher.LogReceivedHandler += new CLogDispatcher.LogReceivedEventHandler(logDispatcher_LogReceivedHandler);
        }
    } //end of class QMCCLogDispatcher

    public class TimeStampHelper
    {
        public static unsafe string ConvertTime(byte* address)
        {
            long timestamp = GetTime(address);
            return TimeStampConvert(timestamp);

        }

        public static string TimeStampConvert(long lTime)
        {
            // Drops the low 16 bits and counts the rest in steps of 1.25 ms. For example, lTime
            // 0x30000 gives 3 * 1.25 = 3.75 ms after the base time.
            double MScount = (lTime >> 16) * 1.25;

            DateTime dtime = new DateTime(1980, 1, 6, 0, 0, 0, 0);
            DateTime amsstime = dtime.AddMilliseconds(MScount);

            // Only the time of day is formatted, so the date reached after adding the milliseconds
            // does not appear in the result.
            string amsstimestring = amsstime.ToString("HH:mm:ss.fff");

            return amsstimestring;
        }

        unsafe public static long GetTime(byte* address)
        {
            long timestamp = 0;
            // Assembles eight bytes little-endian, with address[0] as the least significant byte.
            // For example, bytes 01 02 00 00 00 00 00 00 give 0x0201 = 513.
            timestamp = (long)address[7] << 56;
            timestamp |= (long)address[6] << 48;
            timestamp |= (long)address[5] << 40;
            timestamp |= (long)address[4] << 32;
            timestamp |= (long)address[3] << 24;
            timestamp |= (long)address[2] << 16;
            timestamp |= (long)address[1] << 8;
            timestamp |= (long)address[0];

            return timestamp;
        }
    }

    public class QMCC_FTM_LogDispatcher: IFTMLog
    {
        private CFTMLogDispatcher ftmLogDispatacher;
        public event FTMLogReceivedEventHandler ftmLog;
        public QMCC_FTM_LogDispatcher()
        {
            ftmLogDispatacher = CFTMLogDispatcher.GetFTMLogDispatcher();
        }

        unsafe private void ftmLogDispatacher_FTMLogReceivedHandler(object sender, ELBERIA.QMSL_CommandCenter.FTMLogReceivedEventArgs e)
        {
            if (ftmLog != null)
            {
                RALNOZA.QRCT.ModuleLib.Interfaces.FTMLogReceivedEventArgs parm = new RALNOZA.QRCT.ModuleLib.Interfaces.FTMLogReceivedEventArgs(e.packetSize, e.data);

                parm.packetSize = e.packetSize;
                    // Uses the same offset and conversion as the general log dispatcher, through
                    // this class's own copies of GetTime and TimeStampConvert.
                    long timestamp = GetTime(e.data + 8);
                    String amsstimestring = TimeStampConvert(timestamp);
                    parm.AMSSTimeString = amsstimestring;

                parm.dataArray = new byte[e.packetSize];
                parm.data = e.data;

                ftmLog(this, parm);
            }
        }

        public void StopFTMLogging(ushort ftm_log_code)
        {
            ftmLogDispatacher.StopFTMLogging(ftm_log_code);

            // Removes one handler added by StartFTMLogging. The log code goes to the library and
            // does not choose which handler is removed.
            ftmLogDispatacher.FTMLogReceivedHandler -= new ELBERIA.QMSL_CommandCenter.CFTMLogDispatcher.FTMLogReceivedEventHandler(ftmLogDispatacher_FTMLogReceivedHandler);
        }

        public void StartFTMLogging(ushort ftm_log_code, uint interval, uint numBuffers)
        {
            ftmLogDispatacher.StartFTMLogging(ftm_log_code, interval, numBuffers);

            ftmLogDispatacher.FTMLogReceivedHandler += new ELBERIA.QMSL_CommandCenter.CFTMLogDispatcher.FTMLogReceivedEventHandler(ftmLogDispatacher_FTMLogReceivedHandler);
        }

        public void ClearLogPackets()
        {

        }

        public string TimeStampConvert(long lTime)
        {
            double MScount = (lTime >> 16) * 1.25;

            DateTime dtime = new DateTime(1980, 1, 6, 0, 0, 0, 0);
            DateTime amsstime = dtime.AddMilliseconds(MScount);

            string amsstimestring = amsstime.ToString("HH:mm:ss.fff");

            return amsstimestring;
        }

        unsafe public long GetTime(byte* address)
        {
            long timestamp = 0;
            timestamp = (long)address[7] << 56;
            timestamp |= (long)address[6] << 48;
            timestamp |= (long)address[5] << 40;
            timestamp |= (long)address[4] << 32;
            timestamp |= (long)address[3] << 24;
            timestamp |= (long)address[2] << 16;
            timestamp |= (long)address[1] << 8;
            timestamp |= (long)address[0];

            return timestamp;
        }
    }
} // end of namespace
