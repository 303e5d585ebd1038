/*
 * Presents the RF calibration server through one set of methods that work either with a COM object
 * or with the native SuiteTestManager.dll library called by P/Invoke. The mode given to the
 * constructor fixes the branch every later call takes. COM calls go to m_RFCalCOM, while native
 * calls pass the m_iSTM interface handle together with the m_assemblyInfo record that
 * stm_create_application filled in. Server messages reach the form through the single ServerEvent
 * object, which is either advised directly as a COM sink or reached from the static EventHandler
 * that the native library calls back. RegisterCallbacks must run before tests execute for those
 * messages to be delivered.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace RFCalibration_CSharp
{
    class RFCalServer
    {
        const string cRFCalAppName = "RFCal";

        /// <summary>
        /// Chosen once at construction; every method then branches on it.
        /// </summary>
        public enum RFCalServerMode
        {
            COM,
            DLL,
        }

        RFCalServerMode m_mode;
        /// <summary>
        /// One sink per server. RegisterCallbacks sets its form and DUT index, and both modes
        /// deliver messages through it.
        /// </summary>
        ServerEvent m_serverEvent;

        /// <summary>
        /// Created only in COM mode and null otherwise, so only the COM branches use it.
        /// </summary>
        private SubSysRFCalibration_ServerLib.RFCalibration m_RFCalCOM;

        // for DLL mode
        public string sRFCalAppPath = @"C:\HTE\tools\SUITE-3G-EV\Bin\SubSysRFCalibration_Server.dll"; // default setting

        /// <summary>
        /// The library is loaded at the first call into it. The constructor makes that call after
        /// adding the server DLL's folder to PATH, so the loader can also look for the library
        /// there. Every entry point uses the Cdecl convention and ANSI strings.
        /// </summary>
        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_create_suite_manager_interface", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr stm_create_suite_manager_interface();
        /// <summary>
        /// Handle from stm_create_suite_manager_interface, passed first to every native call and
        /// released in the finalizer; it stays zero in COM mode.
        /// </summary>
        private IntPtr m_iSTM;

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_release_suite_manager_interface", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_release_suite_manager_interface(ref IntPtr iface);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_add_reference_assembly", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 stm_add_reference_assembly(IntPtr iface, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string fileAndPath);

        /// <summary>
        /// Matches the native record field by field: a 4-byte int, then two 512-element buffers of
        /// one-byte chars, 1028 bytes in all with no padding. Managed code never reads its private
        /// fields and only passes the record back by ref.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct stm_assembly_info
        {
            private Int32 index;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            private char[] name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            private char[] fileAndPath;
        };

        /// <summary>
        /// Filled by stm_create_application, then passed by ref to each later per-application call.
        /// </summary>
        stm_assembly_info m_assemblyInfo;

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_create_application", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 stm_create_application(IntPtr iface, [MarshalAs(UnmanagedType.LPStr)] string name, ref stm_assembly_info info);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_clear_assembly_tbl", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_clear_assembly_tbl(IntPtr iface);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_add_station_config_item", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_add_station_config_item(IntPtr iface, ref stm_assembly_info asmInfo, Int32 itemGroup, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string value);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_clear_station_config", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_clear_station_config(IntPtr iface, ref stm_assembly_info asmInfo);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_add_gpib_equip_config_item", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_add_gpib_equip_config_item(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string identifier, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string type, [MarshalAs(UnmanagedType.LPStr)] string pad, [MarshalAs(UnmanagedType.LPStr)] string sad, [MarshalAs(UnmanagedType.LPStr)] string options);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_add_visa_equip_config_item", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_add_visa_equip_config_item(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string identifier, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string type, [MarshalAs(UnmanagedType.LPStr)] string address, [MarshalAs(UnmanagedType.LPStr)] string options);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_add_ip_equip_config_item", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_add_ip_equip_config_item(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string identifier, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string type, [MarshalAs(UnmanagedType.LPStr)] string instrument, [MarshalAs(UnmanagedType.LPStr)] string address, [MarshalAs(UnmanagedType.LPStr)] string options);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_add_rs232_equip_config_item", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_add_rs232_equip_config_item(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string identifier, [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string type, [MarshalAs(UnmanagedType.LPStr)] string comport, [MarshalAs(UnmanagedType.LPStr)] string options);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_clear_equip_config", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_clear_equip_config(IntPtr iface, ref stm_assembly_info asmInfo);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_request_single_test_log", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_request_single_test_log(IntPtr iface, ref stm_assembly_info asmInfo, Int32 mode, [MarshalAs(UnmanagedType.LPStr)] ref string value);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_request_test_log_id", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_request_test_log_id(IntPtr iface, ref stm_assembly_info asmInfo, Int32 mode, Int32 testId, [MarshalAs(UnmanagedType.LPStr)] ref string value);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_request_test_log_name", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_request_test_log_name(IntPtr iface, ref stm_assembly_info asmInfo, Int32 mode, [MarshalAs(UnmanagedType.LPStr)] string testName, [MarshalAs(UnmanagedType.LPStr)] ref string value);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_request_complete_test_log", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_request_complete_test_log(IntPtr iface, ref stm_assembly_info asmInfo, Int32 mode, [MarshalAs(UnmanagedType.LPStr)] ref string value);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_load_single_rf_net_loss", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_load_single_rf_net_loss(IntPtr iface, ref stm_assembly_info asmInfo, double freqMhz, double lossDb);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_load_multiple_rf_net_loss", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_load_multiple_rf_net_loss(IntPtr iface, ref stm_assembly_info asmInfo, Int32 path, double freqMhz, double lossDb);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_clear_rf_net_loss", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_clear_rf_net_loss(IntPtr iface, ref stm_assembly_info asmInfo);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_set_log_filename", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_set_log_filename(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string name);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_set_environment_var", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_set_environment_var(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPStr)] string value);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_get_environment_var", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr stm_get_environment_var(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string key);

        /// <summary>
        /// Signature the native library calls back with: the context given at registration, a
        /// numeric message type and the ANSI message text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void evt_handler(IntPtr context, int type, [MarshalAs(UnmanagedType.LPStr)] string msg);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_register_system_event_handler", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_register_system_event_handler(IntPtr iface, ref stm_assembly_info asmInfo, IntPtr context, [MarshalAs(UnmanagedType.FunctionPtr)]evt_handler functionCallback);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_execute", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 stm_execute(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string testname, [MarshalAs(UnmanagedType.LPStr)] string realname, [MarshalAs(UnmanagedType.LPStr)] ref string arrParamKeys, Int32 keysCount, [MarshalAs(UnmanagedType.LPStr)] ref string arrParamValues, Int32 valuesCount);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_clear_test_db", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_clear_test_db(IntPtr iface, ref stm_assembly_info asmInfo);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_add_test", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 stm_add_test(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string testName, [MarshalAs(UnmanagedType.LPStr)] string realName);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_add_parameter", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_add_parameter(IntPtr iface, ref stm_assembly_info asmInfo, Int32 testId, [MarshalAs(UnmanagedType.LPStr)] string parameterName, [MarshalAs(UnmanagedType.LPStr)] string parameterValue, [MarshalAs(UnmanagedType.LPStr)] string upperlimit, [MarshalAs(UnmanagedType.LPStr)] string lowerlimit, [MarshalAs(UnmanagedType.LPStr)] string paramMode);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_get_test_list", CallingConvention = CallingConvention.Cdecl)]
        public static extern void stm_get_test_list(IntPtr iface, ref stm_assembly_info asmInfo, Int32 verbose, [MarshalAs(UnmanagedType.LPStr)] ref string arrTestList, ref Int32 count);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_execute_test_id", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 stm_execute_test_id(IntPtr iface, ref stm_assembly_info asmInfo, Int32 testId);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_execute_all", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 stm_execute_all(IntPtr iface, ref stm_assembly_info asmInfo);

        [DllImport("SuiteTestManager.dll", EntryPoint = "stm_execute_test_name", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 stm_execute_test_name(IntPtr iface, ref stm_assembly_info asmInfo, [MarshalAs(UnmanagedType.LPStr)] string testName);


        /// <summary>
        /// In COM mode both the name and the path are ignored, because the server is found by its
        /// class id.
        /// </summary>
        public RFCalServer(RFCalServerMode mode, string sRFCalAppName, string sServerDLLPath)
        {
            m_mode = mode;
            switch (mode)
            {
                case RFCalServerMode.COM:
                    // Activation throws if the class id is not registered for COM.
                    Type comType = Type.GetTypeFromCLSID(new Guid("17137611-1156-4B4E-8BFF-FD771A4B6219"));
                    // The cast throws InvalidCastException if the created object does not
                    // implement the server interface.
                    m_RFCalCOM = (SubSysRFCalibration_ServerLib.RFCalibration)Activator.CreateInstance(comType);
                    break;

                case RFCalServerMode.DLL:

                    // Appends the DLL's folder to this process's PATH before the first native
                    // call, so the loader can find libraries there. Each construction in DLL mode
                    // appends the folder again.
                    string path = Path.GetDirectoryName(sServerDLLPath);
                    Environment.SetEnvironmentVariable("PATH", Environment.GetEnvironmentVariable("PATH") + ";" + path);

                    m_iSTM = stm_create_suite_manager_interface();
                    // Both native calls report failure by returning 0. Either failure ends
                    // construction with an exception, so the caller gets no object.
                    if(stm_add_reference_assembly(m_iSTM, sRFCalAppName, sServerDLLPath) == 0)
                    {
                        throw new Exception("Failed to load: " + sServerDLLPath);
                    }

                    // Fills m_assemblyInfo, the record every later per-application call depends
                    // on.
                    if(stm_create_application(m_iSTM, sRFCalAppName, ref m_assemblyInfo) == 0)
                    {
                        throw new Exception("Failed to load: " + sServerDLLPath);
                    }
                    break;
            }

            // Created in both modes. Keeping the delegate in a field makes it live as long as this
            // object, because the garbage collector does not track a delegate once it has been
            // handed to native code as a function pointer.
            m_serverEvent = new ServerEvent();
            m_evt_handler = EventHandler;
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the object. In DLL mode it clears the test
        /// table, then the assembly table, then releases the interface handle; COM mode has nothing
        /// to undo here.
        /// </summary>
        ~RFCalServer()
        {
            switch (m_mode)
            {
                case RFCalServerMode.DLL:
                    stm_clear_test_db(m_iSTM, ref m_assemblyInfo);
                    stm_clear_assembly_tbl(m_iSTM);
                    // Passed by ref, so the native call can update the field itself.
                    stm_release_suite_manager_interface(ref m_iSTM);
                    break;

                case RFCalServerMode.COM:
                    break;
            }
        }

        /// <summary>
        /// Routes the server's messages to the form, tagged with the DUT index. The handle made
        /// here is the context the native server hands back to EventHandler.
        /// </summary>
        public void RegisterCallbacks(MainForm form, int iDUT_Index)
        {
            // Both fields are set before registering, so a message sent as soon as registration
            // completes already has a form and an index.
            m_serverEvent.form = form;
            m_serverEvent.iDUT_Index = iDUT_Index;
            switch (m_mode)
            {
                case RFCalServerMode.COM:
                    int cookie;
                    // The server's connection point for the event interface is found by that
                    // interface's GUID, and ServerEvent is advised as the sink; the cookie Advise
                    // returns lives only in this local.
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint point;
                    ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_RFCalCOM).FindConnectionPoint(typeof(SubSysRFCalibration_ServerLib._ICommonSuiteServerEvents).GUID, out point);
                    point.Advise(m_serverEvent, out cookie);
                    break;
                case RFCalServerMode.DLL:
                    // GCHandle.Alloc makes a normal handle that keeps this object alive while the
                    // handle exists. ToIntPtr turns it into the context value that EventHandler
                    // turns back with FromIntPtr. Each call allocates a new handle and registers
                    // again.
                    stm_register_system_event_handler(m_iSTM, ref m_assemblyInfo, GCHandle.ToIntPtr(GCHandle.Alloc(this)), m_evt_handler);
                    break;
            }
        }

        public void SetEnvironmentVar(string name, string value)
        {
            // Only the native server takes environment variables; in COM mode the call has no
            // effect.
            if (m_mode == RFCalServerMode.DLL)
            {
                stm_set_environment_var(m_iSTM, ref m_assemblyInfo, name, value);
            }
        }

        public void SetLogFilename(string logFileName)
        {
            switch (m_mode)
            {
                case RFCalServerMode.COM:
                    m_RFCalCOM.SetLogFilename(logFileName);
                    break;
                case RFCalServerMode.DLL:
                    stm_set_log_filename(m_iSTM, ref m_assemblyInfo, logFileName);
                    break;
            }
        }

        /// <summary>
        /// Empties the test table before another XTT's tests are added, so their ids start at 0
        /// again. The COM server's interface has no such call: there the table is kept.
        /// </summary>
        public void ClearTests()
        {
            if (m_mode == RFCalServerMode.DLL)
            {
                // Clears only this application's test table, identified by m_assemblyInfo; the
                // finalizer makes the same call.
                stm_clear_test_db(m_iSTM, ref m_assemblyInfo);
            }
        }

        public int AddTest(string name, string realName)
        {
            // 0 is returned only if m_mode holds a value outside the enum; otherwise the result is
            // whatever the server returned.
            int returnvalue = 0;
            switch (m_mode)
            {
                case RFCalServerMode.COM:
                    returnvalue = m_RFCalCOM.AddTest(name, realName);
                    break;

                case RFCalServerMode.DLL:
                    returnvalue = stm_add_test(m_iSTM, ref m_assemblyInfo, name, realName);
                    break;
            }

            return returnvalue;
        }

        public void AddParameter(int testID, string paramName, string paramValue, string paramUpperLimit, string paramLowerLimit, string paramMode)
        {
            switch (m_mode)
            {
                case RFCalServerMode.COM:
                    m_RFCalCOM.AddParameter(testID, paramName, paramValue, paramUpperLimit, paramLowerLimit, paramMode);
                    break;

                case RFCalServerMode.DLL:
                    stm_add_parameter(m_iSTM, ref m_assemblyInfo, testID, paramName, paramValue, paramUpperLimit, paramLowerLimit, paramMode);
                    break;
            }
        }

        /// <summary>
        /// Lets the catch below receive corrupted-state exceptions, such as access violations
        /// raised in native code, which the runtime otherwise does not deliver to managed catch
        /// blocks.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public Int16 ExecuteTestId(int testID)
        {
            // Set only when the call returns. A call that throws is rethrown after the error is
            // shown.
            Int16 status = 0;

            try
            {
                switch (m_mode)
                {
                    case RFCalServerMode.COM:
                        status = m_RFCalCOM.ExecuteTestId(testID);
                        break;

                    case RFCalServerMode.DLL:
                        // The native Int32 is narrowed to Int16 to match the COM method's result.
                        // In the default unchecked context only the low 16 bits remain, so 65537
                        // would become 1.
                        status = (short)stm_execute_test_id(m_iSTM, ref m_assemblyInfo, testID);
                        break;

                }
            }
            catch(Exception e) 
            {
                // MessageBox.Show blocks the calling thread until the box is closed, so a caller
                // such as Worker waits here. throw; then rethrows with the original stack trace.
                MessageBox.Show(e.Message);
                throw;
            }
            return status;
        }

        /// <summary>
        /// Static, so the delegate holds no instance; the instance comes from the context handle.
        /// Codes 1 to 5 select debug, log, error, TPL3 and HTML messages, and any other code is
        /// dropped.
        /// </summary>
        private static void EventHandler(IntPtr context, int type, string msg)
        {
            GCHandle gch = GCHandle.FromIntPtr(context);
            // The cast throws unless context is a handle to an RFCalServer, which is the kind
            // RegisterCallbacks registers.
            RFCalServer s = (RFCalServer)gch.Target;

            switch (type)
            {
                case 1:
                    s.m_serverEvent.ReceiveMessageDebug(msg);
                    break;
                case 2:
                    s.m_serverEvent.ReceiveMessageLog(msg);
                    break;
                case 3:
                    s.m_serverEvent.ReceiveMessageError(msg);
                    break;
                case 4:
                    s.m_serverEvent.ReceiveMessageTPL3(msg);
                    break;
                case 5:
                    s.m_serverEvent.ReceiveMessageHTML(msg);
                    break;
            }
        }

        /// <summary>
        /// The delegate registered with the native library, set once in the constructor.
        /// </summary>
        evt_handler m_evt_handler;
    }
} // End of Namespace
