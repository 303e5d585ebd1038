/*
 * Holds the application's shared run state as static members: a byte-sized set of flags (stop,
 * pause, abort, test running and others) kept in two integer status words, one for the main test
 * queue and one for a secondary queue. Flag setters route through CURRENT_STATUS, so the
 * secondary-queue switch decides which word a flag read or write touches. Several setters also
 * push the change outward, by writing global variables to the registry, enabling and disabling
 * toolbar tools, and showing or closing the stop dialog. TreeRegistrationStatus is a separate bag
 * of change flags that one instance tracks and Reset clears together.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using RALNOZA.GlobalVariableManager;
using RALNOZA.QTMApplication;
using RALNOZA.QTMInterface;
using RALNOZA.QTMDatabaseAccess;
using RALNOZA.QTMTargetHelper;
using RALNOZA.QTMWrapperObjects;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMScriptKernel;
using RALNOZA.QTMLabViewInterface;
using RALNOZA.QTMSecurity;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Plain set of public change flags that callers raise individually and clear together through
    /// Reset; GlobalStatus keeps one shared instance in RegistrationStatus.
    /// </summary>
    public class TreeRegistrationStatus
    {
        public bool TreeConfigChanged;
        public bool TreeChanged;
        public bool ParameterAttributeChanged;
        public bool RegistryChanged;
        public bool Synchronized;
        public bool TreeSelectionChanged;
        public bool TreeNodeDeleted;
        public bool PluginDataChanged;
        public bool LinkedTreeChanged;
        public bool LoopSelectionChanged;
        public bool LoopRowDeleted;
        public bool LoopValueChanged;
        public bool LoopChanged;

        /// <summary>
        /// Sets all thirteen flags back to false after writing a trace entry.
        /// </summary>
        public void Reset()
        {
            TraceMessage.Write(this.ToString(), "Reset()", TraceMessageType.Trace);
            TreeConfigChanged = false;
            TreeChanged = false;
            ParameterAttributeChanged = false;
            RegistryChanged = false;
            Synchronized = false;
            TreeSelectionChanged = false;
            TreeNodeDeleted = false;
            PluginDataChanged = false;
            LinkedTreeChanged = false;
            LoopSelectionChanged = false;
            LoopChanged = false;
            LoopRowDeleted = false;
            LoopValueChanged = false;
        }
    }

    /// <summary>
    /// All state here is static, so every caller in the process sees and changes the same values.
    /// </summary>
    public class GlobalStatus
    {
        /// <summary>
        /// Each flag is a single bit, so several can be held in one status word; for example, PAUSE
        /// plus TEST_RUNNING gives 0x80 | 0x08 = 0x88, and setting STOP as well makes it 0x8A.
        /// </summary>
        public enum StatusFlags : byte{
            RIGHT_CLICK=0x01,
            STOP=0x02,
            GO_NO_GO=0x04,
            TEST_RUNNING=0x08,
            BRANCH_ON_ERROR=0x10,
            ABORT=0x20,
            SAVING_TREE=0x40,
            PAUSE=0x80,
        };
        /// <summary>
        /// Status word for the main queue; it is also the only word SavingTree reads and writes.
        /// </summary>
        public static int GLOBAL_STATUS = 0;
        /// <summary>
        /// Status word used in place of GLOBAL_STATUS while SecondaryQueueRunning is true.
        /// </summary>
        public static int SECONDARY_STATUS = 0;
        /// <summary>
        /// Selects which status word and which loop-detail strings the routed properties use.
        /// </summary>
        private static bool secondaryQueueRunning = false;
        private static TestTreeSelectedNode tNodeStatus = TestTreeSelectedNode.Empty;
        private static RegistrySelectedNode rNodeStatus = RegistrySelectedNode.Empty;
        private static string branchOnTestIndex = "";
        private static string currentNodeIndex = "";
        private static string currentNodePath = "";
        private static bool simulatorMode = false;
        private static bool showFailedtests = false;
        private static bool automationMode = false;
        private static bool regexSupportEnabled = true;
        /// <summary>
        /// Stop dialog instance; the Stop setter disposes it and may replace it with a new one.
        /// </summary>
        private static StopSignal sSignal = new StopSignal();
        private static TreeRegistrationStatus registrationStatus = new TreeRegistrationStatus();
        private static string loopDetails = "";
        /// <summary>
        /// Loop-detail strings for the secondary queue, kept apart from the main-queue ones so the
        /// two runs do not overwrite each other.
        /// </summary>
        private static string secondaryLoopDetails = "";
        private static string loopDetailsComplete = "";
        private static string secondaryLoopDetailsComplete = "";
        private static bool isDebugMode = false;
        private static TestResult globalTestResult = TestResult.Passed;

        /// <summary>
        /// Raw option values; the public getters mask them to false in debug mode, and each setter
        /// clears the other option when turning its own on.
        /// </summary>
        private static bool stopOnFirstTestFailure = false;
        private static bool pauseOnTestFailure = false;
        private static ArrayList pluginList = new ArrayList();
        private static string listOfFailedTest = "";
        private static bool setupTestMode = false;
        private static bool testCaseRunning = false;
        private static bool testMsgHold = false;
        private static bool applicationLoaded = false;
        private static TestResult setupTestStatus = TestResult.Passed;
        private static bool processTestResultsPlugIns = false;
        private static bool dvtMode = false;

        public static bool ApplicationLoaded
        {
            get { return applicationLoaded; }
            set { applicationLoaded = value; }
        }
        public static bool EndOfUnitTestingHandled { get; set; }
        public static bool TestMsgHold
        {
            get { return testMsgHold; }
            set { testMsgHold = value; }
        }        
        
        public static bool SetupTestMode
        {
            get { return setupTestMode; }
            set { 
                // Entering setup mode starts the setup result from Passed; leaving it keeps
                // whatever result was recorded.
                setupTestMode = value;
                if(setupTestMode)
                    setupTestStatus = TestResult.Passed;
            }
        }
        public static bool TestCaseRunning
        {
            get { return testCaseRunning; }
            set { testCaseRunning = value; }
        }             
        public static TestResult SetupTestStatus
        {
            get { return setupTestStatus; }
            set { setupTestStatus = value; }
        }
        public static bool IsDebugMode
        {
             get { return isDebugMode; }
             set { isDebugMode = value;}
        }
        /// <summary>
        /// Always returns the main-queue word, even while the secondary queue is running.
        /// </summary>
        public static int Status
        {
            get { return GLOBAL_STATUS; }
        }
        /// <summary>
        /// Routes flag reads and writes to SECONDARY_STATUS while the secondary queue runs and to
        /// GLOBAL_STATUS otherwise, so a flag set during a secondary run does not show in the main
        /// word.
        /// </summary>
        private static int CURRENT_STATUS
        {
            get{
                if(SecondaryQueueRunning)
                    return SECONDARY_STATUS;
                return GLOBAL_STATUS;
            }
            set{
                if(SecondaryQueueRunning)
                    SECONDARY_STATUS = value;
                else
                    GLOBAL_STATUS = value;
            }
        }
        /// <summary>
        /// Switching this changes which status word every routed flag property uses from then on,
        /// so flags set before the switch are not seen after it.
        /// </summary>
        public static bool SecondaryQueueRunning
        {
            get { return secondaryQueueRunning; }
            set
            {
                if (value)
                {
                    secondaryQueueRunning = value;
                    bool allowOpAbort = true;
                    // Operators may abort only when the configuration allows it; any other role
                    // may always abort.
                    if (QSecurity.IsOperator)
                        allowOpAbort = QTM.WConfig.AllowOperatorAbortTestRun;
                    QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.Enabled = false;
                    QTM.UltraToolbarsManager.Tools["Stop Tree"].SharedProps.Enabled = true;
                    QTM.UltraToolbarsManager.Tools["Abort"].SharedProps.Enabled = allowOpAbort;                    
                }
                else
                {
                    // On leaving the secondary queue the main run is treated as still running,
                    // with Pause enabled and labelled for resuming.
                    secondaryQueueRunning = value;
                    QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.Enabled = true;
                    QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.ToolTipText = "Resume Tree";
                    QTM.UltraToolbarsManager.Tools["Stop Tree"].SharedProps.Enabled = true;
                    QTM.UltraToolbarsManager.Tools["Abort"].SharedProps.Enabled = false;                    
                    GlobalInformation.TestRunning = true;
                }
            }
        }
        public static ArrayList PluginList
        {
            get { return pluginList; }
            set { pluginList = value; }
        }
        public static TestResult GlobalTestResult
        {
            get{ return globalTestResult; }
            set
            {
                // Each assignment is mirrored into the GONOGO_RESULT global variable as the enum
                // name, for example "Passed".
                globalTestResult = value; 
                QTMGlobalVariable.SetGlobalVariable("GONOGO_RESULT", globalTestResult.ToString()); 
            }
        }
        public static bool ProcessTestResultsPlugIns
        {
            get { return processTestResultsPlugIns; }
            set { processTestResultsPlugIns = value; }
        }
        public static TestTreeSelectedNode TestTreeNodeStatus
        {
            get { return tNodeStatus; }
            set
            {
                try
                {
                    TraceMessage.Write("RALNOZA.QTMApplication.GlobalStatus", "TestTreeNodeStatus", TraceMessageType.Trace);
                    // The toolbar is updated before the field is stored, so if UpdateToolBar
                    // throws, the old node status stays and the exception is only traced.
                    QTM.UpdateToolBar(value);
                    tNodeStatus = value;
                }
                catch (Exception ex)
                {
                    TraceMessage.Write("RALNOZA.QTMApplication.GlobalStatus", "TestTreeNodeStatus " + ex.Message, TraceMessageType.Exception);
                }
            }
        }
        public static RegistrySelectedNode RegistryNodeStatus
        {
            get { return rNodeStatus; }
            set
            {
                try
                {
                    TraceMessage.Write("RALNOZA.QTMApplication.GlobalStatus", "RegistrySelectedNode", TraceMessageType.Trace);
                    // Same order as TestTreeNodeStatus: a failing toolbar update leaves the
                    // previous registry node status in place.
                    QTM.UpdateToolBar(value);
                    rNodeStatus = value;
                }
                catch (Exception ex)
                {
                    TraceMessage.Write("RALNOZA.QTMApplication.GlobalStatus", "RegistrySelectedNode " + ex.Message, TraceMessageType.Exception);
                }
            }
        }
        
        public static void Reset()
        {
            // Zeroing the current word clears every routed flag at once; on the main queue this
            // also clears SAVING_TREE, which lives in the same word.
            CURRENT_STATUS = 0;
            QTM.theRegistry.SetGlobalVariable("CTSUI_STOP", 0);
            QTM.theRegistry.SetGlobalVariable("CTSUI_ABORT", 0);
            QTM.theRegistry.SetGlobalVariable("QSPR_STOP", false.ToString());
            QTM.theRegistry.SetGlobalVariable("QSPR_ABORT", false.ToString());
            QTM.theRegistry.SetGlobalVariable("QTM_ABORT", false.ToString());
            QTM.theRegistry.SetGlobalVariable("QTM_STOP", false.ToString());
            // Because the word is already zero, Pause=false skips its toolbar update, while
            // Stop=false still resets QSPR_STOP and QTM_STOP and closes the stop dialog.
            Pause = false;
            Stop = false;
            TestCaseRunning = false;
            // The failed-test list belongs to the main run, so a reset during a secondary run
            // keeps it.
            if(!SecondaryQueueRunning)
                ListOfFailedTests = "";
        }

        public static bool RightClick
        {
            // Uses |= and &= ~, so setting or clearing the bit twice leaves the same result.
            get { if ((CURRENT_STATUS & (int)StatusFlags.RIGHT_CLICK) == (int)StatusFlags.RIGHT_CLICK)
                      return true;
                  return false;
            }
            set
            {
                if(value)
                    CURRENT_STATUS |= (int)StatusFlags.RIGHT_CLICK;
                 else
                    CURRENT_STATUS &= ~((int)StatusFlags.RIGHT_CLICK);
            }
        }

        public static bool DVTMode
        {
            get { return dvtMode; }
            set
            {
                dvtMode = value;
                // Only turning the mode on writes the TreeType variable; turning it off leaves
                // that variable as it was.
                if(dvtMode)
                    QTMGlobalVariable.SetGlobalVariable("TreeType", TreeTypes.DVT.ToString());
            }
        }
        public static bool SimulatorMode
        {
            get { return simulatorMode; }
            set 
            {
                // The value is stored in three places (this field, the configuration and a global
                // variable), and all three are written on every set.
                simulatorMode = value;
                QTM.WConfig.SimulationMode = value;
                GlobalInformation.SetGlobalVariable("SimulationMode", value);
            }
        }
        public static bool StopOnFirstTestFailure
        {
            get 
            {
                // Debug mode masks the option to false without changing the stored value, so it
                // returns once debug mode is turned off.
                if (!IsDebugMode && stopOnFirstTestFailure)
                    return true;
                return false; 
            }
            set 
            {
                // Stop-on-failure and pause-on-failure cannot both be on; turning this one on
                // clears the pause option.
                if (value && pauseOnTestFailure)
                    pauseOnTestFailure = false;
                stopOnFirstTestFailure = value;
            }
        }
        public static bool PauseOnTestFailure
        {
            get 
            { 
                if(!IsDebugMode && pauseOnTestFailure)
                    return true;
                return false; 
            }
            set 
            {
                // Turning pause-on-failure on clears stop-on-first-failure, the mirror of the
                // StopOnFirstTestFailure setter.
                if (value && stopOnFirstTestFailure)
                    stopOnFirstTestFailure = false;
                pauseOnTestFailure = value; 
            }
        }
        public static bool SuppressAllMessagesMode
        {
            get { return RALNOZA.QsprShared.Dialogs.AppMessageDialog.SuppressAllMessages; }
            set {
                    // When suppression ends, suppressed-message logging is closed before the
                    // dialog flag is turned off.
                    if (value == false)
                        TraceMessage.EndSuppressedMsgLogging();
                    RALNOZA.QsprShared.Dialogs.AppMessageDialog.SuppressAllMessages = value;
                }
        }
        public static bool AutomationMode
        {
            get { return automationMode; }
            set { automationMode = value; } 
        }   
     
        public static bool RegexSupportEnabled
        {
            get { return regexSupportEnabled; }
            set { regexSupportEnabled = value; }
        }
             
        public static bool ShowFailedTests
        {
            get { return showFailedtests; }
            set { showFailedtests = value; }
        }
             
        /// <summary>
        /// Closes the dialog that informs the user about pending operations.
        /// </summary>
        public static void CloseStopDialog()
        {
            sSignal.Close();
        }

        public static bool Stop
        {
            get
            {
                // Tests the STOP bit of whichever status word is current.
                if ((CURRENT_STATUS & (int)StatusFlags.STOP) == (int)StatusFlags.STOP)
                    return true;
                return false;
            }
            set
            {
                TraceMessage.Write("RALNOZA.QTMApplication.GlobalStatus", "STOP", TraceMessageType.Trace);
                if (value == true)
                {
                    // XOR only flips the bit, so the guard makes this a set; without it a second
                    // Stop=true would clear the flag.
                    if(!Stop)
                        CURRENT_STATUS ^= (int)StatusFlags.STOP;

                    // Stopping also sets CTSUI_ABORT; clearing Stop below resets only QSPR_STOP
                    // and QTM_STOP, and the CTSUI variables go back to 0 in Reset.
                    QTM.theRegistry.SetGlobalVariable("CTSUI_STOP", 1);
                    QTM.theRegistry.SetGlobalVariable("CTSUI_ABORT", 1);
                    QTM.theRegistry.SetGlobalVariable("QSPR_STOP", true.ToString());
                    QTM.theRegistry.SetGlobalVariable("QTM_STOP", true.ToString());

                    // The previous dialog is always disposed, and a new one is shown only for a
                    // plain stop during a running test, not for an abort.
                    sSignal.Dispose();
                    if (!Abort && TestRunning)
                    {
                        sSignal = new StopSignal();
                        sSignal.Show();
                    }
                }
                else
                {
                    if (Stop)
                        CURRENT_STATUS ^= (int)StatusFlags.STOP;

                    QTM.theRegistry.SetGlobalVariable("QSPR_STOP", false.ToString());
                    QTM.theRegistry.SetGlobalVariable("QTM_STOP", false.ToString());
                    sSignal.Close();
                }
            }
        }

        public static bool Pause
        {
            get { 
                    if ((CURRENT_STATUS & (int)StatusFlags.PAUSE) == (int)StatusFlags.PAUSE)
                        return true;
                    return false;                
            }
            set
            {
                TraceMessage.Write("RALNOZA.QTMApplication.GlobalStatus", "Pause", TraceMessageType.Trace);
                if (value == true)
                {
                    if(!Pause)
                    {
                        // The flag is flipped only on the off-to-on change, so a repeated pause
                        // does not redo the toolbar update.
                        CURRENT_STATUS ^= (int)StatusFlags.PAUSE;

                        // While paused, the Pause tool becomes a resume button and Abort is
                        // disabled, leaving Stop Tree as the way to end the run.
                        QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.ToolTipText = "Resume Tree";
                        QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.AppearancesSmall.Appearance.Image = QTM.ImagesList.Images["Resume.bmp"];
                        QTM.UltraToolbarsManager.Tools["Stop Tree"].SharedProps.Enabled = true;
                        QTM.UltraToolbarsManager.Tools["Abort"].SharedProps.Enabled = false;                        
                    }
                }
                else
                {
                    if (Pause)
                    {
                        // On resume, Abort is re-enabled subject to the same operator permission
                        // check used when a run starts.
                        bool allowOpAbort = true;
                        if (QSecurity.IsOperator)
                            allowOpAbort = QTM.WConfig.AllowOperatorAbortTestRun;
                        CURRENT_STATUS ^= (int)StatusFlags.PAUSE;                            
                        QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.ToolTipText = "Pause Tree";
                        QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.AppearancesSmall.Appearance.Image = QTM.ImagesList.Images["Pause.bmp"];
                        QTM.UltraToolbarsManager.Tools["Stop Tree"].SharedProps.Enabled = true;
                        QTM.UltraToolbarsManager.Tools["Abort"].SharedProps.Enabled = allowOpAbort;                            
                     }
                }
            }
        }

        public static bool Abort
        {
            get
            {
                // Tests the ABORT bit of whichever status word is current.
                if ((CURRENT_STATUS & (int)StatusFlags.ABORT) == (int)StatusFlags.ABORT)
                    return true;
                return false;
            }
            set
            {
                if (value == true)
                {
                    if(!Abort)
                        CURRENT_STATUS ^= (int)StatusFlags.ABORT;

                    // Unlike Stop, abort does not touch the CTSUI variables itself; it relies on
                    // the Stop call below for those.
                    QTM.theRegistry.SetGlobalVariable("QSPR_ABORT", true.ToString());
                    QTM.theRegistry.SetGlobalVariable("QTM_ABORT", true.ToString());
                    // The ABORT bit is set before this call, so Stop sees Abort as true and does
                    // not show the stop dialog.
                    Stop = true;                                                            
                }
                else
                {
                    // Clearing Abort leaves the STOP flag as it was; Stop has to be cleared
                    // separately.
                    if (Abort)
                        CURRENT_STATUS ^= (int)StatusFlags.ABORT;

                    QTM.theRegistry.SetGlobalVariable("QSPR_ABORT", false.ToString());
                    QTM.theRegistry.SetGlobalVariable("QTM_ABORT", false.ToString());
                }
            }
        }

        public static bool SavingTree
        {
            get
            {
                // Reads GLOBAL_STATUS directly, so saving state is shared by both queues and is
                // not switched by SecondaryQueueRunning.
                if ((GLOBAL_STATUS & (int)StatusFlags.SAVING_TREE) == (int)StatusFlags.SAVING_TREE)
                    return true;
                return false;
            }
            set
            {
                if (value == true)
                {
                    if (!SavingTree)
                    {
                        // XOR guarded by the current value, so repeated sets or clears make no
                        // further change.
                        GLOBAL_STATUS ^= (int)StatusFlags.SAVING_TREE;
                    }
                }
                else
                {
                    if (SavingTree)
                    {
                        GLOBAL_STATUS ^= (int)StatusFlags.SAVING_TREE;
                    }
                }
            }
        }
        public static bool BranchOnError
        {
            get
            {
                if ((CURRENT_STATUS & (int)StatusFlags.BRANCH_ON_ERROR) == (int)StatusFlags.BRANCH_ON_ERROR)
                    return true;
                return false;
            }
            set
            {
                if (value == true)
                {
                    if (!BranchOnError)
                        CURRENT_STATUS ^= (int)StatusFlags.BRANCH_ON_ERROR;
                }
                else
                {
                    // The branch target index is cleared only when the flag goes from set to
                    // clear.
                    if (BranchOnError)
                    {
                        CURRENT_STATUS ^= (int)StatusFlags.BRANCH_ON_ERROR;
                        BranchOnTestIndex = "";
                    }
                }
            }
        }

        public static bool TestRunning
        {
            get
            {
                if ((CURRENT_STATUS & (int)StatusFlags.TEST_RUNNING) == (int)StatusFlags.TEST_RUNNING)
                    return true;
                return false;
            }
            set
            {
                if (value == true)
                {
                    // |= and &= ~ make setting and clearing idempotent, so no guard is needed
                    // here.
                    CURRENT_STATUS |= (int)StatusFlags.TEST_RUNNING;
                    // Toolbar tools follow only main-queue runs; during a secondary run the
                    // SecondaryQueueRunning setter manages them.
                    if (!SecondaryQueueRunning)
                    {
                        bool allowOpAbort = true;
                        if (QSecurity.IsOperator)
                            allowOpAbort = QTM.WConfig.AllowOperatorAbortTestRun;
                        QTM.UltraToolbarsManager.Tools["Run Tree"].SharedProps.Enabled = false;
                        QTM.UltraToolbarsManager.Tools["DVTTest"].SharedProps.Enabled = false;
                        QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.Enabled = true;
                        QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.ToolTipText = "Pause Tree";
                        QTM.UltraToolbarsManager.Tools["Stop Tree"].SharedProps.Enabled = true;
                        QTM.UltraToolbarsManager.Tools["Abort"].SharedProps.Enabled = allowOpAbort;
                    }                    
                    // GlobalInformation.TestRunning is updated for both queues, whatever the
                    // toolbar branch did.
                    GlobalInformation.TestRunning = true;                    
                }
                else
                {
                    CURRENT_STATUS &= ~((int)StatusFlags.TEST_RUNNING);
                    if (!SecondaryQueueRunning)
                    {
                        QTM.UltraToolbarsManager.Tools["Run Tree"].SharedProps.Enabled = true;
                        QTM.UltraToolbarsManager.Tools["DVTTest"].SharedProps.Enabled = true;
                        QTM.UltraToolbarsManager.Tools["Pause"].SharedProps.Enabled = false;
                        QTM.UltraToolbarsManager.Tools["Stop Tree"].SharedProps.Enabled = false;
                        QTM.UltraToolbarsManager.Tools["Abort"].SharedProps.Enabled = false;
                    }
                    GlobalInformation.TestRunning = false;
                }
            }
        }
        public static bool PasteEnabled
        {
            set
            {
                // Write-only; the value is passed straight to QTM.PasteEnabled and not kept here.
                QTM.PasteEnabled = value;
            }
        }
        /// <summary>
        /// Shared change-flag instance; replacing it swaps the object every later caller sees.
        /// </summary>
        public static TreeRegistrationStatus RegistrationStatus
        {
            get { return registrationStatus; }
            set { registrationStatus = value; }
        }
        public static string BranchOnTestIndex
        {
            get{ return branchOnTestIndex; }
            set{branchOnTestIndex = value;}
        }        
        public static string CurrentNodeIndex
        {
            get{ return currentNodeIndex; }
            set{ currentNodeIndex=value;}
        }
        public static string CurrentNodePath
        {
            get{ return currentNodePath; }
            set{ currentNodePath = value;}
        }
        public static string LoopDetails
        {
            // Getter and setter both pick the main or secondary string by the current queue, like
            // CURRENT_STATUS does for flags.
            get { if(SecondaryQueueRunning)
                        return secondaryLoopDetails;
                  return loopDetails;
                }
            set { if(SecondaryQueueRunning)
                        secondaryLoopDetails = value;
                  else 
                    loopDetails = value;
                }
        }
        public static string LoopDetailsComplete
        {
            // Routed by queue in the same way as LoopDetails.
            get
            {
                if (SecondaryQueueRunning)
                    return secondaryLoopDetailsComplete;
                return loopDetailsComplete;
            }
            set
            {
                if (SecondaryQueueRunning)
                    secondaryLoopDetailsComplete = value;
                else
                    loopDetailsComplete = value;
            }
        }
        /// <summary>
        /// Not routed by queue; Reset clears it only when the secondary queue is not running.
        /// </summary>
        public static string ListOfFailedTests
        {
            get { return listOfFailedTest; }
            set { listOfFailedTest = value; }
        }

    }
}
