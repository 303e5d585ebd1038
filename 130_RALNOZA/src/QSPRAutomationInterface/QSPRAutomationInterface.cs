/*
 * Declares the COM-visible contracts through which automation clients drive QSPR. IQSPRApplication
 * covers the application, IXTTDocument an open test tree and ITestNode one test or folder. Two
 * dispatch-only event interfaces carry application and document notifications back to client
 * sinks. Late-bound callers find members by the fixed DispId on each one, so the ids, not names or
 * positions, identify members to them. GetLastError and LastCallInfo appear on all three callable
 * interfaces and sit under ids 97 and 98 wherever an id is given.
 */
using System;
using System.Runtime.InteropServices;

using RALNOZA.QSPRAutomation.Internal;

namespace RALNOZA.QSPRAutomationInterface
{
    #region Interfaces

    // NOTE: once an interface is exposed to QSPR by the QSPRAutomationPlugin, do not modify it.
    // Otherwise, the QSPRAutomationPlugin - metadata binding will be broken.

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IQSPRApplicationEvents
    {
        /// <summary>
        /// Because the interface is dispatch-only, a sink is matched purely by DispId; changing an
        /// id stops existing sinks from receiving that event.
        /// </summary>
        [DispId(1)]
        void QsprStarted();

        [DispId(2)]
        void QsprExited(int exitCode);

        [DispId(3)]
        void QsprHidden(bool hiddenOkay);

        [DispId(4)]
        void QsprShown(bool shownOkay);

        /// <summary>
        /// Takes the same two strings as RemoteableObject.GlobalVariableModified.
        /// </summary>
        [DispId(5)]
        void GlobalVariableModified(string globalVariableName, string globalVariableValue);

        /// <summary>
        /// Takes the same window name, text and trace level as
        /// RemoteableObject.SendDebugMessageFromQSPR.
        /// </summary>
        [DispId(6)]
        void DebugMessage(string windowName, string debugText, int traceLevel);

        /// <summary>
        /// A parameter typed object crosses COM as a VARIANT, so the sink receives whatever type
        /// the raiser passed.
        /// </summary>
        [DispId(7)]
        void TestMessageReceived(Object message);
    }

    /// <summary>
    /// With no InterfaceType attribute this is a dual interface by default, so clients may bind
    /// through the vtable as well as by DispId. Declaration order therefore fixes the vtable slots
    /// too.
    /// </summary>
    [ComVisible(true)]
    public interface ITestNode
    {
        /// <summary>
        /// Returning TestNode lets a client chain further calls on the test it just added.
        /// </summary>
        [DispId(1)]
        TestNode AddTest(string realName, string newTestName);

        [DispId(2)]
        Int32 CreatePreConditionOnTestParam(string conditionName, string testName, string paramName, Int32 conditionSign, Int32 valueType, object value);

        /// <summary>
        /// Unlike the pre-condition form, this one takes no testName parameter.
        /// </summary>
        [DispId(3)]
        Int32 CreatePostConditionOnTestParam(string conditionName, string paramName, Int32 conditionSign, Int32 valueType, object value);

        [DispId(4)]
        Int32 CreatePreConditionOnTestResult(string conditionName, string testName, Int32 testResult);

        /// <summary>
        /// Unlike CreatePreConditionOnTestResult, this form takes no testName parameter.
        /// </summary>
        [DispId(5)]
        Int32 CreatePostConditionOnTestResult(string conditionName, Int32 testResult);

        [DispId(6)]
        Int32 CreatePreConditionOnGlobal(string conditionName, string globalName, Int32 conditionSign, Int32 valueType, object value);

        [DispId(7)]
        Int32 CreatePostConditionOnGlobal(string conditionName, string globalName, Int32 conditionSign, Int32 valueType, object value);

        [DispId(8)]
        Int32 AssignPreCondition(string Formula, Int32 RunWhenConditionMet);

        [DispId(9)]
        Int32 AssignPostCondition(string Formula, Int32 RunWhenConditionMet, Int32 Action, string BranchToTestName);

        [DispId(10)]
        Int32 EnablePreCondition(Int32 enableCondition);

        [DispId(11)]
        Int32 EnablePostCondition(Int32 enableCondition);

        [DispId(12)]
        Int32 SetTestProperty(string propertyName, object value);

        [DispId(13)]
        Int32 IsValid();

        [DispId(14)]
        Int32 ExportToTextFile(string filePath, Int32 includeProperties, Int32 includeParameters, Int32 includeGlobalVals, Int32 includeNotes, Int32 includeLoop);

        [DispId(15)]
        Int32 SetTestParameter(string ParamName, object newVal, string lowerLimit, string upperLimit);

        [DispId(16)]
        TestNode CreateFolder(string subFolderName);

        [DispId(17)]
        Int32 SetLoopType(Int32 countdownValue, string parameterName, string loopValue, Int32 loopType);

        [DispId(18)]
        object GetTestParameterValue(string ParamName,  Int32 ConvertToString);

        [DispId(19)]
        Int32 SetTestParamLimit(string ParamName, string LimitValue, Int32 LimitType);

        [DispId(20)]
        string GetTestParamLimit(string ParamName, Int32 LimitType);

        [DispId(21)]
        string GetTestParamUnits(string ParamName);

        [DispId(22)]
        Int32 SetTestParamUnits(string ParamName, string Units);

        [DispId(23)]
        object GetTestPropertyValue(string propertyName, Int32 ConvertToString);

        [DispId(24)]
        TestNode GetNextNode();

        [DispId(25)] 
        TestNode GetFirstChild();

        [DispId(26)]
        TestNode GetLastChild();

        [DispId(27)]
        TestNode GetPreviousSibling();

        [DispId(28)]
        TestNode GetNextSibling();

        [DispId(29)]
        Int32 IsFolder();  

        /// <summary>
        /// A read-write property becomes a get and a put accessor that share DispId 30.
        /// </summary>
        [DispId(30)]
        Int32 Checked { get; set; }
 
        [DispId(31)]
        TestNode GetParentFolder();

        [DispId(32)]
        string GetLoopNames();

        [DispId(33)]
        Int32 EnableLoopRow(Int32 rowID, Int32 enableRow);

        [DispId(34)]
        Int32 SetParamLoop(string paramName, string paramValue, string testToUpdate, string loopName);

        [DispId(35)]
        string GetLoopRowsEnabled();

        [DispId(36)]
        string GetParamLoopedTestName(string loopName);

        [DispId(37)]
        string GetLoopParamName(string loopName);

        [DispId(38)]
        TestNode AddTestAtPosition(string realName, string newTestName, int position);

        [DispId(39)]
        TestNode CopyTest(string DestinationFolder, string newTestName, int position);

        [DispId(40)]
        int SetTestParamGvGet(string ParamName, string GvName);

        [DispId(41)]
        int SetTestParamGvSet(string ParamName, string GvName);

        [DispId(42)]
        int SetTestParamGvGetLL(string ParamName, string GvName);

        [DispId(43)]
        int SetTestParamGvGetUL(string ParamName, string GvName);

        /// <summary>
        /// The ids jump from 43 to 55; gaps are allowed because dispatch binds by id, not by
        /// position.
        /// </summary>
        [DispId(55)]
        int EnableLoopValues(string LoopName, string Values, int Enable);

        [DispId(56)]
        string GetLoopValues(string LoopName);      
        
        [DispId(57)]
        int EnableDataLogging(int EnableDataLogging, string ParamName);
        
        /// <summary>
        /// Ids 97 and 98 are the same for these two members in ITestNode and in IXTTDocument.
        /// </summary>
        [DispId(97)]
        string GetLastError();

        [DispId(98)]
        string LastCallInfo();
    }

    /// <summary>
    /// Also dual by default, so both its declaration order and its DispIds are part of what clients
    /// bind to.
    /// </summary>
    [ComVisible(true)]
    public interface IXTTDocument
    {
        [DispId(1)]
        Int32 GoNoGo();  

        /// <summary>
        /// No member here uses DispId 2.
        /// </summary>
        [DispId(3)]
        Int32 CloseXTT();
        
        /// <summary>
        /// Read-only, so only a get accessor exists under DispId 5.
        /// </summary>
        [DispId(4)]
        Int32 GoNoGoStatus { get; }
        
        [DispId(5)]
        Int32 SetTestParameterInAllTests(string ParamName, object newVal);

        [DispId(6)]
        Int32 SetSkipRunSequence( string TestName, Int32 newVal );

        [DispId(7)]
        Int32 SetTestParameter(string TestName, string ParamName, object newVal);

        [DispId(8)]
        Int32 RenameTest(string oldTestName, string newTestName);

        [DispId(9)]
        Int32 ImportTests(string TestList, string treeFilePath, string DestinationFolder);

        [DispId(10)]
        Int32 DeleteTest(string TestName);

        [DispId(11)]
        Int32 SetRootName(string RootFolderName);

        [DispId(12)]
        Int32 Save();

        [DispId(13)]
        Int32 SaveAs(string treeFilePath);

        [DispId(14)]
        Int32 XTTStop();

        [DispId(15)]
        Int32 XTTAbort();

        [DispId(16)]
        Int32 SetTestParametersInFolder(string paramName, string paramValue, string testTreeFolderName);

        [DispId(17)]
        Int32 ShowWindow();

        [DispId(18)]
        Int32 HideWindow();

        /// <summary>
        /// Uses the same name as ITestNode.CreateFolder but also takes a destination folder; each
        /// interface numbers its own members, so the two ids are independent.
        /// </summary>
        [DispId(19)]
        TestNode CreateFolder(string subFolderName, string destinationFolderName);

        [DispId(20)]
        Int32 SetLoopType(string folderName, Int32 countdownValue, string parameterName, string loopValue, Int32 loopType);

        /// <summary>
        /// Declared between ids 20 and 21 although its id is 32. Declaration order sets the vtable
        /// slot while the id sets dispatch lookup, so neither may move.
        /// </summary>
        [DispId(32)]
        Int32 SetLoopTypeInFolder(string folderName, Int32 countdownValue, string parameterName, string loopValue, Int32 loopType, string inFolderName);

        /// <summary>
        /// Clients binding by id still reach this member at 21, even though it follows 32 in the
        /// source.
        /// </summary>
        [DispId(21)]
        Int32 SetFolderPosition( Int32 insertPosition);

        [DispId(22)]
        Int32 RemoveRootFolder( Int32 removeRoot);

        [DispId(23)]
        Int32 SetUUTId(Int32 phoneindex, string UUID);

        [DispId(24)]
        Int32 SetUserInput(string sCaption, string sLabel, string sUserInput);

        [DispId(25)]
        Int32 SetImportTestsPosition( Int32 pos);

        [DispId(26)]
        Int32 SetNodeDescription(string nodeName, string description);

        [DispId(27)]
        Int32 SetNodeNotes(string nodeName, string nodeNotes);

        [DispId(28)]
        string GetNodeNotes(string nodeName);

        [DispId(29)]
        string GetNodeDescription(string nodeName);

        [DispId(30)]
        Int32 SyncTest(string testName);

        [DispId(31)]
        Int32 GetAllTestDoneMessages( Int32 getAllTestDoneMessages );

        [DispId(33)]
        Int32 AddCTSDll(string dllPath);

        [DispId(34)]
        Int32 AddSUITEDll(string dllPath);
         
        [DispId(35)]
        Int32 AddScriptTest(string filePath);

        [DispId(36)]
        Int32 AddLabViewVI(string filePath);

        [DispId(37)]
        Int32 AddDotNetDll(string dllPath);

        [DispId(38)]
        TestNode GetTestNode(string testName);

        [DispId(39)]
        Int32 AddScriptParameter(string scriptTestName, string parameterName, int IOType, int dataType, string value, string unit, string description, string lowerLimit, string upperLimit);

        /// <summary>
        /// Returns Int32 like the other document calls; any detail comes from GetLastError and
        /// LastCallInfo below.
        /// </summary>
        [DispId(40)]
        Int32 RegisterTree(string serverName, string databaseName, Int32 regsiterWithoutDatabase);

        [DispId(41)]
        Int32 SetParameterLimits(string TestName, string ParamName, string LowerLimit, string UpperLimit);
        
        [DispId(42)]
        Int32 SaveAsQSPRFormat(string treeFilePath);

        [DispId(43)]
        Int32 RunTest(string TestName);

        [DispId(44)]
        Int32 SelectTestsByIndex(string guids);

        [DispId(45)]
        Int32 SelectTestsByName(string names);

        [DispId(46)]
        string GetLoopValues(string TestName, string LoopName);

        [DispId(47)]
        Int32 ResumeTree();

        [DispId(48)]
        int EnableLoopValues(string TestName, string LoopName, string Values, int Enable);

        [DispId(97)]
        string GetLastError();

        [DispId(98)]
        string LastCallInfo();
    }

    /// <summary>
    /// Dispatch-only like IQSPRApplicationEvents, so client sinks receive these events by DispId
    /// alone.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IXTTDocumentEvents
    {
        [DispId(1)]
        void GoNoGoDone(Int32 bPass);

        [DispId(2)]
        void XTTClose();

        /// <summary>
        /// The trailing underscore keeps this event's name distinct from the IXTTDocument.XTTStop
        /// method.
        /// </summary>
        [DispId(3)]
        void XTTStop_();

        [DispId(4)]
        void XTTPause();

        [DispId(5)]
        void XTTResume();

        [DispId(6)]
        void SendStatus(string info);

        [DispId(7)]
        void TestDone(string testName, Int32 testStatus);

        /// <summary>
        /// A DateTime parameter crosses COM as an OLE DATE value.
        /// </summary>
        [DispId(9)]
        void GoNoGoStart(DateTime unitStartTime);

        /// <summary>
        /// No event in this interface uses DispId 8.
        /// </summary>
        [DispId(10)]
        void GoNoGoDidNotStart(string errorCode);

        /// <summary>
        /// Differs from GoNoGoStart only by the extra testCount argument, and has its own id.
        /// </summary>
        [DispId(11)]
        void GoNoGoStartWithCount(DateTime unitStartTime, int testCount);

        [DispId(12)]
        void TestStarted(string testName, string testPath);

        [DispId(13)]
        void LoggingDone(string pluginName);
    }
    #endregion
}

namespace RALNOZA.QSPRAutomationInterface
{
    /// <summary>
    /// Declares no DispIds, so the runtime assigns dispatch ids in declaration order; inserting or
    /// reordering members shifts those ids along with the vtable slots.
    /// </summary>
    [ComVisible(true)]
    public interface IQSPRApplication
    {
        Int32 MinimizeApp { get; set; }

        Int32 ReceiveQSPRDebugMessages { get; set; }

        /// <summary>
        /// Read-only; a client gets a document from this property, OpenXTT, NewXTT or either
        /// test-plan loader.
        /// </summary>
        XTTDocument ActiveDocument { get; }

        int IsQsprProcessAlive { get; }

        Int32 CloseHidesWindow { get; set; }

        XTTDocument OpenXTT(string treeFilePath);

        XTTDocument NewXTT();

        Int32 SetUUTId(Int32 phoneIndex, string uutID);

        Int32 Exit();

        Int32 SetUserInput(string sCaption, string sLabel, string sUserInput);

        Int32 SetGlobalVariable(string globalVariableName, string globalVariableValue);

        string GetGlobalVariable(string globalVariableName);

        Int32 AddDllPath(string dllPath);

        Int32 EnableDllSearchPaths(Int32 enable);

        Int32 EnableRegexSupport { get; set; }

        string GetVersion();

        Int32 ErrorsExist { get; set;}

        Int32 GetProcessID();

        Int32 SupressAllMessages(Int32 supress);

        string LastCallInfo();

        string GetLastError();

        /// <summary>
        /// Selects the plan by numeric id and version on the given database server and database.
        /// </summary>
        XTTDocument LoadTestPlan(Int64 id, Int32 versionNumber, string databaseServer, string databaseName);

        /// <summary>
        /// Takes the same arguments as LoadTestPlan except that a name replaces the numeric id.
        /// </summary>
        XTTDocument LoadTestPlanByName(string name, Int32 versionNumber, string databaseServer, string databaseName);

        Int32 SetTesterConfigItem(string name, string value, Int32 addToResults);

        Int32 SecurityLevel { get; set;}
    }
}
