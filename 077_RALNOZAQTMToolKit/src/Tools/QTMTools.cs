/*
 * Exposes test-plan steps to the host test framework through attributes. Properties marked
 * QTMParameter carry the inputs and outputs of the parameterless steps, while the other steps take
 * their values as method arguments. Most steps pass straight through to the environment's Env
 * services (global variables, debug message windows, logging, tree results) or to GlobalMutex, and
 * many of them turn an exception into a false return. The global-variable steps share state: Name
 * and Value must be set before SetGlobalVariable runs, and CurrentValue is only meaningful after
 * GetGlobalVariable has run. Sleep breaks Duration into chunks so it can poll for a stop or abort
 * request between them.
 */
#region Using directives
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMDotNetKernelInterface.Environment;
using System.Threading;
using System.Windows.Forms;

#endregion Using directives

namespace RALNOZA.QTMToolKit.Tools
{
    [QTMTestClass]
    public class QTMTools : QSPRTest
    {
        /// <summary>
        /// Backing fields for the Sleep parameters, both in milliseconds.
        /// </summary>
        private int duration;
        private int stopAbortCheckInterval;

        /// <summary>
        /// Name feeds both SetGlobalVariable and GetGlobalVariable, Value feeds only the setter,
        /// and the getter writes its result into globalVariableGetValue, which the host reads back
        /// through CurrentValue.
        /// </summary>
        string globalVariableName = "";
        string globalVariableValue = "";
        string globalVariableGetValue = "";

        /// <summary>
        /// Backing field for ConfigFilePath; SetConfigFilePath writes it to the global variable
        /// named "ConfigFilePath".
        /// </summary>
        private string configFilePath;

        /// <summary>
        /// Passes the host environment to the base class; no other setup happens here.
        /// </summary>
        public QTMTools(QSPREnvironment qsprEnv) :base(qsprEnv) {}

        [QTMParameter(ParameterIOType.Input, TestList = "SetGlobalVariable,GetGlobalVariable",
                    Description = "Name of the Global Variable.")]
        public string Name
        {
            get { return globalVariableName; }
            set { globalVariableName = value; }
        }


        [QTMParameter(ParameterIOType.Input, TestList = "SetGlobalVariable",
                    Description = "Value of the Global Variable.")]
        public string Value
        {
            get { return globalVariableValue; }
            set { globalVariableValue = value; }
        }

        /// <summary>
        /// Uses whatever Name and Value hold when the step runs, so those parameters must be filled
        /// in first; the result is the environment's own success flag.
        /// </summary>
        [QTMTest(Description = "Set a global variable", CanAddToTestPlan = true)]
        public bool SetGlobalVariable()
        {
            return Env.GlobalVariable.SetGlobalVariable(globalVariableName, globalVariableValue);
        }

        [QTMTest(Description = "Registers the technology which will be included in TECHNOLOGIES global variable and used for ELBERIA logging configuration", CanAddToTestPlan = true)]
        public bool RegisterTechnology(char Tech)
        {
            return Env.GlobalVariable.RegisterTechnology(Tech);            
        }

        [QTMTest(Description = "Sets the current dut index which will be saved to the DUT_INDEX global variable and used for ELBERIA logging configuration", CanAddToTestPlan = true)]
        public bool SetDutIndex(uint DutIndex)
        {
            return Env.GlobalVariable.SetDutIndex(DutIndex);
        }

        [QTMParameter(ParameterIOType.Output, TestList = "GetGlobalVariable",
                    Description = "Value of the Global Variable.")]
        public string CurrentValue
        {
            get { return globalVariableGetValue; }            
            set { globalVariableGetValue = value; }
        }

        [QTMTest(Description = "Get a global variable", CanAddToTestPlan = true)]
        public bool GetGlobalVariable()
        {
             // The out argument writes directly into the field behind CurrentValue, so the output
             // parameter reflects the lookup as soon as this returns.
             return Env.GlobalVariable.GetGlobalVariable(globalVariableName, out globalVariableGetValue);
        }

        [QTMParameter(ParameterIOType.Input, UnitOfMeasure = "msec", DefaultValue = "0", TestList = "Sleep", Description = "The number of milliSeconds for which thead is blocked.")]
        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        [QTMParameter(ParameterIOType.Input, UnitOfMeasure = "msec", DefaultValue="1000", TestList = "Sleep", Description = "Interval in milliSeconds for checking STOP or ABORT message.")]
        public int StopAbortCheckInterval
        {
            get { return stopAbortCheckInterval; }
            set { stopAbortCheckInterval = value; }
        }

        /// <summary>
        /// Sleeps in chunks of StopAbortCheckInterval and checks for a stop or abort after each
        /// one. Example: Duration 2500 with interval 1000 gives iTimes 2 and remainder 500, so it
        /// sleeps 1000, checks, sleeps 1000, checks, then sleeps 500. When Duration is shorter than
        /// the interval, iTimes is 0 and the whole Duration is slept as the remainder.
        /// </summary>
        [QTMTest(Description="Sleeps for the length od Duration parameter. Checks for Stop/Abort message at every stopAbortCheckInterval parameter value", CanAddToTestPlan=true)]
        public bool Sleep()
        {
            int iTimes = Duration / StopAbortCheckInterval;
            int remainder = Duration % StopAbortCheckInterval;
            for (int i = 0; i < iTimes; i++)
            {
                Thread.Sleep(StopAbortCheckInterval);
                if (Env.QTMInfo.CheckForAnyStopAbortMsg)
                    break;
            }
            // The check is repeated so that a stop seen inside the loop, or one that was already
            // pending, skips the remainder. The remainder sleep itself cannot be cut short.
            if(!Env.QTMInfo.CheckForAnyStopAbortMsg)
                Thread.Sleep(remainder);
            // Returns true even when a stop or abort ended the sleep early.
            return true;
        }

        [QTMTest("Sets an output parameter 'Error Code' with value from the input Parameter 'erroCode'",CanAddToTestPlan=true)]
        public bool SetErrorCode(string ErrorCodeValue, string Description, out string ErrorCode, out string ErrorDescription)
        {
            // The inputs are copied unchanged to the outputs so the test plan can expose them as
            // output parameters.
            ErrorCode = ErrorCodeValue;
            ErrorDescription = Description;
            return true;
        }

        [QTMParameter(ParameterIOType.Input, DefaultValue = @"c:\QSPR\Configs", TestList = "SetConfigFilePath", Description = " Overrides the Config file path set in the Root Folder", UnitOfMeasure = " ", Constraints = " ", DisplayHint = DisplayHints.FILE, NumberOfElements = 1)]
        public string ConfigFilePath
        {
            get
            {
                return configFilePath;
            }
            set
            {
                configFilePath = value;
            }
        }

        [QTMTest(CanAddToTestPlan = true)]
        public bool SetConfigFilePath()
        {
           // Stores the path as given, with no check that it exists.
           return Env.GlobalVariable.SetGlobalVariable("ConfigFilePath", ConfigFilePath);             
        }


		[QTMParameter(ArgumentName = "FileName", Description="The name of the filename whose path should be returned.")]
        [QTMParameter(ArgumentName = "IncludeTrailingBackslash", DefaultValue = "True", Description = "If true, folderPath will include a trailing path separator.")]
        [QTMParameter(ArgumentName = "FolderPath", Description = "The folder path returned.")]
		[QTMTest(Description = "Gets a folder path given a filename. If the filename given doesn't exist, or an exception is thrown, the test returns failure and folderPath is left empty.")]
        public bool GetFolderPath(string FileName, out string FolderPath, bool IncludeTrailingBackslash)
        {
            // Cleared first, so a missing file or an exception thrown while building the FileInfo
            // leaves the output empty.
            FolderPath = "";

            try
            {
                FileInfo fi = new FileInfo(FileName);
                // FileInfo.Exists is false for a directory, so passing a folder path also fails.
                if (fi.Exists)
                {
                    FolderPath = fi.DirectoryName;
                    // Example: an existing file C:\a\b.txt gives C:\a, which becomes C:\a\ when
                    // the flag is set, because the separator on Windows is a backslash.
                    if (IncludeTrailingBackslash)
                        FolderPath += Path.DirectorySeparatorChar;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

		[QTMTest(Description = "Saves debug messages for specified Debug window names or save all debug messages if debugWindowNames is blank.", CanAddToTestPlan = true)]
        [QTMParameter(ArgumentName = "debugWindowNames", Description = " Debug Window Names separated by comma.  Leave blank to save all debug messages.")]
        [QTMParameter(ArgumentName = "appendText", DefaultValue = "True", Description = "Append text to an existing file, if the file does not existed, it is created. ")]
        [QTMParameter(ArgumentName = "clearAfterSave", Description = "Clears the Debug messages from the window after saving")]
        public bool SaveDebugMessages(string debugWindowNames, bool appendText, bool clearAfterSave)
        {
            try
            {
                // A null or empty list selects every window, through the SaveAll and ClearAll
                // calls.
                if (String.IsNullOrEmpty(debugWindowNames))
                {
                    Env.DebugMessage.SaveAll(appendText);
                    if (clearAfterSave)
                        Env.DebugMessage.ClearAll();
                }
                else
                {
                    // Names are not trimmed, so "A, B" produces " B" with a leading space.
                    string[] wndArray = debugWindowNames.Split(',');
                    foreach (string s in wndArray)
                    {
                        // Each window is saved before it is cleared, so clearing cannot discard
                        // text that has not been saved. If an exception occurs partway through,
                        // the windows handled before it stay saved or cleared.
                        Env.DebugMessage.Save(s, appendText);
                        if (clearAfterSave)
                            Env.DebugMessage.Clear(s);
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                // The failure is written to the debug output under the step name, together with
                // the name list and the exception message, and the step reports false.
                Env.DebugMessage.Write("SaveDebugMessages", String.Format(" Save Debug messages failed for {0} {1}.", debugWindowNames, exception.Message));
                return false;
            }
        }

        [QTMTest(Description = "Clear debug messages for specified Debug window names or clear all debug messages if debug Window Names are blank.", CanAddToTestPlan = true)]
        [QTMParameter(ArgumentName = "debugWindowNames", Description = " Debug Window Names separated by comma.  Leave blank to clear all debug messages.")]
        public bool ClearDebugMessages(string debugWindowNames)
        {
            try
            {
                // Uses the same list rules as SaveDebugMessages: blank clears everything,
                // otherwise the names are split on commas without trimming.
                if (String.IsNullOrEmpty(debugWindowNames))
                    Env.DebugMessage.ClearAll();
                else
                {
                    string[] wndArray = debugWindowNames.Split(',');
                    foreach (string s in wndArray)
                        Env.DebugMessage.Clear(s);
                }

                return true;
            }
            catch (Exception exception)
            {
                Env.DebugMessage.Write("ClearDebugMessages", String.Format(" Clear Debug messages failed for {0} {1}.", debugWindowNames, exception.Message));
                return false;
            }
        }

        [QTMTest(Description = "Sets the debug window tab in focus if it exists. NOTE: This has no effect if the debug windows are not organized in tabs.")]
        [QTMParameter(ArgumentName = "DebugWindowName", Description = "The name of the debug window to show.")]
        public bool SetDebugWindowInFocus(string DebugWindowName)
        {
            // The outcome of the environment call is not checked; the step reports true.
            Env.DebugMessage.SetDebugWindowInFocus(DebugWindowName);
            return true;
        }

        [QTMTest(Description = "Closes the debug window.")]
        [QTMParameter(ArgumentName = "DebugWindowName", Description = "The name of the debug window to close.")]
        public bool CloseDebugWindow(string DebugWindowName)
        {
            // Reports true whatever the removal does.
            Env.DebugMessage.RemoveDebugWindow(DebugWindowName);
            return true;
        }

        [QTMTest(Description = "Starts Logging", CanAddToTestPlan = true)]
        public bool StartLogging()
        {
            try 
            {                
                // Any exception from the logging service becomes a false step result. EndLogging
                // and ClearTreeResult below follow the same pattern.
                Env.DebugMessage.StartLogging();
                return true;
            }
            catch
            {
                return false;
            }
        }

        [QTMTest(Description = "Ends Logging", CanAddToTestPlan = true)]
        public bool EndLogging()
        {
            try
            {
                Env.DebugMessage.EndLogging();
                return true;
            }
            catch
            {
                return false;
            }
        }

        [QTMTest(Description = "Clears current tree result", CanAddToTestPlan = true)]
        public bool ClearTreeResult()
        {
            try
            {
                Env.DebugMessage.ClearGlobalTreeResult();
                return true;
            }
            catch
            {
                return false;
            }
        }

        [QTMTest(CanAddToTestPlan = true)]
        [QTMParameter(ArgumentName = "fileName", DefaultValue = "TPL")]
        [QTMParameter(ArgumentName = "filePath", DefaultValue = @"C:\TALVAVAN\QSPR\TestLog\TPL")]
        [QTMParameter(ArgumentName = "tplWindowName", DefaultValue = "TPL")]
        [QTMParameter(ArgumentName = "addCurrTimeToFileName", DefaultValue = "Yes", DisplayHint=DisplayHints.YESNO)]
        public bool SaveTPLToFile(string fileName, string filePath, string tplWindowName, bool addCurrTimeToFileName)
        {
            // Creates the target folder, including any missing parents, before saving; this call
            // sits outside any try block.
            if(!Directory.Exists(filePath))
                Directory.CreateDirectory(filePath);

            // The timestamp suffix is month, day, year, hour, minute, second and milliseconds
            // joined by underscores. hh is the 12-hour clock with no AM/PM marker, and no file
            // extension is added here.
            fileName = addCurrTimeToFileName ? (fileName + "_" + DateTime.Now.ToString("MM_dd_yyyy_hh_mm_ss_fff")) : fileName;
            string sTPLpath = Path.Combine(filePath, fileName);

            // Saves the named TPL window to the combined path; the step returns true without
            // checking the result.
            Env.DebugMessage.TPLSaveToFile(tplWindowName, sTPLpath);
            return true;
        }



        #region Manage Mutex
        [QTMTest(Description = "Tries to lock the system level mutex with the specified name. The mutex will remain locked until UnlockMutex is called, the LockTimeOut expires, or the process dies.", CanAddToTestPlan = true)]

        [QTMParameter(ArgumentName = "MutexName", DefaultValue="QSPR_Mutex", Description="The name of the system level mutex to create/lock.")]
        [QTMParameter(ArgumentName = "WaitTimeOut", DefaultValue = "-1", UnitOfMeasure="ms", Description="How long to wait to acquire the mutex lock. A value of -1 means wait indefinitely. If the mutex is not acquired before the timeout, the test returns failure.")]
        [QTMParameter(ArgumentName = "LockTimeOut", DefaultValue = "-1", UnitOfMeasure = "ms", Description = "The max time to hold the mutex lock. A value of -1 means the lock will be held indefinitely until UnlockMutex is called or the process dies.")]
        [QTMParameter(ArgumentName = "ReleaseOnStopAbort", DefaultValue = "False", Description = "If true, the mutex lock will be released if QSPR is stopped/aborted.")]
        public bool LockMutex(string MutexName, int WaitTimeOut, int LockTimeOut, bool ReleaseOnStopAbort)
        {
            try
            {
                // The arguments are passed on unchanged to GlobalMutex, which decides whether the
                // lock was taken. An exception becomes false.
                return GlobalMutex.LockMutex(MutexName, WaitTimeOut, LockTimeOut, ReleaseOnStopAbort);
            }
            catch(Exception)
            {
                return false;
            }
        }

        [QTMTest(Description = "Unlock the system level mutex with the specified name.", CanAddToTestPlan = true)]
        [QTMParameter(ArgumentName = "MutexName", DefaultValue = "QSPR_Mutex", Description = "The name of the system level mutex to unlock.")]
        public bool UnlockMutex(string MutexName)
        {
            // Reports true without checking whether a lock was actually held.
            GlobalMutex.UnlockMutex(MutexName);
            return true;
        }
        #endregion
    }
}
