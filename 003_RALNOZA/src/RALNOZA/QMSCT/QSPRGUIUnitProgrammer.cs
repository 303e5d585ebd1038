/*
 * Drives a test plan in a separate QSPR GUI process through an automation Application object and
 * its active XTTDocument. Start reads the executable path and base port from the configuration
 * string. It launches the process only when none is alive, then always reloads the test plan and
 * pushes global variables. RunTest calls GoNoGo. Document and application events flow back into
 * the base-class hooks, and GoNoGoDone or GoNoGoDidNotStart ends a run through ProcessDone. Show,
 * Hide and Abort requests arrive through base-class events registered in the constructor and
 * removed in Dispose.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Linq;
using RALNOZA.QSPRAutomationInterface;
using System.Xml.Serialization;
using System.Reflection;

namespace RALNOZA.QMSCT
{
    public class QSPRGUIUnitProgrammer : QSPRUnitProgrammer
    {
        /// <summary>
        /// Set to an OS-dependent default by the constructor, then overwritten from
        /// GenericSetup.ConfigurationString on every Start.
        /// </summary>
        string ExecutablePath;
        /// <summary>
        /// Raised with the test count when a GoNoGo run starts, so listeners can size progress
        /// displays.
        /// </summary>
        public event EventHandler<IntEventArgs> OnReceiveNumTests;
        Application qsprApplication = null;
        XTTDocument xttDocument = null;

        /// <summary>
        /// Throws with a localized "not found" message that includes the path; Start catches the
        /// exception and logs it.
        /// </summary>
        private void VerifyExecutablePath()
        {
            if (!File.Exists(ExecutablePath))
            {
                throw new Exception(MultiLanguageManger.CommonResource.BoxMsgQsprNotFound + " " + ExecutablePath);
            }
        }

        /// <summary>
        /// First looks for qspr.exe next to this assembly. Failing that, it reads the COM class
        /// GUID under QSPR3.Application\CLSID and takes the InprocServer32 CodeBase URI. The
        /// Wow6432Node entry is preferred over the plain CLSID entry, and qspr.exe is looked up in
        /// that DLL's folder. It returns null when the file is absent or when any key is missing,
        /// since a null key throws and the catch absorbs it.
        /// </summary>
        public string GetExecutablePathFromRegistry()
        {
            try
            {
                string engineAssemblyPath = this.GetType().Assembly.Location;
                string engineFolderPath = Directory.GetParent(engineAssemblyPath).FullName;

                string qsprExecPath = Path.Combine(engineFolderPath, "qspr.exe");
                if (File.Exists(qsprExecPath))
                    return qsprExecPath;

                RegistryKey registryRoot = Registry.ClassesRoot;
                RegistryKey key1 = registryRoot.OpenSubKey(@"QSPR3.Application\CLSID");
                string guid = key1.GetValue("").ToString();

                // for backward compatibility
                RegistryKey key2Old = registryRoot.OpenSubKey(@"CLSID\" + guid + @"\InprocServer32");

                // for Windows 7 64-bit machine
                RegistryKey key2New = registryRoot.OpenSubKey(@"Wow6432Node\CLSID\" + guid + @"\InprocServer32");
                RegistryKey key2 = key2New != null ? key2New : key2Old;

                string engineDllPath = key2.GetValue("CodeBase").ToString();
                Uri engineUri = new Uri(engineDllPath);

                engineFolderPath = Directory.GetParent(engineUri.LocalPath).FullName;
                qsprExecPath = Path.Combine(engineFolderPath, "qspr.exe");

                return File.Exists(qsprExecPath) ? qsprExecPath : null;
            }
            catch
            {
                return null;
            }
        }

        public QSPRGUIUnitProgrammer() : base()
        {
            EngineName = "QSPRGUI";

            // 64-bit Windows gets the Program Files (x86) default, and other systems get Program
            // Files.
            if (Environment.Is64BitOperatingSystem)
            {
                ExecutablePath = @"C:\Program Files (x86)\Talvavan\ELBERIA\bin\QSPR.exe";
            }
            else
            {
                ExecutablePath = @"C:\Program Files\Talvavan\ELBERIA\bin\QSPR.exe";
            }

            // The Show, Hide and Abort handlers stay attached for the object's lifetime until
            // Dispose removes them.
            RegistNonCommonFunction();
        }
        public override bool IsProcessAlive
        {
            get
            {
                // A nonzero IsQsprProcessAlive means the process is alive.
                return qsprApplication != null && qsprApplication.IsQsprProcessAlive != 0;
            }
        }

        /// <summary>
        /// Each instance adds its Index to this base, so several programmers can run side by side
        /// on different ports.
        /// </summary>
        private int BasePortNumber = 1500;

        /// <summary>
        /// Any exception, whether a bad configuration string, a missing executable or an automation
        /// failure, is logged and swallowed, so callers get no exception from Start.
        /// </summary>
        public override void Start()
        {
            try
            {
                // The configuration string has the form "<exe path>;<port>", split at the last
                // ';'. For example, "D:\q\QSPR.exe;1600" gives the path D:\q\QSPR.exe and port
                // 1600. With no ';', LastIndexOf returns -1 and Substring throws.
                int lastIndicOfSeparator = GenericSetup.ConfigurationString.LastIndexOf(";");
                ExecutablePath = GenericSetup.ConfigurationString.Substring(0, lastIndicOfSeparator);
                BasePortNumber = int.Parse(GenericSetup.ConfigurationString.Substring(lastIndicOfSeparator + 1));
                VerifyExecutablePath();
                // A new process is launched only when there is none or the previous one has died;
                // otherwise the running instance is reused.
                if (qsprApplication == null || (qsprApplication != null && qsprApplication.IsQsprProcessAlive == 0))
                {
                    if (GenericSetup.ShowStartStopMessages)
                    {
                        AppendToLog("Launching QSPR...");
                        AppendToLog("BackGroundColor: " + BackGroundColor.Name);
                        AppendToLog("BasePortNumber: " + (BasePortNumber + Index).ToString());
                        AppendToLog("QSPRExecutablePath: " + ExecutablePath);
                        AppendToLog("");
                        AppendToLog("TestPlanFilePath: " + TechnicalSetup.TestPlanFilePath);
                    }
                    // The process listens on BasePortNumber + Index; for example, base 1500 and
                    // Index 2 gives 1502.
                    qsprApplication = new Application(true, TechnicalSetup.TestPlanFilePath, BackGroundColor.Name, BasePortNumber + Index, ExecutablePath);
                    if (GenericSetup.ShowStartStopMessages)
                    {
                        AppendToLog("Launching QSPR complete.");
                    }
                    // Waits half a second after launch before turning on debug-message forwarding
                    // and reading the active document.
                    Thread.Sleep(500);
                    qsprApplication.ReceiveQSPRDebugMessages = 1;
                    xttDocument = qsprApplication.ActiveDocument;
                    BindToXttDocumentEvents();
                    BindToQsprApplicationEvents();
                    // Announces the start and hidden state directly, because the application
                    // handlers are bound only just above.
                    ProcessStarted();
                    ProcessHidden(true);
                }
                // On every Start the current document is closed and all handlers are detached. The
                // plan is then reopened and handlers are bound to the new ActiveDocument, so each
                // Start leaves a single subscription per event.
                xttDocument.CloseXTT();
                UnBindXttDocumentEvents();
                UnbindQsprApplicationEvents();
                qsprApplication.OpenXTT(TechnicalSetup.TestPlanFilePath);
                xttDocument = qsprApplication.ActiveDocument;
                BindToXttDocumentEvents();
                BindToQsprApplicationEvents();

                // Global variables are pushed after the plan is reopened, on every Start.
                foreach (KeyValuePair<string, string> vble in GlobalVbles)
                {
                    qsprApplication.SetGlobalVariable(vble.Key, vble.Value);
                }
            }
            catch (Exception ex)
            {
                AppendToLog(ex.Message);
            }
        }

        /// <summary>
        /// Reports success only when Exit returns 1, and false when there is no application.
        /// </summary>
        private bool KillQspr()
        {
            if (qsprApplication != null)
            {
                if (qsprApplication.Exit() != 1)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The document is released first. Application handlers are removed before exiting the
        /// process so that its exit does not reach ProcessExited, and both fields are nulled so the
        /// next Start relaunches.
        /// </summary>
        public override void Close()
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

        /// <summary>
        /// Reads ERRORCODE from the running application, and any failure, including a null
        /// application, gives an empty string.
        /// </summary>
        protected override string GetErrorCode()
        {
            string ErrorCode = "";
            try
            {
                ErrorCode = qsprApplication.GetGlobalVariable(CONSTGV.ERROR_CODE);
            }
            catch
            {

            }
            return ErrorCode;
        }
        /// <summary>
        /// Same as GetErrorCode for SUBERRORCODE.
        /// </summary>
        protected override string GetSubErrorCode()
        {
            string ErrorCode = "";
            try
            {
                ErrorCode = qsprApplication.GetGlobalVariable(CONSTGV.SUB_ERROR_CODE);
            }
            catch
            {

            }
            return ErrorCode;
        }

        private void BindToXttDocumentEvents()
        {
            xttDocument.SendStatus += new XTTDocument.EventSendStatus(xttDocument_SendStatus);
            xttDocument.TestStarted += new XTTDocument.EventTestStarted(xttDocument_TestItemStarted);
            xttDocument.TestDone += new XTTDocument.EventTestDone(xttDocument_TestItemDone);
            xttDocument.GoNoGoStartWithCount += new XTTDocument.EventGoNoGoStartWithCount(xttDocument_GoNoGoStartWithCount);
            xttDocument.GoNoGoDone += new XTTDocument.EventTargetGoNoGoDone(xttDocument_GoNoGoDone);
            xttDocument.GoNoGoDidNotStart += new XTTDocument.EventGoNoGoDidNotStart(xttDocument_GoNoGoDidNotStart);
        }

        private void UnBindXttDocumentEvents()
        {
            xttDocument.SendStatus -= new XTTDocument.EventSendStatus(xttDocument_SendStatus);
            xttDocument.TestStarted -= new XTTDocument.EventTestStarted(xttDocument_TestItemStarted);
            xttDocument.TestDone -= new XTTDocument.EventTestDone(xttDocument_TestItemDone);
            xttDocument.GoNoGoStartWithCount -= new XTTDocument.EventGoNoGoStartWithCount(xttDocument_GoNoGoStartWithCount);
            xttDocument.GoNoGoDone -= new XTTDocument.EventTargetGoNoGoDone(xttDocument_GoNoGoDone);
            xttDocument.GoNoGoDidNotStart -= new XTTDocument.EventGoNoGoDidNotStart(xttDocument_GoNoGoDidNotStart);
        }

        /// <summary>
        /// A run that never started is reported as TestResult.Exception, not Failed.
        /// </summary>
        void xttDocument_GoNoGoDidNotStart(string errorCode)
        {
            if (GenericSetup.ShowStartStopMessages)
                AppendToLog("Error: Gonogo not started. Error Code from Test Tree: " + errorCode);
            DisplayStatus("Error: Gonogo not started. Error Code from Test Tree: " + errorCode);
            ProcessDone(TestResult.Exception);
        }

        /// <summary>
        /// Zero means failure and any other value means pass.
        /// </summary>
        void xttDocument_GoNoGoDone(int bPass)
        {
            if (GenericSetup.ShowStartStopMessages)
                AppendToLog("Test tree ended at " + DateTime.Now.ToString());
            DisplayStatus("Test tree ended at " + DateTime.Now.ToString());
            if (bPass == 0)
            {
                ProcessDone(TestResult.Failed);
                return;
            }
            ProcessDone(TestResult.Passed);
        }

        void xttDocument_TestItemStarted(string testName, string testPath)
        {
            if (GenericSetup.ShowStartStopMessages)
                AppendToLog("Run: " + testName);
            TestItemStarted(testName);
        }

        /// <summary>
        /// testStatus 0 is FAIL and any nonzero value is PASS; for example, 2 is reported as
        /// Passed.
        /// </summary>
        void xttDocument_TestItemDone(string testName, int testStatus)
        {
            string Status = (testStatus == 0) ? "FAIL" : "PASS";
            TestResult result = testStatus == 0 ? TestResult.Failed : TestResult.Passed;
            if (GenericSetup.ShowStartStopMessages)
                AppendToLog(Status + ": " + testName);
            TestItemDone(testName, result);
        }

        void xttDocument_SendStatus(string status)
        {
        }

        /// <summary>
        /// Only announces the start and the count; the run's result arrives later through
        /// GoNoGoDone or GoNoGoDidNotStart.
        /// </summary>
        void xttDocument_GoNoGoStartWithCount(DateTime unitStartTime, int testCount)
        {
            if (GenericSetup.ShowStartStopMessages)
                AppendToLog("Test tree started at " + unitStartTime.ToString());
            DisplayStatus("Test tree started" + unitStartTime.ToString());
            if (OnReceiveNumTests != null)
                OnReceiveNumTests(this, new IntEventArgs(testCount));
        }

        private void BindToQsprApplicationEvents()
        {
            qsprApplication.QsprStarted += new Application.EventQsprStarted(ProcessStarted);
            qsprApplication.QsprExited += new Application.EventQsprExited(ProcessExited);
            qsprApplication.QsprShown += new Application.EventQsprShown(ProcessShown);
            qsprApplication.QsprHidden += new Application.EventQsprHidden(ProcessHidden);
            qsprApplication.DebugMessage += new Application.EventDebugMessage(ProcessDebugMessage);
            qsprApplication.GlobalVariableModified += new Application.EventGlobalVariableModified(ProcessGlobalVariableModfied);
        }

        private void UnbindQsprApplicationEvents()
        {
            qsprApplication.QsprStarted -= new Application.EventQsprStarted(ProcessStarted);
            qsprApplication.QsprExited -= new Application.EventQsprExited(ProcessExited);
            qsprApplication.QsprShown -= new Application.EventQsprShown(ProcessShown);
            qsprApplication.QsprHidden -= new Application.EventQsprHidden(ProcessHidden);
            qsprApplication.DebugMessage -= new Application.EventDebugMessage(ProcessDebugMessage);
            qsprApplication.GlobalVariableModified -= new Application.EventGlobalVariableModified(ProcessGlobalVariableModfied);
        }

        /// <summary>
        /// The tree is treated as non-empty only when the root's first child is valid (IsValid() ==
        /// 1) and has at least one child of its own. A null document, a missing node or any
        /// exception counts as empty.
        /// </summary>
        private bool IsXttDocumentEmpty()
        {
            if (xttDocument == null)
            {
                return true;
            }
            try
            {
                TestNode testNode = xttDocument.GetTestNode("");
                TestNode testGroup = testNode.GetFirstChild();
                if (testGroup.IsValid() == 1 && testGroup.GetFirstChild() != null)
                {
                    return false;
                }
            }
            catch
            {

            }
            return true;
        }

        public override bool IsTestTreeValid
        {
            get
            {
                if (!IsXttDocumentEmpty())
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Connects the base class's Show, Hide and Abort request events to this engine's handlers,
        /// which report success through BoolEventArgs.Data.
        /// </summary>
        private void RegistNonCommonFunction()
        {
            this.ShowEvent += new EventHandler<BoolEventArgs>(Show);
            this.HideEvent += new EventHandler<BoolEventArgs>(Hide);
            this.AbortEvent += new EventHandler<BoolEventArgs>(Abort);
        }

        private void UnregistNonCommonFunction()
        {
            this.ShowEvent -= new EventHandler<BoolEventArgs>(Show);
            this.HideEvent -= new EventHandler<BoolEventArgs>(Hide);
            this.AbortEvent -= new EventHandler<BoolEventArgs>(Abort);
        }

        /// <summary>
        /// Starts the GoNoGo run on the current document; Start must have loaded it.
        /// </summary>
        public override void RunTest()
        {
            xttDocument.GoNoGo();
        }

        private void Show(object obj, BoolEventArgs args)
        {
            // MinimizeApp 0 restores the GUI and 1 minimizes it, and either request is always
            // reported as handled.
            qsprApplication.MinimizeApp = 0;
            args.Data = true;
        }
        private void Hide(object obj, BoolEventArgs args)
        {
            qsprApplication.MinimizeApp = 1;
            args.Data = true;
        }
        /// <summary>
        /// Reports true whenever a document exists, regardless of what XTTStop does.
        /// </summary>
        private void Stop(object obj, BoolEventArgs args)
        {
            if (xttDocument != null)
            {
                xttDocument.XTTStop();
                args.Data = true;
                return;
            }
            args.Data = false;
        }
        /// <summary>
        /// Reports true only when XTTAbort returns 1, and false with no document.
        /// </summary>
        private void Abort(object obj, BoolEventArgs args)
        {
            if (xttDocument != null)
            {
                if (xttDocument.XTTAbort() == 1)
                {
                    args.Data = true;
                    return;
                }
                args.Data = false;
                return;
            }
            args.Data = false;
        }
        /// <summary>
        /// Besides Close, this removes the handlers added by the constructor.
        /// </summary>
        public override void Dispose()
        {
            Close();
            UnregistNonCommonFunction();
        }
    }
}
