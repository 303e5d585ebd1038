/*
 * Runs a QSPR test tree by building a QSPR.exe command line and handing it to ProcessUtil, and
 * reads per-unit values out of global variables. RunQSPRTestTree puts the quoted tree path and
 * fixed switches first, then the serial number, then one /gv switch per named global variable
 * through AddGlobalVariable. GetCurrentGV reads the CURRENT_UNIT_INDEX global and uses ParseUUT_SN
 * to pick that unit's slice of a separator-joined global value. TranslateGlobals expands $name$
 * tokens in a string with global variable values.
 */
using System;
using System.Windows.Forms;
using System.Text;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.CTE.ProcessUtility;
using System.Threading;
using System.Collections;
using System.Security.Cryptography;
using System.Collections.Concurrent;


namespace RALNOZA.CTE.QSPRWCNUtility.QSPR
{
    class QSPR_Automation
    {
        #region RunQSPRTestTree

        /// <summary>
        /// Separator between per-unit entries inside one global variable value; ParseUUT_SN splits
        /// on it.
        /// </summary>
        static string UUT_SN_SEP = "%^&";
        [QTMTest]
        [QTMParameter(ArgumentName = "TestTree", DisplayHint = DisplayHints.NORMAL | DisplayHints.FILE, Description = "QSPR test tree to run", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TimeOutSeconds", DisplayHint = DisplayHints.NORMAL, Description = "Timeout required to finish the test tree", DefaultValue = "3600", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SerialNumber", DisplayHint = DisplayHints.NORMAL, Description = "Serial Number of the unit", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV1_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV1_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV2_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV2_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV3_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV3_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV4_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV4_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV5_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV5_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV6_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV6_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV7_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV7_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV8_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV8_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV9_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV9_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV10_Name", DisplayHint = DisplayHints.NORMAL, Description = "Global variable name to use for logging, keep empty is no GV is used", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GV10_Value", DisplayHint = DisplayHints.NORMAL, Description = "Global variable value to use for logging", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CombineGVsWithSerialNumber", DisplayHint = DisplayHints.ENUM_LIST, Description = "Combine all GVs with SN", DefaultValue = "No", IOType = ParameterIOType.Input)]
        
        public bool RunQSPRTestTree(string TestTree, long TimeOutSeconds, string SerialNumber, string GV1_Name, string GV1_Value, string GV2_Name, string GV2_Value, string GV3_Name, string GV3_Value, string GV4_Name, string GV4_Value, string GV5_Name, string GV5_Value, string GV6_Name, string GV6_Value, string GV7_Name, string GV7_Value, string GV8_Name, string GV8_Value, string GV9_Name, string GV9_Value, string GV10_Name, string GV10_Value, bool CombineGVsWithSerialNumber)
        {
            try
            {
                StringBuilder main = new StringBuilder();

                // Quoting keeps a tree path that contains spaces as a single argument.
                main.Append ("\"" + TestTree + "\"");
                main.Append(" /close /suppressMessages /runtree /mode:auto");

                // Only the GV name decides whether a value is appended, so a named GV with an
                // empty value still adds "_". Example: SN "ABC", GV1 Site=3, GV2 unnamed, GV3
                // Slot=7 gives "ABC_3_7".
                if (CombineGVsWithSerialNumber)
                {
                    string AppendGV = "";
                    if (!string.IsNullOrEmpty(GV1_Name))
                    {
                        AppendGV += "_" + GV1_Value;
                    }
                    if (!string.IsNullOrEmpty(GV2_Name))
                    {
                        AppendGV += "_" + GV2_Value;
                    }
                    if (!string.IsNullOrEmpty(GV3_Name))
                    {
                        AppendGV += "_" + GV3_Value;
                    }
                    if (!string.IsNullOrEmpty(GV4_Name))
                    {
                        AppendGV += "_" + GV4_Value;
                    }
                    if (!string.IsNullOrEmpty(GV5_Name))
                    {
                        AppendGV += "_" + GV5_Value;
                    }
                    if (!string.IsNullOrEmpty(GV6_Name))
                    {
                        AppendGV += "_" + GV6_Value;
                    }
                    if (!string.IsNullOrEmpty(GV7_Name))
                    {
                        AppendGV += "_" + GV7_Value;
                    }
                    if (!string.IsNullOrEmpty(GV8_Name))
                    {
                        AppendGV += "_" + GV8_Value;
                    }
                    if (!string.IsNullOrEmpty(GV9_Name))
                    {
                        AppendGV += "_" + GV9_Value;
                    }
                    if (!string.IsNullOrEmpty(GV10_Name))
                    {
                        AppendGV += "_" + GV10_Value;
                    }
                    // The suffixed serial only feeds the /sn switch below; the caller's argument
                    // is unchanged.
                    SerialNumber += AppendGV;
                }
                main.Append(" /sn:" + SerialNumber);

                // Switches follow GV1 to GV10 order; each call returns the same builder, so the
                // reassignment keeps the one instance.
                main = AddGlobalVariable(main, GV1_Name, GV1_Value);
                main = AddGlobalVariable(main, GV2_Name, GV2_Value);
                main = AddGlobalVariable(main, GV3_Name, GV3_Value);
                main = AddGlobalVariable(main, GV4_Name, GV4_Value);
                main = AddGlobalVariable(main, GV5_Name, GV5_Value);
                main = AddGlobalVariable(main, GV6_Name, GV6_Value);
                main = AddGlobalVariable(main, GV7_Name, GV7_Value);
                main = AddGlobalVariable(main, GV8_Name, GV8_Value);
                main = AddGlobalVariable(main, GV9_Name, GV9_Value);
                main = AddGlobalVariable(main, GV10_Name, GV10_Value);

                string strOutPut, strError;
                string stdErrOut = "";
                // The process result becomes the test result; the captured output and error
                // strings are discarded, and TimeOutSeconds is passed through unchanged.
                return processUtility.SpawnProcess("QSPR.exe", "", main.ToString(), false, "", "", TimeOutSeconds, false, true, out strOutPut, out strError, out stdErrOut);
               
            }
            catch (Exception ex)
            {
                // Any exception while building the command or spawning is written to the debug log
                // under "Error" and reported as a failed test.
                DebugMessage.Write ("Error", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// One ProcessUtil per QSPR_Automation instance, reused by every RunQSPRTestTree call.
        /// </summary>
        private ProcessUtil processUtility = new ProcessUtil();

        /// <summary>
        /// Appends to and returns the caller's builder rather than a copy; a null or empty name
        /// leaves it untouched. Example: ("Site", "3") appends " /gv:Site=3".
        /// </summary>
        private StringBuilder AddGlobalVariable(StringBuilder main, string GVName, string GVValue)
        {
            StringBuilder AddGV = main;
            if (string.IsNullOrEmpty(GVName))
            {
                return AddGV;
            }
            AddGV.Append(" /gv:" + GVName + "=" + GVValue);
            return AddGV;
        }


        /// <summary>
        /// Produces a 1-based table. "A%^&amp;B%^&amp;C" gives {1:A, 2:B, 3:C}. Empty entries are
        /// dropped, so "A%^&amp;%^&amp;B" gives {1:A, 2:B} and later positions shift. A string
        /// without the separator becomes {1:whole string}. A null input throws inside the try,
        /// which is swallowed, leaving the table empty.
        /// </summary>
        public static void ParseUUT_SN(string uut_SN, out Hashtable hashUUT_SN)
        {
            hashUUT_SN = new Hashtable();
            try
            {
                if (uut_SN.Contains(UUT_SN_SEP))
                {
                    string[] tmpUUT_SN = uut_SN.Split(new string[] { UUT_SN_SEP }, StringSplitOptions.RemoveEmptyEntries);

                    // Index starts at 1 so keys line up with CURRENT_UNIT_INDEX, where 0 means "no
                    // particular unit".
                    for (int nIndex = 1; nIndex <= tmpUUT_SN.Length; nIndex++)
                    {
                        hashUUT_SN.Add(nIndex, tmpUUT_SN[nIndex - 1]);
                    }
                }
                else
                {
                    hashUUT_SN.Add(1, uut_SN);
                }
            }
            catch { }
        }
        /// <summary>
        /// Returns the current unit's slice of the global variable named GVName. Example: value
        /// "SN1%^&amp;NA%^&amp;SN3" with index 3 yields "SN3" and true; index 2 yields "NA", sets
        /// InvalidGV to "True" and returns false; index 0 yields the whole string and true.
        /// </summary>
        [QTMTest]
        public static bool GetCurrentGV(out int Index, out string UnitString, String GVName)
        {
			UnitString = "";
            Index = 0;
            try
            {
                String tmp;

                GlobalVariable.GetGlobalVariable("CURRENT_UNIT_INDEX", out tmp);
                // A non-numeric or out-of-range index throws here and ends in the catch with
                // false.
                Index = short.Parse(tmp);


                GlobalVariable.GetGlobalVariable(GVName, out UnitString);
                // Index 0 returns the unsplit value and leaves InvalidGV as it was.
                if (Index == 0)
                {
                    return true;
                }

                Hashtable HashStatus;
                ParseUUT_SN(UnitString, out HashStatus);
                // An index beyond the number of entries fails, and UnitString keeps the whole
                // unsplit value.
                if (HashStatus.Count < Index)
                {
                    return false;
                }
                UnitString = (string)HashStatus[Index];
                // An entry beginning with "NA" marks the unit as not applicable. InvalidGV records
                // that for later steps.
                if (UnitString.StartsWith("NA"))
                {
                    GlobalVariable.SetGlobalVariable("InvalidGV", "True");
                    return false;
                }
                GlobalVariable.SetGlobalVariable("InvalidGV", "False");
                UnitString = (string)HashStatus[Index];
                return true;
            }
            catch(Exception te)
            {
                // The exception text becomes the returned UnitString, so callers see the cause in
                // place of a value.
                UnitString = "Error Getting GV" + te.Message;
                return false;
            }
        }

#endregion
       
        /// <summary>
        /// Replaces each $name$ token with the named global variable's value. Example: "run $A$ -x
        /// $B$" with A=1 and B=2 gives "run 1 -x 2". A lookup failure throws and is not caught
        /// here.
        /// </summary>
        [QTMTest]
        public string TranslateGlobals(string cmdStr)
        {
            int start;
            int end;
            string globalVariable;
            string expandedCmdStr = cmdStr;

            // Each pass searches again from the start of the already expanded string, so text that
            // a substitution inserts is scanned too.
            while ((start = expandedCmdStr.IndexOf('$')) >= 0)
            {
                end = expandedCmdStr.IndexOf('$', start + 1);

                if (end >= 0)
                {
                    globalVariable = expandedCmdStr.Substring(start + 1, end - start - 1);
                    string value;

                    if (!GlobalVariable.GetGlobalVariable(globalVariable, out value))
                    {
                        throw new Exception("Failed to get global variable:" + globalVariable);
                    }

                    globalVariable = "$" + globalVariable + "$";
                    // Replace swaps every occurrence of the same token in one pass.
                    expandedCmdStr = expandedCmdStr.Replace(globalVariable, value);
                }
                else
                {
                    // A lone '$' with no closing partner ends expansion and is left in the output
                    // as it is.
                    break;
                }
            }

            return expandedCmdStr;
        }
    }
}
