namespace RALNOZA.QSPRAutomation.Internal
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Xml.Serialization;

    using RALNOZA.QTMInterface;

    /// <summary>
    /// This class encapsulates a single instance of QSPR.
    /// </summary>
    internal class QSPRInstance
    {
        #region windows dll imports

        /// <summary>
        /// Windows show styles.
        /// </summary>
        private enum WindowShowStyle : int
        {
            Hide = 0,                   // Hides the window and activates another window.
            ShowNormal = 1,             // Activates and displays a window.
            ShowMinimized = 2,          // Activates the window and displays it as a minimized window.
            Maximize = 3,               // Maximizes the specified window.
            ShowNormalNoActivate = 4,   // Displays a window in its most recent size and position.
            Show = 5,                   // Activates the window and displays it in its current size and position.
            Minimize = 6,               // Minimizes the specified window
            ShowMinNoActivate = 7,      // Displays the window as a minimized window.
            ShowNoActivate = 8,         // Displays the window in its current size and position.
            Restore = 9,                // Activates and displays the window.
            ShowDefault = 10,           // Sets the show state based on the SW flag specified in the STARTUPINFO structure
                                        // passed to the CreateProcess function by the program that started the application.
            ForceMinimized = 11         // Windows OS minimize a windows that is in a unresponsive state.
        }

        #endregion windows dll imports

        #region private members

        /// <summary>
        /// Separator for command message arguments.
        /// </summary>
        private string messageArgSeparator = "_$_";

        /// <summary>
        /// Internal QSPRAutomationPlugin command string to send to the QSPR instance managed by this class.
        /// </summary>
        private string SEND_QSPR_DEBUG_MESSAGES = "SEND_QSPR_DEBUG_MESSAGES";

        // Internal references.
        private string qsprExecutablePath = @"C:\work\Tools\QSPR\Output\Bin\qspr.exe";
        private string qsprAdditionalCommandLineParameters = "";
        private Process qsprProcess;
        private RemoteableObject qsprAutomation;

        private int portNumber;
        private string instanceIdentifier;
        private string initialTestTreeName;
        private QSPR2Compatability qspr2Compatibility;
        private bool enableQspr2Compatibility;
        private bool portMisMatch;

        // Internal connect parameters.
        private int connectTries = 10;
        private int connectDelayMs = 3000;

        // Configuration.
        private RALNOZA.QTMInterface.Position folderInsertPosition = RALNOZA.QTMInterface.Position.Last;
        private bool removeRootFolder = true;

        public delegate void AppendToLocalLogDelegate(string instanceIdentifer, string message);
        public delegate void ProcessReceivedQSPRMessageDelegate(string instanceIdentifer, MsgData msgData);
        public delegate void ProcessReceivedQSPRDebugMessageDelegate(string instanceIdentifer, string windowName, string text, int traceLevel);
        public delegate void ProcessGlobalVariablesModifiedDelegate(string instanceIdentifer, string gvName, string gvValue);
        public delegate void QSPRExitedDelegate(string instanceIdentifer, int exitCode);
        public delegate void QSPRStartedDelegate();
        public delegate void QSPRShownDelegate(bool shownOkay);
        public delegate void QSPRHiddenDelegate(bool hiddenOkay);

        // Setup port and instance configuration
        private void InitializeQSPR()
        {
            SuppressResultsDialog(true);
            SuppressSerialNumberDialog(true);
            SuppressAllMessages(true);
        }
        #endregion configuration

        #region delegates

        /// <summary>
        /// The callback delegate called when we receive a AppendToLocalLogDelegate event from this class.
        /// </summary>
        public AppendToLocalLogDelegate appendToLocalLogDelegate;

        /// <summary>
        /// The callback delegate called when we receive a ProcessReceivedQSPRMessage event from this class.
        /// </summary>
        public ProcessReceivedQSPRMessageDelegate processReceivedQSPRMessageDelegate;

        /// <summary>
        /// The callback delegate called when we receive a ProcessReceivedQSPRDebugMessage event from this class.
        /// </summary>
        public ProcessReceivedQSPRDebugMessageDelegate processReceivedQSPRDebugMessageDelegate;

        /// <summary>
        /// The callback delegate called when we receive a ProcessGlobalVariablesModified event from this class.
        /// </summary>
        public ProcessGlobalVariablesModifiedDelegate processGlobalVariablesModifiedDelegate;
        /// <summary>
        /// The TestPlanLoadComplete callback method.
        /// </summary>
        public System.Action<long> TestPlanLoadComplete { get; set; }

        /// <summary>
        /// TestMessageReceived callback method reference.
        /// </summary>
        public TestMessageReceivedDelegate TestMessageReceived { get; set; }

        /// <summary>
        /// The callback delegate called when we receive a QSPRExited event from this class.
        /// </summary>
        public QSPRExitedDelegate qsprExitedDelegate;
        /// <summary>
        /// The callback delegate called when we receive a QSPRStarted event from this class.
        /// </summary>
        public QSPRStartedDelegate qsprStartedDelegate;

        /// <summary>
        /// The callback delegate called when we receive a QSPRShown event from this class.
        /// </summary>
        public QSPRShownDelegate qsprShownDelegate;

        /// <summary>
        /// The callback delegate called when we receive a QSPRHidden event from this class.
        /// </summary>
        public QSPRHiddenDelegate qsprHiddenDelegate;

        #endregion delegates

        #region public properties
        #region setup parameters

        /// <summary>
        /// Gets or sets the path to QSPR.
        /// </summary>
        public string QSPRExecutablePath
        {
            get
            {
                return this.qsprExecutablePath;
            }

            set
            {
                this.qsprExecutablePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the additional command line parameters for starting QSPR.
        /// </summary>
        public string QSPRAdditionalCommandLineParameters
        {
            get
            {
                return this.qsprAdditionalCommandLineParameters;
            }

            set
            {
                this.qsprAdditionalCommandLineParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the port number on which this instance is running.
        /// </summary>
        public int PortNumber
        {
            get
            {
                return this.portNumber;
            }

            set
            {
                this.portNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique instance identifier.
        /// </summary>
        public string InstanceIdentifier
        {
            get
            {
                return this.instanceIdentifier;
            }

            set
            {
                this.instanceIdentifier = value;
            }
        }

        /// <summary>
        /// Gets or sets the tree loaded on startup.
        /// </summary>
        public string InitialTestTreeName
        {
            get
            {
                return this.initialTestTreeName;
            }

            set
            {
                this.initialTestTreeName = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of connect tries.
        /// </summary>
        public int ConnectTries
        {
            get
            {
                return this.connectTries;
            }

            set
            {
                this.connectTries = value;
            }
        }

        /// <summary>
        /// Gets or sets the delay to wait between each connect try (ms).
        /// </summary>
        public int ConnectDelayMs
        {
            get
            {
                return this.connectDelayMs;
            }

            set
            {
                this.connectDelayMs = value;
            }
        }

        /// <summary>
        /// Gets or sets whether QSPR 2 backward compatibility is enabled.
        /// </summary>
        public bool EnableQspr2Compatibility
        {
            get
            {
                return this.enableQspr2Compatibility;
            }

            set
            {
                this.enableQspr2Compatibility = value;
                // An instance is created only when the setting is turned on. Turning it off keeps
                // any existing instance.
                if (this.enableQspr2Compatibility)
                {
                    this.qspr2Compatibility = new QSPR2Compatability();
                }
            }
        }
        /// <summary>
        /// Gets the current Qspr process id.
        /// </summary>
        /// <returns></returns>
        public int GetQsprProcessID()
        {
            // -1 stands for "no running process" and is never a real process id.
            if (this.IsQsprInstanceAlive)
            {
                return this.qsprProcess.Id;
            }
            else
            {
                return (-1);
            }
        }

        /// <summary>
        /// Gets whether QSPR instance is alive.
        /// </summary>
        public bool IsQsprInstanceAlive
        {
            get
            {
                // This covers both the case where no process was ever started and the case where
                // the process has ended.
                if (this.qsprProcess == null || this.qsprProcess.HasExited)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets or sets whether to close QSPR window hides UI or terminates application. 
        /// This property is applied across instance of a license and is meant for configuring a script
        /// start of UI for repeated mode of operation.
        /// Example: Consider two instances of QSPR are running on SE31 license. The first instance sends a command to this 
        /// process with "Set Close Hides UI" to true. With this setting when a close is issued to any one of the QSPR instance,
        /// it hides the UI.
        /// </summary>
        public bool CloseHidesUI
        {
            get
            {
                // bool.Parse throws on a null or non-boolean reply, and the exception leaves the
                // getter uncaught.
                object res = SendSpecialMessageToQSPRAndReceiveData("Get Close Hides UI", "");
                string resStr = res as string;
                return bool.Parse(resStr);
            }
            set
            {
                string msg = value.ToString();
                SendSpecialMessageToQSPR("Set Close Hides UI", msg);
            }
        }

        #endregion
        #endregion public properties

        #region public methods

        /// <summary>
        /// Checks port and process integrity.
        /// </summary>
        /// <param name="port">Port in use.</param>
        /// <param name="processMatched">Out bool to check if the process matched the process associated with port.</param>
        /// <returns>True on success.</returns>
        public bool VerifyProcessPort(int port, out bool processMatched)
        {
            // processMatched stays true when an exception occurs, so callers can tell a failed
            // call from a different process.
            processMatched = true;
            try
            {
                string msg = "0";
                // A "PID" ping makes the server answer with its own process id as text. It must
                // equal this.qsprProcess.Id in decimal, for example "4312".
                if((msg = this.qsprAutomation.Ping("PID")) == this.qsprProcess.Id.ToString())
                {
                    return true;
                }

                processMatched = false;         
                AppendToLocalLog("VerifyProcessPort() failed - Process id did not match: PID=" + msg);
        }
            catch (Exception ex)
        {
                AppendToLocalLog("VerifyProcessPort() failed - " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Starts QSPR on this instance.
        /// </summary>
        /// <param name="hidden">If set to true then start QSPR hidden. If set to false then start QSPR shown.</param>
        /// <returns>True on success.</returns>
        public bool StartQSPR(bool hidden)
        {
            try
            {
                // Is there already a qsprProcess?
                if (this.VerifyProcess())
                {
                    // Is the qsprProcess valid?
                    if (this.VerifyConnection())
                    {
                        AppendToLocalLog("StartQSPR() okay: already connected");
                        return true;
                    }
                    
                    // Our instance is invalid, kill it.
                    this.qsprProcess.Kill();

                    // Another process owns the port, so a new process started on the same port
                    // would fail the same check.
                    if (this.portMisMatch)
                    {
                        this.AppendToLocalLog("StartQSPR() Failed: the port is being used by another process");
                        this.portMisMatch = false;
                        return false;
                    }
                }

                // Start new qsprProcess.
                if (!this.StartProcess())
                {
                    this.AppendToLocalLog("StartQSPR() failed: StartProcess() failed");
                    return false;
                }

                // Connect to the server.
                if (!this.ConnectToServer(this.connectTries, this.connectDelayMs))
                {
                    this.AppendToLocalLog("StartQSPR() failed: ConnectToServer(" + this.connectTries.ToString() + ", " + this.connectDelayMs.ToString() + ") failed");
                    // The process that was just started is killed when it cannot be reached, so no
                    // unreachable instance is left behind.
                    this.qsprProcess.Kill();
                    return false;
                }

                // initialize QSPR instance.
                this.InitializeQSPR();

                // If hidden then hide the qsprProcess's main window.
                if (hidden)
                {
                    this.HideWindow();
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("StartQSPR() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("StartQSPR() okay");
            return true;
        }

        public bool StartQSPR(bool hidden, bool withoutTestTree, string backgroundColor)
        {
            this.AppendToLocalLog("In Start QSPR method");
            // When a test tree is wanted, the other overload is used and backgroundColor is
            // ignored.
            if (!withoutTestTree)
            {
                return this.StartQSPR(hidden);
            }

            try
            {
                // Is there already a qsprProcess?
                if (this.VerifyProcess())
                {
                    // Is the qsprProcess valid?
                    if (this.VerifyConnection())
                    {
                        this.AppendToLocalLog("StartQSPR() okay: already connected");
                        return true;
                    }

                    // Our instance is invalid, kill it.
                    this.AppendToLocalLog("Killing QSPR process");
                    // VerifyProcess has just returned true, so qsprProcess is not null here in
                    // practice. If it were, Kill would throw into the catch and the method would
                    // return false.
                    if (this.qsprProcess == null)
                    {
                        this.AppendToLocalLog("QSPR process is null");
                    }
                    this.qsprProcess.Kill();

                    // Unlike the other overload, this path returns false without logging the
                    // reason.
                    if (this.portMisMatch)
                    {
                        this.portMisMatch = false;
                        return false;
                    }
                }

                // Start new qsprProcess.
                if (!this.StartProcessWithDefaultArgs(hidden, backgroundColor))
                {
                    this.AppendToLocalLog("StartQSPR() failed: StartProcess() failed");
                    return false;
                }

                // Connect to the server.
                if (!this.ConnectToServer(this.connectTries, this.connectDelayMs))
                {
                    this.AppendToLocalLog("StartQSPR() failed: ConnectToServer(" + this.connectTries.ToString() + ", " + this.connectDelayMs.ToString() + ") failed");
                    this.AppendToLocalLog("Killing QSPR process with process ID = " + this.qsprProcess.Id);
                    this.qsprProcess.Kill();
                    return false;
                }

                this.AppendToLocalLog("Initializing QSPR");
                // initialize QSPR instance.
                this.InitializeQSPR();

            }
            catch (Exception e)
            {
                this.AppendToLocalLog("StartQSPR() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("StartQSPR() okay");
            return true;
        }

        /// <summary>
        /// Kills the QSPR instance.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool KillQSPR()
        {
            try
            {
                // When no process was ever started, this throws and the catch returns false.
                this.qsprProcess.Kill();
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("KillQSPR() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("KillQSPR() okay");
            return true;
        }
        /// <summary>
        /// Closes the QSPR instance.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool CloseQSPR()
        {
            try
            {
                // CloseMainWindow only asks the window to close. Its result is just logged, and
                // the method returns true unless an exception occurs.
                if (!this.qsprProcess.CloseMainWindow())
                {
                    this.AppendToLocalLog("CloseMainWindow() returned false");
                }
                else
                {
                    this.AppendToLocalLog("CloseMainWindow() returned true");
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("CloseQSPR() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("CloseQSPR() okay");
            return true;
        }

        /// <summary>
        /// Verifies that qsprProcess hasn't exited.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool VerifyProcess()
        {
            try
            {
                // Before the first start qsprProcess is null. The resulting NullReferenceException
                // is caught and reported as false, which is how StartQSPR decides to launch a new
                // process.
                if (this.qsprProcess.HasExited == true)
                {
                    this.AppendToLocalLog("VerifyProcess() failed: process.HasExited == true");
                    return false;
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("VerifyProcess() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("VerifyProcess(): okay");
            return true;
        }

        /// <summary>
        /// Verifies message connection with QSPR.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool VerifyConnection()
        {
            int pingAttempts = 10;
            int pingSleepMs = 3000;
            
            try
            {
                string pingMessage = this.instanceIdentifier + " checking in";
           
                // The ping count and interval here are fixed and do not follow ConnectTries or
                // ConnectDelayMs.
                for (int ii = 1; ii <= pingAttempts;ii++)
                {
                    this.AppendToLocalLog(string.Format("VerifyConnection(): Attempt {0} Pinging server with message:{1} ", ii, pingMessage));
                    // The server is expected to echo the text back unchanged. Any other reply
                    // counts as a failed attempt and is retried after the sleep.
                    string msg = this.qsprAutomation.Ping(this.instanceIdentifier + " checking in");
                    if (msg != pingMessage)
                    {
                        this.AppendToLocalLog(string.Format("VerifyConnection(): failed. Got message from server on attempt{0}:{1} ", ii, msg));
                    }
                    else
                    {
                        this.AppendToLocalLog("Verifying Process and Port match");
                        bool processMatched = true;
                        // The echo only proves that some server answers on the port. The PID check
                        // then ties it to the process this object started.
                        if (this.VerifyProcessPort(this.portNumber, out processMatched))
                        {
                            this.AppendToLocalLog("VerifyConnection(): okay");
                            return true;
                        }
                        else if (!processMatched)
                        {
                            // This flag is read and then cleared by StartQSPR and
                            // ConnectToServer(int, int), which stop at once instead of retrying.
                            this.portMisMatch = true;
                            this.AppendToLocalLog("VerifyConnection(): failed, server process id doesn't match ");
                            return false;
                        }
                    }

                    // The sleep runs only after a failed attempt, so a good first ping returns
                    // without delay. An exception from Ping leaves the loop at once with no
                    // further attempts.
                    Thread.Sleep(pingSleepMs);
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("VerifyConnection() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }
            this.AppendToLocalLog("VerifyConnection(): failed exhausted all attempts ");
            return false;
        }

        /// <summary>
        /// Runs the currently loaded tree.
        /// </summary>
        /// <param name="uuid">The UUID.</param>
        /// <param name="phoneIndex">Index of the phone.</param>
        /// <returns>True on success.</returns>
        public bool RunTree(string uuid, int phoneIndex)
        {
            // For example, uuid "abc" and phoneIndex 3 give "abc_$_3".
            string messageToQSPR = uuid + this.messageArgSeparator + phoneIndex.ToString();

            // Continue the tree's execution, and tell QSPR this instanceIdentifer uuid and phoneIndex to use for the next UUT.
            return this.SendSpecialMessageToQSPR("Run Tree", messageToQSPR);
        }

        /// <summary>
        /// Runs the tree using the phoneIndex and prev valid serialNumber to use for the next UUT.
        /// </summary>
        /// <param name="phoneIndex">phone index to use with the prev valid serial number </param>
        /// <returns>True if tree successfully runs.</returns>
        public bool RunTreeFromPrevLastSn(int phoneIndex)
        {
            // The literal "UseLastSN" takes the place of a UUID. For example, phoneIndex 2 gives
            // "UseLastSN_$_2".
            string messageToQSPR = "UseLastSN" + this.messageArgSeparator + phoneIndex.ToString();

            // Continue the tree's execution, and tell QSPR this instanceIdentifer uuid and phoneIndex to use for the next UUT.
            return this.SendSpecialMessageToQSPR("Run Tree", messageToQSPR);
        }

        /// <summary>
        /// Stops the tree.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool StopTree()
        {
            return this.SendMenuMessageToQSPR("Stop Tree");
        }

        /// <summary>
        /// Stops the tree.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool XTTStop()
        {
            return this.StopTree();
        }

        /// <summary>
        /// Aborts the tree.
        /// </summary>
        /// <returns></returns>
        public bool XTTAbort()
        {
            return this.SendMenuMessageToQSPR("Abort");
        }

        /// <summary>
        /// Opens the test tree file specified.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>True on success.</returns>
        public bool OpenXTT(string fileName)
        {
            return this.SendSpecialMessageToQSPR("Open", fileName);
        }

        /// <summary>
        /// Opens the test plan associated with the ID specified.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <param name="versionNumber">The version number.</param>
        /// <param name="databaseServer">The database server.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <returns>True on success.</returns>
        public bool OpenTestPlan(long id, int versionNumber, string databaseServer, string databaseName)
        {
            string fff;
            // For example, id 42, version 3, server "srv" and database "db" give
            // "42_$_3_$_srv_$_db".
            fff = id.ToString() + this.messageArgSeparator + versionNumber.ToString() + this.messageArgSeparator + databaseServer + this.messageArgSeparator + databaseName;
            return this.SendSpecialMessageToQSPR("Open Test Plan", fff);

        }

        /// <summary>
        /// Opens the test plan using test paan name specified.
        /// </summary>
        /// <param name="name">The name of the test plan.</param>
        /// <param name="versionNumber">The version number.</param>
        /// <param name="databaseServer">The database server.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <returns></returns>
        internal bool OpenTestPlan(string name, int versionNumber, string databaseServer, string databaseName)
        {
            string fff;
            // This has the same layout as the id overload, with the plan name in the first field.
            fff = name + this.messageArgSeparator + versionNumber + this.messageArgSeparator + databaseServer + this.messageArgSeparator + databaseName;
            return this.SendSpecialMessageToQSPR("Open Test Plan", fff);
        }

        /// <summary>
        /// Select tests in the currently open XTT based on the specified dot separated indexes.
        /// </summary>
        /// <param name="guids"></param>
        /// <returns></returns>
        public bool SelectTestsByIndex(string guids)
        {
           // The indexes arrive already dot-separated and are passed on unchanged.
           return  this.SendSpecialMessageToQSPR("Select Tests By Index", guids);
        }

        /// <summary>
        /// Select tests in the currently open XTT based on the specified test names.
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public bool SelectTestsByName(string names)
        {
            return this.SendSpecialMessageToQSPR("Select Tests By Name", names);
        }

        /// <summary>
        /// Creates a new test tree.
        /// </summary>
        /// <returns></returns>
        public bool NewXTT()
        {
            return this.SendSpecialMessageToQSPR("New", "");
        }

        /// <summary>
        /// Closes the instance of QSPR controlled by this object.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool Exit()
        {
            return this.SendSpecialMessageToQSPR("Exit", "");
        }

        /// <summary>
        /// Sets the root name.
        /// </summary>
        /// <param name="newRootName">New name of the root.</param>
        /// <returns>True on success.</returns>
        public bool SetRootName(string newRootName)
        {
            return this.SendSpecialMessageToQSPR("Set Root Name", newRootName);
        }

        /// <summary>
        /// Creates the folder.
        /// </summary>
        /// <param name="subFolderName">Name of the sub folder.</param>
        /// <param name="destinationName">Name of the destination.</param>
        /// <param name="isTestIndex">if set to <c>true</c> [is test index].</param>
        /// <returns></returns>
        public string CreateFolder(string subFolderName, string destinationName, bool isTestIndex)
        {
            // The reply from the server is returned as-is when it is a string, and null otherwise.
            string msg = (subFolderName +
                          this.messageArgSeparator +
                          destinationName +
                          this.messageArgSeparator +
                          this.folderInsertPosition.ToString("G") +
                          this.messageArgSeparator +
                          isTestIndex);

            object res;
            res = this.SendSpecialMessageToQSPRAndReceiveData("Create Folder", msg);

            string CreateFolderResult;

            CreateFolderResult = res as string;

            return CreateFolderResult;
        }

        /// <summary>
        /// Sets the user input.
        /// </summary>
        /// <param name="sCaption">The caption.</param>
        /// <param name="sLabel">The label.</param>
        /// <param name="sUserInput">The user input.</param>
        /// <returns>True on success.</returns>
        public bool SetUserInput(string sCaption, string sLabel, string sUserInput)
        {
            string msg = (sCaption +
                          this.messageArgSeparator +
                          sLabel +
                          this.messageArgSeparator +
                          sUserInput);

            return this.SendSpecialMessageToQSPR("Set User Input", msg);
        }

        /// <summary>
        /// Sets the UUT id.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="phoneIndex">Index of the phone.</param>
        /// <returns>True on success.</returns>
        public bool SetUUTId(string serialNumber, int phoneIndex)
        {
            string msg = serialNumber + this.messageArgSeparator + phoneIndex;

            return this.SendSpecialMessageToQSPR("Set Serial Number", msg);
        }

        /// <summary>
        /// Sets the insert position for the 'CreateFolder' methods.
        /// </summary>
        /// <param name="insertPosition">0 == posInsertBefore; 1 == posAppendToLast</param>
        /// <returns>True on sucess.</returns>
        public bool SetFolderInsertPosition(int insertPosition)
        {
            bool returnVal = true;

            // Only 0 and 1 are accepted. Any other value leaves the current position unchanged and
            // returns false.
            if (insertPosition == 0)
            {
                this.folderInsertPosition = Position.First;
            }
            else if (insertPosition == 1)
            {
                this.folderInsertPosition = Position.Last;
            }
            else
            {
                returnVal = false;
            }

            return returnVal;
        }

        /// <summary>
        /// Sets whether to always exclude or include the root folder when importing test trees in to a tree.
        /// </summary>
        /// <param name="removeRoot">0 == removeRootFolder == false; 1 == removeRootFolder == true</param>
        /// <returns>True on success.</returns>
        public bool RemoveRootFolder(int removeRoot)
        {
            bool returnVal = true;

            // Only 0 and 1 are accepted. Any other value leaves the setting unchanged and returns
            // false.
            if (removeRoot == 0)
            {
                this.removeRootFolder = false;
            }
            else if (removeRoot == 1)
            {
                this.removeRootFolder = true;
            }
            else
            {
                returnVal = false;
            }

            return returnVal;
        }

        /// <summary>
        /// Renames the test.
        /// </summary>
        /// <param name="previouseTest">The previouse test.</param>
        /// <param name="newTest">The new test.</param>
        /// <returns></returns>
        public bool RenameTest(string previouseTest, string newTest)
        {
            string sTest = (previouseTest +
                            this.messageArgSeparator +
                            newTest);

            return this.SendSpecialMessageToQSPR("Rename Test", sTest);
        }

        /// <summary>
        /// Deletes the test.
        /// </summary>
        /// <param name="testName">Test name.</param>
        /// <returns>True on success.</returns>
        public bool DeleteTest(string testName)
        {
            return this.SendSpecialMessageToQSPR("DeleteTest", testName);
        }

        /// <summary>
        /// Sets the node description.
        /// </summary>
        /// <param name="nodeName">Name of the node.</param>
        /// <param name="description">The description.</param>
        /// <returns>True on success.</returns>
        public bool SetNodeDescription(string nodeName, string description)
        {
            string msg = (nodeName +
                        this.messageArgSeparator +
                        description);

            return this.SendSpecialMessageToQSPR("Set Node Description", msg);
        }

        /// <summary>
        /// Sets the Notes for the specified node.
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="nodeNotes"></param>
        /// <returns></returns>
        public bool SetNodeNotes(string nodeName, string nodeNotes)
        {
            string msg = (nodeName +
                        this.messageArgSeparator +
                        nodeNotes);

            return this.SendSpecialMessageToQSPR("Set Node Notes", msg); 
        }

        /// <summary>
        /// Sets the loop type.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="countdownValue">The countdown value.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="loopValue">The loop value.</param>
        /// <param name="loopType">Type of the loop.</param>
        /// <param name="isTestIndex"></param>
        /// <param name="testToUpdate"></param>
        /// <param name="loopName"></param>
        /// <returns>True on success.</returns>
        public bool SetLoopType(string testName, int countdownValue, string parameterName, string loopValue, int loopType, bool isTestIndex,
                                string testToUpdate, string loopName)
        {
            string strLToutput = ""; 
            // Field order is fixed by the receiver: name, countdown, parameter, loop value, loop
            // type, index flag, test to update, loop name.
            string[] LConData = new string[8] { testName, countdownValue.ToString() , parameterName , loopValue , loopType.ToString() , isTestIndex.ToString(), testToUpdate, loopName };
            string messageArgSeparator = this.messageArgSeparator;
            strLToutput = string.Join(messageArgSeparator, LConData);

            return this.SendSpecialMessageToQSPR("Set Loop Type", strLToutput);
        }

        /// <summary>
        /// Set a loop type for a folder 'inFolderName'.
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="countdownValue"></param>
        /// <param name="parameterName"></param>
        /// <param name="loopValue"></param>
        /// <param name="loopType"></param>
        /// <param name="inFolderName"></param>
        /// <returns></returns>
        public bool SetLoopTypeInFolder(string folderName, int countdownValue, string parameterName, string loopValue, int loopType, string inFolderName)
        {
            string LConStr;
            // Field order: folder, countdown, parameter, loop value, loop type, containing folder.
            string[] LConData = new string[6] { folderName, countdownValue.ToString(), parameterName, loopValue, loopType.ToString(), inFolderName };
            LConStr = string.Join(this.messageArgSeparator, LConData);

            return this.SendSpecialMessageToQSPR("Set Loop Type In Folder", LConStr);
        }

        /// <summary>
        /// Sets the test parameter.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="paramValue">The parameter value.</param>
        /// <param name="lowerLimit">The lower limit.</param>
        /// <param name="upperLimit">The upper limit.</param>
        /// <param name="isTestIndex">if set to <c>true</c> means the testName is actually the test index.</param>
        /// <returns>True on success.</returns>
        public bool SetTestParameter(string testName, string paramName, string paramValue, string lowerLimit, string upperLimit, bool isTestIndex)
        {
            // The parameter name is sent first and the test name third, which differs from the
            // order of this method's arguments.
            string msg = (paramName +
                        this.messageArgSeparator +
                        paramValue +
                        this.messageArgSeparator +
                        testName +
                        this.messageArgSeparator +
                        lowerLimit +
                        this.messageArgSeparator +
                        upperLimit +
                        this.messageArgSeparator +
                        isTestIndex.ToString());

            return this.SendSpecialMessageToQSPR("Set Test Parameter", msg);
        }


        /// <summary>
        /// Sets the test parameter of all the tests with the same TestName.
        /// </summary>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="paramValue">The parameter value.</param>
        /// <returns>True on success .</returns>
        public bool SetTestParameterInAllTests(string paramName, string paramValue)
        {
            string msg = paramName + this.messageArgSeparator + paramValue;

            return this.SendSpecialMessageToQSPR("Set Test Parameter In All Tests", msg);
        }

        /// <summary>
        /// Sets the test parameter in folder.
        /// </summary>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="paramValue">The parameter value.</param>
        /// <param name="testTreeFolderName">Name of the test tree folder.</param>
        /// <returns>True on success.</returns>
        public bool SetTestParametersInFolder(string paramName, string paramValue, string testTreeFolderName)
        {
            string msg = (paramName +
                this.messageArgSeparator +
                paramValue +
                this.messageArgSeparator +
                testTreeFolderName);

            return this.SendSpecialMessageToQSPR("Set Test Parameter In Folder", msg);
        }

        /// <summary>
        /// Sets the skip run sequence.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="skipSequenceEnum">The skip sequence enum.</param>
        /// <returns>True on success.</returns>
        public bool SetSkipRunSequence(string testName, SkipRunSequence skipSequenceEnum)
        {
            // The name is always followed by the separator. The skip mode text is appended after
            // it, for example "T1_$_Never".
            string msg = (testName + this.messageArgSeparator);

            if (skipSequenceEnum == SkipRunSequence.Always)
            {
                msg += "Always";
            }

            if (skipSequenceEnum == SkipRunSequence.Never)
            {
                msg += "Never";
            }

            if (skipSequenceEnum == SkipRunSequence.Fail)
            {
                msg += "Fail";
            }

            if (skipSequenceEnum == SkipRunSequence.Pass)
            {
                msg += "Pass";
            }
            if (skipSequenceEnum == SkipRunSequence.Locked)
            {
                msg += "Locked";
            }
            if (skipSequenceEnum == SkipRunSequence.LinkedToAnotherDocument)
            {
                msg += "LinkedToAnotherDocument";
            }
            return this.SendSpecialMessageToQSPR("Set Skip Run Sequence", msg);
        }

        /// <summary>
        /// Imports the tests.
        /// </summary>
        /// <param name="testList">The test list.</param>
        /// <param name="sourceTestTree">Source test tree.</param>
        /// <param name="destinationTestOrFolder">The destination test or folder .</param>
        /// <param name="insertInFolder">if set to <c>true</c> inserts tests in a folder.</param>
        /// <param name="positionWithInFolder"></param>
        /// <returns>True on success.</returns>
        public bool ImportTests(string testList, string sourceTestTree, string destinationTestOrFolder, bool insertInFolder,
                                Position positionWithInFolder)
        {
            string msg = "";
            if (insertInFolder)
            {
                // The removeRootFolder setting is sent first, as "True" or "False", for example
                // "True_$_t1_$_src.xtt_$_dest_$_True_$_posInsertBefore".
                msg = (this.removeRootFolder.ToString() +
                    this.messageArgSeparator +
                    testList +
                    this.messageArgSeparator +
                    sourceTestTree +
                    this.messageArgSeparator +
                    destinationTestOrFolder +
                    this.messageArgSeparator +
                    insertInFolder +
                    this.messageArgSeparator +
                    positionWithInFolder);
            }
            else
            {
                // Without a folder insert the message ends with the separator and carries no
                // position, so the last field is empty.
                msg = (this.removeRootFolder.ToString() +
                    this.messageArgSeparator +
                    testList +
                    this.messageArgSeparator +
                    sourceTestTree +
                    this.messageArgSeparator +
                    destinationTestOrFolder +
                    this.messageArgSeparator +
                    insertInFolder +
                    this.messageArgSeparator);
            }

            return this.SendSpecialMessageToQSPR("Import Tests", msg);
        }

        /// <summary>
        /// Gets the test tree status.
        /// </summary>
        /// <returns>True on success.</returns>
        public int GoNoGoStatus()
        {
            int resultGoNoGo = 0;
            try
            {
                // The raw tree status from the server is mapped through QSPR2Compatability before
                // it is returned. A fresh mapper is created for each call, whatever
                // EnableQspr2Compatibility says.
                resultGoNoGo = this.qsprAutomation.GetTestTreeStatus();
                qspr2Compatibility = new QSPR2Compatability();
                resultGoNoGo = qspr2Compatibility.GetMappedTestStatus((TestResult)resultGoNoGo);
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("GetTestTreeStatus() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                // -99 is the error value; any other value is a mapped status.
                return -99;
            }

            this.AppendToLocalLog("GetTestTreeStatus() okay");
            return resultGoNoGo;
        }

        /// <summary>
        /// Saves this instance of QSPR.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool Save()
        {
            return this.SendSpecialMessageToQSPR("Save", "");
        }

        /// <summary>
        /// Saves this instance of QSPR as the specified fileName.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>True on success.</returns>
        public bool SaveAs(string fileName)
        {
            return this.SendSpecialMessageToQSPR("SaveAs", fileName);
        }

        /// <summary>
        /// Suppresses all messages when operating in graphical mode
        /// </summary>
        /// <param name="supress">If set to <c>true</c> enables this functionality.</param>
        /// <returns></returns>
        public bool SuppressAllMessages(bool supress)
        {
            string msg = supress.ToString();

            return this.SendSpecialMessageToQSPR("Suppress All Messages", msg);
        }

        /// <summary>
        /// Enables/Disables Tracing in QSPR
        /// </summary>
        /// <param name="enable">Set to true to start streaming log. Causes performance degradation.</param>
        /// <returns></returns>
        public bool EnableTracing(bool enable)
        {
            string msg = enable.ToString();

            return this.SendSpecialMessageToQSPR("Enable Tracing", msg);
        }

        /// <summary>
        /// Suppresses the results dialog.
        /// </summary>
        /// <param name="supress">if set to <c>true</c> enables this functionality.</param>
        /// <returns>True on success.</returns>
        public bool SuppressResultsDialog(bool supress)
        {
            string msg = supress.ToString();

            return this.SendSpecialMessageToQSPR("Suppress Results Dialog", msg);
        }

        /// <summary>
        /// Suppresses the serial number dialog.
        /// </summary>
        /// <param name="supress">if set to <c>true</c> enables this functionality.</param>
        /// <returns>True on success.</returns>
        public bool SuppressSerialNumberDialog(bool supress)
        {
            string msg = supress.ToString();

            return this.SendSpecialMessageToQSPR("Suppress SN Dialog", msg);
        }

        /// <summary>
        /// Clears the log.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool ClearLog()
        {
            try
            {
                this.qsprAutomation.ClearLog();
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("ClearLog() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("ClearLog() okay");
            return true;
        }

        /// <summary>
        /// Appends a string to the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True on success.</returns>
        public bool AppendToLog(string message)
        {
            try
            {
                this.qsprAutomation.AppendToLog(message);
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("AppendToLog(" + message + ") failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            // The full message text is repeated in the local log for each call.
            this.AppendToLocalLog("AppendToLog(" + message + ") okay");
            return true;
        }

        /// <summary>
        /// Send a menu message to QSPR.
        /// </summary>
        /// <param name="message">The message - one of the menu commands documented in a QSPR .chm.</param>
        /// <returns>True on success.</returns>
        public bool SendMenuMessageToQSPR(string message)
        {
            try
            {
                this.qsprAutomation.SendMenuMessageToQSPR(message);
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("SendMenuMessageToQSPR(" + message + ") failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("SendMenuMessageToQSPR(" + message + ") okay");
            return true;
        }

        /// <summary>
        /// Sends a special message to QSPR.  Special messages are formed by the QSPRAutomationInterface and allow for transparent
        /// messaging over socket and .Net remoting.  Special messages expect to receive one boolean value back as the result of
        /// the message.  The message and return value are defined at the end of the QSPRAutomationInterface header.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="additionalInformation">The additional information.</param>
        /// <returns></returns>
        public bool SendSpecialMessageToQSPR(string message, string additionalInformation)
        {
            bool returnVal = false;

            try
            {
                object res = this.qsprAutomation.SendSpecialMessageToQSPR(message, additionalInformation);
                if (res != null && res is string)
                {
                    // bool.TryParse accepts "True" or "False" in any letter case and ignores
                    // surrounding white space. Any other reply, including null or a non-string,
                    // yields false and cannot be told apart from a command the server refused.
                    if (!bool.TryParse(res as string, out returnVal))
                    {
                        returnVal = false;
                    }
                }
                else
                {
                    returnVal = false;
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("SendSpecialMessageToQSPR(" + message + ", " + additionalInformation + ") failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            // The success log means only that the remote call did not throw. The returned value
            // may still be false.
            this.AppendToLocalLog("SendSpecialMessageToQSPR(" + message + ") okay");
            return returnVal;
        }

        /// <summary>
        /// Sends the special message to QSPR and receives a callback containing the result.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="additionalInformation">The additional information.</param>
        /// <returns></returns>
        public object SendSpecialMessageToQSPRAndReceiveData(string message, string additionalInformation)
        {
            object res = null;
            try
            {
                res = this.qsprAutomation.SendSpecialMessageToQSPR(message, additionalInformation);
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("SendSpecialMessageToQSPRAndReceiveCallBack(" + message + ", " + additionalInformation + ") failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                // On an exception the default of CallbackResultInfo is returned instead of a
                // reply, and callers that cast with "as string" treat it as no data.
                return default(CallbackResultInfo);
            }

            this.AppendToLocalLog("SendSpecialMessageToQSPRAndReceiveCallBack(" + message + ") okay");
            return res;
        }

        /// <summary>
        /// Sets a global variable using the sequence editor .Net remoting interface.
        /// </summary>
        /// <param name="variableName">Name of the global variable.</param>
        /// <param name="value">The value.</param>
        /// <returns>True on success.</returns>
        public bool SetGlobalVariable(string variableName, string value)
        {
            try
            {
                // A false result from the server is logged and reported separately from a thrown
                // exception.
                if (!qsprAutomation.SetGlobalVariable(variableName, value))
                {
                    AppendToLocalLog("SetGlobalVariable(" + variableName + "," + value + ") failed: qsprAutomation.SetGlobalVariable() failed");
                    return false;
                }
            }
            catch (Exception e)
            {
                AppendToLocalLog("SetGlobalVariable(" + variableName + "," + value + ") failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            AppendToLocalLog("SetGlobalVariable(" + variableName + "," + value + ") okay");
            return true;
        }

        /// <summary>
        /// Gets a global variable value using the sequence editor .Net remoting interface.
        /// </summary>
        /// <param name="variableName">Name of the variable.</param>
        /// <param name="value">The value.</param>
        /// <returns>True on success.</returns>
        public bool GetGlobalVariable(string variableName, out string value)
        {
            // value is an empty string whenever the call fails.
            value = "";
            try
            {
                value = this.qsprAutomation.GetGlobalVariable(variableName);
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("GetGlobalVariable(" + variableName + ") failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("GetGlobalVariable(" + variableName + ") okay");
            return true;
        }

        /// <summary>
        /// Sets the test report summary properties.
        /// </summary>
        /// <param name="clearPrevious">if set to <c>true</c> clears the previous test results.</param>
        /// <param name="variableName">Name of the variable.</param>
        /// <param name="value">The value.</param>
        /// <param name="includeInTestResults">if set to <c>true</c> includes in test results.</param>
        /// <returns>True on success.</returns>
        public bool SetConfigInfo(bool clearPrevious, string variableName, string value, bool includeInTestResults)
        {
            try
            {
                // Success here means only that the remote call did not throw.
                this.qsprAutomation.SetConfigInfo(clearPrevious, variableName, value, includeInTestResults);
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("SetConfigInfo(" + clearPrevious.ToString() + ", " + variableName + ", " + value + ", "  + includeInTestResults.ToString() + ") failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("SetConfigInfo(" + clearPrevious.ToString() + ", " + variableName + "," + value + ") okay");
            return true;
        }

        /// <summary>
        /// Displays the window of the associated qsprInstance.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool ShowWindow()
        {
            bool returnVal = true;

            try
            {
                // Reading MainWindowHandle throws when there is no process, so that case ends in
                // the catch and returns false.
                this.AppendToLocalLog("ShowWindow(), window handle is " + this.qsprProcess.MainWindowHandle.ToString());
                returnVal = this.SendSpecialMessageToQSPR("Show Window", "");
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("ShowWindow() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                returnVal = false;
            }

            // The shown callback fires on both success and failure, with the result passed to it.
            if (this.qsprShownDelegate != null)
            {
                this.qsprShownDelegate(returnVal);
            }

            if (returnVal == true)
            {
                this.AppendToLocalLog("ShowWindow(): okay");
            }

            return returnVal;
        }

        /// <summary>
        /// Hides the window of the associated qsprInstance.
        /// </summary>
        /// <returns>True on success.</returns>
        public bool HideWindow()
        {
            bool returnVal = true;

            try
            {
                this.AppendToLocalLog("HideWindow(), window handle is " + this.qsprProcess.MainWindowHandle.ToString());
                returnVal = this.SendSpecialMessageToQSPR("Hide Window", "");
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("HideWindow() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                returnVal = false;
            }

            // The hidden callback fires on both success and failure, with the result passed to it.
            if (this.qsprHiddenDelegate != null)
            {
                this.qsprHiddenDelegate(returnVal);
            }

            if (returnVal == true)
            {
                this.AppendToLocalLog("HideWindow(): okay");
            }

            return returnVal;
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Starts QSPR on this instance.
        /// </summary>
        /// <returns>True on success.</returns>
        private bool StartProcess()
        {
            try
            {
                this.qsprProcess = new Process();

                // Exited is raised only when EnableRaisingEvents is true. The handler is attached
                // before Start so that even a very early exit is reported.
                this.qsprProcess.EnableRaisingEvents = false;
                this.qsprProcess.StartInfo.FileName = this.qsprExecutablePath;

                // The initial tree name comes first, followed by the port as a global variable.
                // For example, tree "a.xtt", port 5000 and no extra parameters give "a.xtt
                // /gv:AUTOMATION_SERVER_PORT_NUMBER=5000 /mode:auto  ". The port set here must
                // match the one ConnectToServer uses.
                this.qsprProcess.StartInfo.Arguments = ( initialTestTreeName + " /gv:AUTOMATION_SERVER_PORT_NUMBER=" + portNumber.ToString() + " /mode:auto  " + this.qsprAdditionalCommandLineParameters);

                this.qsprProcess.EnableRaisingEvents = true;
                this.qsprProcess.Exited += new System.EventHandler(this.qsprProcess_Exited);

                this.AppendToLocalLog("StartProcess(): qsprProcess.StartInfo.FileName = " + this.qsprProcess.StartInfo.FileName);
                this.AppendToLocalLog("StartProcess(): qsprProcess.StartInfo.Arguments = " + this.qsprProcess.StartInfo.Arguments);
                this.qsprProcess.Start();
             
                // WaitForInputIdle blocks until the new process's message loop is idle and throws
                // if the process has no graphical interface. Such a throw is caught below and
                // StartProcess returns false.
                this.qsprProcess.WaitForInputIdle();
                this.AppendToLocalLog("StartProcess(): qsprProcess PID = " + this.qsprProcess.Id);

                // The started callback runs on the calling thread before any connection exists, so
                // subscribers must not send messages from it.
                if (this.qsprStartedDelegate != null)
                {
                    this.qsprStartedDelegate();
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("StartProcess() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("StartProcess(): okay");
            return true;
        }

        /// <summary>
        /// Starts the QSPR instance passing in the name of the test tree.
        /// </summary>
        /// <param name="hidden">Launch the tree hidden.</param>
        /// <param name="backgroundColor">Background color.</param>
        /// <returns></returns>
        private bool StartProcessWithDefaultArgs(bool hidden, string backgroundColor)
        {
            try
            {
                this.qsprProcess = new Process();

                this.qsprProcess.EnableRaisingEvents = false;
                this.qsprProcess.StartInfo.FileName = this.qsprExecutablePath;

                string bgColor = string.Empty;
                // A null or empty color leaves out the /bgcolor switch entirely.
                if (!string.IsNullOrEmpty(backgroundColor))
                {
                    bgColor = " /bgcolor:" + backgroundColor;
                }

                string hideArg = string.Empty;
                if (hidden)
                {
                    hideArg = " /hide ";
                    
                }

                // For example, hidden = true, port 5000 and color "Blue" give " /hide
                // /gv:AUTOMATION_SERVER_PORT_NUMBER=5000 /mode:auto  /suppressMessages
                // /nosplashscreen /bgcolor:Blue". No initial tree name is passed.
                this.qsprProcess.StartInfo.Arguments = hideArg + " /gv:AUTOMATION_SERVER_PORT_NUMBER=" + portNumber.ToString() + " /mode:auto  /suppressMessages /nosplashscreen" + bgColor;

                this.AppendToLocalLog("Command line arguments = " + this.qsprProcess.StartInfo.Arguments);
                
                this.qsprProcess.EnableRaisingEvents = true;
                this.qsprProcess.Exited += new System.EventHandler(this.qsprProcess_Exited);

                this.AppendToLocalLog("StartProcessWithoutArgs(): qsprProcess.StartInfo.FileName = " + this.qsprProcess.StartInfo.FileName);
                this.AppendToLocalLog("StartProcessWithoutArgs(): qsprProcess.StartInfo.Arguments = " + this.qsprProcess.StartInfo.Arguments);
                this.qsprProcess.Start();

                this.qsprProcess.WaitForInputIdle();
                this.AppendToLocalLog("QSPR process started with qsprProcess.Id = " + this.qsprProcess.Id);

                if (this.qsprStartedDelegate != null)
                {
                    this.qsprStartedDelegate();
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("StartProcessWithoutArgs() failed: caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("StartProcessWithoutArgs(): okay");
            return true;
        }

        /// <summary>
        /// Handles the Exited event of the qsprProcess control.  Forwards the notification to an observer of this object.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void qsprProcess_Exited(object sender, System.EventArgs e)
        {
            // Process raises Exited on a thread-pool thread, so the exit delegate runs off the
            // caller's thread.
            Process exitedProcess = (Process)sender;
            this.AppendToLocalLog("QSPR exited with error code " + exitedProcess.ExitCode.ToString());

            if (this.qsprExitedDelegate != null)
            {
                this.qsprExitedDelegate(this.instanceIdentifier, exitedProcess.ExitCode);
            }
        }

        /// <summary>
        /// Connects to the QSPR qsprProcess.
        /// </summary>
        /// <returns>True on success.</returns>
        private bool ConnectToServer()
        {
            try
            {
                AppendToLocalLog("Connecting to server on port number " + this.portNumber);
                // Activator.GetObject only builds a proxy for the tcp URL and does not contact the
                // server, so this null check rarely fires. The real first contact is the
                // VerifyConnection call below.
                qsprAutomation = (RemoteableObject)Activator.GetObject(typeof(RemoteableObject), @"tcp://127.0.0.1:" + portNumber + "/QSPRAutomationPlugin");
                if (qsprAutomation == null)
                {
                    AppendToLocalLog("ConnectToServer() failed: qsprAutomation == null");
                    return false;
                } 

                // Simple junk received check.
                if (!VerifyConnection())
                {
                    AppendToLocalLog("ConnectToServer() failed: VerifyConnection() failed");
                    return false;
                }

                // Setup message receipt delegates.
                this.qsprAutomation.sendMessageFromQSPRDelegate = SendMessageFromQSPRShim.Wrap(this.ProcessMessageFromQSPR);
                this.qsprAutomation.sendDebugMessageFromQSPRDelegate = SendDebugMessageFromQSPRShim.Wrap(this.ProcessDebugMessageFromQSPR);
                this.qsprAutomation.globalVariableModifiedDelegate = GlobalVaiablesModifiedShim.Wrap(this.ProcessGlobalVariableModified);
                this.qsprAutomation.TestMessageReceived = TestMessageShim.Wrap(this.HandleAutomationTestMessage);
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("ConnectToServer(): caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("ConnectToServer(): okay");
            return true;
        }

        /// <summary>
        /// Will process the TestMessageReceived event coming from QSPR instance.
        /// </summary>
        /// <param name="message"></param>
        private void HandleAutomationTestMessage(object message)
        {

            // Messages are passed on unchanged as objects. When no handler is set they are
            // dropped.
            if (TestMessageReceived != null)
            {
                this.TestMessageReceived(message);
            }
        }

        /// <summary>
        /// This method will send another TCP message after ConnectToServer has returned true and setted all of the necessary proxy delegates
        /// acquired from a MarshalByRefObject.  Essentially this validates that the qsprProcess is both alive and communicating.
        /// </summary>
        /// <param name="tries">The tries.</param>
        /// <param name="delayBetweenTriesMs">How long to delay the operation in milliseconds.</param>
        /// <returns>True on success.</returns>
        private bool ConnectToServer(int tries, int delayBetweenTriesMs)
        {
            try
            {
                // When tries is zero or negative the loop body never runs and the method falls
                // through to "giving up" without any connect attempt.
                for (int i = 0; i < tries; ++i)
                {
                    // Instead of waiting inside ConnectToServer, wait before trying to connect.
                    Thread.Sleep(delayBetweenTriesMs);

                    if (this.ConnectToServer())
                    {
                        this.AppendToLocalLog("ConnectToServer(" + tries.ToString() + ", " + delayBetweenTriesMs.ToString() + "): okay");
                        return true;
                    }

                    // A port mismatch means some other process answers on this port, so further
                    // retries cannot succeed. The flag is cleared here so the next start begins
                    // clean.
                    if (this.portMisMatch)
                    {
                        this.portMisMatch = false;
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("ConnectToServer(" + tries.ToString() + ", " + delayBetweenTriesMs.ToString() + "): caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
                return false;
            }

            this.AppendToLocalLog("ConnectToServer(" + tries.ToString() + ", " + delayBetweenTriesMs.ToString() + "): giving up");
            return false;
        }

        /// <summary>
        /// Appends a local message in this QSPR instance's form to the QSPRMaster
        /// log window.
        /// </summary>
        /// <param name="message">The message.</param>
        public void AppendToLocalLog(string message)
        {
            // Log lines are dropped when no delegate is set. Every method in this class reports
            // its outcome only through here.
            if (this.appendToLocalLogDelegate != null)
            {
                this.appendToLocalLogDelegate(this.instanceIdentifier, message);
            }
        }

        #endregion private methods

        #region methods that forward qsprPlugin callback events

        /// <summary>
        /// Processes one of the QSPR instance's GlobalVaiablesModified event and forwards it to the calling program if necessary.
        /// </summary>
        /// <param name="gvName">The name of the global variable changed.</param>
        /// <param name="gvValue">The value of the global variable changed.</param>
        private void ProcessGlobalVariableModified(string gvName, string gvValue)
        {
            try
            {
                // Exceptions from subscribers are caught here so that they are logged locally
                // instead of being passed back through the callback.
                if (this.processGlobalVariablesModifiedDelegate != null)
                {
                    this.processGlobalVariablesModifiedDelegate(this.instanceIdentifier, gvName, gvValue);
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("ProcessGlobalVariableModified(): caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
            }
        }

        /// <summary>
        /// Sends the QSPR debug messages.
        /// </summary>
        public void SendQSPRDebugMessages()
        {
            // bool.TrueString is "True", which the server reads as the flag turning debug messages
            // on.
            SendSpecialMessageToQSPR(this.SEND_QSPR_DEBUG_MESSAGES, bool.TrueString);
        }

        /// <summary>
        /// Stops the sending QSPR debug messages.
        /// </summary>
        public void StopSendingQSPRDebugMessages()
        {
            // bool.FalseString is "False", which turns the debug messages off.
            SendSpecialMessageToQSPR(this.SEND_QSPR_DEBUG_MESSAGES, bool.FalseString);
        }

        /// <summary>
        /// Processes QSPR instance's the DebugMessageReceived event and forwards it to the calling program if necessary.
        /// </summary>
        /// <param name="windowName">Name of the window.</param>
        /// <param name="text">The text.</param>
        /// <param name="traceLevel">The trace level.</param>
        private void ProcessDebugMessageFromQSPR(string windowName, string text, int traceLevel)
        {
            try
            {
                if (this.processReceivedQSPRDebugMessageDelegate != null)
                {
                    this.processReceivedQSPRDebugMessageDelegate(this.instanceIdentifier, windowName, text, traceLevel);
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("ProcessDebugMessageFromQSPR(): caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
            }
        }

        /// <summary>
        /// Processes one of the QSPR instance's the callback MessageReceived events and forwards it to the calling program as MsgData if necessary.
        /// Uses XmlSerializtion to deserialize the MsgData that comes in from the QSPR instance as a string.
        /// </summary>
        /// <param name="serializedMessage">The serialized message.</param>
        private void ProcessMessageFromQSPR(string serializedMessage)
        {
            try
            {
                // The XML is only deserialized when a subscriber exists, so unparsed messages cost
                // nothing when no one listens.
                if (this.processReceivedQSPRMessageDelegate != null)
                {
                    // A new serializer is built for every message. Malformed XML throws in
                    // Deserialize and is only logged.
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(MsgData));

                    MsgData msgData = (MsgData) xmlSerializer.Deserialize(new StringReader(serializedMessage));

                    this.processReceivedQSPRMessageDelegate(this.instanceIdentifier, msgData);
                }
            }
            catch (Exception e)
            {
                this.AppendToLocalLog("ProcessMessageFromQSPR(): caught exception:\r\nSource: " + e.Source + "\r\nMessage: " + e.Message);
            }
        }

        #endregion methods that forward callback events

        #region additional new methods

        /// <summary>
        /// Gets the note of the node.
        /// </summary>
        /// <param name="nodeName">Name of the node.</param>
        /// <returns></returns>
        public string GetNodeNotes(string nodeName)
        {
            string msg = (nodeName);

            object res;
            res = this.SendSpecialMessageToQSPRAndReceiveData("Get Node Notes", msg);
            string GetNodeNoteresult;

            GetNodeNoteresult = res as string;
            if (GetNodeNoteresult != null)
            {
                return GetNodeNoteresult;
            }
            return null;
        }

        /// <summary>
        /// Gets the node description.
        /// </summary>
        /// <param name="nodeName">Name of the node.</param>
        /// <returns>String with node description.</returns>
        public string GetNodeDescription(string nodeName)
        {
            string msg = (nodeName);

            object res;
            res = this.SendSpecialMessageToQSPRAndReceiveData("Get Node Description", msg);
            string GetNodeDescriptionresult;

            GetNodeDescriptionresult = res as string;
            if (GetNodeDescriptionresult != null)
            {
                return GetNodeDescriptionresult;
            }
            return null;
        }

        /// <summary>
        /// Sync the test parameters and graph with model tree test for specified test
        /// </summary>
        /// <param name="testName">TestName or  TestIndexl</param>
        /// <returns></returns>
        public bool SyncTest(string testName)
        {
            return SendSpecialMessageToQSPR("Synchronize", testName);
        }

        /// <summary>
        /// Adds a dll path to instance of QSPR, so the instance can load
        /// dlls from the specified path.
        /// </summary>
        /// <param name="dllPath"></param>
        /// <returns></returns>
        public bool AddDllPath(string dllPath)
        {
            return SendSpecialMessageToQSPR("Add DLL Path", dllPath);
        }

        /// <summary>
        /// Enables the dll search paths in QSPR.
        /// </summary>
        /// <param name="enable">True enables the search path.</param>
        /// <returns></returns>
        public bool EnableDllSearchPaths(int enable)
        {
            // The int is sent as its decimal text, for example "1".
            return SendSpecialMessageToQSPR("Enable DLL Paths", enable.ToString());
        }

        /// <summary>
        /// Is the legal name of dll/script file to add.
        /// </summary>
        /// <param name="containerPath"></param>
        /// <param name="testType"></param>
        /// <returns></returns>
        public bool AddTestContainer(string containerPath, QTMTestTypes testType)
        {
            string fff = containerPath;
            // Known test types add their type name as a second field. Any other type sends the
            // path alone.
            switch (testType)
            {
                case QTMTestTypes.CTSTest:
                    fff = fff + this.messageArgSeparator + "CTSTest";
                    break;
                case QTMTestTypes.HiveTest:
                    fff = fff + this.messageArgSeparator + "HiveTest";
                    break;
                case QTMTestTypes.ScriptTest:
                    fff = fff + this.messageArgSeparator + "ScriptTest";
                    break;
                case QTMTestTypes.LabVIEWTest:
                    fff = fff + this.messageArgSeparator + "LabVIEWTest";
                    break;
                case QTMTestTypes.DotNetTest:
                    fff = fff + this.messageArgSeparator + "DotNetTest";
                    break;
                default:
                    break;
            }

            // Only script tests use "Add Script"; every other type, including unknown ones, goes
            // through "Add DLL".
            if (testType == QTMTestTypes.ScriptTest)
            {
                return SendSpecialMessageToQSPR("Add Script", fff);
            }
            return SendSpecialMessageToQSPR("Add DLL", fff);
        }

        /// <summary>
        /// Gets the test index of the specified test.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <returns>Index of the test.</returns>
        public string GetTestIndex(string testName)
        {
            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Test Index", testName);

            string testIndex = res as string;

            return testIndex;
        }
       
        /// <summary>
        /// Adds a test to the test tree model.
        /// </summary>
        /// <param name="realName">Real name of ihe test to add.</param>
        /// <param name="newTestName">If the name should be different than real name.</param>
        /// <param name="destinationIndex">The destination index.</param>
        /// <param name="position">Position to insert a test.</param>
        /// <returns>Index of the new inserted test.</returns>
        public string AddTest(string realName, string newTestName, string destinationIndex, int position)
        {
            string strOutput;
            // The server replies with the index of the new test, and null is returned when the
            // reply is not a string.
            strOutput = realName + this.messageArgSeparator + newTestName + this.messageArgSeparator + destinationIndex + this.messageArgSeparator + position.ToString();

            object res;
            res = this.SendSpecialMessageToQSPRAndReceiveData("AddTest", strOutput);
            string TestIndex;

            TestIndex = res as string;

            return TestIndex;
        }

          /// <summary>
        /// Creates a condition on test parameter
        /// </summary>
        /// <param name="conditionName">Name of the condition to be created</param>
        /// <param name="conditionType">Condition type 0 = conditionRunIf, 1 = conditionSkipIf, 2 = conditionBreakAfterIf, 3 = conditionBreakBeforeIf, 4 = conditionEnableIf, 5 = conditionDisableIf</param>
        /// <param name="testName">Name of the Test which has the specified test parameter</param>
        /// <param name="testIndex">If test name is not specified the test index must be valid</param>
        /// <param name="paramName">Name of the Test Parameter </param>
        /// <param name="statementType"> Condition Statement type 1 = statementEqual 2 = statementNotEqual 3 = statement1000Less 4 = statementGreater 5 = statementLessEqual 6 = statementLess 7 = statementGreaterEqual 8 = statementInvalid </param>
        /// <param name="valueType">Value type 0 = valueNumeric 1 = valueString 2 = valueBool</param>
        /// <param name="value">Test Parameter value</param>
        public bool CreateConditionOnTestParam(string conditionName, int conditionType, string testName, string testIndex
            , string paramName, int statementType, int valueType, object value)
        {
            string strOutput;

            // value.ToString() is called with no try around it, so a null value throws
            // NullReferenceException into the caller.
            string[] output = new string[8] { conditionName, conditionType.ToString(), testName, testIndex , paramName, statementType.ToString(), valueType.ToString(), value.ToString()};

            string messageArgSeparator = this.messageArgSeparator;

            strOutput = string.Join(messageArgSeparator, output);

            return (this.SendSpecialMessageToQSPR("Create Condition On Test Parameter", strOutput));
        }

        /// <summary>
        /// Creates a condition on test result
        /// </summary>
        /// <param name="conditionName">Name of the condition to be created</param>
        /// <param name="conditionType">Condition type 0 = conditionRunIf, 1 = conditionSkipIf, 2 = conditionBreakAfterIf, 3 = conditionBreakBeforeIf, 4 = conditionEnableIf, 5 = conditionDisableIf </param>
        /// <param name="testName">Name of the Test which has the specified test parameter</param>
        /// <param name="testIndex">Must be valid if the test name is not specified</param>
        /// <param name="testResult">Test result of the test example : 0 = testStatusPass, 1 = testStatusFail</param>
        public bool CreateConditionOnTestResult(string conditionName, int conditionType, string testName, string testIndex
            , int testResult)
        {
            string strOutput;

            // Field order: condition name, type, test name, test index, result.
            string[] output = new string[5] { conditionName, conditionType.ToString(), testName, testIndex, testResult.ToString()};

            string messageArgSeparator = this.messageArgSeparator;

            strOutput = string.Join(messageArgSeparator, output);

            return (this.SendSpecialMessageToQSPR("Create Condition On Test Result", strOutput));
        }

        /// <summary>
        /// Creates a condition on global
        /// </summary>
        /// <param name="conditionName">Name of the condition to be created</param>
        /// <param name="conditionType">Condition type 0 = conditionRunIf, 1 = conditionSkipIf, 2 = conditionBreakAfterIf, 3 = conditionBreakBeforeIf, 4 = conditionEnableIf, 5 = conditionDisableIf"</param>
        /// <param name="testIndex">Test index must be valid </param>
        /// <param name="globalName">Name of the global to apply the condition  example GV_123</param>
        /// <param name="statementType"> Condition Statement type 1 = statementEqual 2 = statementNotEqual 3 = statement1000Less 4 = statementGreater 5 = statementLessEqual 6 = statementLess 7 = statementGreaterEqual 8 = statementInvalid</param>
        /// <param name="valueType">Value type 0 = valueNumeric 1 = valueString 2 = valueBool</param>
        /// <param name="value"> Global Variable value</param>
        public bool CreateConditionOnGlobal(string conditionName, int conditionType, string testIndex, string globalName, int statementType, int valueType, object value)
        {
            string strOutput;

            // value must not be null, because ToString is called on it before anything is sent.
            string[] output = new string[7] {conditionName , conditionType.ToString() , testIndex ,globalName, statementType.ToString() , valueType.ToString() , value.ToString() };

            string messageArgSeparator = this.messageArgSeparator;
           
            strOutput = string.Join(messageArgSeparator, output);

            return (this.SendSpecialMessageToQSPR("Create Condition On Global Variable", strOutput));
        }

        /// <summary>
        /// Set the condition in the test
        /// </summary>
        /// <param name="testIndex">Test Index is a must</param>
        /// <param name="conditionType">Type of the condition example: 0 = conditionRunIf, 1 = conditionSkipIf, 2 = conditionBreakAfterIf, 3 = conditionBreakBeforeIf, 4 = conditionEnableIf, 5 = conditionDisableIf, 6 = conditionAbortIf 7 = conditionJump</param>
        /// <param name="formula">Formula which has an already created formula exapmle :AutoVal1, this val must be created using create condition on test parameter method</param>
        /// <param name="runCondition">Run Condition of the Test exmple : 0 = testStatusPass, 1 = testStatusFail, 2 = testStatusNotRun, 3 = testStatusProcessing, 4 = testStatusAbort, 5 = testStatusError, 6 = testStatusCrash, 7 = testStatusTimeout, 8 = testStatusSkip, 9 = testStatusTerminate</param>
        /// <param name="action">Action example :  0 = doRun, 1 = doSkip, 2 = doBreak, 3 = doCallFunction</param>
        /// <param name="branchToTestName">Test name if branch to test is selected as Action</param>
        public bool SetCondition(string testIndex,int conditionType, string formula, int runCondition , int action, string branchToTestName)
        {
            string strOutput;

            // Field order: test index, condition type, formula, run condition, action, branch
            // target.
            string[] output = new string[6] { testIndex,conditionType.ToString(), formula, runCondition.ToString(), action.ToString() , branchToTestName };

            string messageArgSeparator = this.messageArgSeparator;

            strOutput = string.Join(messageArgSeparator, output);

            return (this.SendSpecialMessageToQSPR("Set Test Condition", strOutput));
        }

        /// <summary>
        /// To set a condition inside a test tree model 
        /// </summary>
        /// <param name="testIndex"></param>
        /// <param name="conditionType"></param>
        /// <param name="conditionActive"></param>
        /// <returns></returns>
        public bool SetConditionActive(string testIndex, int conditionType, int conditionActive)
        {
            string strOutput;

            string[] output = new string[3] { testIndex, conditionType.ToString(), conditionActive.ToString() };

            string messageArgSeparator = this.messageArgSeparator;

            strOutput = string.Join(messageArgSeparator, output);

            return (this.SendSpecialMessageToQSPR("Set Test Condition Active", strOutput));
        }

        /// <summary>
        /// To Set the different properties of the Test example : Qspr4 setTestProperty functionality 
        /// go through all the Test properties In QSPR Help Menl >>> Documents >>> Test Property Table
        /// </summary>
        /// <param name="testIndex"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetTestProperty(string testIndex, string propertyName, object value)
        {
            string strOutput;

            // value must not be null, because ToString is called on it before anything is sent.
            string[] output = new string[3] { testIndex , propertyName , value.ToString() };

            string messageArgSeparator = this.messageArgSeparator;

            strOutput = string.Join(messageArgSeparator, output);

            return (this.SendSpecialMessageToQSPR("Set Test Property", strOutput));
        }

        public bool ExportToTextFile(string testIndex, string filePath, int includeProperties, int includeParameters,
            int includeGlobalVals, int includeNotes, int includeLoop)
        {
            string strOutput;

            // The include flags are sent as their decimal text, in the order they appear in the
            // parameters.
            string[] output = new string[7] { testIndex, filePath, includeProperties.ToString(), includeParameters.ToString(), includeGlobalVals.ToString(), includeNotes.ToString(), includeLoop.ToString() };

            string messageArgSeparator = this.messageArgSeparator;

            strOutput = string.Join(messageArgSeparator, output);

            return (this.SendSpecialMessageToQSPR("Export Node to Text File", strOutput));
        }

        /// <summary>
        /// Adds a parameter to script test.
        /// </summary>
        /// <param name="scriptTestName"></param>
        /// <param name="parameterName"></param>
        /// <param name="ioType"></param>
        /// <param name="dataType"></param>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <param name="description"></param>
        /// <param name="lowerLimit"></param>
        /// <param name="upperLimit"></param>
        /// <returns></returns>
        public bool AddScriptParameter(string scriptTestName, string parameterName,
            int ioType, int dataType, string value, string unit,
            string description, string lowerLimit, string upperLimit)
        {
            string strOutput;

            // Field order follows the parameters: script, parameter, io type, data type, value,
            // unit, description, lower limit, upper limit.
            string[] output = new string[9] { scriptTestName, parameterName, ioType.ToString(), dataType.ToString(),
            value, unit, description, lowerLimit, upperLimit };

            string messageArgSeparator = this.messageArgSeparator;

            strOutput = string.Join(messageArgSeparator, output);

            return (this.SendSpecialMessageToQSPR("Add Script Parameter", strOutput));
        }

        /// <summary>
        /// Enables whether regular expressions are used.
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public bool EnableRegexSupport(int enable)
        {
            return (this.SendSpecialMessageToQSPR("Enable Regular Expression Support", enable.ToString()));
        }
   
        /// <summary>
        /// Registers a tree to the server with the specified database.
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        internal bool RegisterTree(string serverName, string databaseName, int registerWithoutDB)
        {
            string strOutput;

            string[] output = new string[3] { serverName, databaseName, registerWithoutDB.ToString() };

            string messageArgSeparator = this.messageArgSeparator;

            strOutput = string.Join(messageArgSeparator, output);

            return SendSpecialMessageToQSPR("RegisterTree", strOutput);
        }
        /// <summary>
        /// Set the specifed parameter limits
        /// </summary>
        /// <param name="TestName"></param>
        /// <param name="ParamName"></param>
        /// <param name="LowerLimit"></param>
        /// <param name="UpperLimit"></param>
        /// <returns></returns>
        internal bool SetParameterLimits(string TestName, string ParamName, string LowerLimit, string UpperLimit)
        {
            string strOutput;

            string[] output = new string[4] { TestName, ParamName, LowerLimit, UpperLimit };

            string messageArgSeparator = this.messageArgSeparator;

            strOutput = string.Join(messageArgSeparator, output);

            return SendSpecialMessageToQSPR("Set Parameter Limits", strOutput);
        }

        /// <summary>
        /// Get the version of the tree uix.
        /// </summary>
        /// <returns></returns>
        internal string GetVersion()
        {
            object res;
            res = this.SendSpecialMessageToQSPRAndReceiveData("Get Version", "");
            string sRes;

            sRes = res as string;

            if (sRes != null)
            {
                return sRes;
            }
            // A missing or non-string reply gives an empty string here, where the other getters
            // return null.
            return "";
        }

        /// <summary>
        /// Saves the file QSPR loaded file as QSPR format.
        /// </summary>
        /// <param name="treeFilePath"></param>
        /// <returns></returns>
        internal bool SaveAsQSPRFormat(string treeFilePath)
        {
            return SendSpecialMessageToQSPR("Save As QSPR Format", treeFilePath);
        }

        /// <summary>
        /// Gets the specified test parameter value.
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="testIndex"></param>
        /// <param name="convertToString"></param>
        /// <returns></returns>
        internal object GetTestParameterValue(string paramName, string testIndex, int convertToString)
        {
            string strOutput;
            // The int is sent as its decimal text, for example "p1_$_1.2_$_0".
            strOutput = paramName + this.messageArgSeparator + testIndex + this.messageArgSeparator + convertToString;

            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Test Parameter Value", strOutput);

            return res;
        }

        /// <summary>
        /// Gets the specified test property value.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="testIndex"></param>
        /// <param name="convertToString"></param>
        /// <returns></returns>
        internal object GetTestPropertyValue(string propertyName, string testIndex, int convertToString)
        {
            string strOutput;
            strOutput = propertyName + this.messageArgSeparator + testIndex + this.messageArgSeparator + convertToString.ToString();

            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Test Property Value", strOutput);
            
            return res;
        }

        /// <summary>
        /// Gets the test index of the next or previous test or folders following or preceeding the test.
        /// </summary>
        /// <param name="testIndex"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        internal string GetNode(string testIndex, NextNodePosition position)
        {
            // The position is sent as its numeric enum value, not its name. For example, index
            // "1.2" with a position whose value is 1 gives "1.2_$_1".
            string strOutput = testIndex + this.messageArgSeparator + (int)position;

            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Next Node", strOutput);

            string strRes;
            strRes = res as string;
            return strRes;
        }

        /// <summary>
        /// Gets the test parameter limits.
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="testIndex"></param>
        /// <returns></returns>
        internal string GetTestParamLimit(string testIndex, string paramName, int limitType)
        {
            string[] output = new string[3] { testIndex, paramName, limitType.ToString() };

            var messageArgSeparator = this.messageArgSeparator;

            string strOutput = string.Join(messageArgSeparator, output);

            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Parameter Limit", strOutput);
            string strLimit = res as string;
            return strLimit;
        }

        /// <summary>
        /// Gets the test parameter units.
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="testIndex"></param>
        /// <returns></returns>
        internal string GetTestParamUnits(string testIndex, string paramName)
        {
            string[] output = new string[2] { testIndex, paramName };

            var messageArgSeparator = this.messageArgSeparator;

            string strOutput = string.Join(messageArgSeparator, output);

            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Parameter Units", strOutput);
            string strUnits = res as string;
            return strUnits;
        }

        /// <summary>
        /// Gets whether a given node is test parameter or folder.
        /// </summary>
        /// <param name="testIndex"></param>
        /// <returns></returns>
        internal int IsFolder(string testIndex)
        {
            object res = this.SendSpecialMessageToQSPRAndReceiveData("Is Node Folder", testIndex);

            int isfolderFlag = -1;

            // When the reply is not an integer, int.TryParse sets isfolderFlag to 0, not -1.
            // Callers therefore cannot tell a parse failure from a 0 reply.
            int.TryParse(res.ToString(), out isfolderFlag);

            return isfolderFlag;

        }

        /// <summary>
        /// Sets the test parameter units.
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="testIndex"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        internal bool SetTestParamUnits(string testIndex, string paramName, string units)
        {
            string[] output = new string[3] { testIndex, paramName, units };

            string messageArgSeparator = this.messageArgSeparator;
            string strOutput;
            strOutput = string.Join(messageArgSeparator, output);

            return SendSpecialMessageToQSPR("Set Parameter Units", strOutput);
        }

        /// <summary>
        /// Sets the test parameter limits.
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="testIndex"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        internal bool SetTestParamLimit(string testIndex, string paramName, string limitValue, int limitType)
        {
            string[] output = new string[4] { testIndex, paramName, limitValue, limitType.ToString() };

            string messageArgSeparator = this.messageArgSeparator;
            string strOutput;
            strOutput = string.Join(messageArgSeparator, output);

            return SendSpecialMessageToQSPR("Set Parameter Limit", strOutput);

        }

        /// <summary>
        /// Checks if there are any errors in the tree that is  running currently.
        /// </summary>
        /// <returns></returns>
        internal bool ErrorsExist()
        {
            object res;
            res = this.SendSpecialMessageToQSPRAndReceiveData("Errors Exist", "");
            bool errorsExist;

            // bool.Parse throws when the reply is null or not "True"/"False", and nothing here
            // catches it.
            errorsExist = bool.Parse(res as string);

            return errorsExist;
        }

        /// <summary>
        /// Sets whether errors exist in the tree.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal bool SetErrorsExist(int value)
        {
            return SendSpecialMessageToQSPR("Set Errors Exist", value.ToString());
        }

        /// <summary>
        /// Gets the test checked.
        /// </summary>
        /// <param name="testIndex">Index of the test.</param>
        /// <returns></returns>
        internal int GetTestChecked(string testIndex)
        {
            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Test Checked", testIndex);

            // int.Parse throws when the reply is not an integer, and the exception reaches the
            // caller.
            return int.Parse(res.ToString());
        }

        /// <summary>
        /// Sets the test checked.
        /// </summary>
        /// <param name="testIndex"></param>
        /// <param name="checkedValue"></param>
        /// <returns></returns>
        internal bool SetTestChecked(string testIndex, int value)
        {
            string[] output = new string[2] { testIndex, value.ToString() };

            string messageArgSeparator = this.messageArgSeparator;
            string strOutput;
            strOutput = string.Join(messageArgSeparator, output);

            return SendSpecialMessageToQSPR("Set Test Checked", strOutput);
        }

        /// <summary>
        /// Gets the parent node.
        /// </summary>
        /// <param name="testIndex"></param>
        /// <returns></returns>
        internal string GetParentNode(string testIndex)
        {
            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Parent Node", testIndex);

            string parentNode = res as string;

            return parentNode;
        }

        /// <summary>
        /// Enables the loop row.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="rowID">The row ID.</param>
        /// <param name="enableRow">{true to enable, false to disable}</param>
        /// <param name="isTestIndex">if set to <c>true</c> [is test index].</param>
        /// <returns></returns>
        internal bool EnableLoopRow(string testName, int rowID, bool enableRow, bool isTestIndex)
        {
            string[] output = new string[4] { testName, rowID.ToString(), enableRow.ToString(), isTestIndex.ToString() };

            string messageArgSeparator = this.messageArgSeparator;
            string strOutput;
            strOutput = string.Join(messageArgSeparator, output);

            return SendSpecialMessageToQSPR("Enable Loop Row", strOutput);
        }

        /// <summary>
        /// Gets the loop names.
        /// </summary>
        /// <param name="testIndex">Index of the test.</param>
        /// <returns></returns>
        internal string GetLoopNames(string testIndex)
        {
            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Loop Names", testIndex);

            string loopNames = res as string;

            return loopNames;
        }

        /// <summary>
        /// Gets the loop rows enabled.
        /// </summary>
        /// <param name="testIndex">Index of the test.</param>
        /// <returns></returns>
        internal string GetLoopRowsEnabled(string testIndex)
        {
            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Loop Rows Enabled", testIndex);

            string rowsEnabled = res as string;

            return rowsEnabled;
        }

        /// <summary>
        /// Gets the param looped test name.
        /// </summary>
        /// <param name="testIndex">Index of the test.</param>
        /// <param name="loopName">Name of the loop.</param>
        /// <returns></returns>
        internal string GetParamLoopedTestName(string testIndex, string loopName)
        {
            string[] output = new string[2] { testIndex, loopName };

            string messageArgSeparator = this.messageArgSeparator;

            string strOutput = string.Join(messageArgSeparator, output);

            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Param Looped Test Name", strOutput);

            string testName = res as string;

            return testName;
        }
    
        /// <summary>
        /// Gets the loop parameter name.
        /// </summary>
        /// <param name="testIndex"></param>
        /// <param name="loopName"></param>
        /// <returns></returns>
        internal string GetLoopParamName(string testIndex, string loopName)
        {
            string[] output = new string[2] { testIndex, loopName };

            string messageArgSeparator = this.messageArgSeparator;

            string strOutput = string.Join(messageArgSeparator, output);

            object res = this.SendSpecialMessageToQSPRAndReceiveData("Get Loop Param Name", strOutput);

            string paramName = res as string;

            return paramName;
        }

        internal bool RunTest(string testName)
        {
            return SendSpecialMessageToQSPR("Run Test", testName);
        }
 
        /// <summary>
        /// Copies a test or folder with several parameters.
        /// </summary>
        /// <param name="DestinationFolder"></param>
        /// <param name="newTestName"></param>
        /// <param name="currTestIndex"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        internal string CopyTest(string DestinationFolder, string newTestName, string currTestIndex, int position)
        {
            string strOutput;
            // Field order: destination folder, new name, current index, position.
            strOutput = DestinationFolder + this.messageArgSeparator + newTestName + this.messageArgSeparator + currTestIndex + this.messageArgSeparator + position.ToString();

            object res;
            res = this.SendSpecialMessageToQSPRAndReceiveData("Copy", strOutput);
            string CopyParamResult;

            CopyParamResult = res as string;
            Guid CopyParamGuid;

            // The server's reply is returned only when it parses as a Guid. Guid.TryParse returns
            // false for null, so a failed call or any other text gives null.
            if (!Guid.TryParse(CopyParamResult, out CopyParamGuid))
            {
                CopyParamResult = null;
            }

            return CopyParamResult;
        }

        /// <summary>
        /// Set the test parameter grab.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="testIndex"></param>
        /// <param name="ParamName"></param>
        /// <param name="GVName"></param>
        /// <returns></returns>
        internal bool SetTestParamGv(string message, string testIndex, string ParamName, string GvName)
        {
            // The command text comes from the caller, and only index, parameter and variable name
            // are joined here.
            string[] output = new string[3] { testIndex, ParamName, GvName };

            string messageArgSeparator = this.messageArgSeparator;
            string strOutput;
            strOutput = string.Join(messageArgSeparator, output);

            return SendSpecialMessageToQSPR(message, strOutput);

        }

        /// <summary>
        /// Enables or diables the loop values.
        /// </summary>
        /// <param name="TestName">Name or Index of the test to be enabled.</param>
        /// <param name="LoopName">Named of the loop to be enabled.</param>
        /// <param name="Values">Values to be enabled or disabled.</param>
        /// <param name="Enable">true to enable, false to disable.</param>
        /// <param name="isTestIndex">Set true if TestName or Index. Default value set to false.</param>
        /// <returns></returns>
        internal bool EnableLoopValues(string TestName, string LoopName, string Values, bool Enable, bool isTestIndex = false)
        {
            // Convert any comma separated arguments into QTM specific comma separated argument.
            // This is case of string type enum.
            if (Values.Contains(this.messageArgSeparator))
            {
                // Fields are split on "_$_", so any separator inside the value list is rewritten
                // first. For example, "a_$_b" becomes "a#@#b" and travels as a single field.
                Values = Values.Replace(this.messageArgSeparator, "#@#");
            }

            string[] output = new string[5] { TestName, LoopName, Values, Enable.ToString(), isTestIndex.ToString()};

            string messageArgSeparator = this.messageArgSeparator;
            string strOutput;
            strOutput = string.Join(messageArgSeparator, output);

            return SendSpecialMessageToQSPR("Enable Loop Values", strOutput);
        }

        /// <summary>
        /// Enables or disables a test parameter/loop for datalogging.
        /// </summary>
        /// <param name="TestName">TestName or TestIndex</param>
        /// <param name="ParamName">Name of the parameter to be enabled</param>
        /// <param name="Enable">true to enable, false to disable</param>
        /// <param name="isTestIndex">True if TestName is TestIndex</param>
        /// <returns></returns>
        internal bool EnableDataLogging(string TestName, string ParamName, bool Enable, bool isTestIndex = false )
        {
            string[] output = new string[4] { TestName, ParamName, Enable.ToString(), isTestIndex.ToString() };

            string messageArgSeparator = this.messageArgSeparator;
            string strOutput;

            strOutput = string.Join(messageArgSeparator, output);

            return SendSpecialMessageToQSPR("Enable DataLogging", strOutput);
        }

        /// <summary>
        /// Gets the configured loop values.
        /// </summary>
        /// <param name="TestName">Name or Index of the test to be enabled.</param>
        /// <param name="LoopName">Named of the loop to be enabled.</param>
        /// <param name="isTestIndex">Set true if TestName or Index. Default value set to false.</param>
        /// <returns></returns>
        internal string GetLoopValues(string TestName, string LoopName, bool isTestIndex = false)
        {
            string strOutput;
            // The flag is sent as "True" or "False", for example "T1_$_L1_$_False".
            strOutput = TestName + this.messageArgSeparator + LoopName + this.messageArgSeparator + isTestIndex.ToString();

            object res;
            res = this.SendSpecialMessageToQSPRAndReceiveData("Get Loop Values", strOutput);
            string sRes;

            sRes = res as string;

            return sRes;

        }

        /// <summary>
        /// Sets the security access level in QSPR.
        /// </summary>
        /// <param name="securityLevel">ACCESS_LEVEL_0 = 0, ACCESS_LEVEL_1 = 1, ACCESS_LEVEL_2 = 2</param>
        /// <returns>True if the message is send successfully to QSPR.</returns>
        internal bool SetSecurityLevel(int securityLevel)
        {
           // The level is sent as its decimal text.
           return SendSpecialMessageToQSPR("Set Security Level", securityLevel.ToString());
        }

        internal bool ResumeTree()
        {
           return SendSpecialMessageToQSPR("Resume Tree", "");
        }
        #endregion additional new methods
    }
}
