using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Collections;

namespace RALNOZA.QTMInterface
{
    #region Structs

    #region Menu Callback Messages


    /// <summary>
    /// MENU_MESSAGE is first and so the default value; reordering changes what a TTDPluginEventArgs
    /// built without a category reports.
    /// </summary>
    public enum CallbackCategory
    {
        MENU_MESSAGE,
        SPECIAL_MESSAGE,
        // The QTM application's: a plug-in asking to run a sequence, a user-interface callback.
        PLUGIN_RUNSEQUENCE_COMMAND,
        UserInterface,
    }


    /// <summary>
    /// Message is an untyped payload; callers must know what type the key implies before casting
    /// it.
    /// </summary>
    public struct CallbackResultInfo
    {
        public bool Result;
        public object Message;
    }

    #endregion

    /// <summary>
    /// The container type
    /// </summary>
    public enum QTMTestTypes
    {
        /// <summary>
        /// Empty type refers to a test container
        /// </summary>
        Empty,
        /// <summary>
        /// A test of this type is type CTS enabled
        /// </summary>
        CTSTest,
        /// <summary>
        /// A test of this type is a QTM interface test
        /// </summary>
        HiveTest,
        /// <summary>
        /// Values are stored and compared by ordinal position, so new test types belong at the end.
        /// </summary>
        ScriptTest,
        LabVIEWTest,
        DotNetTest,
        /// <summary>
        /// A .NET test DLL loaded through DotNetTestEx (the QTM application's extended .NET tests)
        /// </summary>
        DotNetTestEx,
    }

    /// <summary>
    /// ParameterValue takes its loop count from a parameter instead of a fixed countdown.
    /// </summary>
    public enum LoopTypes
    {
        None,
        Forever,
        CountDown,
        ParameterValue,
    }

    public struct PhoneStart
    {
        public object count;
        public ArrayList configInfo;
    }

    /// <summary>
    /// Marked serializable so it can cross remoting or be persisted; FilterList may be null when
    /// only FilterValue is used.
    /// </summary>
    [Serializable]
    public struct Tpl2Info
    {
        public string ContextName;
        public string ContextType;
        public string TestName;
        public string SaveFileName;
        public DateTime SystemTime;
        public string FilterValue;
        public List<string> FilterList;
        public string Message;
    }

    public struct FindInfo
    {
        public string SearchText;
        public bool MatchWholeWordOnly;
        public bool MatchCase;
        public bool DirectionUp;
    }

    /// <summary>
    /// iRowIndex and ScenarioID are signed 32-bit and default to 0, so a value left unset cannot be
    /// told apart from the first row or scenario.
    /// </summary>
    public struct structLoopValues
    {
        public string sLoopName;
        public string sLoopValue;
        public bool bPartOfScenario;
        public Int32 iRowIndex;
        public string sDesc;
        public Int32 ScenarioID;
        public bool isLinkedTree;

        
    }

    public struct FolderDetails
    {
        // If it's part of a solution and the data needs to be started on a new page
        public bool StartNewSheet;

        // True means always ignore data collection for the work space
        public bool IgnoreDataCollection;

        /// <summary>
        /// Defaults to 0 for a new struct, so an empty folder and an unfilled struct look the same.
        /// </summary>
        public int NumberOfTests;
        public bool isLoopFolder;
    }

    /// <summary>
    /// Status of the node after the script is run.
    /// </summary>
    public enum TestResult
    {
        /// <summary>
        /// Test has failed.
        /// </summary>
        Failed,
        /// <summary>
        /// Test has passed.
        /// </summary>
        Passed,
        /// <summary>
        /// An exception has occurred while the script was being run.
        /// </summary>
        Exception,
        /// <summary>
        /// Current session has to be discarded.
        /// </summary>
        IgnoreSession,
        /// <summary>
        /// Result of the test cannot be determined.
        /// </summary>
        Indeterminate,
        /// <summary>
        /// Current TestTree is in Running mode
        /// </summary>
        Running,
        /// <summary>
        /// Current TestTree is in Paused mode
        /// </summary>
        Pausing,
        // Results the QTM application's scheduler and folders set.
        Skipped, NotTested, TestCaseBlocked, Break, Cancel, Stop,
    }

    public enum TestConditionType
    {
        PreCondition,
        PostCondition,
    }

    /// <summary>
    /// Used with GetNextNodeInfo to choose which node relative to currentIndex is returned.
    /// </summary>
    public enum NextNodePosition
    {
        NextNode,
        FirstChild,
        LastChild,
        PreviousSibling,
        NextSibling,
    }

    /// <summary>
    /// Actions a post condition can take when it fires; Branch relies on
    /// SetConditionInfo.branchToTestName naming the target test.
    /// </summary>
    public enum PostConditionAction
    {
        None,
        PauseTestTree,
        SkipTheFolder,
        SkipToNextLoopIteration,
        SkipToFirstTestAfterTheLoop,
        SkipToNextCategory,
        CompleteStop,
        IgnoreSession,
        RestartTestTree,
        RestartTestTreeWithoutMustRuns,
        Branch,
    }

    /// <summary>
    /// NULLABLE and Unknown are the last two values; adding types before them shifts their numbers
    /// for any stored value.
    /// </summary>
    public enum DataType
    {
        Int,
        Double,
        String,
        Word,
        Byte,
        Boolean,
        Hex,
        UInt32,
        UInt16,
        UInt64,
        Int16,
        Int64,
        Char,
        Decimal,
        SByte,
        Single,
        DataTable,
        NULLABLE,
        Unknown,        // A structure parameter of the QTM application.
        STRUCTURE,
    }

    public enum IOType
    {
        Input,
        Output,
        Monitor,
        // A parameter the user added to the test; the loop setup does not check its values.
        USER_DEFINED
    }

    public enum ConditionBasedOn
    {
        TestParameterValue,
        TestResult,
        GlobalVariable
    }

    public enum ConditionSign
    {
        Equals,
        NotEqual,
        GreaterThan,
        LessThan,
        GreaterThanEqual,
        LessThanEqual,
    }

    public enum ConditionValueType
    {
        Constant,
        GlobalVariable,
        /// <summary>
        /// LowerLimit and UpperLimit compare against the parameter's own limits rather than
        /// CreateConditionInfo.value.
        /// </summary>
        LowerLimit, 
        UpperLimit,
    }

    public enum TestResultCondition
    {
        Failed,
        Passed
    }

    /// <summary>
    /// testIndex and formula are strings; an empty formula is carried as is and not checked here.
    /// </summary>
    public struct SetConditionInfo
    {
        public string testIndex;
        public TestConditionType conditionType;
        public string formula;
        public bool RunWhenConditionMet;
        public PostConditionAction action;
        public bool conditionActive;
        public string branchToTestName;
    }

    /// <summary>
    /// Only the fields matching conditionBasedOn are meaningful: testResult for TestResult,
    /// globalVarName for GlobalVariable, paramName with value or valueType otherwise.
    /// </summary>
    public struct CreateConditionInfo
    {
        public string conditionName;
        public ConditionBasedOn conditionBasedOn;
        public TestConditionType conditionType;
        public string testIndex;
        public string testName;
        public string paramName;
        public string globalVarName;
        public ConditionSign conditionSign;
        public ConditionValueType valueType;
        public string value;
        public TestResultCondition testResult;
    }

    #endregion

    #region Structs

    public struct TestInfo
    {
        public string CurrTestName;
        public string NewTestName;
    }

    public struct TestPropertyInfo
    {
        public string testIndex;
        public string propertyName;
        public object value;
        /// <summary>
        /// convertToString asks for the value to be stored as text rather than in its own type.
        /// </summary>
        public bool convertToString;
    }

    /// <summary>
    /// Index and Array2DIndex address elements of array parameters; Index defaults to 0, the first
    /// element.
    /// </summary>
    public struct ParamInfo
    {
        public string FolderName;
        public string TestName;
        public string ParameterName;
        public string ParameterValue;
        public string LowerLimit;
        public string UpperLimit;
        public string Units;
        public bool IsTestIndex;
        public bool ConvertToString;
        public int Index;
        public string Array2DIndex;
    }

    public struct AddTestInfo
    {
        public string realName;//Name from the RTL file. use for test addition
        public string destinationIndex;//where to place node
        public string newTestName;//Name of node
        public Position position;//Where under the parent should it be placed
    }

    public struct AddTestContainerInfo
    {
        public string containerPath;
        public QTMTestTypes testType;
    }

    public struct AddScriptParamInfo
    {
        public string scriptTestName;//Name of the script test that contains the parameter
        public string paramName;//The parameter which is to be created
        public string lowerLimit;
        public string value;
        public string upperLimit;
        public IOType ioType;//Select 'input' if you want this parameter to be a default value. 
        public DataType dataType;
        public string unit;
        public string description;
    }

    public struct GetNextNodeInfo
    {
        public string currentIndex;
        public NextNodePosition nodePosition;
    }

    public struct SelectNodeInfo
    {
        public string TestName;
        public bool IsRealName;
        public bool IsPartialName;
    }

    /// <summary>
    /// Status property of the node
    /// </summary>
    public enum SkipRunSequence
    {
        /// <summary>
        /// Never skip the test
        /// </summary>
        Never,
        /// <summary>
        /// Always skip the test
        /// </summary>
        Always,
        /// <summary>
        /// Skip the test is its result was pass
        /// </summary>
        Pass,
        /// <summary>
        /// skip the test is its result was fail
        /// </summary>
        Fail,
        /// <summary>
        /// The Skip/Run property of the node cannot be changed because it is linked to another tree
        /// </summary>
        Locked,
        /// <summary>
        /// The Test cannot be skipped because it is linked to another tree
        /// </summary>
        LinkedToAnotherDocument
    }

    /// <summary>
    /// Locked and LinkedToAnotherDocument describe linked nodes and are states reported back, so
    /// they are not meaningful as new values to set.
    /// </summary>
    public struct SkipRunSequenceInfo
    {
        public string TestName;
        public SkipRunSequence SkipRunNewValue;
    }


    /// <summary>
    /// Helper object to send TestContainers or Test information including
    /// results to Management Server
    /// </summary>
    [Serializable]
    public struct PropertyValue
    {
        public string PropertyName;
        public object Value;
    }

    /// <summary>
    /// Value, UL and LL are ArrayLists so array parameters carry one entry per element; NumElements
    /// gives that element count.
    /// </summary>
    [Serializable]
    public struct ParamValue
    {
        public string ParamName;
        public ArrayList Value;
        public ArrayList UL;
        public ArrayList LL;
        public string Unit;
        public string Desc;
        public string Constraint;
        /// <summary>
        /// DispHint holds DisplayHints bits combined into an int.
        /// </summary>
        public int DispHint;
        public bool UseRunTimeLimits;
        public DataType dataType;
        public ArrayList EnabledCharting;
        public ArrayList EnabledDataLogging;
        public IOType IOType;
        public int NumElements;
        public int ParamRID;
        public ArrayList ParamArrayRIDs;
        public string GvSetName;
        public string GvGetName;
        public string GvGetLowerLimit;
        public string GvGetUpperLimit;
        public string ParentName;

        /// <summary>
        /// Holds data only when dataType is DataTable; the ArrayList fields then have no fixed
        /// meaning.
        /// </summary>
        public DataTable DataTableValue;
    }
    

    public struct ExportNodeInfo
    {
        public string testIndex;
        public string filePath;
        public bool includeProperties;
        public bool includeParameters;
        public bool includeGlobalVals;
        public bool includeNotes;
        public bool includeLoop;
    }

    public struct SetSNInfo
    {
        /// <summary>
        /// PhoneIndex selects which unit slot receives the serial number on a multi-unit station.
        /// </summary>
        public int PhoneIndex;
        public string SerialNumber;
    }

    public struct UserInputInfo
    {
        public string Caption;
        public string Label;
        public string UserInput;
    }

    /// <summary>
    /// UseLastSN reuses the previous serial number, making UUT_SN irrelevant.
    /// </summary>
    public struct RunTreeInfo
    {
        public string UUT_SN;
        public Int32 PhoneIndex;
        public bool IsDVT;
        public bool UseLastSN;
    }

    public struct RegisterTreeInfo
    {
        public string serverName;
        public string databaseName;
        public bool registerWithoutDatabase;
    }

    public struct RunTimeConfigInfo
    {
        public string logDirectory;
        public string configDirectory;
        public string pluginsDirectory;
        public string traceMsgDirectory;
        public string toolsDirectory;
        public string styleSheetsDirectory;
        public string samplesDirectory;
        public string xlTemplatesDirectory;
        public string tempDirectory;
        public string helpDirectory;
    }

    public struct DllLoadedDetails
    {
        public bool DllPathUpdated;
        public string oldPath;
        public string newPath;
    }

    /// <summary>
    /// Serializable because test messages travel in ArrayLists through TestMsgHandler, including
    /// over remoting.
    /// </summary>
    [Serializable]
    public struct MsgData
    {
        public TestMsgType msgType;
        public TestResult Result;
        public object ParamResult;
        public string TestFullPath;
        public bool LoggingEnabled;
        public DateTime time;
        public string TestIndex;
        /// <summary>
        /// NodeRID is 64-bit while ParamValue.ParamRID is a 32-bit int.
        /// </summary>
        public Int64 NodeRID;
        public string LoopDetails;
        public int UnitIndex;
        public string SerialNumber;
        public string ErrorCode;
        public bool IsLinkedRoot;
        public TestResultDetails ResultDetails;
        [System.Xml.Serialization.XmlIgnore]
        public Hashtable TesterConfiguration;
        // What the QTM application adds from its test message: the test's name and path in the
        // tree, its test case (test management) and whether the plug-ins are to get the message.
        public string TestName;
        public string RealName;
        public string TestPathInTree;
        public string ContainerInfo;
        public long TestCaseID;
        public long TestCaseRefID;
        public string TestCaseName;
        public string BlockedCRNumber;
        public bool IsApprovedTestPlan;
        public bool DoNotSendToPlugins;
    }

    /// <summary>
    /// Details a test DLL adds to its current result (QTMInfo.SetCurrent...).
    /// </summary>
    [Serializable]
    public struct TestResultDetails
    {
        public string LogFilePath;
        public string Comments;
        public string ErrCode;
        public string ErrDescription;
        public string Warning;
        public string IRID;
    }

    public struct UnitEndData
    {
        public string SerialNumber;
        public Hashtable TesterConfiguration;
        public Hashtable TesterConfigForEachSN;
    }

    /// <summary>
    /// These settings can be configured manually using config.xml or via the workspace Options
    /// </summary>
    public struct WSpaceConfig
    {
        /// <summary>
        /// if "openPreviousFile is set to false, this file will get opened on startup
        /// </summary>
        public String alwaysOpenFile;

        /// <summary>
        /// Last opened file
        /// </summary>
        public bool openPreviousFile;

        /// <summary>
        /// Size of the recent documents menu item
        /// </summary>
        public int recentFileListSize;

        /// <summary>
        /// RTD/RTL paths with forward slashes
        /// </summary>
        public ArrayList recentFileList;

        /// <summary>
        /// Good for remote applications so that there is no blocking dialog popups displayed 
        /// when a message box pops up
        /// </summary>
        public bool suppressWarnings;

        /// <summary>
        /// Suppress the splash screen at startup
        /// </summary>
        public bool suppressSplashScreen;

        /// <summary>
        /// This setting drives the DLL loaded errors 
        /// Also it drives an exception which will stop the tree when a dll fails to load
        /// </summary>
        public bool verifyDllVersion;

        /// <summary>
        /// Get the workspace to run the test on a double click
        /// </summary>
        public bool doubleClickRunsTest;

        /// <summary>
        /// Prompt the operator before stopping the tree
        /// </summary>
        public bool askBeforeStoppingTree;

        /// <summary>
        /// Toolbar Icon Size
        /// </summary>
        public string iconSize;

        /// <summary>
        /// Toolbar Icon Types
        /// </summary>
        public string iconType;

        /// <summary>
        /// In which folder the QSPR plugins should save debug windows
        /// </summary>
        public string debugWindowSaveLocation;

        /// <summary>
        /// In which folder the results data file should save the results
        /// </summary>
        public string testResultsSaveLocation;

        /// <summary>
        /// System.Drawing.Font object specifying the font to be used by all the debug windows
        /// </summary>
        public Font Font;

        /// <summary>
        /// Used in conjunction with options from QSPR Application Developer to suppress debug windows
        /// TRUE means all debug windows should be saved
        /// </summary>
        public bool SaveAllDebugWindows;

        /// <summary>
        /// Should debug windows merely be displayed and not save unless there are errors
        /// </summary>
        public bool SaveDebugOnlyOnFail;

        /// <summary>
        /// When starting test session, should a subfolder be created? The subfolder is named 
        /// as the test queue name
        /// </summary>
        public bool SaveInSubFolders;

        /// <summary>
        /// Tracing QSPR Plugins will produce debug windows. The debugging windows contain strings
        /// sent by plugins via iQSPR interface to iDebug. These strings may be used for debugging use.
        /// </summary>
        public bool ShowToolTips;

        /// <summary>
        /// Turns tracing from plugins on; ShowToolTips above carries the tracing description.
        /// </summary>
        public bool TracingEnabled;

        /// <summary>
        /// The executables to run custom links
        /// </summary>
        public string CustomLinkAppName;

        /// <summary>
        /// The arguments that has to be passed to the executable
        /// </summary>
        public string CustomLinkArgs;

        /// <summary>
        /// The tool tip for the link to show
        /// </summary>
        public string CustomToolTip;
        
        // Option to show failed tests same as TestExecutive
        public bool ShowFailedTests;
        /// <summary>
        /// Suppresses the results dialog at the end of a run.
        /// </summary>
        public bool SuppressResultsDialog;

        // Option between the UUT SN and Logging folder to show on the middle pane of QSPR
        public sbyte NodeDetailsChoice;

        // Operator is allowed to run the unregistered tree
        public bool AllowOperatorRunUnregisteredTrees;

        // Operator is allowed to abort the test run. This is defaulted to true for QSPR as it is supposed to be such
        public bool AllowOperatorAbortTestRun;

        /// <summary>
        /// Custom Start Events
        /// </summary>
        public string CustomStartupEvents;
    }
    
    
    #endregion

}
