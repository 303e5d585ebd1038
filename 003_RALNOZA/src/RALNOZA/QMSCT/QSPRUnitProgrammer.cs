/*
 * Runs one unit through a QSPR test tree on a background worker thread and reports the result
 * through events. ProgramUnit stores the serial number and starts DoProgramming on a new thread.
 * DoProgramming calls StartQSPR to reuse or launch the automation application, bind its events and
 * push global variables, then starts the tree with GoNoGo and blocks in WaitAny on six
 * ManualResetEvents. Event handlers from the application and its document set those events.
 * Determine_EventType maps the signalled index, or a timeout, to a result passed to OnDone.
 * Dispose signals disposingObject to release a waiting run before closing the application.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using RALNOZA.QSPRAutomationInterface;
using RALNOZA.QUATETRA;

namespace RALNOZA.QMSCT
{
	public class QSPRUnitProgrammer : IDisposable
	{
		/// <summary>
		/// Global variable names that ProcessGlobalVariableModfied matches with string.CompareTo,
		/// where a result of 0 means equal, to decide which event to raise.
		/// </summary>
		private const string COMPORT_AT_START = "COMPORT_AT_START";
		private const string COMPORT_AT_DISCONNECT = "COMPORT_AT_DISCONNECT";
        private const string COMPORT_AFTER_POWERCYCLE = "COMPORT_AFTER_POWERCYCLE";
		private const string BINARY_IMAGE_FOLDER_PATH = "BINARY_IMAGE_FOLDER_PATH";
		private const string XTT_TIMEOUT = "XTT_TIMEOUT";
		private const string XTT_TIMEOUT_OFFSET = "XTT_TIMEOUT_OFFSET";

		/// <summary>
		/// Raised through Done with the serial number, a TestResult and a message whenever
		/// DoProgramming reaches an outcome; it runs on the worker thread, not on the caller's
		/// thread.
		/// </summary>
		public event ProgrammingComplete OnDone;
		public event EventHandler<TextEventArgs> OnReceiveSN;
		public event EventHandler<IntEventArgs> OnReceiveNumTests;
		/// <summary>
		/// Raised for CONNECTED_PORT_INFO, COMPORT_AT_START and COMPORT_AFTER_POWERCYCLE, passing
		/// the variable name and its value.
		/// </summary>
		public delegate void ReceivedConnectedPortInfo(object obj, string portName, string portValue);
		public event ReceivedConnectedPortInfo OnReceiveConnectedPortInfo;
		/// <summary>
		/// Raised only for COMPORT_AT_DISCONNECT.
		/// </summary>
		public delegate void ReceivedPortChangedInfo(object obj, string portName, string portValue);
		public event ReceivedPortChangedInfo OnReceivePortChangedInfo;
		/// <summary>
		/// Receives the raw XTT_TIMEOUT value as a string; this class does not change its own
		/// timeout from it.
		/// </summary>
		public delegate void ModifyXttTimeout(object obj, string timeout);
		public event ModifyXttTimeout OnModifyXttTimeout;
        public event EventHandler OnQSPRStarted;
        public event EventHandler OnQSPRShown;
        public event EventHandler OnQSPRHidden;
        public event EventHandler OnQSPRExited;
        public event EventHandler OnTestStarted;
        public event EventHandler OnTestStopped;
        public event EventHandler<TextEventArgs> OnSetStatus;
        public event EventHandler<TextEventArgs> OnDisplayStatus;


        private QSPRAutomationInterface.Application qsprApplication = null;
		private QSPRAutomationInterface.XTTDocument xttDocument = null;
	    private int m_position;
        /// <summary>
        /// Set after a wait times out; the next StartQSPR then closes the application and raises
        /// OnQSPRExited, so that run launches a fresh instance.
        /// </summary>
        private bool lastRunTimedOut = false;
		/// <summary>
		/// Timeout in seconds for one tree run; DoProgramming multiplies it by 1000 for WaitAny, so
		/// 120 gives 120000 ms. At 0 the wait returns at once unless a handle is already signalled.
		/// </summary>
		private int currentTestTreeTimeoutSeconds;
        /// <summary>
        /// Extra seconds granted once after the first timeout; it is set from the
        /// XTT_TIMEOUT_OFFSET global variable and cleared after use in Determine_EventType.
        /// </summary>
        private int testTreeTimeoutOffsetSeconds = 0;
        /// <summary>
        /// Holds a millisecond timeout and applies it to WaitHandle.WaitAny; -1 (Timeout.Infinite)
        /// waits without limit.
        /// </summary>
        public class TimeoutWaitHandleManager
        {
            private int timeout;

            public TimeoutWaitHandleManager()
            {
            }
            public int Timeout
            {
                get
                {
                    return timeout;
                }
                set
                {
                    timeout = value;
                }
            }
            /// <summary>
            /// Returns the index of a signalled handle, the smallest index if several are set, or
            /// WaitHandle.WaitTimeout (258) when the time runs out.
            /// </summary>
            public int WaitOnHandles(WaitHandle[] waitHandles)
            {
                return WaitHandle.WaitAny(waitHandles, timeout);
            }
        }
        private TimeoutWaitHandleManager timeoutWaitHandleManager = new TimeoutWaitHandleManager();

		/// <summary>
		/// Manual-reset events stay signalled until DoProgramming resets them, so a handler that
		/// fires before WaitAny starts is not missed. Their order in the wait array fixes the
		/// indices that Determine_EventType tests.
		/// </summary>
		protected ManualResetEvent testPassed = new ManualResetEvent(false);
		protected ManualResetEvent testFailed = new ManualResetEvent(false);
		protected ManualResetEvent testAborted = new ManualResetEvent(false);
        protected ManualResetEvent gonogoNotStarted = new ManualResetEvent(false);
        protected ManualResetEvent qsprExited = new ManualResetEvent(false);
        /// <summary>
        /// Never reset in this class, so after Dispose any later wait ends at once with index 5.
        /// </summary>
        protected ManualResetEvent disposingObject = new ManualResetEvent(false);

		private string errorMessage = "";
		private QSPRUnitProgrammerSetup qsprUnitProgrammerSetup;
        private string m_serialNumber = "";
		private int comPortAtStart;
		public int COMPortAtStart
		{
			get
			{
				return comPortAtStart;
			}
			set
			{
				comPortAtStart = value;
			}
		}
		private int comPortAfterPowerCycle;
		public int COMPortAfterPowerCycle
		{
			get
			{
				return comPortAfterPowerCycle;
			}
			set
			{
				comPortAfterPowerCycle = value;
			}
		}
		private string binaryImageFolderPath;
		public string BinaryImageFolderPath
		{
			get
			{
				return binaryImageFolderPath;
			}
			set
			{
				binaryImageFolderPath = value;
			}
		}

        /// <summary>
        /// Each entry is logged in StartQSPR and written into QSPR as a global variable before
        /// every run.
        /// </summary>
        private Dictionary<string, string> additionalInformation = new Dictionary<string, string>();
        public QSPRUnitProgrammerSetup QsprUnitProgrammerSetup
        {
            get
            {
                return qsprUnitProgrammerSetup;
            }
            set
            {
                qsprUnitProgrammerSetup = value;
            }
        }

        public int CurrentTestTreeTimeoutSeconds
        {
            get
            {
                return currentTestTreeTimeoutSeconds;
            }
            set
            {
                currentTestTreeTimeoutSeconds = value;
            }
        }

        public Dictionary<string, string> AdditionalInformation
        {
            get
            {
                return additionalInformation;
            }
            set
            {
                additionalInformation = value;
            }
        }


		/// <summary>
		/// Pushed into QSPR by every StartQSPR call. If it is null, the loop throws and the empty
		/// catch skips the whole step.
		/// </summary>
		private Dictionary<string, string> globalVbles;
		public Dictionary<string, string> GlobalVbles
		{
			get
			{
				return globalVbles;
			}
			set
			{
				globalVbles = value;
			}
		}

        /// <summary>
        /// Copies the position and the starting timeout only; QSPR is not launched until the first
        /// run calls StartQSPR.
        /// </summary>
        public QSPRUnitProgrammer(QSPRUnitProgrammerSetup unitProgrammerSetup)
        {
            qsprUnitProgrammerSetup = unitProgrammerSetup;
			m_position = unitProgrammerSetup.Position;
            currentTestTreeTimeoutSeconds = qsprUnitProgrammerSetup.testTreeTimeoutSeconds;
        }

        Thread thread = null;
        /// <summary>
        /// Returns immediately, and the result arrives later through OnDone. Any earlier worker
        /// thread is aborted first, and exceptions from that abort are swallowed. The new thread is
        /// named after the setup position.
        /// </summary>
        public void ProgramUnit(string serialnumber)
        {
            m_serialNumber = serialnumber;
            try
            {
                if (thread != null)
                {
                    thread.Abort();
                }
            }
            catch { }
            thread = new Thread(DoProgramming);
            thread.Name = qsprUnitProgrammerSetup.Position.ToString();
            thread.Start();
        }

        public class QSPRUnitProgrammerSetup
        {
			public bool ShowQSPRStartStopMessages = false;
			/// <summary>
			/// Seconds. It is copied into currentTestTreeTimeoutSeconds at construction and again
			/// on each QSPR launch.
			/// </summary>
			public int testTreeTimeoutSeconds = 0;
			public bool killQsprImmediatelyAfterTimeout = false;
			public int Position = 0;
			public bool RunWithOutSN = false;
			public bool StartAllTestServerAtInitialization = false;
			public bool displayDebugMessagesFromQSPR = false;
            public int ConnectDelayMs = 3000;
            public int ConnectTries = 20;
            public string QSPRExecutablePath = @"C:\QTM\Bin\QTM.exe";
            public int BasePortNumber = 2112;
            public string testTreeTitle = "";// this is an identifier for display purposes.  
            public string testTreepath = "";
			public Color backGroundColor = Color.Blue;
        }

        /// <summary>
        /// The automation property reports 0 for a dead process; a null application also counts as
        /// not alive.
        /// </summary>
        public bool IsQsprProcessAlive
        {
            get
            {
                if(qsprApplication == null)
                    return false;
                if(qsprApplication.IsQsprProcessAlive == 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Reuses a running application, and launches a new one when none exists or its process is
        /// dead. Global variables are pushed on every call, including when the application is
        /// reused.
        /// </summary>
        public void StartQSPR()
        {
            if (qsprUnitProgrammerSetup.ShowQSPRStartStopMessages)
            {
                AppendToLog("StartQSPR");
            }
            foreach (string k in additionalInformation.Keys)
            {
                AppendToLog(k + " is " + additionalInformation[k]);
            }
            errorMessage = "";
            if (lastRunTimedOut)
            {
                if (qsprApplication != null)
                {
                    CloseQsprApplicationAndRemoveBindings();
                }
                if (OnQSPRExited != null)
                {
                    OnQSPRExited(this, null);
                }
                lastRunTimedOut = false;
            }
            // Clears bindings left on a dead instance before a new Application replaces it.
            if ((qsprApplication == null) || ((qsprApplication != null) && (qsprApplication.IsQsprProcessAlive == 0)))
			{
				CloseQsprApplicationAndRemoveBindings();

                if (qsprUnitProgrammerSetup.ShowQSPRStartStopMessages)
                {
                    AppendToLog("Launching QSPR...");
                    AppendToLog("TestTreepath: " + qsprUnitProgrammerSetup.testTreepath);
                    AppendToLog("BackGroundColor: " + qsprUnitProgrammerSetup.backGroundColor.Name);
                    AppendToLog("BasePortNumber: " + qsprUnitProgrammerSetup.BasePortNumber);
                    AppendToLog("QSPRExecutablePath: " + qsprUnitProgrammerSetup.QSPRExecutablePath);
                }
                // Launches QSPR with the tree path, the colour name, the base port and the
                // executable path from the setup.
                qsprApplication = new QSPRAutomationInterface.Application(true, qsprUnitProgrammerSetup.testTreepath, qsprUnitProgrammerSetup.backGroundColor.Name, qsprUnitProgrammerSetup.BasePortNumber, qsprUnitProgrammerSetup.QSPRExecutablePath);
                if (qsprUnitProgrammerSetup.ShowQSPRStartStopMessages)
                {
                    AppendToLog("Launching QSPR complete.");
                }
                // Waits 500 ms after launch before setting properties and subscribing to events;
                // application events raised before the bindings below are not handled.
                Thread.Sleep(500);
                qsprApplication.ReceiveQSPRDebugMessages = 1;
				// Overwrites any value set through CurrentTestTreeTimeoutSeconds, but only when a
				// new instance is launched.
				currentTestTreeTimeoutSeconds = qsprUnitProgrammerSetup.testTreeTimeoutSeconds;
                // The document is taken from the new application before both sets of handlers are
                // bound.
                xttDocument = qsprApplication.ActiveDocument;
                BindToXttDocumentEvents();
                BindToQsprApplicationEvents();

                // Tells listeners the instance started and is hidden; ProcessQSPRHidden(true)
                // raises OnQSPRHidden.
                ProcessQSPRStarted();
                ProcessQSPRHidden(true);
            }
			try
			{
				//poke the global vbles into QSPR
				foreach (string gv in globalVbles.Keys)
				{
					qsprApplication.SetGlobalVariable(gv, globalVbles[gv]);
				}
			}
			catch
			{
			}
        }
        /// <summary>
        /// Unbinds the document, then unbinds the application, asks it to exit and drops it. A
        /// field that is already null is left alone, so repeated calls do nothing more.
        /// </summary>
        public void CloseQsprApplicationAndRemoveBindings()
        {
            if (xttDocument != null)
            {
                UnBindXttDocumentEvents();
                xttDocument = null;
            }
            if (qsprApplication != null)
            {
                UnbindQsprApplicationEvents();
                KillQspr();
                qsprApplication = null;
            }
        }

        private void BindToXttDocumentEvents()
        {
            xttDocument.SendStatus += new QSPRAutomationInterface.XTTDocument.EventSendStatus(xttDocument_SendStatus);
            xttDocument.TestDone += new QSPRAutomationInterface.XTTDocument.EventTestDone(xttDocument_TestDone);
            xttDocument.GoNoGoStartWithCount += new QSPRAutomationInterface.XTTDocument.EventGoNoGoStartWithCount(xttDocument_GoNoGoStartWithCount);
            xttDocument.GoNoGoDone += new QSPRAutomationInterface.XTTDocument.EventTargetGoNoGoDone(xttDocument_GoNoGoDone);
            xttDocument.GoNoGoDidNotStart += new XTTDocument.EventGoNoGoDidNotStart(xttDocument_GoNoGoDidNotStart);
        }
        /// <summary>
        /// Removal works with new delegate instances because delegates compare equal when their
        /// target and method match.
        /// </summary>
        private void UnBindXttDocumentEvents()
        {
            xttDocument.SendStatus -= new QSPRAutomationInterface.XTTDocument.EventSendStatus(xttDocument_SendStatus);
            xttDocument.TestDone -= new QSPRAutomationInterface.XTTDocument.EventTestDone(xttDocument_TestDone);
            xttDocument.GoNoGoStartWithCount -= new QSPRAutomationInterface.XTTDocument.EventGoNoGoStartWithCount(xttDocument_GoNoGoStartWithCount);
            xttDocument.GoNoGoDone -= new QSPRAutomationInterface.XTTDocument.EventTargetGoNoGoDone(xttDocument_GoNoGoDone);
            xttDocument.GoNoGoDidNotStart -= new XTTDocument.EventGoNoGoDidNotStart(xttDocument_GoNoGoDidNotStart);
        }

        /// <summary>
        /// Sets gonogoNotStarted, which ends the wait with index 4.
        /// </summary>
        void xttDocument_GoNoGoDidNotStart(string errorCode)
        {
            if (qsprUnitProgrammerSetup.ShowQSPRStartStopMessages)
            {
                AppendToLog("Error: Gonogo not started. Error Code from Test Tree: " + errorCode);
            }
			DisplayStatus("Error: Gonogo not started. Error Code from Test Tree: " + errorCode);
            gonogoNotStarted.Set();
        }

        /// <summary>
        /// bPass 0 sets testFailed (index 1); any other value sets testPassed (index 0).
        /// </summary>
        void xttDocument_GoNoGoDone(int bPass)
        {
            if (qsprUnitProgrammerSetup.ShowQSPRStartStopMessages)
            {
                AppendToLog("Go/NoGo done");
            }
			DisplayStatus("Go/NoGo done");
            if (bPass == 0)
            {
                testFailed.Set();
            }
            else
            {
                testPassed.Set();
            }
        }

        /// <summary>
        /// Per-test results only feed the log and display and do not end the wait; a status of 0
        /// reads as failed.
        /// </summary>
        void xttDocument_TestDone(string testName, int testStatus)
		{
			String status = (testStatus == 0) ? "failed" : "Passed";
            if (qsprUnitProgrammerSetup.ShowQSPRStartStopMessages)
            {
                AppendToLog(testName + " done: " + status);
            }
			DisplayStatus(testName + " done: " + status);
		}

		/// <summary>
		/// Status text from the document is ignored.
		/// </summary>
		void xttDocument_SendStatus(string status)
		{
		}

        /// <summary>
        /// Forwards the number of tests in the tree to OnReceiveNumTests listeners.
        /// </summary>
        void xttDocument_GoNoGoStartWithCount(DateTime unitStartTime, int testCount)
        {
            if (qsprUnitProgrammerSetup.ShowQSPRStartStopMessages)
            {
                AppendToLog("Test tree started at " + unitStartTime.ToString());
            }
			DisplayStatus("Test tree started" + unitStartTime.ToString());
            if (OnReceiveNumTests != null)
            {
                OnReceiveNumTests(this, new IntEventArgs(testCount));
            }
        }

        private void BindToQsprApplicationEvents()
        {
            qsprApplication.QsprStarted += new QSPRAutomationInterface.Application.EventQsprStarted(ProcessQSPRStarted);
            qsprApplication.QsprExited += new QSPRAutomationInterface.Application.EventQsprExited(ProcessQSPRExited);
            qsprApplication.QsprShown += new QSPRAutomationInterface.Application.EventQsprShown(ProcessQSPRShown);
            qsprApplication.QsprHidden += new QSPRAutomationInterface.Application.EventQsprHidden(ProcessQSPRHidden);
            qsprApplication.DebugMessage += new QSPRAutomationInterface.Application.EventDebugMessage(ProcessDebugMessageFromQSPR);
            qsprApplication.GlobalVariableModified += new QSPRAutomationInterface.Application.EventGlobalVariableModified(ProcessGlobalVariableModfied);
        }

        /// <summary>
        /// Counts the tree as non-empty only when the first child of the top node reports IsValid()
        /// == 1 and has a first child of its own. A null document or any exception counts as empty.
        /// </summary>
        private bool IsXttDocumentEmpty()
        {
            if (xttDocument == null)
                return true;
            try
            {
                TestNode topNode = xttDocument.GetTestNode("");
                TestNode firstNode = topNode.GetFirstChild();
                if (firstNode.IsValid() == 1)
                {
                    if (firstNode.GetFirstChild() != null)
                    {
                        return false;
                    }
                }
            }
            catch
            {
            }
            return true;
        }
        /// <summary>
        /// Runs on the worker thread. It launches or reuses QSPR, rejects an empty tree, sets the
        /// UUT id and extra variables, resets the events, starts GoNoGo and waits. Any exception is
        /// reported as TestResult.Exception.
        /// </summary>
        private void DoProgramming()
        {
            try
            {
                StartQSPR();

                if (IsXttDocumentEmpty())
                {
                    errorMessage = "XTT file is empty";
                    AppendToLog(errorMessage);
                    Done(m_serialNumber, QTMInterface.TestResult.Failed, errorMessage);
                    return;
                }
                // Assigns the serial number as UUT id 1 before the tree starts.
                qsprApplication.SetUUTId(1, m_serialNumber);
				
				// Written after StartQSPR has pushed globalVbles.
				foreach (string au in additionalInformation.Keys)
                {
                    qsprApplication.SetGlobalVariable(au, additionalInformation[au]);
                }
				
                // Clears signals left by the previous run so they cannot end this one;
                // disposingObject is deliberately absent from this list.
                testPassed.Reset();
                testFailed.Reset();
                testAborted.Reset();
                qsprExited.Reset();
                gonogoNotStarted.Reset();
                
				// Indices 0 to 5 in this list must match the branches in Determine_EventType.
				List<WaitHandle> waitHandlesList = new List<WaitHandle>();
                waitHandlesList.Add(testPassed);
                waitHandlesList.Add(testFailed);
                waitHandlesList.Add(testAborted);
                waitHandlesList.Add(qsprExited);
                waitHandlesList.Add(gonogoNotStarted);
                waitHandlesList.Add(disposingObject);
                WaitHandle[] waitHandles = waitHandlesList.ToArray();
                    
                // Starts the tree before the wait begins; the manual-reset events keep early
                // signals until WaitAny checks them.
                xttDocument.GoNoGo();
                if (OnTestStarted != null)
                {
                    OnTestStarted(this, null);
                }
                // Converts seconds to milliseconds, so 90 seconds waits 90000 ms.
                timeoutWaitHandleManager.Timeout = currentTestTreeTimeoutSeconds * 1000;
                int eventIndex = timeoutWaitHandleManager.WaitOnHandles(waitHandles);
                if (OnTestStopped != null)
                {
                    OnTestStopped(this, null);
                }
                Determine_EventType(waitHandles, eventIndex);
			}
            catch(Exception ex)
            {
                AppendToLog("Caught exception.\r\nSource: " + ex.Source + "\r\nMessage: " + ex.Message);
                errorMessage = "Exception: " + ex.Message;
                Done(m_serialNumber, QTMInterface.TestResult.Exception, errorMessage);
            }
        }
        /// <summary>
        /// Index 0 means passed, 1 failed and 2 aborted; 3 means QSPR exited, 4 GoNoGo did not
        /// start and 5 disposal; anything else is reported as unknown. On a timeout with a pending
        /// offset it waits once more, clears the offset and re-evaluates. For example, timeout 60
        /// and offset 30 give 60000 ms, then 30000 ms, before the run fails.
        /// </summary>
        private void Determine_EventType(WaitHandle[] waitHandles, int eventIndex)
        {
            if (eventIndex == WaitHandle.WaitTimeout) //  which in this case is the value of '258'
            {
                if (testTreeTimeoutOffsetSeconds > 0)
                {
                    timeoutWaitHandleManager.Timeout = testTreeTimeoutOffsetSeconds * 1000;
                    eventIndex = timeoutWaitHandleManager.WaitOnHandles(waitHandles);
                    // Cleared before the recursive call, so a second timeout falls through to the
                    // failure branch instead of waiting again.
                    testTreeTimeoutOffsetSeconds = 0;
                    Determine_EventType(waitHandles, eventIndex);
                    return;
                }
                int testStoppedTicks = this.currentTestTreeTimeoutSeconds + timeoutWaitHandleManager.Timeout;
                errorMessage = "Test timed out after " + testStoppedTicks.ToString() + " seconds";
                Done(m_serialNumber, QTMInterface.TestResult.Failed, errorMessage);
                // Forces the next StartQSPR to relaunch QSPR whether or not the application is
                // closed below.
                lastRunTimedOut = true;
                if (qsprUnitProgrammerSetup.killQsprImmediatelyAfterTimeout)
                {
                    AppendToLog("");
                    AppendToLog("Timed out while running the TestTree.  Shutting down QSPR");
                    AppendToLog("Please disconnect and reconnect the device to restart the test.");
                    // With the application already closed, the next StartQSPR skips the close but
                    // still raises OnQSPRExited and launches a new instance.
                    CloseQsprApplicationAndRemoveBindings();
                }
            }
            else if (eventIndex == 0)
            {
                Done(m_serialNumber, QTMInterface.TestResult.Passed, "");
            }
            else if (eventIndex == 1)
            {
                errorMessage = "Unit failed";
                Done(m_serialNumber, QTMInterface.TestResult.Failed, errorMessage);
            }
            else if (eventIndex == 2)
            {
                errorMessage = "Testing aborted";
                Done(m_serialNumber, QTMInterface.TestResult.Exception, errorMessage);
            }
            else if (eventIndex == 3)
            {
                errorMessage = "QSPR Application exited";
                Done(m_serialNumber, QTMInterface.TestResult.Exception, errorMessage);
            }
            else if (eventIndex == 4)
            {
                errorMessage = "GoNoGo Did not start";
                Done(m_serialNumber, QTMInterface.TestResult.Exception, errorMessage);
            }
            else if (eventIndex == 5) //  disposingObject
            {
                AppendToLog("Event index is " + eventIndex.ToString() + ", disposing");
                errorMessage = "Disposing unit programmer";
                Done(m_serialNumber, QTMInterface.TestResult.Exception, errorMessage);
            }
            else
            {
                errorMessage = "Unknown event index of " + eventIndex.ToString();
                Done(m_serialNumber, QTMInterface.TestResult.Exception, errorMessage);
            }
        }
        /// <summary>
        /// Logging only raises OnSetStatus; the two-argument overload ignores the identifier.
        /// </summary>
        private void AppendToLog(string logMessage)
        {
            SetStatus(logMessage);
        }
        private void AppendToLog(string instanceIdentifer, string logMessage)
        {
            AppendToLog(logMessage);
        }
        private void ProcessQSPRStarted()
        {
            if (OnQSPRStarted != null)
            {
                OnQSPRStarted(this, null);
            }
        }
        /// <summary>
        /// Sets qsprExited, which ends a waiting run with index 3; the exit code is ignored.
        /// </summary>
        private void ProcessQSPRExited(int exitCode)
        {
            qsprExited.Set();
            if (OnQSPRExited != null)
            {
                OnQSPRExited(this, null);
            }
        }
        /// <summary>
        /// A false flag reports the opposite state, OnQSPRHidden.
        /// </summary>
        private void ProcessQSPRShown(bool shownOkay)
        {
            if (shownOkay == true)
            {
                if (OnQSPRShown != null)
                {
                    OnQSPRShown(this, null);
                }
            }
            else
            {
                if (OnQSPRHidden != null)
                {
                    OnQSPRHidden(this, null);
                }
            }
        }
        /// <summary>
        /// A false flag reports OnQSPRShown instead.
        /// </summary>
        private void ProcessQSPRHidden(bool hiddenOkay)
        {
            if (hiddenOkay == true)
            {
                if (OnQSPRHidden != null)
                {
                    OnQSPRHidden(this, null);
                }
            }
            else
            {
                if (OnQSPRShown != null)
                {
                    OnQSPRShown(this, null);
                }
            }
        }

        /// <summary>
        /// Needs a launched application; a null qsprApplication throws NullReferenceException.
        /// </summary>
        public void ShowQSPR()
        {
            qsprApplication.MinimizeApp = 0;
        }

        public void HideQSPR()
        {
            qsprApplication.MinimizeApp = 1;
        }

        /// <summary>
        /// Does nothing without a document and sets none of the wait handles itself, so a waiting
        /// run still needs a document event or the timeout to end.
        /// </summary>
        public void StopQSPR()
        {
            if (xttDocument != null)
            {
                xttDocument.XTTStop();
            }
        }

        /// <summary>
        /// Returns true only when XTTAbort returns 1; it returns false without a document.
        /// </summary>
        public bool AbortTree()
        {
            if (xttDocument != null)
            {
                int qspr_retVal = xttDocument.XTTAbort();
                if (qspr_retVal != 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when Exit returns 1. The field is not cleared here;
        /// CloseQsprApplicationAndRemoveBindings does that.
        /// </summary>
        public bool KillQspr()
        {
            if (qsprApplication != null)
            {
                int qspr_retVal = qsprApplication.Exit();
                if (qspr_retVal != 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Forwards debug text through SetStatus only when displayDebugMessagesFromQSPR is set; the
        /// trace level is ignored.
        /// </summary>
        public void ProcessDebugMessageFromQSPR(string windowName, string text, int traceLevel)
        {
            if (qsprUnitProgrammerSetup.displayDebugMessagesFromQSPR)
            {
                SetStatus(windowName + ": " + text);
            }
        }
        /// <summary>
        /// Each name is checked by its own if, so one variable can trigger only its matching
        /// branch. Null names are ignored.
        /// </summary>
        public void ProcessGlobalVariableModfied(string gvName, string gvValue)
        {
            if (gvName != null)
            {
                if (gvName.CompareTo("SN") == 0)
                {
                    if (OnReceiveSN != null)
                    {
                        OnReceiveSN(this, new TextEventArgs(gvValue));
                    }
                }
                if (gvName.CompareTo("CONNECTED_PORT_INFO") == 0)
                {
                    if (OnReceiveConnectedPortInfo != null)
                    {
                        OnReceiveConnectedPortInfo(this, gvName, gvValue);
                    }
                }
                if ((gvName.CompareTo(COMPORT_AT_START) == 0) ||
                    (gvName.CompareTo(COMPORT_AFTER_POWERCYCLE) == 0))
                {
                    if (OnReceiveConnectedPortInfo != null)
                    {
                        OnReceiveConnectedPortInfo(this, gvName, gvValue);
                    }
                }
                if (gvName.CompareTo(COMPORT_AT_DISCONNECT) == 0)
                {
                    if (OnReceivePortChangedInfo != null)
                    {
                        OnReceivePortChangedInfo(this, gvName, gvValue);
                    }
                }
                if (gvName.CompareTo(XTT_TIMEOUT) == 0)
                {
                    if (OnModifyXttTimeout != null)
                    {
                        OnModifyXttTimeout(this, gvValue);
                    }
                }
                if (gvName.CompareTo(XTT_TIMEOUT_OFFSET) == 0)
                {
                    // A value of "0" is skipped and leaves any pending offset in place. Other
                    // values go through int.Parse, which throws FormatException for non-numeric
                    // text, and take effect at the next timeout.
                    if (gvValue.CompareTo("0") != 0)
                    {
                        testTreeTimeoutOffsetSeconds = int.Parse(gvValue);
                    }
                }
            }
        }
		/// <summary>
		/// SetStatus feeds the log channel (OnSetStatus), while DisplayStatus feeds the separate
		/// OnDisplayStatus channel.
		/// </summary>
		public void SetStatus(string text)
		{
			if (OnSetStatus != null)
			{
				OnSetStatus(this, new TextEventArgs(text));
			}
		}
		public void DisplayStatus(string text)
		{
			if (OnDisplayStatus != null)
			{
				OnDisplayStatus(this, new TextEventArgs(text));
			}
		}
        private void Done(string serialNumber, QTMInterface.TestResult testResult, string resultMessage)
        {
            OnDone(serialNumber, testResult, resultMessage);
        }
        #region IDisposable Members

        /// <summary>
        /// Sets disposingObject first, so a run blocked in WaitAny wakes with index 5. Only the
        /// show, hide, exit and test start/stop events are cleared, so OnDone and the status events
        /// still reach listeners for that last report. Any exception is swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                disposingObject.Set();

                OnQSPRShown = null;
                OnQSPRHidden = null;
                OnQSPRExited = null;
                OnTestStarted = null;
                OnTestStopped = null;
              
				CloseQsprApplicationAndRemoveBindings();
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Mirrors BindToQsprApplicationEvents handler for handler, so every subscription added
        /// there is removed.
        /// </summary>
        private void UnbindQsprApplicationEvents()
        {
            qsprApplication.QsprStarted -= new QSPRAutomationInterface.Application.EventQsprStarted(ProcessQSPRStarted);
            qsprApplication.QsprExited -= new QSPRAutomationInterface.Application.EventQsprExited(ProcessQSPRExited);
            qsprApplication.QsprShown -= new QSPRAutomationInterface.Application.EventQsprShown(ProcessQSPRShown);
            qsprApplication.QsprHidden -= new QSPRAutomationInterface.Application.EventQsprHidden(ProcessQSPRHidden);
            qsprApplication.DebugMessage -= new QSPRAutomationInterface.Application.EventDebugMessage(ProcessDebugMessageFromQSPR);
            qsprApplication.GlobalVariableModified -= new QSPRAutomationInterface.Application.EventGlobalVariableModified(ProcessGlobalVariableModfied);
        }
        /// <summary>
        /// Swaps the active tree by unbinding the old document, opening the new one through the
        /// application and binding its events. It needs a launched application.
        /// </summary>
        public void OpenXTT(string ttd)
        {
            if (xttDocument != null)
            {
                UnBindXttDocumentEvents();
            }
            xttDocument = qsprApplication.OpenXTT(ttd);
            BindToXttDocumentEvents();
        }
    }
}
