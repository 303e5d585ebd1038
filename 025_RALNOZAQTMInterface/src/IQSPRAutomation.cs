using System;
using System.Collections.Generic;
using System.Collections;

namespace RALNOZA.QTMInterface
{
    public enum DebugMsgType
    {
        /// <summary>
        /// Print a message in the debug window
        /// </summary>
        OnTextMsg,
        /// <summary>
        /// Print a message to default printer 
        /// </summary>
        OnPrintMsg,
        /// <summary>
        /// Clear messages in a letter tab of a debug win 
        /// </summary>
        OnClearMsg,
        /// <summary>
        /// Clear all messages in a debug win
        /// </summary>
        OnClearAllMsg,
        /// <summary>
        /// Save messages in a letter tab to a file 
        /// </summary>
        OnSaveMsg,
        /// <summary>
        /// Save all messages in a debug win to a file
        /// </summary>
        OnSaveAllMsg,
    }

    /// <summary>
    /// Identify a message sent by TestTree why Testing Node 
    /// under execution
    /// </summary>
    public enum TestMsgType
    {
        /// <summary>
        /// Starts at 1, so a default-valued TestMsgType (0) is not any defined message and shows a
        /// field left unset.
        /// </summary>
        OnTestStart = 1,
        OnTestResult,
        OnUnitStart,
        OnUnitEnd,
        OnCategoryStart,
        OnCategoryEnd,
        OnLoopStart,
        OnLoopEnd,
        OnTestStop,
        OnDLLLoaded,
        OnDebugMsg,
        OnStartOfDebugTesting,
        OnEndOfDebugTesting,
        OnSessionStart,
        OnSessionStop,
        OnFolderStart,
        OnFolderEnd,
        OnEnqueueTest,
        OnDequeueTest,
        OnAbort,
        OnTargetConnected,
        OnTargetDisConnected,
        OnTestSkipped,
        OnTestMsgHold,
        OnTestMsgClear,
        OnTestMsgSend,
        OnBreak,
        OnLinkedTreeStart,
        OnLinkedTreeEnd,
        OnGoNoGoDidNotStart,
        OnTestNodeSelected,
        /// <summary>
        /// Unlike the other values this has no On prefix; match the name exactly when comparing by
        /// string.
        /// </summary>
        QsprHidden,
        OnTestMsgRetryDone,
        OnAllLoggingDone,
        OnWindowRectangle,
        OnLoggingPluginComplete,
        OnRunResumed,
        OnTMSPluginInitialized,
        // Sent to debug-window plug-ins such as ESCParamView with the Tech/Band/Device of the opened test.
        Maintenance,
        Unknown,
        // The QTM application's own messages (scheduler, tree view, status bar, result queue).
        BeforeWaitBeforeStart, BlockingCR, Complete,
        Error, ErrorNoReboot, ExitTestSequence,
        ExplorerContainerLoadTest, Fail, Handler, HoldTestProcessComplete, HoldTestProcessFail,
        HoldTestProcessPass, LoopSame, MSG_CreateSubscript, MSG_ExpandTreeNodes,
        MSG_FolderTestComplete, MSG_NoParamView, MSG_OpenFolders, MSG_RefreshTTD,
        MSG_ResetAllResults, MSG_TargetConnectFailed, MSG_TestCheckedStateChanged, MSG_TestIsQueued,
        MSG_TestLimits, MSG_TestLoop_Selected, MSG_TestLoop_Unselected, MSG_TestMeasurement,
        MSG_TestPasted, MSG_TestQueueEnded, MSG_TestQueueEndedWithDebuggingSelected,
        MSG_UpDateLeftIcons, MSG_UpDateNodeTag, NoMessageTypeRelatedToResult, PauseSchedulerStart,
        Prompt, ResultMessage, RetryMessageReset, RunningTestDone, SendException, SetLoopTestResult,
        SetupTestDone, StartPass2Msg, Stdout, StdoutStdout,
        StepEnd, StepStart, SubmitTestData, TM_PROPERTY_UPDATE,
        TM_STATUS_UPDATE, TestMessage, TestPanel_Summary, TestUpdate, TimeoutOccurred,
        VisibleTreeChanged,
        // The scheduler's names for the hold of intermediate results that QTM's message handler
        // keeps: a loop's start holds results, each pass's start drops those held of the pass before,
        // its end releases them, and a loop inside a retried folder hands the hold back to the retry.
        StartIgnoringIntermediateResults = OnTestMsgHold, EndIgnoringIntermediateResults = OnTestMsgClear,
        StopIgnoringIntermediateResults = HoldTestProcessPass, CheckIgnoringIntermediateResults = RetryMessageReset,
    }

    /// <summary>
    /// The toplevel test execution object must implement 
    /// this interface should you wish to control the 
    /// test execution engine remotely
    /// </summary>
    public interface IQSPRAutomation
    {
        /// <summary>
        /// This event will be fired when TestTree needs to post a debug msg 
        /// If debug msg flag is set to false , the event is not going to be 
        /// fired. This is useful for sharing the debug window with non-qsar 
        /// procedure
        /// </summary>
        event DebugMsgHandler OnDebugMsg;

        /// <summary>
        /// Fires when QSPR Window is closing. The clients using this interface must hook to this event 
        /// to know when QSPR is being closed to clean up resources etc..
        /// </summary>
        event QSPRClosingMsgHandler OnQSPRClosingMsg;

        /// <summary>
        /// This event will be fired when TestTree needs to post a test message 
        /// This is useful when remoting production engine over the network  
        /// </summary>
        event TestMsgHandler OnTestMsg;

        /// <summary>
        /// Sets the visibility of the QSPR Window. TRUE indicates that QSPR Window is to be visible, else false.
        /// </summary>
        /// <see langword="true"/> - Shows the QSPR Form
        /// <see langword="false"/> - Hides the QSPR Form
        void ShowQSPR(bool on);

        /// <summary>
        /// Closes the QSPR Window.
        /// </summary>
        void CloseQSPR();

        /// <summary>
        /// Checks for a valid QSPR.exe process
        /// </summary>
        /// <returns></returns>
         bool VerifyProcess();

        /// <summary>
        /// Used to suppress all message boxes that keeps popping up during an automated test run if there are still mulitple open treees in QSPR
        /// </summary>
        /// <param name="suppress"></param>
         void SuppressAllMessages(bool suppress);

        /// <summary>
        /// Sets the global variable within the QSPR document.
        /// </summary>
        /// <param name="name">Name of the global variable. (for example:"sMacAddress")</param>
        /// <param name="value">Value of the global variable. (for example:"0030CF190293")</param>
        /// <remarks>
        /// Note: While setting the global variables using this method, data must be supplied using the native data types
        /// only, as defined in System.Data.DataType.
        /// Nullable types are not supported while setting the values for global variables.
        /// Global variables will assume the type of the data put inside. 
        /// </remarks>
         void SetGlobalVariable(string name, string value);

        /// <summary>
        /// Retrieves the global variable value within the QSPR document
        /// </summary>
        /// <param name="name">Name of the variable that is to be retrieved</param>
        /// <returns>Value of the variable</returns>
         string GetGlobalVariable(string name);

        /// <summary>
        /// Send the menu messages to QSPR Main Windows. Refer to the QSPR Interface reference for the valid menu keys.
        /// </summary>
        /// <param name="menuKey">A valid menu key that is to be executed</param>
         void SendMenuMsg(string menuKey);

        /// <summary>
        /// Sets the serial number of the unit being tested.
        /// </summary>
        /// <param name="serialNumber">Serial Number of the unit being tested</param>
         void SetSerialNumber(string serialNumber);

        /// <summary>
        /// Loads the QTM document (.rtd for TestTree and .rtl for Solution Development)
        /// </summary>
        /// <param name="strTreePath">Absolute path of the file</param>
        /// <returns>Returns true if the load is successful otherwise false</returns>
        bool LoadTree(string strTreePath);

        /// <summary>
        /// Runs the document from the root node.
        /// </summary>
        void RunTree();

        /// <summary>
        /// Open a new QTM document.
        /// </summary>
        bool NewTree();

        /// <summary>
        /// Stops the tree run if the tree is being executed, otherwise has no effect.
        /// </summary>
        /// <returns>Returns true if indeed the test tree was stopped</returns>
        bool StopTree();

        /// <summary>
        /// Stops the tree immediately aborting the tests
        /// </summary>
        /// <returns>Returns true if indeed the tree was abored during the test run</returns>
        bool AbortTree();

        /// <summary>
        /// Runs the selected test(s) only, bypassing Execution Strategy
        /// </summary>
        /// <param name="tests">Arraylist of nodes</param>
        void RunSelectedTest(ArrayList tests);

        /// <summary>
        /// Gets the test parameters of all the current tests in the Node List
        /// </summary>
        /// <param name="paramList">Reference to ArrayList which contains ParamValue objects</param>
        void GetTestParameters(out ArrayList paramList);

        /// <summary>
        /// This function returns the test result of the last test run.
        /// </summary>
        /// <param name="result">Reference to the enum with last test results. (<see cref="TestResult"/>)</param>
        void GetTestResult(out TestResult result);

        /// <summary>
        /// Use this function to get the status as to if the tree is being executed or not
        /// </summary>
        /// <returns>Status of the tree</returns>
        int GetTestTreeStatus();

        /// <summary>
        /// Changes the name of an existing test
        /// </summary>
        /// <param name="testInfo">Current and new name of the test</param>
        /// <returns>If successful, true</returns>
        bool RenameTest(TestInfo testInfo);

        /// <summary>
        /// Deletes a test from the list
        /// </summary>
        /// <param name="TestName">Name of the test being deleted</param>
        /// <returns>If successful, true</returns>
        bool DeleteTest(string TestName);
    }
}
