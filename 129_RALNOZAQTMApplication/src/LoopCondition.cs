/*
 * Describes one loop on a test parameter: the test and parameter it targets, its loop type, the
 * raw text the user entered and the list of values to iterate. The OriginalValue setter is the
 * hub: it turns the raw text into LoopValues according to loopType, expanding start/stop/step
 * ranges through CalculateListOfValues, splitting lists on commas and storing a count or time as a
 * single entry. Because that conversion reads loopType, the LoopType setter re-runs it on the
 * stored text. UpdateLoopValues refreshes the text from a file or global variables named in
 * LoopDetails, and the display helpers map raw values through the target parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using RALNOZA.QTMInterface;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Globalization;
using RALNOZA.GlobalVariableManager;
using RALNOZA.QTMApplication.miscellaneous;

namespace RALNOZA.QTMApplication
{
    public class LoopCondition : ISerializable
    {
        // Constants
        internal const int MAX_NO_LIST_ENTRY = 20000;
        /// <summary>
        /// Once a list holds MAX_NO_LIST_ENTRY values or more, the string forms stop listing them
        /// and give this marker, a colon and the original text instead, e.g.
        /// "LoopExceedMax:0,30000,1"; the LoopValuesAsString setter recognises the marker and
        /// re-expands the range.
        /// </summary>
        internal const string EXCEED_MAX = "LoopExceedMax";
        public const string NOT_2D_ARRAY = "";
        /// <summary>
        /// Default for arrayIndex, kept until a caller assigns an element index.
        /// </summary>
        private const int NOT_ARRAY_PARAMETER = -2;
        private const int LOOP_ON_ALL_INDEX = -1;

        /// <summary>
        /// LoopDetails stores its parts joined by this separator; the index constants below give
        /// each part's position, and which set applies depends on loopType.
        /// </summary>
        public const string LOOP_DETAILS_SEP = "@#$%";
        /// <summary>
        /// Positions for a LIST loop, e.g. "T@#$%data.csv@#$%Volts@#$%False" gives type "T", file
        /// "data.csv", column "Volts" and flag "False"; with the flag "True" the second part is
        /// instead a global variable name whose value is the file path.
        /// </summary>
        public const int FILE_TYPE_INDEX = 0;
        public const int FILE_NAME_INDEX = 1;
        public const int COLUMN_NAME_INDEX = 2;
        public const int FILE_NAME_FROM_GV_INDEX = 3;

        /// <summary>
        /// Positions for a BYCOUNT loop: flag first, variable name second, e.g. "True@#$%Count"
        /// takes the count from the global variable Count.
        /// </summary>
        public const int LOOP_COUNT_FROM_GV_INDEX = 0;
        public const int LOOP_COUNT_GV_INDEX = 1;


        /// <summary>
        /// Positions for a BYTIME loop; index 0 holds the time type and is not read by
        /// UpdateLoopValues.
        /// </summary>
        public const int LOOP_TIME_TYPE_INDEX = 0;
        public const int LOOP_TIME_FROM_GV_INDEX = 1;
        public const int LOOP_TIME_GV_INDEX = 2;


        // Loop attributes
        private string name;                 // name of the loop from user
        private string testName;
        private string paramName;
        /// <summary>
        /// The raw text the values came from, kept separately because a range or an over-long list
        /// cannot be rebuilt from the string forms of LoopValues.
        /// </summary>
        private string strOrigValue;
        private LoopTypes loopType;
        private LoopOnTypes loopOnType = LoopOnTypes.INPUTPARAM;
        /// <summary>
        /// Every path shown here adds strings (split text or formatted numbers), although ArrayList
        /// admits any object.
        /// </summary>
        private ArrayList ListOfValues = new ArrayList();  // All loop values in this list
        private string DontRunCond = null;
        private string testIndex;
        private int arrayIndex = NOT_ARRAY_PARAMETER;
        private string array2DIndex = NOT_2D_ARRAY;
        private DataType dataType = DataType.Boolean;
        private bool isNullable = false;
        /// <summary>
        /// Stored as long, but ScenarioID passes it through int both ways.
        /// </summary>
        private long scenarioID = -1;
        private string loopDetails = "";
        private bool ignoreIntermediateResults = false;

        public LoopCondition()
        {

        }

        /// <summary>
        /// Copies field by field; LoopValues gets a shallow ArrayList clone, a new list sharing the
        /// same entries. On any exception it traces and returns null, so callers must check the
        /// result.
        /// </summary>
        public LoopCondition Clone()
        {
            try
            {
                LoopCondition condition = new LoopCondition();
                condition.LoopValues = (ArrayList)this.LoopValues.Clone();
                condition.LoopOnType = this.LoopOnType;
                // The type is assigned while the copy's strOrigValue is still null, so the
                // LoopType setter does not rebuild values; the original text is then written
                // straight to the field, keeping the list copied above instead of recomputing it.
                condition.LoopType = this.LoopType;
                // Writing the field skips the special-character cleaning done by the LoopName
                // setter, so the name is copied exactly.
                condition.name = this.name;
                condition.strOrigValue = this.strOrigValue;
                condition.ParamName = this.ParamName;
                condition.TestName = this.TestName;
                condition.TestIndex = this.TestIndex;
                condition.arrayIndex = arrayIndex;
                condition.array2DIndex = array2DIndex;
                condition.dataType = dataType;
                condition.isNullable = isNullable;
                condition.scenarioID = scenarioID;
                condition.LoopDetails = this.LoopDetails;
                condition.DontRunCond = this.DontRunCond;
                condition.IgnoreIntermediateResults = ignoreIntermediateResults;
                return condition;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(ToString(), "Clone " + ex.Message, TraceMessageType.Exception);
            }
            return null;
        }

        /// <summary>
        /// Refreshes the loop's source text right before use. Returns true with an empty message
        /// when nothing needs reading, and false with a user-facing message when a named global
        /// variable or file is missing or invalid. A LoopDetails with too few parts throws inside
        /// the try and is reported as false with the exception message.
        /// </summary>
        public bool UpdateLoopValues(out string errorMessage)
        {
            bool returnValue = true;
            errorMessage = "";
            try
            {
                if (LoopType == LoopTypes.LIST)
                {
                    if (this.LoopDetails.Trim().Length > 0)
                    {
                        // A LIST detail needs all four parts; the flag at index 3 is read without
                        // a length check.
                        string[] details = loopDetails.Split(new string[] { LOOP_DETAILS_SEP }, StringSplitOptions.None);
                        string fileType = details[FILE_TYPE_INDEX];
                        string fileName = details[FILE_NAME_INDEX];
                        string columnName = details[COLUMN_NAME_INDEX];
                        string isGVUsedFileName = details[FILE_NAME_FROM_GV_INDEX];
                        // Get the file location pointed by a Global variable
                        if (string.Compare(isGVUsedFileName, "True") == 0)
                        {
                            string fileNameUsingGV = "";
                            // With the flag, fileName first holds a global variable name; its
                            // value replaces it only if it is non-empty and names an existing
                            // file, otherwise the method stops before any file is read.
                            if (RALNOZA.GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(fileName.Trim(), out fileNameUsingGV)
                                    && !string.IsNullOrEmpty(fileNameUsingGV) && System.IO.File.Exists(fileNameUsingGV))
                                fileName = fileNameUsingGV;
                            else
                            {
                                errorMessage = string.Format("Global Variable: {0} used for the CSV file name doesn't exist or the value is invalid.  \nPlease add or update this global variable with a valid CSV file name.", fileName.Trim());
                                return false;
                            }

                        }
                        string loopValueString = "";
                        // On failure errorMessage is whatever GetLoopValuesFromFile reported.
                        if (!LoopSetup.GetLoopValuesFromFile(fileName, columnName, fileType, out loopValueString, out errorMessage))
                            return false;
                        // The text goes straight into the field and is then split on commas by the
                        // LoopValuesAsString setter, so file content "1,2,3" becomes three
                        // entries; OriginalValue is not called on this path.
                        this.strOrigValue = loopValueString;
                        this.LoopValuesAsString = loopValueString;
                    }
                }
                else if (loopType == LoopTypes.BYCOUNT)
                {
                    if (this.LoopDetails.Trim().Length > 0)
                    {
                        string[] details = loopDetails.Split(new string[] { LOOP_DETAILS_SEP }, StringSplitOptions.None);
                        string isGVUsedCount = details[LOOP_COUNT_FROM_GV_INDEX];
                        int resultCount = 0;
                        if (string.Compare(isGVUsedCount, "True") == 0)
                        {
                            string loopCountGV = details[LOOP_COUNT_GV_INDEX];
                            string loopCountValue = "";
                            // Only a whole number of at least zero is accepted: a variable holding
                            // "5" gives OriginalValue "5" and LoopValues ["5"], while "-1", "abc"
                            // or an empty value fail with the message below.
                            if (!RALNOZA.GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(loopCountGV, out loopCountValue) ||
                            string.IsNullOrEmpty(loopCountValue) || !int.TryParse(loopCountValue, out resultCount) || resultCount < 0)
                            {
                                errorMessage = string.Format("Global Variable: {0} used for the loop count doesn't exist or the value is invalid.  \nPlease add or update this global variable with a valid loop count.", loopCountGV);
                                return false;
                            }
                        }
                        // When the flag is not "True", the stored count is left as entered.
                        if (string.Compare(isGVUsedCount, "True") == 0)
                            OriginalValue = resultCount.ToString();
                    }
                }
                else if (loopType == LoopTypes.BYTIME)
                {
                    // Time details put the flag at index 1 and the variable name at index 2; index
                    // 0 is the time type, and a typed time stores only that.
                    if (this.LoopDetails.Trim().Length > 0)
                    {
                        string[] details = loopDetails.Split(new string[] { LOOP_DETAILS_SEP }, StringSplitOptions.None);
                        // Unlike the count branch, the flag index is guarded, so a detail holding
                        // only the time type counts as not flagged; once the flag is "True", index
                        // 2 is read without a guard.
                        string isGVUsedLoopTime = details.Length > LOOP_TIME_FROM_GV_INDEX ? details[LOOP_TIME_FROM_GV_INDEX] : "";
                        int resultLoopTime = 0;
                        if (string.Compare(isGVUsedLoopTime, "True") == 0)
                        {
                            string loopTimeGV = details[LOOP_TIME_GV_INDEX];
                            string loopTimeValue = "";
                            // Same rule as the count: e.g. "30" is accepted and becomes the single
                            // loop value, while a negative or non-numeric value fails.
                            if (!RALNOZA.GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(loopTimeGV, out loopTimeValue) ||
                            string.IsNullOrEmpty(loopTimeValue) || !int.TryParse(loopTimeValue, out resultLoopTime) || resultLoopTime < 0)
                            {
                                errorMessage = string.Format("Global Variable: {0} used for the time value doesn't exist or the value is invalid.  \nPlease add or update this global variable with a valid time.", loopTimeGV);
                                return false;
                            }
                        }
                        // When the flag is not "True", the stored time is left as entered.
                        if (string.Compare(isGVUsedLoopTime, "True") == 0)
                            OriginalValue = resultLoopTime.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an index past the end of a short LoopDetails, ends here
                // as false with its message.
                errorMessage = ex.Message;
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// XmlSerializer omits the element when the value equals this default, so an empty
        /// LoopDetails is not written out.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string LoopDetails
        {
            get { return loopDetails; }
            set { this.loopDetails = value; }
        }

        // Interface between loop tree node and loop setup dialog to store, retrieve loop name
        // Loop name is for the front end user to identify different loops
        public string LoopName
        {
            get { return this.name; }
            // The text returned by RemoveSpecialCharacter is stored trimmed whether or not
            // anything was removed; a true result only adds a debug message. E.g. "  Loop A " is
            // stored as "Loop A" when nothing is stripped.
            set
            {
                string cleanString = name;
                if (QTMUtility.RemoveSpecialCharacter(value, out cleanString))
                    Scheduler.SetDebugMessage("Loop name cannot contain special characters.", Scheduler.SoundLevel.INFO);

                this.name = cleanString.Trim();
            }
        }

        // Interface between loop tree node and loop setup dialog to store, retrieve test name
        // scheduler can use this information to check whether the loop belongs to current test tree
        public string TestName
        {
            get { return this.testName; }
            set { this.testName = value; }
        }

        // Interface between loop tree node and loop setup dialog to store, retrieve parameter name
        // scheduler can use this information to check whether the loop belongs to current test tree and node
        public string ParamName
        {
            get { return this.paramName; }
            set { this.paramName = value; }
        }

        // Interface for loop setup dialog to store parameter value type
        public DataType DataType
        {
            get { return this.dataType; }
            set { this.dataType = value; }
        }

        // Interface for loop setup dialog to store parameter value type
        [System.ComponentModel.DefaultValue(false)]
        public bool IsNullable
        {
            get { return this.isNullable; }
            set { this.isNullable = value; }
        }

        // scheduler calls this function to get the loop type
        // Loop setup dialog calls this function to set different look of the dialog
        public LoopTypes LoopType
        {
            get { return this.loopType; }
            set
            {
                // The type changes first; then any stored text is re-applied under it, e.g.
                // "1,3,1" gives ["1","3","1"] as LIST but ["1","2","3"] as STARTSTOPSTEP. Text
                // that is not a valid range makes OriginalValue throw out of this setter with the
                // new type already in place.
                loopType = value;
                if (strOrigValue != null)
                    OriginalValue = strOrigValue;
            }
        }

        // scheduler calls this function to get the loopon type
        // Loop setup dialog calls this function to get the loopon type
        public LoopOnTypes LoopOnType
        {
            get { return loopOnType; }
            set { loopOnType = value; }
        }

        //scheduler calls this function to get the all values in an arraylist
        //Loop setup dialog calls this function to set all values in an arraylist
        [XmlIgnore]
        public ArrayList LoopValues
        {
            // XmlIgnore keeps the list out of XML; it is refilled when LoopValuesAsString or
            // OriginalValue is assigned.
            get
            { return ListOfValues; }
            set
            { ListOfValues = value; }

        }

        // Loop setup dialog calls this function to get string format of all values in an arraylist
        // Loop setup dialog calls this function to set all values from string format of values into an arraylist
        public string LoopValuesAsString
        {
            get
            {
                string strValue = "";
                // Joins entries with commas, e.g. ["1","2","3"] gives "1,2,3"; an empty list gives
                // "". With MAX_NO_LIST_ENTRY entries or more, only a STARTSTOPSTEP loop gets the
                // marker text, and any other type gives "".
                if (LoopValues.Count > 0 && LoopValues.Count < MAX_NO_LIST_ENTRY)
                {
                    for (int i = 0; i < LoopValues.Count - 1; i++)
                        strValue = strValue + LoopValues[i] + ",";
                    strValue = strValue + LoopValues[LoopValues.Count - 1];
                }
                else if (LoopValues.Count >= MAX_NO_LIST_ENTRY && LoopType == LoopTypes.STARTSTOPSTEP)
                {
                    strValue = EXCEED_MAX + ":" + OriginalValue;
                }
                return strValue;
            }
            set
            {
                try
                {
                    // The marker is honoured only when LoopType is already STARTSTOPSTEP;
                    // otherwise marker text is split like any list. A bad range or a null value is
                    // traced and swallowed, and because SetLoopValuesForSSS clears the list only
                    // on success, the old values stay.
                    if (value.Contains(EXCEED_MAX) && LoopType == LoopTypes.STARTSTOPSTEP)
                    {
                        // Strips the "LoopExceedMax:" prefix, leaving "start,stop,step" for
                        // expansion; strOrigValue is not updated on this path.
                        string loopValueString = value.Replace(EXCEED_MAX + ":", "");
                        SetLoopValuesForSSS(loopValueString);
                    }
                    else
                    {
                        // Split keeps empty parts: "" becomes one empty entry and "1,,2" three
                        // entries.
                        string[] values = value.Split(',');
                        LoopValues.Clear();
                        foreach (string strValue in values)
                            LoopValues.Add(strValue);
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(ToString(), "LoopValuesAsString " + ex.Message, TraceMessageType.Exception);
                }
            }
        }

        /// <summary>
        /// Same shape as LoopValuesAsString, but each entry goes through the looped parameter's
        /// GetDisplayValue, and the marker is returned for any loop type. It requires
        /// TTDUltraRootNode.Tag to hold a RootTest, since the cast sits outside any try; when no
        /// test has testIndex or the parameter is missing, the raw entries are used.
        /// </summary>
        public string LoopValuesFinalAsString
        {
            get
            {
                string loopValues = "";
                if (LoopValues.Count > 0 && LoopValues.Count < MAX_NO_LIST_ENTRY)
                {
                    string Value = "";
                    RootTest rt = (RootTest)TTDUltraTreeView.TTDUltraRootNode.Tag;
                    BaseTest bt = rt.FindTest(testIndex);

                    for (int i = 0; i < LoopValues.Count - 1; i++)
                    {
                        if (bt != null)
                        {
                            ParameterCls param = bt.Properties.Parameters.GetParameter(this.ParamName);
                            if(param != null)
                            {
                                Value = param.GetDisplayValue(LoopValues[i].ToString());
                            }
                            else
                            {
                                Value = LoopValues[i].ToString();
                            }
                            loopValues = loopValues + Value + ",";
                        }
                        else
                            loopValues = loopValues + LoopValues[i] + ",";
                    }

                    if (bt != null)
                    {
                        ParameterCls param = bt.Properties.Parameters.GetParameter(this.ParamName);
                        if (param != null)
                        {
                            Value = param.GetDisplayValue(LoopValues[LoopValues.Count - 1].ToString());
                        }
                        else
                        {
                            Value = LoopValues[LoopValues.Count - 1].ToString();
                        }
                        loopValues = loopValues + Value;
                    }
                    else
                        loopValues = loopValues + LoopValues[LoopValues.Count - 1];
                }
                else if (LoopValues.Count >= MAX_NO_LIST_ENTRY)
                {
                    loopValues = EXCEED_MAX + ":" + OriginalValue;
                }
                return loopValues;
            }
            // Assignments are ignored; the value is always computed from LoopValues.
            set { }
        }

        public int ArrayIndex
        {
            get { return arrayIndex; }
            set { arrayIndex = value; }
        }

        public string Array2DIndex
        {
            get { return array2DIndex; }
            set { array2DIndex = value; }
        }

        public long ScenarioID
        {
            // Both directions cast through int, so the effective range is that of int.
            get { return (int)scenarioID; }
            set { scenarioID = (int)value; }
        }

        public string DontRunCondition
        {
            get { return DontRunCond; }
            set { DontRunCond = value; }
        }
        public string TestIndex
        {
            get { return testIndex; }
            set { testIndex = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool IgnoreIntermediateResults
        {
            get { return ignoreIntermediateResults; }
            set { ignoreIntermediateResults = value; }
        }
        // Private functions

        private void SetLoopValuesForSSS(string loopValueString)
        {
            // Expands "start,stop,step" into LoopValues, e.g. "0,2,0.5" gives 0, 0.5, 1, 1.5, 2.
            // The list is cleared only on success. A failure is rethrown as a new Exception
            // carrying just the message, so the original exception type and stack are not kept.
            try
            {
                string strResult = "";
                string[] Result;
                int iNumResult;
                if (CalculateListOfValues(loopValueString, out Result, out strResult, out iNumResult))
                {
                    LoopValues.Clear();
                    for (int i = 0; i < iNumResult; i++)
                        LoopValues.Add(Result[i]);
                }
                else
                {
                    throw new Exception("Loop value for SSS is invalid");
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>The looped parameter of the test of that index under the root, or null (a folder loop, a missing test).</summary>
        private static ParameterCls FindLoopParam(RootTest root, string testIndex, string paramName)
        {
            // Returns null when any input is missing, so callers fall back to showing raw values.
            if (root == null || string.IsNullOrEmpty(testIndex) || string.IsNullOrEmpty(paramName))
                return null;
            // The root's own Index is compared first, so a loop on the root test itself is found;
            // other indexes go to FindTest.
            BaseTest test = root.Index == testIndex ? root : root.FindTest(testIndex);
            if (test == null || test.Properties.Parameters == null)
                return null;
            return test.Properties.Parameters.FindParam(paramName);
        }

        /// <summary>A loop value as this loop's parameter shows it (an enumeration's name, Yes/No, On/Off, ...).</summary>
        public string GetDisplayString(RootTest root, string value)
        {
            // Uses this loop's own TestIndex and ParamName; a value with no matching parameter
            // comes back unchanged.
            ParameterCls param = FindLoopParam(root, TestIndex, ParamName);
            return param == null ? value : param.GetDisplayValue(value);
        }

        /// <summary>
        /// The loop's values as the parameter shows them. A range with too many values to list
        /// shows its original text in the first row.
        /// </summary>
        public List<string> GetDisplayStrings(RootTest root, ArrayList loopValues, string testIndex, string paramName, string originalValue)
        {
            List<string> displayStrings = new List<string>();
            // Works only from its arguments, not this instance's fields, so it can show values of
            // a loop still being edited. An original value starting with the marker, e.g.
            // "LoopExceedMax:0,30000,1", yields just that one row.
            if (originalValue != null && originalValue.StartsWith(EXCEED_MAX))
            {
                displayStrings.Add(originalValue);
                return displayStrings;
            }
            ParameterCls param = FindLoopParam(root, testIndex, paramName);
            foreach (object value in loopValues)
            {
                // A null entry shows as "" and is still passed through GetDisplayValue when a
                // parameter is found.
                string text = value == null ? "" : value.ToString();
                displayStrings.Add(param == null ? text : param.GetDisplayValue(text));
            }
            return displayStrings;
        }

        // scheduler calls this function to get original value as defined in loop setup dialog
        // Loop setup dialog calls this function to get loop can set original value
        public string OriginalValue
        {
            get { return strOrigValue; }
            set
            {
                // Each branch refills LoopValues and then records the text; a loopType not listed
                // here leaves both unchanged.
                switch (loopType)
                {
                    case LoopTypes.STARTSTOPSTEP:
                        string strResult = "";
                        try
                        {
                            string[] Result;
                            int iNumResult;
                            // E.g. "1,3,1" gives ["1","2","3"] and "5,1,1" gives
                            // ["5","4","3","2","1"]. On failure the list and strOrigValue stay as
                            // before, and an Exception carrying only the message leaves the
                            // setter, whereas the other branches report errors in a dialog.
                            if (CalculateListOfValues(value, out Result, out strResult, out iNumResult))
                            {
                                LoopValues.Clear();
                                for (int i = 0; i < iNumResult; i++)
                                    LoopValues.Add(Result[i]);
                                strOrigValue = value;
                            }
                            else
                            {
                                throw new Exception("Loop value is invalid");
                            }
                        }
                        catch (Exception e)
                        {
                            throw new Exception(e.Message);
                        }
                        break;

                    case LoopTypes.LIST:
                        {
                            try
                            {
                                // The list is cleared before splitting, so a null value leaves it
                                // empty, keeps the old strOrigValue and shows the error dialog.
                                LoopValues.Clear();
                                string[] values = value.Split(',');
                                foreach (string strValue in values)
                                    LoopValues.Add(strValue);
                                strOrigValue = value;
                            }
                            catch (Exception e)
                            {
                                TraceMessage.Write(ToString(), "OriginalValue " + e.Message, TraceMessageType.Exception);
                                AppMessageDialog.Show("Error Calcuating List values", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
                            }
                            break;
                        }
                    case LoopTypes.BYCOUNT:
                        {
                            try
                            {
                                // The count is not parsed here; any string is accepted, e.g. "abc"
                                // becomes ["abc"].
                                LoopValues.Clear();
                                LoopValues.Add(value);
                                strOrigValue = value;
                            }
                            catch (Exception ex)
                            {
                                TraceMessage.Write(ToString(), "OriginalValue " + ex.Message, TraceMessageType.Exception);
                                AppMessageDialog.Show("Error in Count Value", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
                            }
                            break;
                        }
                    // Same single-entry handling as BYCOUNT, including its dialog text.
                    case LoopTypes.BYTIME:
                        {
                            try
                            {
                                LoopValues.Clear();
                                LoopValues.Add(value);
                                strOrigValue = value;
                            }
                            catch (Exception ex)
                            {
                                TraceMessage.Write(ToString(), "OriginalValue " + ex.Message, TraceMessageType.Exception);
                                AppMessageDialog.Show("Error in Count Value", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Exception);
                            }
                            break;
                        }
                }

            }
        }
        /// <summary>
        /// Decides whether typed loop text is a range or a list. Spaces are removed and everything
        /// is uppercased, list items included. If the whole text is exactly one
        /// SSS(start,stop,step), the type becomes STARTSTOPSTEP and only "start,stop,step" is
        /// returned. Otherwise each SSS(...) inside a list is expanded in place and the type stays
        /// LIST, e.g. "1, sss(2,4,1), 9" gives "1,2,3,4,9".
        /// </summary>
        public static string ParseSSSValue(string loopValue, out LoopTypes assignedLoopType)
        {
            assignedLoopType = LoopTypes.LIST;
            try
            {
                loopValue = loopValue.ToUpper().Replace(" ", "");
                // Matches plain decimals with an optional sign and fraction, such as "-1", "0.5"
                // or ".5"; exponent forms such as "1E3" do not match and stay as written.
                Regex r = new Regex(@"SSS\([-+]?[0-9]*\.?[0-9]+,[-+]?[0-9]*\.?[0-9]+,[-+]?[0-9]*\.?[0-9]+\)");
                MatchCollection replaceTexts = r.Matches(loopValue);
                if (replaceTexts.Count == 1 && replaceTexts[0].ToString() == loopValue)
                {
                    assignedLoopType = LoopTypes.STARTSTOPSTEP;
                    // Removes the wrapper, e.g. "SSS(1,20,1)" returns "1,20,1".
                    return (replaceTexts[0].ToString().Replace("SSS(", "").Replace(")", ""));
                }

                for (int i = 0; i < replaceTexts.Count; i++)
                {
                    Match replaceText = replaceTexts[i];
                    string sss = replaceText.ToString();
                    string strValue = sss.Replace("SSS(", "").Replace(")", "");
                    string[] Result;
                    int iNumResult;
                    string strResult = "";
                    if (CalculateListOfValues(strValue, out Result, out strResult, out iNumResult))
                    {
                        // Replace swaps every identical occurrence at once, so a repeated match of
                        // the same text finds nothing left to replace when its turn comes.
                        loopValue = loopValue.Replace(sss, strResult);
                    }
                    else
                    {
                        throw new Exception("SSS is invalid.  Correct form SSS(1,20,1)");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced; the caller receives the text as replaced so far, with
                // the type still LIST.
                TraceMessage.Write("LoopCondition.cs ParseSSSValue ", ex.Message, TraceMessageType.Exception);
            }
            return loopValue;
        }
        /// <summary>
        /// Expands "start,stop,step" text into values. Parts are parsed with the invariant culture,
        /// so "0.5" works, while "0,5" reads as two parts; only the first three parts are used, and
        /// fewer than three fail. The step's sign is forced toward stop, so "5,1,1" and "5,1,-1"
        /// both give 5,4,3,2,1. Equal start and stop give one value. No cap on the count applies
        /// here: "0,30000,1" yields 30001 entries.
        /// </summary>
        public static bool CalculateListOfValues(string strValue, out string[] Result, out string strResult, out int iNumElts)
        {
            List<string> lsRes = new List<string>();
            iNumElts = 0;
            Result = null;
            strResult = "";
            try
            {
                string[] values = strValue.Split(',');
                double start = double.Parse(values[0], CultureInfo.InvariantCulture);
                double stop = double.Parse(values[1], CultureInfo.InvariantCulture);
                double step = double.Parse(values[2], CultureInfo.InvariantCulture);
                // A zero step is refused with a warning dialog before any looping, since the range
                // would never reach stop.
                if (step == 0)
                {
                    AppMessageDialog.Show("Step Cannot be Zero(0)", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Warning);
                    return false;
                }
                if (step > 0 && start > stop)
                {
                    step = -step;
                }
                if (step < 0 && stop > start)
                {
                    step = -step; ;
                }
                // The sum is kept in decimal so a fraction step such as "0,1,0.1" adds up
                // exactly.
                for (decimal loop = (decimal)start; step > 0 ? loop <= (decimal)stop : loop >= (decimal)stop; loop += (decimal)step)
                {
                    // Values are printed with the invariant culture so "." stays the decimal
                    // point.
                    lsRes.Add(((double)loop).ToString(CultureInfo.InvariantCulture));
                }
                // All three outputs describe the same list: the array, its comma-joined text and
                // its length.
                Result = lsRes.ToArray();
                strResult = string.Join(",", lsRes.ToArray());
                iNumElts = lsRes.Count;
                return true;
            }
            catch (Exception ex)
            {
                // Parse errors, missing parts and decimal overflow from huge values end here as
                // false, with Result null, strResult empty and iNumElts 0.
                TraceMessage.Write("LoopCondition", "CalculateListOfValues " + ex.Message, TraceMessageType.Exception);
                return false;
            }
        }
        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

        }
        #endregion

    }
}
