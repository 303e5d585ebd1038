using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Xml.Serialization;
using RALNOZA.QTMApplication;
using RALNOZA.QTMInterface;

namespace RALNOZA.QsprShared.Config
{
    /// <summary>
    /// The workspace's settings (Workspace.config in the configuration folder, read by
    /// QTM.StartApp.LoadWConfig and set in the Options dialog). The plug-ins get them as
    /// WSpaceConfig through ExportToStruct; a tree file carries the data-logging settings.
    /// </summary>
    [Serializable]
    public partial class WorkspaceConfig
    {
        /// <summary>What the tree's search compares the searched text with.</summary>
        public enum SearchOptions
        {
            All = 0,
            TestName,
            RealName,
            ParameterName,
            Comments,
            Loop,
            PreCondition,
            PostCondition,
            StopOnError,
            BranchOnError,
            BreakPoint,
            RetryCount,
            TestErrorCode,
            BookKeepingTest,
        }

        [XmlIgnore]
        public Font Font = new Font("Microsoft Sans Serif", 8.25F);
        public double TreeItemMargin = 0;
        public string IconSize = "Small";
        public string IconType = "";
        public string AlwaysOpenFile = "";
        public int RecentFileListSize = 4;
        public ArrayList RecentFileList = new ArrayList();
        public bool OpenPreviousFile;
        public bool AutoSyncTree;
        public bool SyncDescriptions;
        public string DebugWindowSaveLocation = "";
        public bool ShowDebugMessages = true;
        public string TestResultsSaveLocation = "";
        public bool SuppressWarnings;
        public bool SuppressSpashScreen;
        public bool CreateDebugWindowsOnLoading;
        public string ListofDebugWinNames = "";
        public bool VerifyDllVersion;
        public bool DoubleClickRunsTest;
        public bool MinimizeAtStartup;
        public bool AskBeforeStoppingTree = true;
        public bool SaveAllDebugWindows;
        public int MaxDisplayDebugCharacters = 100000;
        public bool ShowDateStamp;
        public bool AutoResizeDebugWindows;
        public bool ShowTimeStamp;
        public bool RefreshCurrSettings;
        public bool SaveDebugOnlyOnFail;
        public bool SaveInSubFolders;
        public bool ShowToolTips = true;
        public bool EnableTracing;
        public bool EnableSound;
        public bool EnableHiveTracing;
        public bool EnableSUITEOutParam;
        public string StartUpTTDPlugin = "";
        public TraceLevel DebugTraceLevel = TraceLevel.Info;
        public bool SeperateTraceLevelWindows;
        public ArrayList PluginDetails = new ArrayList();
        public string DebugWindowUpdateOption = "";
        public bool AutoScrollDebugWindows = true;
        public string TestResultMessageProcessingOption = "Auto Update";
        public bool SuppressSerialNumberDialog;
        public bool SuppressResultsDialog;
        public bool ClearSerialNumber;
        public bool ResetGlobalVariables;
        public string CustomLinkAppName = "";
        public string CustomLinkAppArgs = "";
        public string CustomAppToolTip = "";
        public bool ShowFailedTests;
        public bool AllowOperatorRunUnregisteredTrees;
        public bool AllowOperatorAbortTestRun;
        public string CustomStartupEvents = "";
        public bool ShowSingleStepTestCaseSteps;
        public bool SendAllInputConditions;
        public bool WarnXmlForDbMissing;
        public bool EnableSuiteGV;
        public string ListOfSUITELoop = "";
        public List<SuiteParamGV> SuiteParamGVs = new List<SuiteParamGV>();
        public BailOutLogicSelection BailOutLogic = BailOutLogicSelection.NoBailOut;
        public double BailOutLogicFixedNumber;
        public double BailOutLogicFixedNumberConsective;
        public double BailOutLogicFixedPercentage;
        public double BailOutLogicFixedPercentageConsective;
        public bool SkipTCOnOpenIR;
        public bool SkipTCOnOpenSetupIssues;
        public bool SkipTCOnOpenAutomationIssues;
        public int NumberOfDaysToLookUpIssues;
        public bool SimulationMode;
        public string LastUsedSerialNumber = "";
        public sbyte NodeDetailsChoice;
        public bool UseDllSearch;
        public List<string> DLLPaths = new List<string>();
        public string SearchString = "";
        public SearchOptions CurrentSearchOptions = SearchOptions.TestName;
        public bool SearchCaseMatch;

        /// <summary>Puts fileName first in the recent-file list, which keeps RecentFileListSize entries.</summary>
        public void AddRecentFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return;
            for (int i = RecentFileList.Count - 1; i >= 0; i--)
            {
                if (string.Equals((string)RecentFileList[i], fileName, StringComparison.OrdinalIgnoreCase))
                    RecentFileList.RemoveAt(i);
            }
            RecentFileList.Insert(0, fileName);
            while (RecentFileList.Count > RecentFileListSize && RecentFileList.Count > 0)
                RecentFileList.RemoveAt(RecentFileList.Count - 1);
        }

        /// <summary>Takes the SUITE data-logging settings (the ones a tree file carries) from config.</summary>
        public void CopyDataLoggingConfig(WorkspaceConfig config)
        {
            if (config == null)
                return;
            EnableSUITEOutParam = config.EnableSUITEOutParam;
            SendAllInputConditions = config.SendAllInputConditions;
            ListOfSUITELoop = config.ListOfSUITELoop;
            EnableSuiteGV = config.EnableSuiteGV;
            SuiteParamGVs = new List<SuiteParamGV>(config.SuiteParamGVs);
        }

        /// <summary>The settings the plug-ins are given (OnConfigInfo).</summary>
        public WSpaceConfig ExportToStruct()
        {
            WSpaceConfig wsc = new WSpaceConfig();
            wsc.alwaysOpenFile = AlwaysOpenFile;
            wsc.openPreviousFile = OpenPreviousFile;
            wsc.recentFileListSize = RecentFileListSize;
            wsc.recentFileList = RecentFileList;
            wsc.suppressWarnings = SuppressWarnings;
            wsc.suppressSplashScreen = SuppressSpashScreen;
            wsc.verifyDllVersion = VerifyDllVersion;
            wsc.doubleClickRunsTest = DoubleClickRunsTest;
            wsc.askBeforeStoppingTree = AskBeforeStoppingTree;
            wsc.iconSize = IconSize;
            wsc.iconType = IconType;
            wsc.debugWindowSaveLocation = DebugWindowSaveLocation;
            wsc.testResultsSaveLocation = TestResultsSaveLocation;
            wsc.Font = Font;
            wsc.SaveAllDebugWindows = SaveAllDebugWindows;
            wsc.SaveDebugOnlyOnFail = SaveDebugOnlyOnFail;
            wsc.SaveInSubFolders = SaveInSubFolders;
            wsc.ShowToolTips = ShowToolTips;
            wsc.TracingEnabled = EnableTracing;
            wsc.CustomLinkAppName = CustomLinkAppName;
            wsc.CustomLinkArgs = CustomLinkAppArgs;
            wsc.CustomToolTip = CustomAppToolTip;
            wsc.ShowFailedTests = ShowFailedTests;
            wsc.SuppressResultsDialog = SuppressResultsDialog;
            wsc.NodeDetailsChoice = NodeDetailsChoice;
            wsc.AllowOperatorRunUnregisteredTrees = AllowOperatorRunUnregisteredTrees;
            wsc.AllowOperatorAbortTestRun = AllowOperatorAbortTestRun;
            wsc.CustomStartupEvents = CustomStartupEvents;
            return wsc;
        }
    }
}
