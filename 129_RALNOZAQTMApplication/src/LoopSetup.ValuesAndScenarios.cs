/*
 * Handles the value side of the loop setup form. It checks typed parameter values and turns them
 * into the stored form, builds default value lists from a parameter's upper or lower limit, and
 * moves loop conditions between the edit controls and the loop grid. ProcessScenarioInput commits
 * a condition: it validates it, then either appends a new grid column or replaces an existing one.
 * ColumnChanged and AssignLoopNameValues then load the condition back into the controls. Grid
 * columns and loopScenario.LoopConditions keep the same order after four leading grid columns, so
 * a column index minus four gives the condition index. The userEdited flag ties the two directions
 * together, because ColumnChanged asks before discarding an edit and loading a condition clears
 * the flag.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Management;
using System.Globalization;
using Infragistics.Win.Misc;

namespace RALNOZA.QTMApplication
{
	/// <summary>
	/// Summary description for LoopSetup.
	/// </summary>
	public partial class LoopSetup : System.Windows.Forms.Form
	{
           

        /// <summary>
        /// Checks comma-separated user input against the parameter's display hint and Constraints,
        /// and returns the text to store. Check box hints come back as 1 and 0, enum lists come
        /// back as index numbers and user-defined lists come back as typed. Every rejection is an
        /// exception whose message starts with " - Invalid Value: " followed by the offending
        /// entry.
        /// </summary>
        private string ValidateValues(ParameterCls tParam, string userinput, LoopTypes looptype)
        {
            try
            {
                // parsedString starts as the raw input, so a hint that does not rebuild it,
                // including the default branch, returns the input unchanged.
                string parsedString = userinput;
                bool isNumeric = false;

                // Split keeps empty parts, so "1,,0" gives three entries, and the empty middle one
                // fails every check box switch below.
                string[] enteredValues = userinput.Split(',');
                // Only the first entry decides whether the whole input counts as numeric: "1,0" is
                // numeric and "yes,no" is not. In a mixed input such as "1,no" the later entry is
                // held to the first entry's form and rejected. Anything double.Parse accepts
                // counts, so "1.0" sets isNumeric even though it matches none of the exact strings
                // below.
                try
                {
                    double.Parse(enteredValues[0], CultureInfo.InvariantCulture);
                    isNumeric = true;
                }
                catch
                {
                    isNumeric = false;
                }

                // Constraints holds the allowed values separated by semicolons, and the
                // user-defined list check compares against these pieces.
                string[] paramValues = tParam.Constraints.Split(';');
                // Only non-empty input goes through the display hint rules.
                if (userinput.Length > 0)
                {
                    switch (tParam.DisplayHint)
                    {
                        // Yes/No check box: each entry is lowercased but not trimmed, and it must
                        // be 1 or 0 when the input is numeric, or yes or no when it is not.
                        // "Yes,NO" returns "1,0", while " yes" with a leading space falls into the
                        // default branch.
                        case QTMInterface.ParamDisplayHint.DISPHINT_CHK_BOX_YES_NO:
                            // The result is rebuilt from nothing, so it holds only the normalised
                            // digits and never the typed words.
                            parsedString = "";
                            for (int count = 0; count < enteredValues.Length; count++)
                            {
                                switch (enteredValues[count].ToLower())
                                {
                                    // The digit form is accepted only when the first entry was
                                    // numeric, which keeps one form through the whole input.
                                    case ("1"):
                                        if (!isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter Yes or No";
                                            throw new Exception(errorMessage);
                                        }
                                        // A comma goes in front of every value after the first, so
                                        // the result has no leading or trailing comma.
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",1";
                                        }
                                        else
                                        {
                                            parsedString = "1";
                                        }
                                        break;

                                    // The word form is rejected when the input started with a
                                    // number, so "1,yes" fails here.
                                    case ("yes"):
                                        if (isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter 0 or 1";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",1";
                                        }
                                        else
                                        {
                                            parsedString = "1";
                                        }
                                        break;

                                    case ("0"):
                                        if (!isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter Yes or No";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",0";
                                        }
                                        else
                                        {
                                            parsedString = "0";
                                        }
                                        break;

                                    case ("no"):
                                        if (isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter 0 or 1";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",0";
                                        }
                                        else
                                        {
                                            parsedString = "0";
                                        }
                                        break;

                                    // Any other text, including a blank entry from a doubled
                                    // comma, ends the whole validation with an exception.
                                    default:
                                        string invalidValueMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                        invalidValueMessage += "The valid values are: On,Off OR 0,1";
                                        throw new Exception(invalidValueMessage);
                                }
                            }
                            break;

                        // Two hint values share the True/False rules. The same 1 and 0
                        // normalisation applies, with "true" and "false" as the word forms, so
                        // "False,TRUE" returns "0,1".
                        case QTMInterface.ParamDisplayHint.DISPHINT_CHK_BOX_CAPS:
                        case (int)QTMInterface.DisplayHints.CTST_DISPHINT_CHECK:
                            parsedString = "";
                            for (int count = 0; count < enteredValues.Length; count++)
                            {
                                switch (enteredValues[count].ToLower())
                                {
                                    case ("1"):
                                        if (!isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter True or False";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",1";
                                        }
                                        else
                                        {
                                            parsedString = "1";
                                        }
                                        break;

                                    case ("true"):
                                        if (isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter 0 or 1";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",1";
                                        }
                                        else
                                        {
                                            parsedString = "1";
                                        }
                                        break;

                                    case ("0"):
                                        if (!isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter True or False";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",0";
                                        }
                                        else
                                        {
                                            parsedString = "0";
                                        }
                                        break;

                                    case ("false"):
                                        if (isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter 0 or 1";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",0";
                                        }
                                        else
                                        {
                                            parsedString = "0";
                                        }
                                        break;

                                    default:
                                        string invalidValueMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                        invalidValueMessage += "The valid values are: True,False OR 1,0";
                                        throw new Exception(invalidValueMessage);
                                }
                            }
                            break;

                        // On/Off check box, following the same pattern: "on" and "1" give 1, "off"
                        // and "0" give 0, and each entry must use the same form as the first.
                        case QTMInterface.ParamDisplayHint.DISPHINT_CHK_BOX_ON_OFF:
                            parsedString = "";
                            for (int count = 0; count < enteredValues.Length; count++)
                            {
                                switch (enteredValues[count].ToLower())
                                {
                                    case ("1"):
                                        if (!isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter On or Off";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",1";
                                        }
                                        else
                                        {
                                            parsedString = "1";
                                        }
                                        break;

                                    case ("on"):
                                        if (isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter 0 or 1";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",1";
                                        }
                                        else
                                        {
                                            parsedString = "1";
                                        }
                                        break;

                                    case ("0"):
                                        if (!isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter Yes or No";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",0";
                                        }
                                        else
                                        {
                                            parsedString = "0";
                                        }
                                        break;

                                    case ("off"):
                                        if (isNumeric)
                                        {
                                            string errorMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                            errorMessage += "Please enter 0 or 1";
                                            throw new Exception(errorMessage);
                                        }
                                        if (parsedString.Length > 0)
                                        {
                                            parsedString += ",0";
                                        }
                                        else
                                        {
                                            parsedString = "0";
                                        }
                                        break;

                                    default:
                                        string invalidValueMessage = " - Invalid Value: " + enteredValues[count] + ".\n ";
                                        invalidValueMessage += "The valid values are: On,Off OR 0,1";
                                        throw new Exception(invalidValueMessage);
                                }
                            }
                            break;

                        // User-defined list: the input passes only if every value equals one of
                        // the semicolon pieces of Constraints, and it is then returned as typed.
                        case QTMInterface.ParamDisplayHint.DISPHINT_CHK_BOX_USER_DFN:
                            ArrayList loopValues = new ArrayList();
                            // For start/stop/step input the values are expanded into every step
                            // before checking. "1,5,2" gives 1, 3, 5 and each one must be allowed.
                            // The integer parse is tried first; if any of the three parts is not
                            // an int, all three are parsed as decimals instead.
                            if (looptype == LoopTypes.STARTSTOPSTEP)
                            {
                                try
                                {
                                    //Int
                                    int start = int.Parse(enteredValues[0]), stop = int.Parse(enteredValues[1]), step = int.Parse(enteredValues[2]);
                                    // A step of zero falls through to the decimal parse below,
                                    // which rejects it. A negative step is turned toward stop, as
                                    // the loop's own expansion does.
                                    if (step == 0)
                                    {
                                        throw new Exception();
                                    }
                                    if (step < 0 && start <= stop)
                                    {
                                        step = -step;
                                    }
                                    // The range includes stop. An input with fewer than three parts
                                    // throws an index error, which becomes the returned error
                                    // message.
                                    for (int loopVal = start; loopVal <= stop; loopVal += step)
                                    {
                                        loopValues.Add(loopVal);
                                    }
                                }
                                catch
                                {
                                    //Double
                                    decimal start = decimal.Parse(enteredValues[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture), stop = decimal.Parse(enteredValues[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture), step = decimal.Parse(enteredValues[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
                                    if (step == 0)
                                    {
                                        string errorMessage = " - Invalid Value: " + enteredValues[2] + ".\n ";
                                        errorMessage += "The step cannot be zero.";
                                        throw new Exception(errorMessage);
                                    }
                                    if (step < 0 && start <= stop)
                                    {
                                        step = -step;
                                    }
                                    // Decimal addition keeps the steps exact, so the values match
                                    // the constraints and stop is not left out.
                                    for (decimal loopVal = start; loopVal <= stop; loopVal += step)
                                    {
                                        loopValues.Add((double)loopVal);
                                    }
                                }
                            }
                            else
                            {
                                // A plain list keeps each entry as its original untrimmed string;
                                // trimming happens only in the comparison.
                                for (int ii = 0; ii < enteredValues.Length; ii++)
                                {
                                    loopValues.Add(enteredValues[ii]);
                                }
                            }

                            // Each value is tried against every constraint piece, and the first
                            // value that matches none ends validation with the allowed values
                            // listed.
                            for (int loopValCount = 0; loopValCount < loopValues.Count; loopValCount++)
                            {
                                bool enteredValIsValid = false;

                                for (int paramCount = 0; paramCount < paramValues.Length; paramCount++)
                                {
                                    // Non-numeric input is matched as trimmed text with case
                                    // counted, so "Fast" does not match a constraint "fast".
                                    if (!isNumeric)
                                    {
                                        if (loopValues[loopValCount].ToString().Trim() == paramValues[paramCount].Trim())
                                        {
                                            enteredValIsValid = true;
                                            // Setting the counter to the length ends the inner
                                            // loop, so enteredValIsValid keeps the true from the
                                            // match instead of being overwritten by later pieces.
                                            paramCount = paramValues.Length;
                                        }
                                        else
                                        {
                                            enteredValIsValid = false;
                                        }
                                    }
                                    else
                                    {
                                        if (Convert.ToDouble(loopValues[loopValCount], CultureInfo.InvariantCulture) == Convert.ToDouble(paramValues[paramCount], CultureInfo.InvariantCulture))
                                        {
                                            enteredValIsValid = true;
                                            paramCount = paramValues.Length;
                                        }
                                        else
                                        {
                                            enteredValIsValid = false;
                                        }
                                    }
                                }
                                if (!enteredValIsValid)
                                {
                                    string errorMessage = " - Invalid Value: " + loopValues[loopValCount] + ".\n ";
                                    errorMessage += "The valid values are: " + tParam.Constraints;
                                    throw new Exception(errorMessage);
                                }
                                // The returned text is the input as typed, not the expanded range,
                                // because the expansion serves only the check.
                                parsedString = userinput;
                            }
                            break;

                        // Enum list: CreateNameValueList turns Constraints into two lists that are
                        // read in parallel by position, with display names in valueList and their
                        // numbers in indexList. Entered names are translated into numbers, while
                        // entered numbers are checked and kept.
                        case QTMInterface.ParamDisplayHint.DISPHINT_ENUM_LIST_BOX:
                            ArrayList valueList;
                            ArrayList indexList;
                            TTDParamView.CreateNameValueList(tParam.Constraints, out valueList, out indexList);

                            // Both lists are joined with commas only so that error messages can
                            // show the allowed choices.
                            string valString = "";
                            string indexString = "";
                            for (int ii = 0; ii < valueList.Count; ii++)
                            {
                                if (ii == 0)
                                {
                                    valString = valueList[ii].ToString();
                                    indexString = indexList[ii].ToString();
                                }
                                else
                                {
                                    valString += "," + valueList[ii].ToString();
                                    indexString += "," + indexList[ii].ToString();
                                }
                            }
                            bool validEnumVal = false;
                            parsedString = "";
                            // Input that started with a name: each entry is trimmed and matched
                            // against the names without regard to case, then replaced by the
                            // number at the same position. With names Low,High and numbers 0,1,
                            // "high, low" returns "1,0".
                            if (!isNumeric)
                            {
                                for (int enteredVal = 0; enteredVal < enteredValues.Length; enteredVal++)
                                {
                                    try
                                    {
                                        int temp = int.Parse(enteredValues[enteredVal]);
                                        string errorMessage = " - Invalid Value: " + enteredValues[enteredVal] + ".\n ";
                                        errorMessage += "The valid values are: " + valString;
                                        throw new Exception(errorMessage);
                                    }
                                    catch
                                    {
                                        //do nothing
                                    }
                                    for (int paramIndex = 0; paramIndex < valueList.Count; paramIndex++)
                                    {
                                        if (enteredValues[enteredVal].Trim().ToLower() == valueList[paramIndex].ToString().Trim().ToLower())
                                        {
                                            validEnumVal = true;
                                            if (parsedString.Length > 0)
                                            {
                                                parsedString += "," + indexList[paramIndex].ToString();
                                            }
                                            else
                                            {
                                                parsedString = indexList[paramIndex].ToString();
                                            }
                                            // The first matching name wins, so a later duplicate
                                            // in valueList is never reached.
                                            break;
                                        }
                                        else
                                        {
                                            validEnumVal = false;
                                        }
                                    }
                                    if (!validEnumVal)
                                    {
                                        string errorMessage = " - Invalid Value: " + enteredValues[enteredVal] + ".\n ";
                                        errorMessage += "The valid values are: " + valString;
                                        throw new Exception(errorMessage);
                                    }
                                }
                            }
                            else
                            {
                                // Input that started with a number: each entry must parse as an
                                // int or be blank, and it must equal one of the numbers in
                                // indexList. The entries are kept as typed.
                                for (int enteredVal = 0; enteredVal < enteredValues.Length; enteredVal++)
                                {
                                    try
                                    {
                                        if (enteredValues[enteredVal].Trim() != "")
                                        {
                                            int temp = int.Parse(enteredValues[enteredVal]);
                                        }
                                    }
                                    catch
                                    {
                                        string errorMessage = " - Invalid Value: " + enteredValues[enteredVal] + ".\n ";
                                        errorMessage += "The valid values are: " + indexString;
                                        throw new Exception(errorMessage);
                                    }
                                    for (int paramIndex = 0; paramIndex < indexList.Count; paramIndex++)
                                    {
                                        // A blank entry is accepted without comparison and copied
                                        // into the result, so "1,,2" keeps its empty middle value
                                        // as long as indexList is not empty.
                                        if (enteredValues[enteredVal].Trim() == "")
                                        {
                                            validEnumVal = true;
                                            if (parsedString.Length > 0)
                                            {
                                                parsedString += "," + enteredValues[enteredVal];
                                            }
                                            else
                                            {
                                                parsedString = enteredValues[enteredVal];
                                            }
                                            break;

                                        }
                                        else if (int.Parse(enteredValues[enteredVal]) == (int)indexList[paramIndex])
                                        {
                                            validEnumVal = true;
                                            if (parsedString.Length > 0)
                                            {
                                                parsedString += "," + enteredValues[enteredVal];
                                            }
                                            else
                                            {
                                                parsedString = enteredValues[enteredVal];
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            validEnumVal = false;
                                        }
                                    }
                                    if (!validEnumVal)
                                    {
                                        string errorMessage = " - Invalid Value: " + enteredValues[enteredVal] + ".\n ";
                                        errorMessage += "The valid values are: " + indexString;
                                        throw new Exception(errorMessage);
                                    }
                                }
                            }
                            break;

                        default:
                            break;
                           

                    }

                }
                else
                {
                    // With empty input the result is the first full value of Constraints.
                    parsedString = paramValues[0];
                }
                return parsedString;
            }
            catch (Exception err)
            {
                // Every failure, whether a validation message or a parse error from the framework,
                // is rethrown as a plain Exception that carries only the message. Callers
                // therefore see one exception type and do not get the original stack.
                throw new Exception(err.Message);
            }
            
        }

        /// <summary>
        /// Fills the given loop as a LIST loop whose values all equal the parameter's upper or
        /// lower limit, one value per grid row. buttonPressed must be "UL" or "LL"; any other text
        /// returns at once and leaves the loop untouched.
        /// </summary>
        private void CreateDefaultValueLoop(LoopCondition loop, ParameterCls tParam,string buttonPressed)
        {
            try
            {
                string defaultValuesList = "";
                string defaultValue = "";

                switch (buttonPressed)
                {
                    case ("UL"):
                        defaultValue = tParam.UpperLimit;
                        break;
                    case ("LL"):
                        defaultValue = tParam.LowerLimit;
                        break;                   
                    default:
                        return;
                }

                // For a data-table parameter only the 2D index text is copied, and no values are
                // added to the list.
                if (tParam.IsParamDataTable())
                {
                    loop.Array2DIndex = txt2DArrayIndex.Text;
                }
                else if (tParam.NoOfElements > 1)
                {
                    if (cmParamterIndex.Value.ToString() == "All")
                    {
                        // -1 stands for all elements, and AssignLoopNameValues shows it again as
                        // "All" in the drop-down.
                        loop.ArrayIndex = -1;
                    }
                    else
                    {
                        // Any drop-down text other than "All" must parse as an int; if it does
                        // not, the error reaches the caller through the catch below.
                        loop.ArrayIndex = int.Parse(cmParamterIndex.Value.ToString());
                    }
                    string[] valSplit = defaultValue.Split(',');
                    int i = 0;
                    if (loop.ArrayIndex != -1)
                    {
                        i = loop.ArrayIndex;
                    }
                    // The loop adds Rows.Count - 1 values, each followed by a comma, then one
                    // final value, giving one value per row. With limit "1,2,3", element 2 and
                    // three rows the list is "3,3,3"; with no rows it is still one value.
                    for (int count = 0; count < (gridTable.Rows.Count - 1); count++)
                    {
                        // An element index past the last limit value throws here, and the error
                        // reaches the caller through the catch below.
                        defaultValuesList += valSplit[i] + ",";
                    }
                    defaultValuesList += valSplit[i];
                }
                else
                {
                    // -2 marks a scalar parameter. AssignLoopNameValues sets the index drop-down
                    // only for -1 and above, so the drop-down is left alone for these loops.
                    loop.ArrayIndex = -2;
                    for (int count = 0; count < (gridTable.Rows.Count - 1); count++)
                    {
                        defaultValuesList += defaultValue + ",";
                    }
                    defaultValuesList += defaultValue;
                }

                // The loop always becomes a LIST loop and carries the parameter's data type and
                // nullability.
                loop.LoopType = LoopTypes.LIST;
                loop.OriginalValue = defaultValuesList;
                loop.DataType = tParam.DataType;
                loop.IsNullable = tParam.IsNullable;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// Closes the dialog with Cancel only when IsOKToCloseDialog allows it. cancelPressed
        /// records the outcome and is false when the dialog stays open.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (IsOKToCloseDialog())
            {
                this.DialogResult = DialogResult.Cancel;
                cancelPressed = true;
                this.Close();
            }
            else
            {
                cancelPressed = false;
            }
        }//end Cancel click

        /// <summary>
        /// Expands the start,stop,step text into explicit values, adds them to the list text box,
        /// then switches the dialog to list mode.
        /// </summary>
        private void btnUpdateList_Click(object sender, System.EventArgs e)
        {
            // A throwaway scenario with this one condition lets IsExceedMaxLoopCount judge the
            // range on its own before it is expanded.
            LoopCondition tempLoop = new LoopCondition();
            tempLoop.LoopType = LoopTypes.STARTSTOPSTEP;
            tempLoop.OriginalValue = textSSS.Text;
            LoopScenarioValues loopValues = new LoopScenarioValues();
            loopValues.LoopConditions.Add(tempLoop);
            if (IsExceedMaxLoopCount(loopValues))
            {
                AppMessageDialog.Show("Loop conditions exceed max loop count, please add loop conditions manually.", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                return;
            }
            string valuesList ="";
            string[] listValues;
            int numOfValues;
            // When CalculateListOfValues returns false, the list text is not changed.
            if (LoopCondition.CalculateListOfValues(textSSS.Text, out listValues, out valuesList, out numOfValues))
            {
                // A list box still showing the "Comma Delimited Value" placeholder is replaced.
                // Existing content gets the new values appended after a comma, so repeated clicks
                // build a longer list.
                if (textList.Text.Trim().StartsWith("Comma"))
                {
                    textList.Text = valuesList;
                }
                else if (textList.Text.Trim().Length > 0)
                {
                    textList.Text += "," + valuesList;
                }
                else
                {
                    textList.Text = valuesList;
                }
            }
            // List mode is selected even when the range could not be expanded.
            radioList.Checked = true;
        }

     

        /// <summary>
        /// Marks every grid row as selected, then unchecks the rows whose entry in list reads
        /// false. The list is applied only when its length equals the row count; otherwise every
        /// row stays selected.
        /// </summary>
        private void CheckGridRows(ArrayList list)
        {
            foreach (DataRow dr in gridTable.Rows)
            {
                // Column 1 of the backing table is set to "true" for every row before any list
                // entry is read.
                dr[1] = "true";
            }

            if (list.Count == gridTable.Rows.Count)
            {
                for (int temp = 0; temp < list.Count; temp++)
                {
                    bool tempCheck = true;
                    try
                    {
                        // bool.Parse accepts True or False in any case. Any other text leaves
                        // tempCheck true, so only an explicit false unchecks a row.
                        tempCheck = bool.Parse(list[temp].ToString());
                    }
                    catch (System.FormatException)
                    {
                    }
                    catch (System.ArgumentNullException)
                    {
                    }
                    if (!tempCheck)
                    {
                        // Only false values are written, and they go through the grid cell rather
                        // than the table; UpdateData below pushes them on.
                        loopGrid.Rows[temp].Cells[SELECTION].Value = tempCheck;
                    }
                }
            }
            try
            {
                // UpdateData commits the grid's pending cell edits to its data source. A failure
                // is shown to the user instead of being thrown.
                loopGrid.UpdateData();
            }
            catch (Exception er)
            {
                AppMessageDialog.Show(this, er.Message, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Exception);
            }
            
        }

        /// <summary>
        /// Writes the list entries in order into column 3 of the table rows, starting at the first
        /// row. An entry beyond the last row, or one that is not a string, throws, and that entry
        /// and all that follow are silently dropped.
        /// </summary>
        private void AddDescription(ArrayList list)
        {
            try
            {
                int index = 0;

                foreach (string str in list)
                {
                    gridTable.Rows[index][3] = str;
                    index += 1;
                }
            }
            catch { }
        }

        /// <summary>
        /// Works like AddDescription but writes into column 2 of the table rows.
        /// </summary>
        private void AddDontRunCondition(ArrayList list)
        {
            try
            {
                int index = 0;

                foreach (string str in list)
                {
                    gridTable.Rows[index][2] = str;
                    index += 1;
                }
            }
            catch { }
        }

        /// <summary>
        /// Commits the loop condition from the edit controls when one of the change buttons is
        /// clicked. Returns true after a grid column is added or replaced. Returns false when
        /// validation fails, the loop limit is hit, the name is already taken or anything throws.
        /// </summary>
        private bool ProcessScenarioInput(object sender)
        {
            try
            {
                LoopCondition tempLoopCond = new LoopCondition();
                // insertData, duplicateIndex and loopForAllTests start with values for the normal
                // insert path, and the all-tests branch below changes all three.
                bool insertData = true;
                int duplicateIndex = -1;
                bool loopForAllTests = false;

                // sender must be an UltraButton, and its caption decides whether the loop runs on
                // the input value, the upper limit or the lower limit.
                UltraButton tempButton = (UltraButton)sender;

                //Loop from File/GV conditions handling
                if (currentCol != null && currLoopCond != null && currLoopCond.TestName == ALL_TESTS)
                {
                    // When an all-tests condition is selected in the grid, a start/stop/step or
                    // list edit is written straight into that condition, and ValidateConditions is
                    // skipped.
                    if (radioSSS.Checked || radioList.Checked)
                    {
                        if (radioSSS.Checked)
                        {
                            currLoopCond.LoopType = LoopTypes.STARTSTOPSTEP;
                            currLoopCond.OriginalValue = textSSS.Text.Trim();
                        }
                        else
                        {
                            currLoopCond.LoopType = LoopTypes.LIST;
                            currLoopCond.OriginalValue = textList.Text.Trim();
                        }

                        // tempLoopCond now refers to the same object as currLoopCond, so the grid
                        // update below works on the edited instance.
                        tempLoopCond = currLoopCond;
                        insertData = false;
                        // duplicateIndex is set to 1 rather than -1, so the code below takes the
                        // replace path instead of reporting a duplicate name.
                        duplicateIndex = 1;
                        loopForAllTests = true;
                    }
                }

                if (!loopForAllTests)
                {
                    // ValidateConditions fills tempLoopCond through the ref parameter. A false
                    // result stops here with the scenario unchanged.
                    if (!ValidateConditions(ref tempLoopCond,tempButton))
                    {
                        return false;
                    }

                    // A caption containing INPUT loops on the input parameter. The UL and LL
                    // branches append those two letters to the loop name, and AssignLoopNameValues
                    // removes them again when the condition is shown.
                    if (tempButton.Text.IndexOf(LoopSetup.INPUT) >= 0)
                    {
                        tempLoopCond.LoopOnType = LoopOnTypes.INPUTPARAM;
                        if (treeParam.SelectedNodes.Count > 0)
                        {
                            ParameterCls tParam = (ParameterCls)treeParam.SelectedNodes[0].Tag;

                            // A data-table parameter needs a valid 2D index. Validate2DArryIndex
                            // throws on bad text, and that message is shown and ends the commit.
                            if (tParam.IsParamDataTable())
                            {
                                try
                                {
                                    Validate2DArryIndex(txt2DArrayIndex.Text);
                                    tempLoopCond.Array2DIndex = txt2DArrayIndex.Text;
                                }
                                catch (Exception er)
                                {
                                    AppMessageDialog.Show(this, er.Message, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Exception);
                                    return false;
                                }
                            }
                         }
                        
                    }
                    else if (tempButton.Text.IndexOf("UL") >= 0)
                    {
                        tempLoopCond.LoopName += "UL";
                        tempLoopCond.LoopOnType = LoopOnTypes.UL;
                    }
                    else if (tempButton.Text.IndexOf("LL") >= 0)
                    {
                        tempLoopCond.LoopName += "LL";
                        tempLoopCond.LoopOnType = LoopOnTypes.LL;
                    }

                    // Count and time loops skip ValidateLoopParameter, while every other loop type
                    // must pass it.
                    if (tempLoopCond.LoopType != LoopTypes.BYCOUNT && tempLoopCond.LoopType != LoopTypes.BYTIME && !loopScenario.ValidateLoopParameter(tempLoopCond))
                    {
                        return false;
                    }
                }

                LoopScenarioValues tempLoopValues = new LoopScenarioValues();
                tempLoopValues.LoopConditions.Add(tempLoopCond);
                
                // && binds tighter than ||. The commit is refused when the scenario already
                // exceeds the limit and the name box differs from the first condition's LoopName.
                // It is also refused when the scenario has conditions and the new condition alone
                // exceeds the limit.
                if ((loopScenario != null) && IsExceedMaxLoopCount(loopScenario) && txtLoopName.Text.Trim() != ((LoopCondition)loopScenario.LoopConditions[0]).LoopName
                    || (loopScenario.LoopConditions.Count > 0 && IsExceedMaxLoopCount(tempLoopValues)))
                {
                    AppMessageDialog.Show("Loop already exceed max loop conditions, please edit loop conditions to have multiple loops.", "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                    return false;
                }

                // On an insert, a true result from AddLoopCondition appends a new grid column.
                // Otherwise duplicateIndex decides the outcome: -1 means the name is taken, and
                // any other value means an existing column is replaced.
                if (insertData && loopScenario.AddLoopCondition(tempLoopCond,ref duplicateIndex))
                {
                    AppendColumn(tempLoopCond, tempLoopCond.LoopValues);
                    try
                    {
                        loopGrid.UpdateData();
                    }
                    catch (Exception er)
                    {
                        AppMessageDialog.Show(this, er.Message, "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Information, DialogResult.OK, MessageDialogType.Exception);
                    }
                    // Activating the first row's cell in the new last column moves the grid focus
                    // to the added loop.
                    loopGrid.Rows[0].Cells[gridTable.Columns.Count-1].Activate();
                }
                else
                {
                    if (duplicateIndex == -1)
                    {
                        AppMessageDialog.Show("Loop name Already exists", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, DialogResult.OK, MessageDialogType.Warning);
                        return false;
                    }

                    // After the four leading columns, grid columns and LoopConditions are in the
                    // same order, so column 6 maps to condition 2. A name with no column gives
                    // IndexOf -1, which makes the index negative, throws, and returns false
                    // through the catch.
                    int index = gridTable.Columns.IndexOf(tempLoopCond.LoopName);
                    // The stored condition at that position is replaced before the column values
                    // are rewritten from it.
                    loopScenario.LoopConditions[index - 4] = tempLoopCond;
                    UpdateLoopColumn(tempLoopCond, tempLoopCond.LoopValues);
                    loopGrid.UpdateData();
                    // The previous current column's header goes back to the normal light green,
                    // and the replaced column becomes current with a black header and white text.
                    if (currentCol != null)
                    {
                        currentCol.Header.Appearance.BackColor = Color.FromArgb(233, 242, 199);
                        currentCol.Header.Appearance.ForeColor = Color.Black;
                    }
                    currentCol = loopGrid.Rows[0].Cells[index].Column;
                    currentCol.Header.Appearance.BackColor = Color.Black;
                    currentCol.Header.Appearance.ForeColor = Color.White;
                    // ColumnChanged loads the stored condition back into the controls, so they
                    // show what was saved.
                    ColumnChanged(tempLoopCond.LoopName, index);
                }
                // Both paths end here: the scenario is marked as changed and
                // warningShownForListFromFile is reset to false.
                AddRowID();
                LoopChanged = true;
                warningShownForListFromFile = false;
                return true;
            }
            catch (Exception er)
            {
                // Errors are only traced, and the caller just receives false.
                TraceMessage.Write(this.ToString(), "ProcessScenarioInput " + er.Message, TraceMessageType.Exception);
                return false;
            }

        }

        /// <summary>
        /// Makes the condition behind grid column index the one being edited and loads it into the
        /// controls, asking first when there are unsaved edits.
        /// </summary>
        private void ColumnChanged(string colName, int index)
        {
            // Cancel keeps the current edit and leaves the controls as they are. Either answer
            // clears userEdited, so a second column change right after Cancel switches without
            // asking.
            if (userEdited)
            {
                DialogResult result = AppMessageDialog.Show("Do you want to lose the currently edited loop condition", "QSPR - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,DialogResult.OK,MessageDialogType.UIWarning);
                if (result == DialogResult.Cancel)
                {
                    userEdited = false;
                    return;
                }
                else
                {
                    userEdited = false;
                }                
            }

            // The first four grid columns hold no loop condition, so selecting one changes
            // nothing.
            if (index < 4)
            {
                return;
            }

            try
            {
                int loopIndex = index - 4;           
                LoopCondition loop = (LoopCondition)this.loopScenario.LoopConditions[loopIndex];
                currLoopCond = loop;
                // Every input is first reset to its placeholder or empty state and the file
                // options are cleared, so nothing from the previous condition stays in controls
                // the new loop type does not fill.
                cmbLoopCount.Text = "Integer Value";
                textList.Text = "Comma Delimited Value";
                textSSS.Text = "Comma Delimited Value";
                txtFilename.Text = "";
                cmbFileColumnName.Items.Clear();
                chkListFromFile.Checked = false;
                chkFileNameFromGV.Checked = false;

                // Both limit buttons return to their normal style before the one matching
                // LoopOnType is drawn crimson and bold. An input-parameter loop leaves both
                // buttons plain.
                ResetButtonColors();

	            switch (loop.LoopOnType)
	            {
                    case LoopOnTypes.LL:
                        btnLLChange.ForeColor = Color.Crimson;
                        btnLLChange.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                        break;
                    case LoopOnTypes.UL:
                        btnULChange.ForeColor = Color.Crimson;
                        btnULChange.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                        break;
                 }

                // A condition for a single test or for GV_LIST is highlighted in the test tree. An
                // all-tests condition, or one without TestIndex, clears both tree selections
                // instead.
                if (loop.TestIndex != null && loop.TestName != ALL_TESTS)
                {
                    // GV_LIST conditions are looked up under the first tree node with the
                    // all-tests menu item and button disabled. Other tests are looked up under the
                    // second node with both enabled.
                    if (string.Compare(loop.TestName, GV_LIST) == 0)
                    {
                        this.HighlightGV(this.treeTest.Nodes[0], loop.ParamName);
                        this.contextMenu.Tools["Change For All Tests"].SharedProps.Enabled = false;
                        btnApplyAllTests.Enabled = false;
                    }
                    else
                    {
                        this.HighlightTest(this.treeTest.Nodes[1], loop.TestIndex, loop.ParamName);
                        this.contextMenu.Tools["Change For All Tests"].SharedProps.Enabled = true;
                        btnApplyAllTests.Enabled = true;
                    }
                    labelAllTests.Visible = false;
                }
                else
                {
                    // The notice about changing all tests appears only when the condition names a
                    // parameter.
                    treeParam.SelectedNodes.Clear();
                    treeTest.SelectedNodes.Clear();
                    if (!string.IsNullOrEmpty(loop.ParamName))
                    {
                        labelAllTests.Text = string.Format("Param values for All tests with parameter {0} will be changed.", loop.ParamName);
                        labelAllTests.Visible = true;
                    }
                }

                // The condition's own values are loaded last, after the tree and buttons are set.
                AssignLoopNameValues(loop);
            }
            catch (Exception er)
            {
                AppMessageDialog.Show("ERROR : " + er.Message, "QSPR - Loop Setup", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Exception);
            }
           
        }

        /// <summary>
        /// Copies a stored condition into the edit controls that match its loop type, then clears
        /// userEdited. Any exception ends the load silently, leaving the controls partly filled and
        /// userEdited unchanged.
        /// </summary>
        private void AssignLoopNameValues(LoopCondition loop)
        {
            try
            {
                // The UL or LL suffix added by ProcessScenarioInput is removed, so a stored
                // "TempUL" shows as "Temp" in the name box.
                if (loop.LoopName.EndsWith("UL") || loop.LoopName.EndsWith("LL"))
                {
                    txtLoopName.Text = loop.LoopName.Substring(0, loop.LoopName.Length - 2);
                }
                else
                {
                    txtLoopName.Text = loop.LoopName;
                }
                
                string[] tempfile;
                switch (loop.LoopType)
                {
                    case LoopTypes.STARTSTOPSTEP:
                        textSSS.Text = loop.OriginalValue;
                        radioSSS.Checked = true;
                        break;

                    case LoopTypes.BYCOUNT:
                        cmbLoopCount.Text = loop.OriginalValue;
                        radioCount.Checked = true;
                        chkIgnoreIntermediateResults.Checked = loop.IgnoreIntermediateResults;
                        try
                        {
                            // For a count loop, LoopDetails holds two parts split by "@#$%": the
                            // flag for taking the count from a GV, and the text for the count box.
                            // With any other number of parts the count box keeps OriginalValue.
                            tempfile = loop.LoopDetails.Split(new string[] { "@#$%" }, StringSplitOptions.None);
                            if (tempfile.Length == 2)
                            {
                                chkLoopCountFromGV.Checked = bool.Parse(tempfile[0]);
                                chkLoopCountFromGV.Enabled = true;
                                btnSelectCountGV.Enabled = true;
                                cmbLoopCount.Text = tempfile[1];
                                // When the two parts are present, the count box is disabled
                                // whatever the flag says.
                                cmbLoopCount.Enabled = false;
                            }
                        }
                        catch
                        {

                        }
                        break;
                    case LoopTypes.LIST:
                        textList.Text = loop.OriginalValue;
                        // A non-empty LoopDetails marks a list read from a file. It is stored as
                        // four "@#$%"-separated parts: file type, file name, column name, and
                        // "True" when the file name comes from a GV.
                        if (loop.LoopDetails != "")
                        {
                            chkListFromFile.Checked = true;
                            tempfile = loop.LoopDetails.Split(new string[] { "@#$%" }, StringSplitOptions.None);
                            // Fewer than four parts throw inside this try and leave the remaining
                            // file fields unset.
                            try
                            {
                                radioFileType.Value = tempfile[0];
                                txtFilename.Text = tempfile[1];
                                // Only the exact text "True" checks the box; "true" in lower case
                                // leaves it unchecked.
                                chkFileNameFromGV.Checked = tempfile[3] == "True" ? true : false;
                                // The drop-down handler runs directly so the column list is filled
                                // before the stored column name is looked for in it.
                                cmbFileColumnName_DropDown(this, EventArgs.Empty);
                                // A stored column that is not among the listed columns is still
                                // shown as the only item, together with an error naming the column
                                // and the file.
                                if (!cmbFileColumnName.Items.Contains(tempfile[2]))
                                {
                                    cmbFileColumnName.Items.Clear();
                                    cmbFileColumnName.Items.Add(tempfile[2]);
                                    cmbFileColumnName.Text = tempfile[2];
                                    AppMessageDialog.Show("Column: " + tempfile[2] + " not found in the file: " + tempfile[1], "QSPR - Loop Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, DialogResult.OK, MessageDialogType.Error);
                                }
                                else
                                {
                                    cmbFileColumnName.Text = tempfile[2];
                                }                            
                            }
                            catch
                            {
                               
                            }
                        }
                        else
                        {
                            chkListFromFile.Checked = false;
                            txtFilename.Text = "";
                            cmbFileColumnName.Items.Clear();
                        }
                        // Setting Checked raises CheckedChanged only when the value changes, so
                        // the handler is called directly to update the dependent controls either
                        // way.
                        chkListFromFile_CheckedChanged(this, EventArgs.Empty);
                        radioList.Checked = true;
                        break;

                    case LoopTypes.BYTIME:
                        radioTime.Checked = true;
                        // Convert.ToDecimal throws on non-numeric text, and the up-down control
                        // throws on a value outside its range. Either one ends the whole load
                        // through the outer catch.
                        numericUpDownTime.Value = Convert.ToDecimal(loop.OriginalValue);
                        chkIgnoreIntermediateResults.Checked = loop.IgnoreIntermediateResults;
                        try
                        {
                            // One part means only the hours/minutes unit is stored. Three parts
                            // add the GV flag and the GV text that goes into timeTxt.
                            tempfile = loop.LoopDetails.Split(new string[] { "@#$%" }, StringSplitOptions.None);
                            if (tempfile.Length == 1)
                            {
                                radioHoursMinutes.Value = loop.LoopDetails;
                                chkLoopTimeFromGV.Checked = false;
                                // userEdited is saved and restored around the handler call, so
                                // whatever the handler does to it does not outlast the load.
                                bool tempEdited = userEdited;
                                chkLoopTimeFromGV_CheckedChanged(null, null);
                                userEdited = tempEdited;
                                chkLoopTimeFromGV.Enabled = true;
                                btnSelectTimeGV.Enabled = false;
                            }
                            else
                            {
                                radioHoursMinutes.Value = tempfile[0];
                               
                                chkLoopTimeFromGV.Checked = bool.Parse(tempfile[1]);
                                bool tempEdited = userEdited;
                                chkLoopTimeFromGV_CheckedChanged(null, null);
                                userEdited = tempEdited;
                                chkLoopTimeFromGV.Enabled = true;
                                btnSelectTimeGV.Enabled = true;
                                timeTxt.Text = tempfile[2];
                                timeTxt.Enabled = false;
                            }
                        }
                        catch
                        {

                        }
                        break;
                }

                //Index Drop Down
                if (loop.ArrayIndex >= -1)
                {
                    // -2, used for scalar parameters, skips the index drop-down. -1 shows "All",
                    // and any other value selects that element.
                    if (loop.ArrayIndex == -1)
                    {
                        this.cmParamterIndex.Value = "All";
                    }
                    else
                    {
                        this.cmParamterIndex.Value = loop.ArrayIndex;
                    }

                }

                //2D Array Index
                if (loop.Array2DIndex != "")
                {
                    // An empty Array2DIndex leaves the text box as it was.
                    this.txt2DArrayIndex.Text = loop.Array2DIndex;
                }
                // The flag is cleared after every control change above, so the freshly loaded
                // state counts as unedited.
                userEdited = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns both limit buttons to their normal colour and weight. ColumnChanged calls this
        /// before marking the button that matches the loaded condition.
        /// </summary>
        public void ResetButtonColors()
        {
            btnLLChange.ForeColor = SystemColors.WindowText;
            btnULChange.ForeColor = SystemColors.WindowText;
            btnLLChange.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
            btnULChange.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
        }

        /// <summary>
        /// The placeholders set here are the same ones ColumnChanged sets, and btnUpdateList_Click
        /// treats list text starting with "Comma" as empty.
        /// </summary>
        public void ResetTextBoxes()
        {
            txtLoopName.Text = "";
            cmbLoopCount.Text = "Integer Value";
            textList.Text = "Comma Delimited Value";
            textSSS.Text = "Comma Delimited Value";
        }
	}//end LoopSetup
}
