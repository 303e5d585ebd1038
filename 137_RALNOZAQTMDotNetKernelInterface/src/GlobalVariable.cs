/*
 * Keeps the test run's global variables in static hashtables and notifies subscribers when they
 * change. String variables live in gVariables as GVData records under their trimmed, upper-cased
 * name. SetGlobalVariable also copies most of them into a per-serial-number table for the unit
 * selected through the SN and CURRENT_UNIT_INDEX variables, so the order of those writes decides
 * which unit later values are filed under. Object values sit in a separate table, while tester
 * configuration values are not stored at all, only passed on to OnTesterConfigChange subscribers.
 * Error-code helpers on the same store keep ERRORCODE, SUBERRORCODE and SUBERRORSTRING at their
 * first real value until ResetErrorCode clears them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface 
{
    /// <summary>
    /// Apart from NORMAL (0) and TRUEFALSE, each value is a distinct bit, so hints combine with
    /// bitwise OR. TRUEFALSE is itself such a combination: 4096 | 8192 = 12288.
    /// </summary>
    public enum DisplayHints
    {
        /// <summary>
        /// The default
        /// </summary>
        NORMAL = 0,
        /// <summary>
        /// Short filename displayed, click to show file dialog
        /// </summary>
        FILE = 1,
        /// <summary>
        /// On/Off buttons shown
        /// </summary>
        CHECK = 2,
        /// <summary>
        /// When a text box is used, the filename only is displayed
        /// </summary>
        FILENAME_ONLY = 4,
        /// <summary>
        /// Show enumerator list dropdown
        /// </summary>
        ENUM_LIST = 8,
        /// <summary>
        /// Show the constraint lsit
        /// </summary>
        CONSTRAINTS = (1 << 8),
        /// <summary>
        /// Show buttons as YES/NO, text box uses database Y/N
        /// </summary>
        YESNO = (1 << 12),
        /// <summary>
        /// Show buttons as on/OFF, text box uses database 1/0
        /// </summary>
        ONOFF = (1 << 13),
        /// <summary>
        /// Show buttons as TRUE/FALSE, text box uses database 1/0
        /// </summary>
        TRUEFALSE = YESNO | ONOFF
    }

    /// <summary>
    /// All state and nearly all members are static, so every caller in the application domain
    /// shares one set of tables. The single instance member, valueSetup, can be reached through an
    /// instance or, since the class derives from MarshalByRefObject, a remoting proxy to one.
    /// </summary>
    public class GlobalVariable : MarshalByRefObject
    {
        #region Events
        /// <summary>
        /// Both events are raised with a null sender, because the raising methods are static.
        /// </summary>
        public static event GlobalVariablesChangedDelegate OnGlobalVariableChange;
        public static event TesterConfigChangedDelegate OnTesterConfigChange;
        #endregion

        #region Globals
        /// <summary>
        /// CurrentSN is the unit that per-SN copies go to. It starts null, so nothing is recorded
        /// per unit until SN is set.
        /// </summary>
        private static string CurrentSN = null;
        /// <summary>
        /// CurrentIndex holds the last parsed CURRENT_UNIT_INDEX, and AllSerialNos maps 1-based
        /// positions to the serial numbers split from the last SN value.
        /// </summary>
        private static int CurrentIndex = 0;
        private static Hashtable AllSerialNos = new Hashtable();
        /// <summary>
        /// resetSubError is true only inside ResetErrorCode, which lets it clear the write-once
        /// sub-error variables.
        /// </summary>
        private static bool resetSubError = false;
        #endregion

        /// <summary>
        /// gVariables maps an upper-cased, trimmed name to a GVData. gVariablesForSn maps a serial
        /// number to a Hashtable of that same shape. gVariableObject maps a trimmed name, with its
        /// case kept, to any object.
        /// </summary>
        public static Hashtable gVariables = new Hashtable();
        public static Hashtable gVariablesForSn = new Hashtable();
        public static Hashtable gVariableObject = new Hashtable();

        #region Public Functions
        /// <summary>
        /// Replaces references, not contents: afterwards the static members and the caller's tables
        /// are the same objects. No change event is raised.
        /// </summary>
        public void valueSetup(Hashtable GVariables, Hashtable GVariablesForSn, Hashtable GVariableObject)
        {
            gVariables = GVariables;
            gVariablesForSn = GVariablesForSn;
            gVariableObject = GVariableObject;
        }

        public static Hashtable GVariables
        {
            get
            {
                return GlobalVariable.gVariables;
            }
            set
            {
                GlobalVariable.gVariables = value;
                // Assigning the whole table raises a change event with empty arguments, unlike
                // Clear and valueSetup, which swap tables silently.
                OnGVChange(new GlobalVariableEventArgs());
            }
        }

        public static void Clear()
        {
            // Only the string table is replaced; per-SN copies, object values and the current unit
            // stay as they were.
            gVariables = new Hashtable();
        }

        public static ArrayList SortedGVNames
        {
            get
            {
                ArrayList result = new ArrayList();
                try
                {
                    ArrayList keys = new ArrayList();
                    // Keys are cast to string. A non-string key, or a value that is not GVData,
                    // throws, and the catch returns the names collected so far.
                    foreach (string key in gVariables.Keys)
                    {
                        keys.Add(key);
                    }
                    // Sorting uses the stored upper-case keys, but the result holds each GVData's
                    // Name, which keeps the caller's case. For example, variables set as "b" then
                    // "a" come back as ["a", "b"].
                    keys.Sort();
                    foreach (string key in keys)
                    {
                        result.Add(((GVData)gVariables[key]).Name);
                    }
                }
                catch
                {
                }
                return result;
            }
        }

        /// <summary>
        /// Stores a global variable of object type
        /// </summary>
        public static bool SetGlobalVariableObject(string gvName, object gvValue)
        {
            // Object names are trimmed but not upper-cased, so "Port" and "PORT" are separate
            // entries. An existing entry is overwritten, and no event is raised.
            gVariableObject[gvName.Trim()] = gvValue;
            return true;
        }

        /// <summary>
        /// Gets a global variable that is an object
        /// </summary>
        public static bool GetGlobalVariableObject(string gvName, out object gvValue)
        {
            gvValue = null;
            try
            {
                // A null name throws inside the try and ends as false, with gvValue left null.
                if (gVariableObject.Contains(gvName.Trim()))
                {
                    gvValue = gVariableObject[gvName.Trim()];
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Store a single configuration value
        /// </summary>
        public static bool SetTesterConfigValue(string name, string value, bool addToSessionData)
        {
            TesterConfigurationInfo config = new TesterConfigurationInfo();
            config.Name = name;
            config.Value = value;
            config.AddToSessionData = addToSessionData;
            // The one flag sets both AddToSessionData and IncludeInTestResults.
            config.IncludeInTestResults = addToSessionData;
            return SetTesterConfigValue(config);
        }

        /// <summary>
        /// Store a single config value with flags
        /// </summary>
        public static bool SetTesterConfigValue(TesterConfigurationInfo configValue)
        {
            List<TesterConfigurationInfo> list = new List<TesterConfigurationInfo>();
            list.Add(configValue);
            return SetTesterConfigValues(list);
        }

        /// <summary>
        /// Store a list of one or more configuration values
        /// </summary>
        public static bool SetTesterConfigValues(List<TesterConfigurationInfo> configValues)
        {
            // A null or empty list returns false and raises nothing. Otherwise the list is handed
            // to subscribers as it is, and true is returned whether or not anyone subscribed.
            if (configValues != null && configValues.Count > 0)
            {
                TesterConfigEventArgs args = new TesterConfigEventArgs();
                args.ChangedItems = configValues;
                OnConfigChange(args);
                return true;
            }
            return false;
        }

        public static bool SetGlobalVariable(string gvName, string gvValue)
        {
            try
            {
                // If the SubErrorCode or the __SubErrorString are being set, do not allow them to be set unless they are zero.
                GVData data = new GVData();
                // Name keeps the caller's case, trimmed, while the table key below is upper-cased
                // so that lookups ignore case.
                data.Name = gvName.Trim();
                data.Value = gvValue;
                string errCode;
                // Write-once guard. A stored SUBERRORCODE that is neither blank nor a number equal
                // to 0 blocks further writes, returning false, unless resetSubError is set. For
                // example, a stored "0" allows writing "17", after which writing "5" is refused.
                if (gvName.ToUpper() == "SUBERRORCODE")
                {
                    GetGlobalVariable("SUBERRORCODE", out errCode);
                    if (IsSubErrorSet(errCode) && !resetSubError)
                    {
                        // Sub error code is already set, don't allow setting again
                        return false;
                    }
                }
                string subErr;
                // Same guard for SUBERRORSTRING, where blank and "SYSTEM__COMMON__NO_ERROR" count
                // as not set.
                if (gvName.ToUpper() == "SUBERRORSTRING")
                {
                    GetGlobalVariable("SUBERRORSTRING", out subErr);
                    if (IsSubErrorStrSet(subErr) && !resetSubError)
                    {
                        // Sub error string is already set, don't allow setting again
                        return false;
                    }
                }
                gVariables[gvName.Trim().ToUpper()] = data;
                // The value is also handed to GlobalInformation, with the name exactly as passed.
                GlobalInformation.SetGlobalVariable(gvName, gvValue);

                // These six names are stored but skip the change event and the per-unit copy. The
                // comparison uses the name exactly as passed, with no trimming or case folding.
                if (gvName != "QSPR_ABORT" && gvName != "QSPR_STOP" &&
                    gvName != "QTM_ABORT" && gvName != "QTM_STOP" && 
                    gvName != "DATALOGGING_XMLFILE" && gvName != "DATALOGGING_CSVFILE")
                {
                    OnGVChange(new GlobalVariableEventArgs(gvName, gvValue));

                    // Ordinary names are copied into the current unit's table, which is created on
                    // first use.
                    if (gvName.Trim() != "SN" && gvName.Trim() != "CURRENT_UNIT_INDEX")
                    {
                        if (CurrentSN != null && CurrentSN.Length > 0)
                        {
                            if (!gVariablesForSn.ContainsKey(CurrentSN))
                            {
                                gVariablesForSn[CurrentSN] = new Hashtable();
                            }
                            Hashtable UUT_SGV = (Hashtable)gVariablesForSn[CurrentSN];
                            UUT_SGV[gvName.Trim().ToUpper()] = data;
                        }
                    }
                    else if (gvName.Trim() == "SN")
                    {
                        // SN makes the full value the current unit, then splits it into
                        // AllSerialNos. For example, "A1%^&B2" gives {1: "A1", 2: "B2"}, while
                        // CurrentSN stays "A1%^&B2" until CURRENT_UNIT_INDEX picks one.
                        CurrentSN = gvValue;
                        ParseSerialNumber(CurrentSN, out AllSerialNos);
                    }
                    else
                    {
                        // Reached only for CURRENT_UNIT_INDEX. A non-numeric value parses to 0,
                        // which is never a key since positions start at 1, so CurrentSN is left
                        // unchanged. After the SN example, "2" selects "B2".
                        int.TryParse(gvValue, out CurrentIndex);
                        if (AllSerialNos.ContainsKey(CurrentIndex))
                            CurrentSN = (string)AllSerialNos[CurrentIndex];
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception, such as one from a null name, gives false. If it comes after the
                // table write, the value is already stored.
                return false;
            }
        }

        public static bool GetGlobalVariable(string gvName, out string gvValue)
        {
            // A missing name gives false and an empty string, never null, so callers such as
            // SetErrorCode can test the length directly.
            gvValue = "";
            try
            {
                if (gVariables.Contains(gvName.ToUpper().Trim()))
                {
                    gvValue = ((GVData)gVariables[gvName.ToUpper().Trim()]).Value;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// A null or empty SN returns false. An unknown SN gets an empty table created as a side
        /// effect before false is returned.
        /// </summary>
        public static bool GetGlobalVariableForSN(string SN, string gvName, out string gvValue)
        {
            gvValue = "";
            try
            {
                if (SN != null && SN.Length > 0)
                {
                    if (!gVariablesForSn.ContainsKey(SN))
                    {
                        gVariablesForSn[SN] = new Hashtable();
                    }
                    Hashtable UUT_SGV = (Hashtable)gVariablesForSn[SN];
                    string name = gvName.Trim().ToUpper();
                    if (!UUT_SGV.ContainsKey(name))
                        return false;
                    gvValue = ((GVData)UUT_SGV[name]).Value;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        public static bool Contains(string gvName)
        {
            try
            {
                if (gVariables.Contains(gvName.ToUpper().Trim()))
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
        #endregion Public Functions

        #region Private Functions
        /// <summary>
        /// Handler exceptions are swallowed here, so a failing subscriber cannot make
        /// SetGlobalVariable return false. Handlers after the failing one in the invocation list
        /// are not called.
        /// </summary>
        private static void OnGVChange(GlobalVariableEventArgs e)
        {
            try
            {
                if (OnGlobalVariableChange != null)
                {
                    OnGlobalVariableChange(null, e);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// With no try/catch here, a config handler's exception reaches the caller of
        /// SetTesterConfigValues.
        /// </summary>
        private static void OnConfigChange(TesterConfigEventArgs e)
        {
            if (OnTesterConfigChange != null)
                OnTesterConfigChange(null, e);
        }

        /// <summary>
        /// Positions are 1-based to match CURRENT_UNIT_INDEX values. Empty pieces are dropped, so
        /// "A%^&amp;%^&amp;B" gives two entries, and a value without the separator becomes the
        /// single entry 1. A null value throws, leaving an empty table and returning false.
        /// </summary>
        private static bool ParseSerialNumber(string strSerialNumber, out Hashtable hashUUT_SN)
        {
            hashUUT_SN = new Hashtable();
            string[] strSplitSN;
            try
            {
                //If there are more than one SN for an Unit, get all of them
                if (strSerialNumber.Contains("%^&"))
                {
                    strSplitSN = strSerialNumber.Split(new string[] { "%^&" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i <= strSplitSN.Length; i++)
                    {
                        hashUUT_SN.Add(i, strSplitSN[i - 1]);
                    }
                }
                else
                {
                    hashUUT_SN.Add(1, strSerialNumber);
                }
                return true;
            }
            catch
            { }
            return false;
        }
        #endregion Private Functions

        #region Error Code Functions
        /// <summary>
        /// ERRORCODE has no guard and is cleared directly. The two sub-error values need
        /// resetSubError raised around their writes, then lowered so the write-once rule applies
        /// again. SetGlobalVariable catches its own exceptions, so the flag is always lowered.
        /// </summary>
        public static void ResetErrorCode()
        {
            SetGlobalVariable("ERRORCODE", "");
            resetSubError = true;
            SetGlobalVariable("SUBERRORCODE", "");
            SetGlobalVariable("SUBERRORSTRING", "");
            resetSubError = false;
        }
        /// <summary>
        /// Only the first error code sticks: it is written only while ERRORCODE is empty, and a
        /// missing value counts as empty. For example, SetErrorCode("E1") then SetErrorCode("E2")
        /// leaves "E1", and the second call returns false until ResetErrorCode.
        /// </summary>
        public static bool SetErrorCode(string errorCode)
        {
            string currentError;
            GetGlobalVariable("ERRORCODE", out currentError);
            if (currentError.ToString().Length == 0)
            {
                SetGlobalVariable("ERRORCODE", errorCode);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Examples: null, "", " ", "0" and "000" count as unset; "17" and "abc" count as set.
        /// </summary>
        private static bool IsSubErrorSet(string errorCode)
        {
            int iErrorCode = 0;

            // If null, return false to indicate is not set yet
            if (string.IsNullOrWhiteSpace(errorCode))
            {
                return false;
            }

            // If is convertible and equal to zero, must be a default error code.
            if (int.TryParse(errorCode, out iErrorCode) && iErrorCode == 0)
            {
                return false;
            }

            // Otherwise, must already be set with something
            return true;
        }

        private static bool IsSubErrorStrSet(string errorString)
        {
            // If null, return false to indicate is not set yet
            if (string.IsNullOrWhiteSpace(errorString))
            {
                return false;
            }

            // If is the system default string, return false to indicate nothing interesting.
            if (errorString == "SYSTEM__COMMON__NO_ERROR")
            {
                return false;
            }

            // Must already be set or at least defiend.
            return true;
        }

        /// <summary>
        /// Returns an empty string when ERRORCODE was never set.
        /// </summary>
        public static string GetErrorCode()
        {
            string result;
            GetGlobalVariable("ERRORCODE", out result);
            return result.ToString();
        }
        #endregion Error Code Functions
    }

}
