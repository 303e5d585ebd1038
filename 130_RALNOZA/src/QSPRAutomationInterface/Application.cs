/*
 * Starts a separate qspr process through QSPRInstance, exposes it to COM clients as
 * "QSPR3.Application", and relays calls to it. The constructor makes up to three attempts. Each
 * attempt finds the executable, picks a TCP port and an instance identifier, registers the
 * channel, binds callbacks, starts the process, and can open an initial tree. Most public members
 * store a description in lastCallInfo, reject bad arguments, and forward to qsprInstance; on
 * failure they set lastError and call SetErrorsExist(1), returning 0 or null. Callbacks from the
 * instance pass through private Process* handlers to subscribers held in delegate fields, which
 * are updated with a lock-free compare-and-swap loop.
 */
using System;
using System.Threading;
using RALNOZA.QSPRAutomation;
using RALNOZA.QSPRAutomation.Internal;
using System.Timers;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;




namespace RALNOZA.QSPRAutomationInterface
{
    /// <summary>
    /// COM clients see this class only through IQSPRApplication, because ClassInterfaceType.None
    /// stops an automatic class interface. Its events are raised through the IQSPRApplicationEvents
    /// source interface. The ProgId here is the same key that QsprExecutablePath reads from the
    /// registry, so the executable lookup depends on this class's own COM registration.
    /// </summary>
    [ComSourceInterfaces(typeof(IQSPRApplicationEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("QSPR3.Application")]
    [ComVisible(true)]
    public class Application : IQSPRApplication
    {
        # region private Members
        /// <summary>
        /// Prefix for the instance identifier; GetRandomNumber's digits are appended to it, e.g.
        /// "QSPR_1" + "4821" gives "QSPR_14821".
        /// </summary>
        private const string QSPRID = "QSPR_1";
        /// <summary>
        /// Text of the most recent call, overwritten by most public members before they validate or
        /// forward; LastCallInfo returns it.
        /// </summary>
        private string lastCallInfo = "";
        /// <summary>
        /// Error text of the most recent failing call. Nothing in this class resets it to empty, so
        /// it keeps its value until the next failure overwrites it.
        /// </summary>
        private string lastError = "";
        /// <summary>
        /// Cached value for MinimizeApp. The constructor does not act on it; whether the window
        /// starts hidden comes only from the hideQSPRWindow argument.
        /// </summary>
        private int minimumApp = 1;
        /// <summary>
        /// Cached value for SecurityLevel, updated only after the instance accepts a new level.
        /// </summary>
        private int securityLevel = 0;
        /// <summary>
        /// Cached value for EnableRegexSupport; the default of 1 is reported by the getter without
        /// ever being sent to the instance.
        /// </summary>
        private int enableRegex = 1;
        /// <summary>
        /// Only reassigned when no port is passed, to the random starting point of the free-port
        /// search. When a port is passed, this keeps 2113 and the instance gets the passed port.
        /// </summary>
        private int portNumber = 2113;
        /// <summary>
        /// Document returned by the last OpenXTT, NewXTT or LoadTestPlan* call, or by the
        /// constructor's initial open; SetUUTId and SetUserInput act on it.
        /// </summary>
        private XTTDocument xttDocument;
        /// <summary>
        /// Cached value for ReceiveQSPRDebugMessages; it starts at 0 until a client sets it.
        /// </summary>
        private int receiveQSPRDebugMessages;
        /// <summary>
        /// Stays null until InitializeLocalLogStream succeeds; while it is null, Log writes
        /// nothing.
        /// </summary>
        private StreamWriter localLogStream;
        /// <summary>
        /// Directory that InitializeLocalLogStream creates if needed and writes its log file into.
        /// </summary>
        private string localLogPath = @"c:\talvavan\qspr\temp";
        /// <summary>
        /// Shared generator for the random starting port; GetRandomNumber uses its own generator
        /// instead.
        /// </summary>
        private Random randNum = new Random();
        /// <summary>
        /// Upper bound on the constructor's start loop, which counts attempts from 1 to this value
        /// inclusive.
        /// </summary>
        private int qsprInstanceNoOfTries = 3;
        /// <summary>
        /// Set only when the constructor receives a positive port, which then goes to the instance
        /// unchanged.
        /// </summary>
        private bool portSpecified = false;

        /// <summary>
        /// The instance every call is forwarded to. Each constructor attempt replaces it, so after
        /// the loop it holds the last attempt's instance, whether or not that attempt started.
        /// </summary>
        private QSPRInstance qsprInstance;
       private TcpListener tcpListener;
        private System.Timers.Timer timer1;
        #endregion

        #region EventDefinitions
        // qspr started
        [ComVisible(false)]
        public delegate void EventQsprStarted();
        /// <summary>
        /// Backing field for the QsprStarted event; null means nobody has subscribed, and the relay
        /// handler then does nothing.
        /// </summary>
        private EventQsprStarted qsprStartedDelegate;

        // qspr exited
        [ComVisible(false)]
        public delegate void EventQsprExited(int exitCode);
        /// <summary>
        /// Backing field for QsprExited. The relay handler drops the instance identifier before
        /// invoking it with the exit code.
        /// </summary>
        private EventQsprExited qsprExitedDelegate;

        // qspr hidden 
        [ComVisible(false)]
        public delegate void EventQsprHidden(bool hiddenOkay);
        /// <summary>
        /// Backing field for QsprHidden, invoked with the instance's success flag.
        /// </summary>
        private EventQsprHidden qsprHiddenDelegate;

        // qspr shown
        [ComVisible(false)]
        public delegate void EventQsprShown(bool shownOkay);
        /// <summary>
        /// Backing field for QsprShown, invoked with the instance's success flag.
        /// </summary>
        private EventQsprShown qsprShownDelegate;

        // global variable modified
        [ComVisible(false)]
        public delegate void EventGlobalVariableModified(string globalVariableName, string globalVariableValue);
        /// <summary>
        /// Backing field for GlobalVariableModified. Changes are only logged and forwarded while it
        /// has subscribers.
        /// </summary>
        private EventGlobalVariableModified globalVariableModifiedDelegate;

        // qspr debug message
        [ComVisible(false)]
        public delegate void EventDebugMessage(string windowName, string debugText, int traceLevel);
        /// <summary>
        /// Backing field for DebugMessage. Messages only flow from the instance after
        /// ReceiveQSPRDebugMessages is set to 1.
        /// </summary>
        private EventDebugMessage debugMessageDelegate;

        //unassigned test message received
        [ComVisible(false)]
        public delegate void TestMessageReceivedDelegate(object message);
        /// <summary>
        /// Backing field for TestMessageReceived, which gets every test message type except the
        /// plugin-initialized one.
        /// </summary>
        private TestMessageReceivedDelegate testMessageReceivedDelegate;

        // qpsr tms plugin initialized
        [ComVisible(false)]
        public delegate void EventTMSPluginInitialized();
        /// <summary>
        /// Backing field for QSPRTMSPluginInitialized. ProcessTestMessageReceived sends the
        /// plugin-initialized message here instead of to TestMessageReceived.
        /// </summary>
        private EventTMSPluginInitialized TMSPluginInitializedDelegate;

        #endregion // Event definition


        #region Constructors

        /// <summary>
        /// Parameterless form needed for COM creation; the window is left visible.
        /// </summary>
        public Application()
            : this(false)
        {
        }

        /// <summary>
        /// No initial tree, default background, and port -1, which makes the constructor choose a
        /// free port. The executable is found automatically.
        /// </summary>
        public Application(bool hideQSPRWindow)
            : this(hideQSPRWindow, null, null, -1, null)
        {
        }

        /// <summary>
        /// A positive port is used as given; zero or a negative value starts a free-port search at
        /// a random point. A non-empty qsprExecutablePath replaces the located executable, and a
        /// non-empty initialTreeFilePath is opened once the process has started.
        /// </summary>
        public Application(bool hideQSPRWindow, string initialTreeFilePath, string backgroundColor, int port, string qsprExecutablePath)
        {
            // Remembers that a port was supplied, so each attempt in the loop skips the free-port
            // search.
            if (port > 0)
            {
                portSpecified = true;
            }

            

            // Any exception from an attempt, such as FindFreePort running out of ports, ends the
            // whole loop, is logged, and is rethrown to the creator.
            try
            {
                // Retries cover only a StartQSPR call that returns false. A successful start ends
                // the loop with break, whether or not the initial tree then opens. If all three
                // attempts return false, the constructor completes without an exception.
                for (int i = 1; i <= qsprInstanceNoOfTries; i++)
                {
                    Log("Creating new QSPR instance. Attempt # " + i);
                    // A fresh instance on every attempt, so nothing left over from a failed start
                    // carries into the next one.
                    qsprInstance = new QSPRInstance();
                    Log("New QSPR instance created");

                    // An empty result from the search leaves the instance's own default path in
                    // place, unless the caller supplied a path.
                    string qspPath = QsprExecutablePath();
                    // A caller-supplied path wins even if the search found qspr.exe; the search
                    // still runs first.
                    if (!string.IsNullOrEmpty(qsprExecutablePath))
                    {
                        Log("Overriding executable path. New Qspr path = " + qsprExecutablePath);
                        qspPath = qsprExecutablePath;
                    }
                    
                    Log("Got executable path " + qspPath);
                    // Only a non-empty path is assigned. Empty happens when the search fails and
                    // no override was given.
                    if (!string.IsNullOrEmpty(qspPath))
                    {
                        qsprInstance.QSPRExecutablePath = qspPath;
                    }

                    // portSpecified is only true when port > 0, so both conditions hold together.
                    if (port > 0 && portSpecified)
                    {
                        qsprInstance.PortNumber = port;
                    }
                    else
                    {
                        // Start point 2000 to 3999 (Next's upper bound is exclusive). Each attempt
                        // picks a new start point, so a retry does not try the same port first.
                        portNumber = randNum.Next(2000, 4000);
                        // For example, if 2500 is taken and 2501 is not, the instance gets 2501.
                        qsprInstance.PortNumber= FindFreePort(portNumber);
                       
                    }

                    Log("Assigned port number " + qsprInstance.PortNumber);
                    // Each attempt gets a new suffix of 0 to 9999, so identifiers from different
                    // attempts usually differ.
                    qsprInstance.InstanceIdentifier = QSPRID + GetRandomNumber();
                    Log("QSPR instance identifier " + qsprInstance.InstanceIdentifier);

                    Log("Registering Channel");
                    // Called on every attempt before the process is started.
                    Channel.Register(0);
                    Log("Registering Channel successfull");

                    // Runs before StartQSPR, so callbacks raised while the process starts already
                    // reach the relay handlers.
                    BindToQsprEvents();

                    // start QSPR
                    Log("Hide Qspr window :" + hideQSPRWindow.ToString());
                    // If this returns false, control falls through to the failure log below and
                    // the next attempt begins.
                    if (qsprInstance.StartQSPR(hideQSPRWindow, true, backgroundColor))
                    {
                        Log("QSPR instance started with server in attempt " + i);
                        // No tree was requested, so a successful start is all that is needed.
                        if (string.IsNullOrEmpty(initialTreeFilePath))
                            break;

                        // open tree
                        Log("Opening tree file: " + initialTreeFilePath);
                        // On failure OpenXTT returns null, so the field ends up null and
                        // ActiveDocument reports no document.
                        xttDocument = OpenXTT(initialTreeFilePath);

                        // Both branches leave the loop: a tree that fails to open does not trigger
                        // another start attempt.
                        if (xttDocument != null)
                        {
                            break;
                        }
                        else
                        {
                            // The running process is kept even though the tree could not be
                            // opened.
                            Log("Failed to open tree: " + initialTreeFilePath);
                            break;
                        }
                    }
                    // Only reached when StartQSPR returned false, because every successful path
                    // breaks out above.
                    Log("Unable to start QSPR instance with Server for attempt " + i);
                }
            }
            catch (Exception e)
            {
                // The full exception text goes to the log before it is rethrown.
                Log("Error in QSPRAutomationInterface constructor: " + e.ToString());
                throw e;
            }
        }

        #endregion

        /// <summary>
        /// Convenience overload with an empty identifier.
        /// </summary>
        internal void Log(string message)
        {
            Log(string.Empty, message);
        }

        /// <summary>
        /// The identifier is accepted but does not appear in the written line. Each line is a
        /// timestamp in month, day, year, hour, minute, second and ten-thousandths of a second,
        /// separated by underscores, then "&gt;" and the message.
        /// </summary>
        internal void Log(string qsprInstanceIdentifier, string message)
        {
            #region local log
            // While no stream is open, logging is silently skipped, so calls to Log never throw
            // for a missing file.
            if (localLogStream != null)
            {
                localLogStream.WriteLine(DateTime.Now.ToString("MM_dd_yyyy_HH_mm_ss_ffff") + ">" + message);
            }
            #endregion
        }

        /// <summary>
        /// Opens a log file at most once per object. Any failure, such as creating the directory or
        /// the file, is swallowed and leaves localLogStream null, so logging stays off.
        /// </summary>
        private void InitializeLocalLogStream()
        {
            try
            {
                // Creates the directory if it is missing, so opening the file below does not fail
                // for lack of it.
                DirectoryInfo logDirInfo = new DirectoryInfo(localLogPath);
                if (!logDirInfo.Exists)
                    logDirInfo.Create();

                // A second call does not replace a stream that is already open.
                if (localLogStream == null)
                {

                    string timestamp = DateTime.Now.ToString("MM_dd_yyyy_HH_mm_ss_ffff");
                    // The file name is the process id, "_QSPRAutomationSharedLog_" and the same
                    // timestamp format Log uses, so separate processes and separate openings write
                    // separate files.
                    string logPath = System.IO.Path.Combine(logDirInfo.FullName, Process.GetCurrentProcess().Id + "_QSPRAutomationSharedLog_" + timestamp + ".log");
                    // The false argument overwrites rather than appends if a file with that name
                    // already exists.
                    this.localLogStream = new StreamWriter(logPath, false);

                    // Each WriteLine reaches disk at once, so log lines up to a crash are kept.
                    this.localLogStream.AutoFlush = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Searches upward one port at a time from the given value, recursing until IsPortFree
        /// accepts one. Starting at 3999 with 3999 and 4000 in use, it returns 4001.
        /// </summary>
        private int FindFreePort(int portNumber)
        {
            if (this.IsPortFree(portNumber))
            {
                return portNumber;
            }

            // The increment comes before the limit check, so 65535 itself can still be tested and
            // returned.
            portNumber++;
            // Past the highest TCP port number the search gives up with an exception, which the
            // constructor logs and rethrows.
            if (portNumber > 65535)
            {
                throw new Exception("Max port limit reached. No TCP port available to connect");
            }

            // One recursion level per busy port.
            return FindFreePort(portNumber);
            
        }

        /// <summary>
        /// A port counts as busy if any active TCP listener or any active TCP connection's local
        /// endpoint uses it, on any address. UDP use is not checked.
        /// </summary>
        private bool IsPortFree(int portNumber)
        {
            bool freePort = true;
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            System.Collections.Generic.List<IPEndPoint> ipEndPoints = new System.Collections.Generic.List<IPEndPoint>();

            // Sockets waiting for incoming connections.
            ipEndPoints.AddRange(ipGlobalProperties.GetActiveTcpListeners());

            // Local ends of established connections are added too, so a port used only by an
            // outgoing connection is also treated as busy.
            foreach (TcpConnectionInformation tcpConnectionInformation in ipGlobalProperties.GetActiveTcpConnections())
            {
                ipEndPoints.Add(tcpConnectionInformation.LocalEndPoint);
            }

            // Only the port number is compared, not the address, and the first match ends the
            // scan.
            foreach (IPEndPoint ipEndPoint in ipEndPoints)
            {
                if (ipEndPoint.Port == portNumber)
                {
                    freePort = false;
                    break;
                }
            }
            return freePort;

        }

        /// <summary>
        /// Returns a decimal string of 0 to 9999 with no leading zeros, so the identifier's length
        /// varies.
        /// </summary>
        private string GetRandomNumber()
        {
            // A new generator per call; successive calls use different seeds only if the system
            // clock has moved on.
            Random random = new Random();
            int number = random.Next(10000);

            return number.ToString();
        }

        /// <summary>
        /// Looks for qspr.exe in two places and returns its full path, or an empty string if
        /// neither place has it or any step throws.
        /// </summary>
        private string QsprExecutablePath()
        {
            try
            {
                // execution sequence 1
                // check the location of this dll
                // qspr.exe is supposed to be present in the same directory
                string dllLocation = this.GetType().Assembly.Location;
                // First choice: qspr.exe in the same directory as the assembly that holds this
                // class.
                string dllDirPath = Directory.GetParent(dllLocation).FullName;
                string exeFullPath = System.IO.Path.Combine(dllDirPath, "qspr.exe");
                if (File.Exists(exeFullPath))
                {
                    return exeFullPath;
                }

                // execution sequence 2
                // get the qspr3 location from registry
                RegistryKey root = Registry.ClassesRoot;
                // Second choice: follows the COM registration for "QSPR3.Application" (this
                // class's ProgId) to the registered assembly and looks beside it. A missing key
                // makes the next line throw, which ends in the empty-string return.
                RegistryKey qsprCLSID = root.OpenSubKey(@"QSPR3.Application\CLSID");
                // The key's default value is the class id used to build the next registry path.
                string strQsprCLSID = qsprCLSID.GetValue("").ToString();
                // The 32-bit registration view under Wow6432Node is tried first; the plain CLSID
                // key is only read when that view has no entry.
                RegistryKey InprocserverCLSID = root.OpenSubKey(@"Wow6432Node\CLSID\" + strQsprCLSID + @"\InprocServer32");
                if (InprocserverCLSID == null)
                {
                    InprocserverCLSID = root.OpenSubKey(@"CLSID\" + strQsprCLSID + @"\InprocServer32");
                }

                // CodeBase holds a file URI, so it goes through Uri to get a local path before its
                // directory is taken.
                string qsprLoc = InprocserverCLSID.GetValue("CodeBase").ToString();
                Uri uri = new Uri(qsprLoc);
                dllDirPath = Directory.GetParent(uri.LocalPath).FullName;
                exeFullPath = System.IO.Path.Combine(dllDirPath, "qspr.exe");
                if (File.Exists(exeFullPath))
                {
                    return exeFullPath;
                }
                
                // Registration was found, but no qspr.exe sits beside the registered assembly.
                return string.Empty;
            }
            catch
            {
                // Missing keys, a null value or a malformed URI all end here with an empty path;
                // the constructor then keeps the instance's default path.
                return string.Empty;
            }

        }

        /// <summary>
        /// Register callbacks from the QSPR instance
        /// </summary>
        private void BindToQsprEvents()
        {            
            // A failure here is only logged, so the constructor still starts the process, possibly
            // without every callback wired.
            try
            {
                // create delegates
                Log("Binding to QSPR events");
                qsprInstance.qsprExitedDelegate = new QSPRInstance.QSPRExitedDelegate(ProcessQsprExited);
                qsprInstance.qsprHiddenDelegate = new QSPRInstance.QSPRHiddenDelegate(ProcessQsprHidden);
                qsprInstance.qsprShownDelegate = new QSPRInstance.QSPRShownDelegate(ProcessQsprShown);
                qsprInstance.qsprStartedDelegate = new QSPRInstance.QSPRStartedDelegate(ProcessQsprStarted);
                qsprInstance.processReceivedQSPRDebugMessageDelegate = new QSPRInstance.ProcessReceivedQSPRDebugMessageDelegate(ProcessQsprDebugMessage);
                qsprInstance.processGlobalVariablesModifiedDelegate = new QSPRInstance.ProcessGlobalVariablesModifiedDelegate(ProcessGlobalVariableModified);
                qsprInstance.TestMessageReceived = new RALNOZA.QSPRAutomation.Internal.TestMessageReceivedDelegate(ProcessTestMessageReceived);
            }
            catch (Exception e)
            {
                Log("Error binding QsprEvents : " + e.ToString());
            }
        }

        /// <summary>
        /// Drops the instance identifier; subscribers receive only the exit code.
        /// </summary>
        private void ProcessQsprExited(string instanceIdentifer, int exitCode)
        {
            if (qsprExitedDelegate != null)
                qsprExitedDelegate(exitCode);
        }

        /// <summary>
        /// Relays the hide result; with no subscribers the callback is ignored.
        /// </summary>
        private void ProcessQsprHidden(bool hiddenOkay)
        {
            if (qsprHiddenDelegate != null)
                qsprHiddenDelegate(hiddenOkay);
        }

        /// <summary>
        /// Relays the show result; with no subscribers the callback is ignored.
        /// </summary>
        private void ProcessQsprShown(bool shownOkay)
        {
            if (qsprShownDelegate != null)
                qsprShownDelegate(shownOkay);
        }

        /// <summary>
        /// Relays the start notice; with no subscribers the callback is ignored.
        /// </summary>
        private void ProcessQsprStarted()
        {
            if (qsprStartedDelegate != null)
                qsprStartedDelegate();            
        }

        /// <summary>
        /// The identifier is dropped. With no DebugMessage subscribers the message is neither
        /// logged nor forwarded.
        /// </summary>
        private void ProcessQsprDebugMessage(string instanceIdentifer, string windowName, string text, int traceLevel)
        {
            if (debugMessageDelegate != null)
            {
                Log("DebugMessage: " + windowName + " : " + text);
                debugMessageDelegate(windowName, text, traceLevel);
            }
        }

        /// <summary>
        /// Logs as "name : value" and forwards, but only while GlobalVariableModified has
        /// subscribers.
        /// </summary>
        private void ProcessGlobalVariableModified(string instanceIdentifier, string globalvariableName, string globalVariableValue)
        {            
            if (globalVariableModifiedDelegate != null)
            {
                Log(globalvariableName + " : " + globalVariableValue);
                globalVariableModifiedDelegate(globalvariableName, globalVariableValue);
            }
        }

        /// <summary>
        /// Sorts incoming test messages by type: the plugin-initialized type goes to
        /// QSPRTMSPluginInitialized, and every other type goes to TestMessageReceived.
        /// </summary>
        private void ProcessTestMessageReceived(object message)
        {
            // The message is unboxed to TestMsgType before the comparison.
            if ((RALNOZA.QTMInterface.TestMsgType)message == RALNOZA.QTMInterface.TestMsgType.OnTMSPluginInitialized)
            {
                if (TMSPluginInitializedDelegate != null)
                {
                    TMSPluginInitializedDelegate();
                }
            }
            else
            {
                // The original object, not the unboxed value, is what subscribers receive.
                if (this.testMessageReceivedDelegate != null)
                {
                    testMessageReceivedDelegate(message);
                }
            }
        }


        /// <summary>
        /// Returns the last call made to the COM API prefixed by 
        /// a timestamp of the system time. Useful for event driven logging.
        /// </summary>
        /// <returns></returns>
        public string LastCallInfo()
        {
            // Returns the stored text with no timestamp added. Some members, such as GetProcessID
            // and the CloseHidesWindow setter, never update it, so it reflects the last member
            // that does.
            return this.lastCallInfo;
        }

        /// <summary>
        /// Gets the last error received through the COM API.  For methods that 
        /// return "1" or "0" an additional query is required to determine if 
        /// the returned value was an error.
        /// </summary>    
        /// <returns>Returns an error string if there was an error for last
        /// COM method call. Else returns an empty string</returns> 
        public string GetLastError()
        {
            // Because nothing here clears lastError, a non-empty value may belong to an earlier
            // call; ErrorsExist is the flag that the failure paths set.
            return this.lastError;
        }

        /// <summary>
        /// Passed straight to the instance, without recording lastCallInfo.
        /// </summary>
        public int GetProcessID()
        {
            return qsprInstance.GetQsprProcessID();
        }

        /// <summary>
        /// Retrieve and set the minimized state of QSPR window
        /// </summary>
        public int MinimizeApp
        {
            get
            {
                this.lastCallInfo = "MinimizeApp";
                return this.minimumApp;
            }
            // Only 1 hides the window; 0 and every other value show it. The value is stored before
            // the call whatever it is.
            set
            {
                this.lastCallInfo = "MinimizeApp = " + value;
                this.minimumApp = value;
                // For example, setting 2 stores 2 and shows the window.
                if (this.minimumApp == 1)
                {
                    qsprInstance.HideWindow();
                }
                else
                {
                    qsprInstance.ShowWindow();
                }
            }
        }

        /// <summary>
        /// enable receipt of traceMessages
        /// </summary>
        public int ReceiveQSPRDebugMessages
        {
            // Only 1 turns debug messages on; every other value turns them off. Forwarded messages
            // also need a DebugMessage subscriber.
            get
            {
                this.lastCallInfo = "ReceiveQSPRDebugMessages";
                return this.receiveQSPRDebugMessages;
            }
            // The value is stored before the instance is told, so the getter returns what was
            // requested.
            set
            {
                this.lastCallInfo = "ReceiveQSPRDebugMessages = " + value;
                this.receiveQSPRDebugMessages = value;

                // Setting 0 sends the stop request even if messages were never enabled.
                if (this.receiveQSPRDebugMessages == 1)
                {
                    Log("Send Qspr Debug messages");
                    qsprInstance.SendQSPRDebugMessages();
                }
                else
                {
                    Log("Stop sending Qspr Debug messages");
                    qsprInstance.StopSendingQSPRDebugMessages();
                }
            }
        }

        /// <summary>
        /// Returns 1 only when an instance exists and reports itself alive; it returns 0 when there
        /// is no instance.
        /// </summary>
        public int IsQsprProcessAlive
        {
            get
            {
                this.lastCallInfo = "IsQsprProcessAlive";
                if (this.qsprInstance != null)
                {
                    if (!this.qsprInstance.IsQsprInstanceAlive)
                        return 0;
                    else
                        return 1;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Presents the instance's boolean flag as 1 or 0 for COM clients.
        /// </summary>
        public int CloseHidesWindow
        {
            get
            {
                this.lastCallInfo = "CloseHidesWindow";
                if (qsprInstance.CloseHidesUI)
                    return 1;
                else
                    return 0;
            }
            // Only 1 sets the flag; any other value clears it. This setter does not record
            // lastCallInfo.
            set
            {
                // For example, 2 clears the flag, the same as 0.
                if (value == 1)
                {
                    qsprInstance.CloseHidesUI = true;
                }
                else
                {
                    qsprInstance.CloseHidesUI = false;
                }
            }
        }

        /// <summary>
        /// Open an XTT
        /// </summary>
        public XTTDocument OpenXTT(string treeFilePath)
        {
            // A null or empty path fails at once with 0 flags raised and no document created; any
            // other path is passed to the instance unchecked.
            if (!string.IsNullOrEmpty(treeFilePath))
            {
                this.lastCallInfo = "OpenXTT(" + treeFilePath + ")";
            }
            else
            {
                this.lastCallInfo = "OpenXTT was called with null or empty treeFilePath";
                this.lastError = "OpenXTT failed, treeFilePath is null or empty";
                this.qsprInstance.SetErrorsExist(1);
                return null;
            }

            // The field is replaced before the open is attempted. On failure the method returns
            // null but the field keeps this detached document, so ActiveDocument is not null
            // afterward.
            this.xttDocument = new XTTDocument();
            // Only a successful open links the document to the instance; a document left detached
            // by the failure branch has a null automation object.
            if (qsprInstance.OpenXTT(treeFilePath) == true)
            {
                this.xttDocument.SetAutomationObject(qsprInstance);

                return this.xttDocument;
            }
            else
            {
                // The failure leaves a document with no automation object, so later calls through
                // it do not reach the instance.
                this.xttDocument.SetAutomationObject(null);
                this.lastError = "Failed to open the Tree";
                this.qsprInstance.SetErrorsExist(1);

                return null;
            }
        }

        /// <summary>
        /// Same flow as OpenXTT without a path: the field is replaced first, linked on success, and
        /// left detached on failure while null is returned.
        /// </summary>
        public XTTDocument NewXTT()
        {
            this.lastCallInfo = "NewXTT()";

            // The previous document is dropped from the field even if creating a new tree then
            // fails.
            this.xttDocument = new XTTDocument();
            if (qsprInstance.NewXTT() == true)
            {
                this.xttDocument.SetAutomationObject(qsprInstance);

                return this.xttDocument;
            }
            else
            {
                this.xttDocument.SetAutomationObject(null);
                this.lastError = "Failed to open a new Tree";
                this.qsprInstance.SetErrorsExist(1);

                return null;
            }
        }

        /// <summary>
        /// Sets the UUTID for a specific phone
        /// </summary>
        /// <param name="phoneIndex">Index of phone</param>
        /// <param name="uutID">UUTID</param>
        /// <returns>Returns 1 if property is set, returns 0 if there is an error</returns>
        public int SetUUTId(int phoneIndex, string uutID)
        {

            // Only null is rejected; an empty UUT id is passed on.
            if (uutID != null)
            {
                this.lastCallInfo = "SetUUTId(" + phoneIndex + ", " + uutID + ")";
            }
            else
            {
                this.lastCallInfo = "SetUUTId was called with null uutid value";
                this.lastError = "SetUUTId failed, uutid was null";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // The call goes to the current document. After a failed open, that document may be the
            // detached one left in the field.
            if (this.xttDocument != null)
            {
                // The document reports failure as 0; its own error text is copied so GetLastError
                // explains it.
                if (this.xttDocument.SetUUTId(phoneIndex, uutID) == 0)
                {

                    // The document's text replaces lastError instead of a generic message from
                    // this class.
                    this.lastError = this.xttDocument.GetLastError();
                    this.qsprInstance.SetErrorsExist(1);

                }
                else
                    return 1;
            }
            else
            {
                this.lastError = "Failed to set UUTId, the xtt document is null";
                this.qsprInstance.SetErrorsExist(1);
            }

            return 0;
        }


        /// <summary>
        /// Sets the user input for the given caption and label
        /// </summary>
        /// <param name="sCaption"></param>
        /// <param name="sLabel"></param>
        /// <param name="sUserInput"></param>
        /// <returns></returns>
        public int SetUserInput(string sCaption, string sLabel, string sUserInput)
        {
            // All three strings must be non-null; empty strings are accepted and passed on.
            if ((sCaption != null && sLabel != null && sUserInput != null))
            {
                this.lastCallInfo = "SetUserInput(" + sCaption + ", " + sLabel + ", " + sUserInput + ")";
            }
            else
            {
                this.lastCallInfo = "SetUserInput was called with one or more null arguments";
                this.lastError = "SetUserInput failed, one or more arguments were null";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // Same pattern as SetUUTId: the call goes through the current document, and its error
            // text is copied on failure.
            if (this.xttDocument != null)
            {
                if (this.xttDocument.SetUserInput(sCaption, sLabel, sUserInput) == 0)
                {

                    this.lastError = this.xttDocument.GetLastError();
                    this.qsprInstance.SetErrorsExist(1);

                }
                else
                    return 1;
            }
            else
            {
                this.lastError = "Failed to Set User Input, the xtt document is null";
                this.qsprInstance.SetErrorsExist(1);
            }

            return 0;
        }


        /// <summary>
        /// Call C++ SetGlobalVariable
        /// </summary>
        /// <param name="globalVariableName"></param>
        /// <param name="globalVariableValue"></param>
        /// <returns></returns>
        public int SetGlobalVariable(string globalVariableName, string globalVariableValue)
        {
            // Only null is rejected; an empty name or value goes to the instance.
            if (globalVariableName != null && globalVariableValue != null)
            {
                this.lastCallInfo = "SetGlobalVariable(" + globalVariableName + ", " + globalVariableValue + ")";
            }
            else
            {
                this.lastCallInfo = "SetGlobalVariable called with one or more null arguments";
                this.lastError = "SetGlobalVariable failed, one or more arguments were null";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // The instance's boolean result becomes 1 or 0.
            if (qsprInstance.SetGlobalVariable(globalVariableName, globalVariableValue) == true)
            {
                return 1;
            }
            else
            {
                this.lastError = "Failed to Set Global Variable";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }
        }

        /// <summary>
        /// Null and empty names are rejected with an empty result. Any other name is looked up
        /// through the instance.
        /// </summary>
        public string GetGlobalVariable(string globalVariableName)
        {
            string gvValue = "";

            if (!string.IsNullOrEmpty(globalVariableName))
            {
                this.lastCallInfo = "GetGlobalVariable(" + globalVariableName + ")";
            }
            else
            {
                this.lastCallInfo = "GetGlobalVariable was called with an invalid gvName";
                this.lastError = "GetGlobalVariable failed, the gvName was null or empty";
                this.qsprInstance.SetErrorsExist(1);
                return "";
            }

            // On failure the error is recorded, but the method still returns whatever the out
            // parameter holds, so an empty return alone cannot tell failure from an empty value.
            if (qsprInstance.GetGlobalVariable(globalVariableName, out gvValue) == false)
            {
                this.lastError = "Failed to Get Global Variable " + globalVariableName;
                this.qsprInstance.SetErrorsExist(1);
            }

            // Callers check ErrorsExist or GetLastError to tell a failed lookup from a real value.
            return gvValue;
            
        }

        /// <summary>
        /// method to supress all the messages
        /// </summary>
        /// <param name="supress">yes = 1, no = 0</param>
        /// <returns></returns>
        public int SupressAllMessages(int supress)
        {
            // Recorded before validation, so a rejected argument still appears in lastCallInfo.
            this.lastCallInfo = "SupressAllMessages(" + supress + ")";

            bool supressMessage = false;
            // Only 0 and 1 are accepted; for example 2 sets lastError and returns 0 without
            // contacting the instance.
            if (supress == 1)
            {
                supressMessage = true;
            }
            else if (supress == 0)
            {
                supressMessage = false;
            }
            else
            {
                this.lastError = "Incorrect parameter suppress, valid values are 0 or 1.";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }

            if (qsprInstance.SuppressAllMessages(supressMessage) == true)
            {
                return 1;
            }
            else
            {
                this.lastError = "Failed to suppress messages";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }
        }

        /// <summary>
        /// Exits the Test Plan.
        /// </summary>
        /// <returns>always 1</returns>
        public int Exit()
        {
            // Returns 1 whatever the instance does, so the result cannot signal a failed exit.
            this.lastCallInfo = "Exit()";
            qsprInstance.Exit();
            return 1;
        }

        /// <summary>
        /// Returns the current open XTT document
        /// </summary>
        public XTTDocument ActiveDocument
        {
            get
            {
                this.lastCallInfo = "ActiveDocument";

                // Returns the field as it stands. It can be a detached document after a failed
                // open or load, or null after a failed initial tree open in the constructor.
                return this.xttDocument;
            }
        }

        /// <summary>
        /// Null and empty paths are rejected before lastCallInfo records a real call; any other
        /// path goes to the instance.
        /// </summary>
        public int AddDllPath(string dllPath)
        {
            if (string.IsNullOrEmpty(dllPath))
            {
                this.lastCallInfo = "AddDllPath was called with an empty or null dllPath";
                this.lastError = "AddDllPath called with invalid argument. DllPath can't be null or empty";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }
            else
            {
                this.lastCallInfo = "AddDllPath(" + dllPath + ")";
            }

            // The instance's boolean result becomes 1 on success or 0 with an error recorded.
            if (this.qsprInstance.AddDllPath(dllPath) == false)
            {
                this.lastError = "Failed to Add Dll Path";
                this.qsprInstance.SetErrorsExist(1);
            }
            else
            {
                return 1;
            }
            return 0;

        }


        /// <summary>
        /// Only 0 and 1 are accepted, and the value is passed to the instance unchanged as an int.
        /// </summary>
        public int EnableDllSearchPaths(int enable)
        {
            this.lastCallInfo = "EnableDllSearchPaths(" + enable + ")";

            // For example, -1 or 2 fails here without contacting the instance.
            if (enable < 0 || enable > 1)
            {
                this.lastError = "EnableDllSearchPaths called with an invalid argument. Enable must be 0 or 1";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }


            // A false result records the error and falls through to return 0.
            if (this.qsprInstance.EnableDllSearchPaths(enable) == false)
            {
                this.lastError = "Failed to enable DLL Search paths";
                this.qsprInstance.SetErrorsExist(1);
            }
            else
            {
                return 1;
            }

            return 0;
        }


       

        /// <summary>
        /// The getter returns the cached value, not the instance's state.
        /// </summary>
        public int EnableRegexSupport
        {
            get
            {
                this.lastCallInfo = "EnableRegexSupport";
                return this.enableRegex;
            }
            set
            {
                this.lastCallInfo = "EnableRegexSupport = " + value;
                // Stored before the instance is asked, so after a rejected change the getter still
                // reports the requested value. SecurityLevel keeps the old value instead.
                this.enableRegex = value;

                // No range check here: any int goes to the instance.
                if (qsprInstance.EnableRegexSupport(value) == false)
                {

                    this.lastError = "Unable to set property EnableRegexSupport";
                    this.qsprInstance.SetErrorsExist(1);
                }

            }
        }

        /// <summary>
        /// Retrieve and set the current security level.
        /// </summary>
        public int SecurityLevel
        {
            get
            {
                this.lastCallInfo = "SecurityLevel";
                return this.securityLevel;
            }
            set
            {
                // Unlike EnableRegexSupport, the cached level only changes after the instance
                // accepts it.
                this.lastCallInfo = "SecurityLevel = " + value;

                // No range check here; the instance decides which levels are valid.
                if (qsprInstance.SetSecurityLevel(value) == false)
                {
                    this.lastError = "Unable to set property SecurityLevel";
                    this.qsprInstance.SetErrorsExist(1);
                }
                else
                {
                    // Only reached on success, so the getter never reports a level that was
                    // rejected.
                    this.securityLevel = value;
                }
            }
        }

        /// <summary>
        /// Get the version of the QSPR instance
        /// </summary>
        public string GetVersion()
        {
            this.lastCallInfo = "GetVersion()";
            // No null check, so this needs an instance to exist.
            return this.qsprInstance.GetVersion();
        }

        /// <summary>
        /// Reads and writes the instance's error flag, which every failure path in this class sets
        /// to 1.
        /// </summary>
        public int ErrorsExist
        {
            get
            {
                this.lastCallInfo = "ErrorsExist";
                if (this.qsprInstance.ErrorsExist() == true)
                    return 1;
                else
                    return 0;
            }
            set
            {
                // The value goes to the instance unchanged; clients can write 0 to clear the flag
                // before a new sequence of calls.
                this.lastCallInfo = "ErrorsExist = " + value;

                // A rejected write only records lastError and does not set the flag, because
                // setting the flag is the call that just failed.
                if (this.qsprInstance.SetErrorsExist(value) == false)
                {
                    this.lastError = "Unable to set ErrorsExist property";
                }
            }
        }

        /// <summary>
        /// Opens a test plan by numeric id; any id of 0 or less is rejected. The version number is
        /// passed on unchecked.
        /// </summary>
        public XTTDocument LoadTestPlan(long id, int versionNumber, string databaseServer, string databaseName)
        {
            // lastCallInfo records only the id, not the version or database arguments.
            if (id > 0)
            {
                this.lastCallInfo = "LoadTestPlan(" + id + ")";
            }
            else
            {
                this.lastCallInfo = "LoadTestPlan was called with invalid Testplan ID";
                this.lastError = "LoadTestPlan failed, ID is invalid";
                this.qsprInstance.SetErrorsExist(1);
                return null;
            }

            
            // As in OpenXTT, the field is replaced before the load, so a failed load leaves a
            // detached document in ActiveDocument.
            this.xttDocument = new XTTDocument();

            // Null server and database names become empty strings before the call; what empty
            // means is up to the instance.
            if (databaseServer == null)
            {
                databaseServer = string.Empty;
            }

            if (databaseName == null)
            {
                databaseName = string.Empty;
            }

            // A successful load links the new document to the instance, the same way OpenXTT does.
            if (qsprInstance.OpenTestPlan(id, versionNumber, databaseServer, databaseName) == true)
            {
                this.xttDocument.SetAutomationObject(qsprInstance);

                return this.xttDocument;
            }
            else
            {
                // Uses the same "Failed to open the Tree" text as OpenXTT.
                this.xttDocument.SetAutomationObject(null);
                this.lastError = "Failed to open the Tree";
                this.qsprInstance.SetErrorsExist(1);

                return null;
            }
        }

        /// <summary>
        /// Overload of LoadTestPlan that takes 
        /// the Name as one of the parameters.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="versionNumber"></param>
        /// <param name="databaseServer"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public XTTDocument LoadTestPlanByName(string name, int versionNumber, string databaseServer, string databaseName)
        {
            // Null, empty and whitespace-only names are rejected. The rest matches LoadTestPlan,
            // including lastCallInfo starting with "LoadTestPlan(".
            if (!string.IsNullOrWhiteSpace(name))
            {
                this.lastCallInfo = "LoadTestPlan(" + name + ")";
            }
            else
            {
                this.lastCallInfo = "LoadTestPlan was called with invalid Testplan Name";
                this.lastError = "LoadTestPlan failed, Name is invalid";
                this.qsprInstance.SetErrorsExist(1);
                return null;
            }


            // The field is replaced before the load, so a failed load leaves a detached document
            // in ActiveDocument.
            this.xttDocument = new XTTDocument();

            if (databaseServer == null)
            {
                databaseServer = string.Empty;
            }

            if (databaseName == null)
            {
                databaseName = string.Empty;
            }

            // Calls the name overload of OpenTestPlan, with null database arguments already turned
            // into empty strings.
            if (qsprInstance.OpenTestPlan(name, versionNumber, databaseServer, databaseName) == true)
            {
                this.xttDocument.SetAutomationObject(qsprInstance);

                return this.xttDocument;
            }
            else
            {
                this.xttDocument.SetAutomationObject(null);
                this.lastError = "Failed to open the Tree";
                this.qsprInstance.SetErrorsExist(1);

                return null;
            }
        }

        /// <summary>
        /// This API takes in the testerconfigitem and value and shows it on the results frame.
        /// It returns 1 on success, 0 on any error.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="addToResults"></param>
        /// <returns></returns>
        public int SetTesterConfigItem(string name, string value, int addToResults)
        {
            // Recorded before any check, so null arguments show up as empty text in lastCallInfo.
            this.lastCallInfo = "SetTesterConfigItem(" + name + ", " + value + ", " + addToResults + ")";

            // The checks run in order: name, then value, then addToResults, and the first failure
            // is the one reported.
            if (string.IsNullOrEmpty(name))
            {
                this.lastError = "SetTesterConfigItem called with an invalid argument. Name cannot be null or empty string.";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }

            if (string.IsNullOrEmpty(value))
            {
                this.lastError = "SetTesterConfigItem called with an invalid argument. Value cannot be null or empty string.";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // Only 0 and 1 are accepted; 1 becomes true for the instance.
            if (addToResults < 0 || addToResults > 1)
            {
                this.lastError = "SetTesterConfigItem called with an invalid argument. AddToResults must be 0 or 1";
                this.qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // addToResults becomes a boolean; the first argument is always false from this method.
            if (this.qsprInstance.SetConfigInfo(false, name, value, (addToResults == 1 ? true : false)) == false)
            {
                this.lastError = "Failed to set tester config item";
                this.qsprInstance.SetErrorsExist(1);
            }
            else
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Each accessor reads the current list, builds a new one with Delegate.Combine or
        /// Delegate.Remove, and swaps it in with Interlocked.CompareExchange only if the field
        /// still holds what was read. If another thread changed it first, CompareExchange returns
        /// that newer list and the loop retries, so concurrent subscriptions are not lost.
        /// </summary>
        public event EventQsprStarted QsprStarted
        {
            add
            {
                // This snapshot is the starting point for the first compare; later rounds use the
                // value CompareExchange returned.
                EventQsprStarted eventQsprStarted = this.qsprStartedDelegate;
                EventQsprStarted previous;
                do
                {
                    previous = eventQsprStarted;
                    EventQsprStarted updated = (EventQsprStarted) Delegate.Combine(previous, value);
                    // The swap succeeds only when the field still equals previous; the return
                    // value is what the field held.
                    eventQsprStarted = Interlocked.CompareExchange(ref this.qsprStartedDelegate, updated, previous);
                }
                while (eventQsprStarted != previous);
            }
            // Removing a handler that was never added leaves the list unchanged, and the loop
            // still ends after one successful swap.
            remove
            {
                EventQsprStarted eventQsprStarted = this.qsprStartedDelegate;
                EventQsprStarted previous;
                do
                {
                    previous = eventQsprStarted;
                    EventQsprStarted updated = (EventQsprStarted) Delegate.Remove(previous, value);
                    eventQsprStarted = Interlocked.CompareExchange(ref this.qsprStartedDelegate, updated, previous);
                }
                while (eventQsprStarted != previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as QsprStarted, on the exited list.
        /// </summary>
        public event EventQsprExited QsprExited
        {
            add
            {
                EventQsprExited eventQsprExited = this.qsprExitedDelegate;
                EventQsprExited previous;
                do
                {
                    previous = eventQsprExited;
                    EventQsprExited updated = (EventQsprExited)Delegate.Combine(previous, value);
                    eventQsprExited = Interlocked.CompareExchange(ref this.qsprExitedDelegate, updated, previous);
                }
                while (eventQsprExited != previous);
            }
            remove
            {
                EventQsprExited eventQsprExited = this.qsprExitedDelegate;
                EventQsprExited previous;
                do
                {
                    previous = eventQsprExited;
                    EventQsprExited updated = (EventQsprExited)Delegate.Remove(previous, value);
                    eventQsprExited = Interlocked.CompareExchange(ref this.qsprExitedDelegate, updated, previous);
                }
                while (eventQsprExited != previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as QsprStarted, on the hidden list.
        /// </summary>
        public event EventQsprHidden QsprHidden
        {
            add
            {
                EventQsprHidden eventQsprHidden = this.qsprHiddenDelegate;
                EventQsprHidden previous;
                do
                {
                    previous = eventQsprHidden;
                    EventQsprHidden updated = (EventQsprHidden)Delegate.Combine(previous, value);
                    eventQsprHidden = Interlocked.CompareExchange(ref this.qsprHiddenDelegate, updated, previous);
                }
                while (eventQsprHidden != previous);
            }
            remove
            {
                EventQsprHidden eventQsprHidden = this.qsprHiddenDelegate;
                EventQsprHidden previous;
                do
                {
                    previous = eventQsprHidden;
                    EventQsprHidden updated = (EventQsprHidden)Delegate.Remove(previous, value);
                    eventQsprHidden = Interlocked.CompareExchange(ref this.qsprHiddenDelegate, updated, previous);
                }
                while (eventQsprHidden != previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as QsprStarted, on the shown list.
        /// </summary>
        public event EventQsprShown QsprShown
        {
            add
            {
                EventQsprShown eventQsprShown = this.qsprShownDelegate;
                EventQsprShown previous;
                do
                {
                    previous = eventQsprShown;
                    EventQsprShown updated = (EventQsprShown)Delegate.Combine(previous, value);
                    eventQsprShown = Interlocked.CompareExchange(ref this.qsprShownDelegate, updated, previous);
                }
                while (eventQsprShown != previous);
            }
            remove
            {
                EventQsprShown eventQsprShown = this.qsprShownDelegate;
                EventQsprShown previous;
                do
                {
                    previous = eventQsprShown;
                    EventQsprShown updated = (EventQsprShown)Delegate.Remove(previous, value);
                    eventQsprShown = Interlocked.CompareExchange(ref this.qsprShownDelegate, updated, previous);
                }
                while (eventQsprShown != previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as QsprStarted. Subscribing here also turns on the logging
        /// in ProcessGlobalVariableModified.
        /// </summary>
        public event EventGlobalVariableModified GlobalVariableModified
        {
            add
            {
                EventGlobalVariableModified eventGlobalVariableModified = this.globalVariableModifiedDelegate;
                EventGlobalVariableModified previous;
                do
                {
                    previous = eventGlobalVariableModified;
                    EventGlobalVariableModified updated = (EventGlobalVariableModified)Delegate.Combine(previous, value);
                    eventGlobalVariableModified = Interlocked.CompareExchange(ref this.globalVariableModifiedDelegate, updated, previous);
                }
                while (eventGlobalVariableModified != previous);
            }
            remove
            {
                EventGlobalVariableModified eventGlobalVariableModified = this.globalVariableModifiedDelegate;
                EventGlobalVariableModified previous;
                do
                {
                    previous = eventGlobalVariableModified;
                    EventGlobalVariableModified updated = (EventGlobalVariableModified)Delegate.Remove(previous, value);
                    eventGlobalVariableModified = Interlocked.CompareExchange(ref this.globalVariableModifiedDelegate, updated, previous);
                }
                while (eventGlobalVariableModified != previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as QsprStarted. Messages only arrive once
        /// ReceiveQSPRDebugMessages is 1.
        /// </summary>
        public event EventDebugMessage DebugMessage
        {
            add
            {
                EventDebugMessage eventDebugMessage = this.debugMessageDelegate;
                EventDebugMessage previous;
                do
                {
                    previous = eventDebugMessage;
                    EventDebugMessage updated = (EventDebugMessage)Delegate.Combine(previous, value);
                    eventDebugMessage = Interlocked.CompareExchange(ref this.debugMessageDelegate, updated, previous);
                }
                while (eventDebugMessage != previous);
            }
            remove
            {
                EventDebugMessage eventDebugMessage = this.debugMessageDelegate;
                EventDebugMessage previous;
                do
                {
                    previous = eventDebugMessage;
                    EventDebugMessage updated = (EventDebugMessage)Delegate.Remove(previous, value);
                    eventDebugMessage = Interlocked.CompareExchange(ref this.debugMessageDelegate, updated, previous);
                }
                while (eventDebugMessage != previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as QsprStarted. It receives every test message type except
        /// the plugin-initialized one.
        /// </summary>
        public event TestMessageReceivedDelegate TestMessageReceived
        {
            add
            {
                TestMessageReceivedDelegate eventTestMessageReceived = this.testMessageReceivedDelegate;
                TestMessageReceivedDelegate previous;
                do
                {
                    previous = eventTestMessageReceived;
                    TestMessageReceivedDelegate updated = (TestMessageReceivedDelegate)Delegate.Combine(previous, value);
                    eventTestMessageReceived = Interlocked.CompareExchange(ref this.testMessageReceivedDelegate, updated, previous);
                }
                while (eventTestMessageReceived != previous);
            }
            remove
            {
                TestMessageReceivedDelegate eventTestMessageReceived = this.testMessageReceivedDelegate;
                TestMessageReceivedDelegate previous;
                do
                {
                    previous = eventTestMessageReceived;
                    TestMessageReceivedDelegate updated = (TestMessageReceivedDelegate)Delegate.Remove(previous, value);
                    eventTestMessageReceived = Interlocked.CompareExchange(ref this.testMessageReceivedDelegate, updated, previous);
                }
                while (eventTestMessageReceived != previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as QsprStarted, for the message type that
        /// ProcessTestMessageReceived sends here.
        /// </summary>
        public event EventTMSPluginInitialized QSPRTMSPluginInitialized
        {
            add
            {
                // This local has the same name as the field, so the field is always reached
                // through this., including in CompareExchange.
                EventTMSPluginInitialized TMSPluginInitializedDelegate = this.TMSPluginInitializedDelegate;
                EventTMSPluginInitialized previous;
                do
                {
                    previous = TMSPluginInitializedDelegate;
                    EventTMSPluginInitialized updated = (EventTMSPluginInitialized)Delegate.Combine(previous, value);
                    TMSPluginInitializedDelegate = Interlocked.CompareExchange(ref this.TMSPluginInitializedDelegate, updated, previous);
                }
                while (TMSPluginInitializedDelegate != previous);
            }
            remove
            {
                EventTMSPluginInitialized TMSPluginInitializedDelegate = this.TMSPluginInitializedDelegate;
                EventTMSPluginInitialized previous;
                do
                {
                    previous = TMSPluginInitializedDelegate;
                    EventTMSPluginInitialized updated = (EventTMSPluginInitialized)Delegate.Remove(previous, value);
                    TMSPluginInitializedDelegate = Interlocked.CompareExchange(ref this.TMSPluginInitializedDelegate, updated, previous);
                }
                while (TMSPluginInitializedDelegate != previous);
            }
        }


       
    }
}
