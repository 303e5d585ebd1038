/*
 * Holds one test parameter: its name, a comma-separated value string, its limits and unit, a
 * display hint, and per-element flags for data logging, charting and record ids, along with
 * helpers to validate, format and limit-check the value. The constructors size the per-element
 * lists to the element count, and the string setters of those lists rebuild them to that count.
 * GetParamValue flattens the parameter into a ParamValue. It splits string arrays with the
 * marker-aware scanner that matches ConvertStrArrayToParamString's format and maps each element
 * through GetDisplayValue. The Value getter reads the shared GlobalStatus.SavingTree flag, so
 * Clone, Copy and the limit check, which all read Value, see output placeholders while a tree is
 * being saved.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using RALNOZA.QTMInterface;
using OrderedPropertyGrid;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using RALNOZA.QTMApplication.TestConditions;
using System.Runtime.Serialization;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Test parameter model shown in a property grid. Browsable(false) hides a property from the
    /// grid and XmlIgnore keeps it out of XML serialization. Binary serialization goes through the
    /// custom ISerializable members at the end of the class.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ParameterClsConverter))]
    public class ParameterCls:ISerializable
    {
        /// <summary>
        /// Convenience constructor that forwards everything to the full constructor with nullable
        /// off, an empty parent name and a fixed-size array.
        /// </summary>
        public ParameterCls(string str, DataType typ, int iElts, string val, IOType Type, string UL,
            string LL, string Unit, string Desc, string Constraint, int Hint, bool bUseRuntimeLimits)
            :
            this(str, typ, iElts, val, Type, UL, LL, Unit, Desc, Constraint, Hint, bUseRuntimeLimits, false, "", false )
        {

        }

        /// <summary>
        /// Name of the enclosing parameter, if any; it stays empty for a top-level parameter.
        /// </summary>
        private string parentName = "";
        /// <summary>
        /// Starts at DEFAULT_OUTPUT_VALUE until a caller sets OriginalValue; Clone does not carry
        /// it over.
        /// </summary>
        private string originalValue = DEFAULT_OUTPUT_VALUE;
        /// <summary>
        /// Placeholder written for each output element while a tree is being saved (see the Value
        /// getter).
        /// </summary>
        public const string DEFAULT_OUTPUT_VALUE = "-99999";
        /// <summary>
        /// Public default limit strings; the constructors take their limits from their arguments
        /// rather than from these.
        /// </summary>
        public const string DEFAULT_UPPER_LIMIT = "99999";
        public const string DEFAULT_LOWER_LIMIT = "-99999";
        /// <summary>
        /// Marker placed on both sides of a string-array element that contains a comma, so that
        /// SplitStringArrayParameter can tell embedded commas from element separators. For example,
        /// ["x,y","z"] is stored as _"_x,y_"_,z.
        /// </summary>
        public const string STRING_ARRAY_SEPARATOR = "_\"_"; 

        /// <summary>
        /// Backing field for IsNullable; a nullable output saves as empty elements instead of the
        /// placeholder.
        /// </summary>
        private bool isNullable = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterCls"/> class.
        /// </summary>
        /// <param name="str">The parameter name.</param>
        /// <param name="typ">The parameter value data type.</param>
        /// <param name="iElts">The number of elements for parameter. This only relevant for arrays where iElts is > 1.</param>
        /// <param name="val">The value of the parameter.</param>
        /// <param name="Type">The input output type of parameter, e.g. QTMInterface.IOType.Input or QTMInterface.IOType.Output </param>
        /// <param name="UL">The upper limit value for parameter.</param>
        /// <param name="LL">The lower limit value for parameter.</param>
        /// <param name="Unit">The unit of measurement for parameter.</param>
        /// <param name="Desc">The description of the parameter value.</param>
        /// <param name="Constraint">The contraint can only be used for certain parameter display hint e.g. enumerated display hint.</param>
        /// <param name="Hint">The display hint used to control how parameter data is displayed on GUI,</param>
        /// <param name="bUseRuntimeLimits">Used to indicate if run time limits are to be used for test.</param>
        /// <param name="NULLABLE">if set to <c>true</c> allow parameter to be nullable.</param>
        /// <param name="parentName">The name of parent object if any. This is used internally to tack where parameter is. Only use empty string for this parameter.</param>
        /// <param name="isDynamicArray">if set to <c>true</c> indicate parameter is to be represented as dynamic array.</param>
        public ParameterCls(string str, DataType typ, int iElts, string val, IOType Type, string UL, string LL, string Unit, string Desc, string Constraint, int Hint, bool bUseRuntimeLimits, bool NULLABLE, string  parentName, bool isDynamicArray)
        {
            // Name and value are stored as given; the value string is neither trimmed nor checked
            // here, because IsValueValid does the checking.
            paramName = str;
            paramValue = val;
            paramType = typ;
            // Limits of floating types are normalised, so an upper limit "10.500" is stored as
            // "10.5" and "3.000" as "3.0"; other types keep their limit text untouched.
            if (paramType == DataType.Decimal ||
                paramType == DataType.Double)
            {
                this.paramUL = RemoveTrailingZeroes(UL);
                this.paramLL = RemoveTrailingZeroes(LL);
            }
            else
            {
                this.paramUL = UL;
                this.paramLL = LL;
            }

            // The dynamic-array flag is set before NoOfElements and the count is clamped first, so
            // the NoOfElements setter never forces the flag on from here.
            IsDynamicArray  = isDynamicArray;
            // A count of 0 or less becomes 1, so each per-element list below gets at least one
            // entry.
            if (iElts < 1)
            {
                iElts = 1;
            }
            NoOfElements = iElts;
            paramUOM = Unit;
            // paramIOType must be set before the IsOutput check below, which reads it through
            // Type.
            paramIOType = Type;
            paramDesc = Desc;
            paramConstraint = Constraint;
            paramDispHint = Hint;
            bUseRunTimeLimits = bUseRuntimeLimits;
            IsNullable  = NULLABLE;
            ParentName = parentName;
            // Outputs start with data logging on for every element and inputs with it off; for
            // example, an output with 3 elements gets [true,true,true].
            if (IsOutput ){
                for(int i = 0; i < iElts;i ++){
                    enableDataLogging.Add(true);
                }
            }
            else{
                for (int i = 0; i < iElts; i++)
                {
                    enableDataLogging.Add(false);
                }
            }
            // Charting starts off and each element's record id starts at -1, which leaves all
            // three per-element lists with exactly iElts entries.
            for (int i = 0; i < iElts; i++)
            {
               enableCharting.Add(false);
               arrayParameterRIDs.Add(-1);
            }
        }
       
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterCls"/> class.
        /// </summary>
        public ParameterCls()
        {
        }
        /// <summary>
        /// Gets a value indicating whether [param is array].
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="isDotNet">if set to <c>true</c> [is dot net].</param>
        /// <param name="realName">Name of the real.</param>
        /// <param name="containerName">Name of the container.</param>
        /// <returns>
        ///   <c>true</c> if [param is array] [the specified param]; otherwise, <c>false</c>.
        /// </returns>
        public static bool GetIsArray(ParameterCls param, bool isDotNet, string realName, string containerName)
        {
            // A DataTable parameter is never an array. Otherwise more than one element makes it
            // one, so 3 elements gives true and 1 element gives false.
            bool isArray = (!param.IsParamDataTable() && param.NoOfElements > 1);
            if (!isArray)
            {
                // With a single element, the dynamic-array flag counts only when isDotNet is true;
                // otherwise a single-element dynamic array still reports false.
                if (isDotNet)
                {
                    isArray = param.IsDynamicArray;
                }
            }

            return isArray;
        }

        /// <summary>
        /// Splits a stored string-array value into its elements, keeping commas that sit inside a
        /// _"_-wrapped element. States 1 to 7 only advance the scan (continue); state8 drops to the
        /// cut logic. That logic slices off the text before position i when the previous character
        /// is a comma, then restarts on the remainder. Null or empty input yields one empty
        /// element.
        /// </summary>
        internal static string[] SplitStringArrayParameter(string paramString)
        {
            ArrayList arrayBuilder = new ArrayList();

            if (paramString != null && paramString.Length > 0)
            {
                bool stop = false;
                // isEmptyString is true while the scanner is outside a wrapped element, and false
                // from an opening _"_ until its closing one. At the end, a trailing comma yields
                // an extra empty element only when it is true.
                bool isEmptyString = true;
                string s = paramString;
                SearchState state = SearchState.state1;

                // i is reset to -1 after each cut, so the loop counter restarts at 0 on the
                // shortened string.
                for (int i=0; !stop; i++)
                {
                    // The last character of the current s is never fed to the state machine.
                    // Reaching it forces state8 and ends the loop, so whatever remains is flushed
                    // below as the final element.
                    if (i >= s.Length - 1)
                    {
                        state = SearchState.state8;
                        stop = true;
                    }

                    switch (state)
                    {
                        // state1 is plain text: '_' may start an opening marker, and ',' ends the
                        // element. The cut itself happens on the next character, once s[i-1] is
                        // that comma.
                        case SearchState.state1:
                            if (s[i] == '_')
                            {
                                state = SearchState.state2;
                            }
                            else if (s[i] == ',')
                            {
                                state = SearchState.state8;
                            }

                            continue;

                        // state2 has seen '_' outside a wrapped element. A '"' continues the
                        // marker, ',' ends the element, and anything else returns to plain text.
                        case SearchState.state2:
                            if (s[i] == '\"')
                            {
                                state = SearchState.state3;
                            }
                            else if (s[i] == ',')
                            {
                                state = SearchState.state8;
                            }
                            else
                            {
                                state = SearchState.state1;
                            }

                            continue;

                        // state3 has seen _" and a second '_' completes the opening marker and
                        // enters the wrapped element, where commas no longer split.
                        case SearchState.state3:
                            if (s[i] == '_')
                            {
                                state = SearchState.state4;
                                isEmptyString = false;
                            }
                            else if (s[i] == ',')
                            {
                                state = SearchState.state8;
                            }
                            else
                            {
                                state = SearchState.state1;
                            }

                            continue;

                        // state4 is inside a wrapped element: commas are ignored, and only '_' can
                        // begin the closing marker.
                        case SearchState.state4:
                            if (s[i] == '_')
                            {
                                state = SearchState.state5;
                            }

                            continue;

                        // state5 has seen '_' inside the element; anything but '"' means it was
                        // ordinary text and scanning stays inside.
                        case SearchState.state5:
                            if (s[i] == '\"')
                            {
                                state = SearchState.state6;
                            }
                            else
                            {
                                state = SearchState.state4;
                            }

                            continue;

                        // state6 has seen _" inside the element. A final '_' completes the closing
                        // marker, takes the scanner back outside (isEmptyString true) and moves to
                        // state7.
                        case SearchState.state6:
                            if (s[i] == '_')
                            {
                                state = SearchState.state7;
                                isEmptyString = true;
                            }
                            else
                            {
                                state = SearchState.state4;
                            }

                            continue;

                        // state7 follows a closing marker and waits for the comma that ends the
                        // element; other characters stay part of it.
                        case SearchState.state7:
                            if (s[i] == ',')
                            {
                                state = SearchState.state8;
                            }

                            continue;

                        // state8 is the only case that reaches the cut logic below; every other
                        // case continues the loop.
                        case SearchState.state8:
                            break;
                    }

                    if (i < s.Length)
                    {
                        if (i == s.Length - 1)
                        {
                            stop = true;
                        }

                        // A cut: when the previous character is a comma, everything before i is
                        // one element. Its surrounding commas are trimmed and its markers removed.
                        // For s = "a,b" at i = 2, this adds "a" and leaves s = "b"; for
                        // _"_x,y_"_,z, it adds "x,y" and leaves "z".
                        if (i > 0 && s[i - 1] == ',')
                        {
                            string s0 = s.Substring(0, i).Trim(new char[] { ',' });
                            s0 = s0.Replace(STRING_ARRAY_SEPARATOR, "");
                            arrayBuilder.Add(s0);
                            s = s.Substring(i);
                            // Set to -1 so the loop's i++ starts scanning the remainder at index 0
                            // in plain-text state.
                            i = -1;
                            state = SearchState.state1;
                        }
                    }
                    else
                    {
                        stop = true;
                    }
                    
                    // Flushes the remainder as the last element. For "a,", the remainder ends in a
                    // comma outside any wrapped element, so "a" and then "" are added, giving two
                    // elements.
                    if (stop)
                    {
                        if(s.Length == 0)
                        {
                            arrayBuilder.Add("");
                        }
                        else
                        {
                            // A trailing comma counts as a separator only outside a wrapped
                            // element. Inside an unclosed one (isEmptyString false), the comma
                            // stays part of the text and only the markers are stripped.
                            if (s.EndsWith(",") && isEmptyString != false)
                            {
                                s = s.Trim(new char[] { ',' });
                                s = s.Replace(STRING_ARRAY_SEPARATOR, "");
                                arrayBuilder.Add(s);
                                arrayBuilder.Add("");
                            }
                            else
                            {
                                s = s.Replace(STRING_ARRAY_SEPARATOR, "");
                                arrayBuilder.Add(s);
                            }
                        }
                    }
                }
            }

            // Null or empty input produces a single empty element, so callers always get at least
            // one entry.
            if (arrayBuilder.Count == 0)
            {
                arrayBuilder.Add("");
            }
            // Copies the ArrayList into a string array; every entry added above is already a
            // string.
            string[] strArray = new string[arrayBuilder.Count];
            for (int i = 0; i < arrayBuilder.Count; i++)
            {
                strArray[i] = arrayBuilder[i].ToString();
            }
            return strArray;
        }

        /// <summary>
        /// Inverse of SplitStringArrayParameter: joins elements with commas and wraps any element
        /// that itself contains a comma in the marker on both sides. ["x,y","z"] gives _"_x,y_"_,z,
        /// ["a","b"] gives a,b, and ["a",""] gives "a,", which splits back into two elements. An
        /// empty array gives an empty string.
        /// </summary>
        public static string ConvertStrArrayToParamString(string[] strArray)
        {
            string paramString = "";

            for (int i = 0; i < strArray.Length; i++)
            {
                string s = strArray[i];
                if (s.Contains(","))
                {
                    paramString += STRING_ARRAY_SEPARATOR + s + STRING_ARRAY_SEPARATOR;
                }
                else
                {
                    paramString += s;
                }

                if (i < strArray.Length - 1)
                {
                    paramString += ',';
                }
            }

            return paramString;
        }

        /// <summary>
        /// Strips trailing zeros after a decimal point but keeps at least one digit after it.
        /// "1.500" becomes "1.5", "2.000" becomes "2.0", and "100" is unchanged because it has no
        /// point. With an exponent, mantissa and exponent are handled separately and rejoined with
        /// a lowercase 'e', so "1.50E3" becomes "1.5e3". Null comes back as null, and an exception
        /// returns the value as processed so far.
        /// </summary>
        public string RemoveTrailingZeroes(string value)
        {
            try
            {
                if (value != null)
                {
                    if (value.Contains("."))
                    {
                        if (value.ToLower().Contains("e"))
                        {
                            string[] splitValues = value.ToLower().Split('e');
                            splitValues[0] = this.RemoveTrailingZeroes(splitValues[0]);
                            splitValues[1] = this.RemoveTrailingZeroes(splitValues[1]);
                            value = splitValues[0] + "e" + splitValues[1];
                        }
                        else
                        {
                            // The loop stops at the point at the latest, since '.' is not '0'.
                            // "100.00" shrinks to "100." and is restored to "100.0" below.
                            while ((value.Length > 0) && (value[value.Length - 1] == '0'))
                            {
                                value = value.Remove(value.Length - 1);
                            }
                        }
                    }
                    // Restores one zero after a bare point, covering both the stripped case and
                    // input such as "5." itself.
                    if (value.Length > 0)
                        if ((value[value.Length - 1] == '.'))
                            value = value + "0";

                }
            }
            catch
            {
            }
            return value;
        }

        /// <summary>
        /// Turns one stored element into the text shown to the user, chosen by DisplayHint. The
        /// value is trimmed first. Hints not listed below return the trimmed value unchanged, and
        /// any exception returns the value as it stood.
        /// </summary>
        public string GetDisplayValue(string currentValue)
        {
            try
            {
                currentValue = currentValue.Trim();
                ArrayList secArray;
                ArrayList priArray;
                switch (DisplayHint)
                {
                    // Enum list: CreateNameValueList turns Constraints into two parallel lists.
                    // The value is looked up in the second out list, and the entry at the same
                    // index in the first out list is returned. A value with no match is returned
                    // unchanged.
                    case QTMInterface.ParamDisplayHint.DISPHINT_ENUM_LIST_BOX:
                        if (TTDParamView.CreateNameValueList(Constraints, out secArray, out priArray) == true)
                        {
                            for (int i = 0; i < priArray.Count; ++i)
                            {
                                if (priArray[i].ToString() == currentValue)
                                {
                                    currentValue = secArray[i].ToString();
                                    break;
                                }
                            }
                        }
                        break;
                    // The check box hints map "1" to the checked label and any other non-empty
                    // value to the unchecked one, so "0" and "2" both show as "False"; an empty
                    // value stays empty.
                    case QTMInterface.ParamDisplayHint.DISPHINT_CHK_BOX_CAPS:
                        if (currentValue == "1")
                        {
                            currentValue = "True";
                        }
                        else if (currentValue == "")
                        {
                            currentValue = "";
                        }
                        else
                        {
                            currentValue = "False";
                        }
                        break;
                    // User-defined check box: Constraints holds unchecked;checked labels. With
                    // "Closed;Open", "1" shows as "Open" and anything else, including an empty
                    // value, shows as "Closed". Fewer than two labels falls back to False;True.
                    case QTMInterface.ParamDisplayHint.DISPHINT_CHK_BOX_USER_DFN:
                        string[] splitString = Constraints.Trim().Split(new char[] { ';' });
                        if (splitString.Length < 2)
                        {
                            splitString = new string[2];
                            splitString[0] = "False";
                            splitString[1] = "True";
                        }
                        if (currentValue == "1")
                        {
                            currentValue = splitString[1].Trim();
                        }
                        else
                        {
                            currentValue = splitString[0].Trim();
                        }
                        break;
                    // Same rule as the caps check box, with On and Off as the labels; the Yes/No
                    // case below follows it as well.
                    case QTMInterface.ParamDisplayHint.DISPHINT_CHK_BOX_ON_OFF:
                        if (currentValue == "1")
                        {
                            currentValue = "On";
                        }
                        else if (currentValue == "")
                        {
                            currentValue = "";
                        }
                        else
                        {
                            currentValue = "Off";
                        }
                        break;
                    case QTMInterface.ParamDisplayHint.DISPHINT_CHK_BOX_YES_NO:
                        if (currentValue == "1")
                        {
                            currentValue = "Yes";
                        }
                        else if (currentValue == "")
                        {
                            currentValue = "";
                        }
                        else
                        {
                            currentValue = "No";
                        }
                        break;
                }
            }
            catch
            {
            }
            return currentValue;
        }

        /// <summary>
        /// Fills a new ParamValue from this parameter; the parameters collection is what the
        /// logging condition is evaluated against. If anything throws, the method traces the
        /// message and returns false, and p may then be only partly filled.
        /// </summary>
        public bool GetParamValue(ParameterCollection parameters, out ParamValue p)
        {

            p = new ParamValue();
            try
            {
                ArrayList list = new ArrayList();
                // Choice of split: a non-string array splits on every comma; a string array, or
                // any dynamic array, uses SplitStringArrayParameter; anything else is one element.
                // A Double with 3 elements and value "1,2,3" gives three entries, while a String
                // with 2 elements and value _"_a,b_"_,c gives "a,b" and "c".
                string[] values = { "" };
                //make sure is an array so we can split 
                if (DataType != QTMInterface.DataType.String && NoOfElements > 1)
                {
                    values = Value.Split(',');
                }
                else if (NoOfElements > 1 || IsDynamicArray)
                {
                    values = SplitStringArrayParameter(Value);
                }
                else
                {
                    values[0] = (Value);
                }
                //add values to arraylist
                foreach (string v in values)
                {
                    // Each element goes through GetDisplayValue, so enum and check-box values are
                    // handed over as display text rather than the stored code.
                    list.Add(GetDisplayValue(v));
                }
                // Cloned because the same list object is cleared and reused for the limits below.
                p.Value = (ArrayList)list.Clone();

                //add datatable values
                if (IsParamDataTable() && DataTableValue != null)
                {
                    // A table is passed only for DataTable parameters, and as a DataTable.Copy, so
                    // changes made through p do not reach this parameter's table.
                    p.DataTableValue = DataTableValue.Copy();
                }
                else
                {
                    p.DataTableValue = null;
                }
                // Limits are always split on plain commas, without the marker handling used for
                // string values.
                values = LowerLimit.Split(',');
                list.Clear();
                foreach (string v in values)
                {
                    list.Add(v);
                }
                p.LL = (ArrayList)list.Clone();
                values = UpperLimit.Split(',');
                list.Clear();
                foreach (string v in values)
                {
                    list.Add(v);
                }
                p.UL = (ArrayList)list.Clone();
                p.Desc = Description;
                p.DispHint = DisplayHint;
                p.GvGetName = GlobalVariableName;
                p.GvGetLowerLimit = GlobalVariableForLL;
                p.GvGetUpperLimit = GlobalVariableForUL;
                p.GvSetName = GlobalVariableNameOther;
                p.UseRunTimeLimits = UseRunTimeLimits;
                p.Unit = Unit;
                p.ParamName = (string)Name;
                p.IOType = Type;
                p.NumElements = NoOfElements;
                p.dataType = DataType;

                p.EnabledCharting = EnableCharting;

                p.Constraint = Constraints;

                // When an enabled logging condition is met for a passed result, p gets an
                // all-false logging list of NoOfElements entries in place of this parameter's
                // flags. Otherwise this parameter's own list is assigned directly.
                if (DataLoggingCondition != null && DataLoggingCondition.Enabled && DataLoggingCondition.IsConditionMet(
                    parameters, TestResult.Passed))
                {
                    //set none enabled so we can skip when data logging
                    ArrayList criteria = new ArrayList();
                    for (int i = 0; i < NoOfElements; i++)
                    {
                        criteria.Add(false);
                    }
                    p.EnabledDataLogging = criteria;
                }
                else
                {
                    p.EnabledDataLogging = EnableDataLogging;
                }
                p.ParentName = ParentName;
                // The record id and the per-element id list are assigned directly; the id list is
                // not cloned here.
                p.ParamRID = (int)ParamRID;
                p.ParamArrayRIDs = ArrayParameterRIDs;
                return true;
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "GetParameterExportList " + ex.Message, TraceMessageType.Exception);
                return false;
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public ParameterCls Clone()
        {
            // Builds the copy through the parameterless constructor and public properties. Value
            // is read through its getter, so cloning an output while GlobalStatus.SavingTree is
            // set copies the placeholder instead of the stored value.
            ParameterCls param = new ParameterCls();

            param.Type = this.Type;
            param.Unit = this.Unit;
            param.UpperLimit = this.UpperLimit;
            param.Value = this.Value;
            param.Name = this.Name;
            param.NoOfElements = this.NoOfElements;
            param.IsDynamicArray = this.IsDynamicArray;
            param.IsEditableInTestPlan  = this.IsEditableInTestPlan;
            param.DataType = this.DataType;
            // The DataTable reference is shared, so both parameters see changes to the same table.
            param.DataTableValue = this.DataTableValue;
            param.LowerLimit = this.LowerLimit;
            param.Description = this.Description;
            param.DisplayHint = this.DisplayHint;
            param.Constraints = this.Constraints;
            param.UseRunTimeLimits = this.UseRunTimeLimits;
            param.paramRID = paramRID;
            // ArrayList.Clone is shallow, but the entries are boxed bools and ints, so the copy
            // can change its flags without touching this parameter's lists.
            param.arrayParameterRIDs = (ArrayList)this.arrayParameterRIDs.Clone();
            param.enableCharting = (ArrayList)this.enableCharting.Clone();
            param.enableDataLogging = (ArrayList)this.enableDataLogging.Clone();

            param.selected = selected;
            param.globalVariableName = globalVariableName;
            param.globalVariableNameOther = globalVariableNameOther;
            param.globalVariableForLL = globalVariableForLL;
            param.globalVariableForUL = globalVariableForUL;
            // The logging condition is cloned when present; without one, the copy's stays null.
            if (loggingCondition != null)
            {
                param.loggingCondition = this.loggingCondition.Clone();
            }
            param.IsNullable = this.IsNullable;
            param.ParentName = this.ParentName;
            // Children, OriginalValue, CanEditResultValue and the
            // bEnableCharting/bEnableDataLogging flags are not assigned, so the copy keeps their
            // defaults.
            return param;
        }

        /// <summary>
        /// Copies the specified param.
        /// </summary>
        /// <param name="param">The param.</param>
        public void Copy(ParameterCls param)
        {
            // Overwrites the user-editable settings of this parameter from param and leaves name,
            // types, element count, display hint and constraints untouched. Value goes through
            // param's getter, with the same SavingTree placeholder rule as Clone.
            this.Unit = param.Unit;
            this.UpperLimit = param.UpperLimit;
            this.Value = param.Value;
            // The DataTable reference is shared with param rather than copied.
            this.DataTableValue = param.DataTableValue;

            this.LowerLimit = param.LowerLimit;
            this.Description = param.Description;

            // These setters rebuild this parameter's per-element lists with NoOfElements copies of
            // param's single stored flag, so param's per-element pattern is not carried over. If
            // param last had bEnableCharting set to true, every element here becomes charted.
            this.bEnableCharting = param.bEnableCharting;
            this.bEnableDataLogging = param.bEnableDataLogging;
            this.selected = param.Selected;
            this.globalVariableName = param.GlobalVariableName;
            this.globalVariableNameOther = param.GlobalVariableNameOther;
            this.globalVariableForLL = param.GlobalVariableForLL;
            this.globalVariableForUL = param.GlobalVariableForUL;

            // When param has no condition, this parameter keeps its own.
            if (param.loggingCondition != null)
            {
                this.loggingCondition = param.loggingCondition.Clone();
            }
        }

        /// <summary>
        /// Summarises a list of boxed bools. No true entries, including an empty list, gives
        /// Unchecked; all true gives Checked; a mix gives Indeterminate, as for [true,false,true].
        /// Each entry must be a bool for the cast to succeed.
        /// </summary>
        public CheckState GetCheckState(ArrayList values)
        {
            int count = 0;
            for (int i = 0; i < values.Count; i++)
            {
                if ((bool)(values[i]))
                {
                    count++;
                }
            }
            if (count == 0)
            {
                return CheckState.Unchecked;
            }
            else if (count == values.Count)
            {
                return CheckState.Checked;
            }
            else
            {
                return CheckState.Indeterminate;
            }

        }
        /// <summary>
        /// Determines whether [is value valid] [the specified new param value].
        /// </summary>
        /// <param name="newParamValue">The new param value.</param>
        /// <returns>
        ///   <c>true</c> if [is value valid] [the specified new param value]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValueValid(string newParamValue)
        {   
            // Checks one candidate value against DataType using the current culture's parsing
            // rules. The result starts false, so an exception, such as Trim on a null value in the
            // default case, reports invalid.
            bool isValueValid = false;
            try
            {
                //if is an array always return true;
                if (NoOfElements > 1)
                {
                    isValueValid = true;
                }
                else
                {
                    switch (DataType)
                    {
                        case DataType.Int:
                            {
                                int i;
                                isValueValid = Int32.TryParse(newParamValue, out i);
                            }
                            break;
                        // HexNumber takes bare hex digits such as "1F"; a "0x" prefix does not
                        // parse, so "0x1F" is invalid here.
                        case DataType.Hex:
                            {
                                int i;
                                isValueValid = int.TryParse(newParamValue, System.Globalization.NumberStyles.HexNumber, null, out i);
                            }
                            break;
                        // Byte accepts only whole numbers from 0 to 255, so "256" or "-1" fails.
                        case DataType.Byte:
                            {
                                byte i;
                                isValueValid = byte.TryParse(newParamValue, out i);
                            }
                            break;
                        case DataType.Double:
                            {
                                //“Single” refers to type float in C# or VB.net.
                                //“Double” refers to type double in C# or VB.net.
                                //“Decimal” refers to type decimal in C# or VB.net.
                                double i;
                                isValueValid = Double.TryParse(newParamValue, out i);
                            }
                            break;
                        // bool.TryParse accepts "True" or "false" in any letter case, but not "1"
                        // or "0".
                        case DataType.Boolean:
                            {
                                bool i;
                                isValueValid = bool.TryParse(newParamValue, out i);
                            }
                            break;
                        // String and DataTable values are always accepted, even when empty.
                        case DataType.String:
                        case DataType.DataTable:
                            {
                                   isValueValid = true;
                            }
                            break;
                        // STRUCTURE and every type without its own case, including Single and
                        // Decimal, only need some non-blank text; no numeric parse is done.
                        case DataType.STRUCTURE:
                        default:
                            {
                                if (newParamValue.Trim().Length > 0)
                                {
                                    isValueValid = true;
                                }
                                break;
                            }
                    }
                }
            }
            catch
            {
            }
            return isValueValid;
        }
        #region "Accessor Methods"


        /// <summary>
        /// Determines whether this instance is param data table.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is param data table; otherwise, <c>false</c>.
        /// </returns>
        public bool IsParamDataTable()
        {

            return paramType == DataType.DataTable;

        }



        //VARIABLES
        #region "Variables"

        string paramName;
        /// <summary>
        /// The raw stored value: elements are comma-separated, and string-array elements that
        /// contain commas are wrapped in STRING_ARRAY_SEPARATOR.
        /// </summary>
        string paramValue;
        /// <summary>
        /// Limits are comma-separated per element like the value; an empty entry means no bound on
        /// that side.
        /// </summary>
        string paramUL = "";
        string paramLL = "";
        string paramUOM = "";
        DataType paramType;
        IOType paramIOType;
        /// <summary>
        /// Element count. The constructor keeps it at 1 or more, but the NoOfElements setter can
        /// store 0 or less, which also marks the parameter as a dynamic array.
        /// </summary>
        int iNoOfElts;
        bool isDynamicArray = false;
        /// <summary>
        /// One boxed bool per element saying whether that element is logged; the constructor and
        /// the string setter size it to NoOfElements.
        /// </summary>
        ArrayList enableDataLogging = new ArrayList();
        TestConditions.ConditionMgr loggingCondition;
        /// <summary>
        /// One boxed bool per element saying whether that element is charted, sized the same way as
        /// the logging list.
        /// </summary>
        ArrayList enableCharting = new ArrayList();
        string paramDesc = "";
        string paramConstraint = "";
        /// <summary>
        /// Compared against the ParamDisplayHint constants to choose how values are displayed and
        /// how limits are read.
        /// </summary>
        int paramDispHint = 0;
        /// <summary>
        /// Record id of the whole parameter; it stays -1 unless a caller sets one.
        /// </summary>
        long paramRID = -1;

        /// <summary>
        /// Record id per array element, with -1 where none has been given.
        /// </summary>
        ArrayList arrayParameterRIDs = new ArrayList ();
        bool bUseRunTimeLimits;
        DataTable paramDataTable;
        bool isEditableInTestPlan = false;


        /// <summary>
        /// Defaults to true, so new parameters start selected.
        /// </summary>
        private bool selected = true;
        private string globalVariableName = "";
        private string globalVariableNameOther = "";
        private string globalVariableForLL = "";
        private string globalVariableForUL = "";

        #endregion

        #region "Properties"

        [PropertyOrder(20)]
        [ReadOnly(true)]         //could be altered in second test plan
        public string Name
        {
            set { paramName = value; }
            get { return paramName; }
        }

        /// <summary>
        /// Within this class, it only affects the placeholder the Value getter produces while
        /// saving.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [DefaultValue (false )]
        public bool IsNullable
        {
            get { return isNullable; }
            set { isNullable = value; }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public int NoOfElements
        {
            get { return this.iNoOfElts; }
            // A count below 1 is still stored as given, and it also turns IsDynamicArray on;
            // setting a positive count never turns the flag off.
            set { if (value < 1) { IsDynamicArray = true ; }; this.iNoOfElts = value; }
        }

        [DefaultValue (false )]
        [Browsable(false)]
        [ReadOnly(true)]
        public bool IsDynamicArray
        {
            get { return isDynamicArray; }
            set { isDynamicArray = value; }
        }

        [Browsable(false)]
        [ReadOnly(true)]         //could be altered in second test plan
        [DefaultValue (false )]
        public bool IsEditableInTestPlan
        {
            get { return isEditableInTestPlan; }
            set { isEditableInTestPlan = value; }
        }


        [PropertyOrder(9)]
        public string Value
        {
            set 
            {
                this.paramValue = value;
            }
            // While the shared GlobalStatus.SavingTree flag is set, outputs return one placeholder
            // per element, and the stored value is left unchanged. With 3 elements the result is
            // "-99999,-99999,-99999", or ",," when IsNullable is set.
            get 
            {
                //fake a arrya of 99999 for saving the ptrojectparamters file
                //used to bring in the correct project files
                //parameters like APP_PathLocalRelativeData which are per computer settings
                if (GlobalStatus.SavingTree && paramIOType == IOType.Output)
                {
                    string outVal = DEFAULT_OUTPUT_VALUE ;
                    if (IsNullable)
                    {
                        outVal = "";
                    }
                    // The loop adds one entry for each element after the first, so with
                    // NoOfElements 0 or 1 the result is just "-99999" or the empty string.
                    for (int i = 0; i < NoOfElements ; i++)
                    {
                        if (i > 0)
                        {
                            if (IsNullable)
                            {
                                outVal += "," ;
                            }
                            else
                            {
                                outVal += ",-99999";
                            }
                        }
                    }
                    return outVal; 
                }
                else
                {
                    return this.paramValue;
                }
            }
        }


        /// <summary>
        /// The original value of the paramter.
        /// Used to track if the value has changed
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        [Category("Settings")]
        public string OriginalValue
        {
            set
            {
                this.originalValue = value;
            }
            get
            {
                return this.originalValue;
            }
        }


        /// <summary>
        /// Gets or sets the unit of measurement for parameter.
        /// </summary>
        /// <value>The unit.</value>
        [DefaultValue("")]
        [ReadOnly(true)]
        [PropertyOrder(8)]
        public string Unit
        {
            set { this.paramUOM = value; }
            get { return this.paramUOM; }
        }

        [DefaultValue("")]
        [Browsable(false)]
        public string UpperLimit
        {
            get { return this.paramUL; }
            set { this.paramUL = value; }
        }
        //parameter children, substructure or structure
        [XmlIgnore]
        [Category("Children")]
        [PropertyOrder(30)]
        public  ParameterCollection Children
        {
            // Built lazily from the children array. It is rebuilt only when the cached collection
            // is missing or its count differs from the array length, so replacing array entries
            // without changing the length keeps the old collection.
            get
            {
                if (_childrenCollection == null ||
                    _childrenCollection.Count != children.Length )
                {

                    _childrenCollection = new ParameterCollection();
                    _childrenCollection.AddRange(children);
                }
                return _childrenCollection ;
            }
        }
        /// <summary>
        /// Sub-parameters of a structure, marked NonSerialized and read through Children.
        /// </summary>
        [NonSerialized]
        public ParameterCls [] children;

        /// <summary>
        /// Cache behind Children, kept in step with the children array only by count.
        /// </summary>
        [NonSerialized]
        private ParameterCollection _childrenCollection;

        [DefaultValue("")]
        [Browsable(false)]
        public string LowerLimit
        {
            get { return paramLL; }
            set { paramLL = value; }
        }

        [Browsable(false)]
        [ReadOnly(true)]                  //wont get altered since users can only see basic view when editing parameter  
        public DataType DataType
        {
            set { paramType = value; }
            get { return paramType; }
        }
        [XmlIgnore]
        [ReadOnly(true)]
        [Browsable(false)]
        public string DataTypeAsString
        {
            // Maps the data type to a display name. Casing is not uniform: "int", "hex" and
            // "double" are lowercase and the rest are capitalised, and unlisted types fall back to
            // lowercase "string". Comparisons against these strings must therefore match exactly.
            get
            {
                switch (paramType)
                {
                    case DataType.Int:
                        {
                            return "int";

                        }
                    case DataType.Hex:
                        {
                            return "hex";

                        }
                    case DataType.Single:
                        {
                            return "Single";

                        }
                    case DataType.Decimal:
                        {
                            return "Decimal";

                        }
                    case DataType.Double:
                        {
                            return "double";

                        }
                    case DataType.Boolean:
                        {
                            return "Boolean";

                        }
                    case DataType.Byte:
                        {
                            return "Byte";

                        }
                    case DataType.UInt32:
                        {
                            return "UInt32";

                        }
                    case DataType.UInt16:
                        {
                            return "UInt16";

                        }
                    case DataType.UInt64:
                        {
                            return "UInt64";

                        }
                    case DataType.Int16:
                        {
                            return "Int16";

                        }
                    case DataType.Int64:
                        {
                            return "Int64";

                        }
                    case DataType.Char:
                        {
                            return "Char";

                        }
                    case DataType.SByte:
                        {
                            return "SByte";

                        }
                   
                    case DataType.DataTable:
                        {
                            return "DataTable";

                        }
                    case DataType.String:
                        {
                            return "String";
                        }
                    default:
                        {
                            return "string";
                        }
                }
            }
        }


        [ReadOnly(true)]                  //don't allow to alter in second test plan
        [Browsable(false)]
        public IOType Type
        {
            get { return paramIOType; }
            set { paramIOType = value; }
        }

        [ReadOnly(true)]
        [DefaultValue("")]
        [Browsable(false)]
        public string ParentName
        {
            get { return parentName; }
            set { parentName = value; }
        }

        // An output whose result the operator may edit (a manual test case step's).
        [Browsable(false)]
        public bool CanEditResultValue { get; set; }

        /// <summary>
        /// Meaningful only for DataTable parameters; GetParamValue hands it on only in that case.
        /// </summary>
        [Browsable(false)]
        public System.Data.DataTable DataTableValue
        {
            get { return paramDataTable; }
            set { paramDataTable = value; }
        }

        [Browsable(false)]
        [ReadOnly (true )]
        [XmlIgnore]
        public string IOTypeAsString
        {
            // Every IOType other than Output reports "Input".
            get
            {
                switch (paramIOType)
                {
                    case IOType.Output:
                        {
                            return "Output";
                        }
                    default:
                        {
                            return "Input";
                        }
                }
            }

        }

        [XmlIgnore]
        [Browsable(false)]
        public CheckState chkEnableDataLogging
        {
            // Counts true flags and compares the count with NoOfElements, not with the list
            // length. None is Unchecked, exactly NoOfElements is Checked, and anything else is
            // Indeterminate.
            get
            {
                int count = 0;
                foreach (bool b in enableDataLogging)
                {
                    if (b) count++;
                }
                if (count == 0)
                {
                    return CheckState.Unchecked;
                }
                else if (count == NoOfElements)
                {
                    return CheckState.Checked;
                }
                else
                {
                    return CheckState.Indeterminate;
                }
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public CheckState chkEnableCharting
        {
            // Same three-way summary as chkEnableDataLogging, taken over the charting flags.
            get
            {
                int count = 0;
                foreach (bool b in enableCharting)
                {
                    if (b) count++;
                }
                if (count == 0)
                {
                    return CheckState.Unchecked;
                }
                else if (count == NoOfElements)
                {
                    return CheckState.Checked;
                }
                else
                {
                    return CheckState.Indeterminate;
                }
            }
        }




        [Browsable(false)]
        [XmlIgnore]
        public ArrayList EnableDataLogging
        {
            get { return enableDataLogging; }
            // A list of exactly NoOfElements entries becomes the backing list itself. Any other
            // length is merged by index into the existing list, which must already hold
            // NoOfElements entries. If all entries agree, or the list is empty (all false), that
            // value goes to every element. Otherwise the first min(count, NoOfElements) entries
            // are copied and the rest keep their flags. With 3 elements, [true] sets all three and
            // [true,false] sets only the first two.
            set
            {
                if (value.Count == NoOfElements)
                {
                    enableDataLogging = value;
                }
                else
                {
                    CheckState GlobalCheckState = GetCheckState(value);
                    if (GlobalCheckState != CheckState.Indeterminate)
                    {
                        for (int i = 0; i < NoOfElements; i++)
                        {
                            enableDataLogging[i] = (GlobalCheckState == CheckState.Checked);
                        }
                    }
                    else
                    {
                        int count = NoOfElements;
                        if (value.Count < NoOfElements)
                        {
                            count = value.Count;
                        }
                        for (int i = 0; i < count; i++)
                        {
                            enableDataLogging[i] = value[i];
                        }
                    }
                }
            }
        }
        [Browsable(false)]
        public string EnableDataLoggingAsString
        {
            // Encodes the flags as T or F joined by commas, so [true,false,true] gives "T,F,T"; an
            // empty list gives an empty string.
            get
            {
                string result = "";
                if (enableDataLogging.Count > 0)
                {
                    for (int ipos = 0; ipos < enableDataLogging.Count - 1; ipos++)
                    {
                        result += ((bool)enableDataLogging[ipos] ? "T" : "F") + ",";
                    }
                    result += ((bool)enableDataLogging[enableDataLogging.Count - 1] ? "T" : "F");
                }
                return result;
            }
            // Rebuilds the list from that form. When the piece count matches NoOfElements, "T" and
            // "F" map to true and false, blank pieces become false and other text goes through
            // bool.Parse, so "T,,F" gives [true,false,false]. Any other count resets every element
            // to false. A piece bool.Parse rejects is traced and leaves only the entries parsed
            // before it.
            set
            {
                try
                {
                    string[] values = value.Split(',');
                    enableDataLogging.Clear();
                    if (values.Length == NoOfElements)
                    {
                        foreach (string s in values)
                        {
                            if (s.Trim() != "")
                            {
                                string s1 = s;
                                if (s1 == "T")
                                    s1 = "True";
                                else if (s1 == "F")
                                    s1 = "False";
                                enableDataLogging.Add(bool.Parse(s1));
                            }
                            else
                            {
                                enableDataLogging.Add(false);
                            }
                        }
                    }
                    else
                    {
                        //String is not the length of NoOfElements, but chart until filled
                        for (int i = 0; i < NoOfElements; i++)
                        {
                            enableDataLogging.Add(false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(this.ToString(), "EnableDataLoggingAsString " + ex.Message, TraceMessageType.Exception);
                }
            }
        }

        [Browsable(false)]
        public TestConditions.ConditionMgr DataLoggingCondition
        {
            set { loggingCondition = value; }
            get { return loggingCondition; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public ArrayList EnableCharting
        {
            get { return enableCharting; }
            // Same adopt-or-merge rules as EnableDataLogging, applied to the charting flags.
            set
            {
                if (value.Count == NoOfElements)
                {
                    enableCharting = value;
                }
                else
                {
                    CheckState GlobalCheckState = GetCheckState(value);
                    if (GlobalCheckState != CheckState.Indeterminate)
                    {
                        for (int i = 0; i < NoOfElements; i++)
                        {
                            enableCharting[i] = (GlobalCheckState == CheckState.Checked);
                        }
                    }
                    else
                    {
                        int count = NoOfElements;
                        if (value.Count < NoOfElements)
                        {
                            count = value.Count;
                        }
                        for (int i = 0; i < count; i++)
                        {
                            enableCharting[i] = value[i];
                        }
                    }

                }

            }
        }

        [Browsable(false)]
        public string EnableChartingAsString
        {
            get
            {
                string result = "";
                if (enableCharting.Count > 0)
                {
                    for (int ipos = 0; ipos < enableCharting.Count - 1; ipos++)
                    {
                        result += ((bool)enableCharting[ipos] ? "T" : "F") + ",";
                    }
                    result += ((bool)enableCharting[enableCharting.Count - 1] ? "T" : "F");
                }
                return result;
            }
            // Same parsing as EnableDataLoggingAsString: "T,,F" with 3 elements gives
            // [true,false,false], and a count mismatch makes every element false.
            set
            {
                try
                {
                    string[] values = value.Split(',');
                    enableCharting.Clear();
                    if (values.Length == NoOfElements)
                    {
                        foreach (string s in values)
                        {
                            if (s.Trim() != "")
                            {
                                string s1 = s;
                                if (s1 == "T")
                                    s1 = "True";
                                else if (s1 == "F")
                                    s1 = "False";
                                enableCharting.Add(bool.Parse(s1));
                            }
                            else
                            {
                                enableCharting.Add(false);
                            }
                        }
                    }
                    else
                    {
                        //String is not the length of NoOfElements, but chart until filled
                        for (int i = 0; i < NoOfElements; i++)
                        {
                            enableCharting.Add(false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(this.ToString(), "EnableChartingAsString " + ex.Message, TraceMessageType.Exception);
                }
            }
        }

        /// <summary>
        /// Last value given to bEnableCharting; its getter reports this value, not a summary of the
        /// per-element list.
        /// </summary>
        bool bCharting;

        [Browsable(false)]
        [XmlIgnore]
        public bool bEnableCharting
        {
            get { return bCharting; }
            // Replaces the list with one copy of the value per element, or with a single entry
            // when NoOfElements is below 1, so the list is never left empty.
            set
            {
                //assume they are selecting all
                enableCharting.Clear();
                if (NoOfElements < 1)
                {
                    enableCharting.Add(value);
                }
                else
                {
                    for (int i = 0; i < NoOfElements; i++)
                    {
                        enableCharting.Add(value);
                    }
                }
                bCharting = value;
            }
        }

        /// <summary>
        /// Last value given to bEnableDataLogging, returned by its getter regardless of later
        /// per-element changes.
        /// </summary>
        bool bDataLogging;
        [Browsable(false)]
        [XmlIgnore]
        public bool bEnableDataLogging
        {
            get
            {
                return bDataLogging;
            }
            // Sets every element's logging flag. bDataLogging records the value that was set.
            set
            {
                //assume they are selecting all
                enableDataLogging.Clear();
                // A count below 1 still gets one entry, so the list is never empty after this
                // setter.
                if (NoOfElements < 1)
                {
                    enableDataLogging.Add(value);
                }
                else
                {
                    for (int i = 0; i < NoOfElements; i++)
                    {
                        enableDataLogging.Add(value);
                    }
                }
                bDataLogging = value;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DefaultValue(false)]
        public bool UseRunTimeLimits
        {
            get
            {
                return bUseRunTimeLimits;
            }
            set
            {
                bUseRunTimeLimits = value;
            }
        }


        [DefaultValue("")]
        [PropertyOrder(7)]
        public string Description
        {
            get
            {
                return paramDesc;
            }
            set
            {
                paramDesc = value;
            }
        }
        /// <summary>
        /// Free text whose format depends on DisplayHint: enum lists read it through
        /// CreateNameValueList, and user-defined check boxes read it as unchecked;checked labels.
        /// </summary>
        [Browsable(false)]
        [DefaultValue("")]
        public string Constraints
        {
            get
            {
                return paramConstraint;
            }
            set
            {
                paramConstraint = value;
            }
        }

        [DefaultValue(0)]
        [Browsable(false)]
        public int DisplayHint
        {
            get
            {
                return paramDispHint;
            }
            set
            {
                paramDispHint = value;
            }
        }

        [Browsable(false)]
        public long ParamRID
        {
            get { return (int)paramRID; ; }
            set { paramRID = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public ArrayList ArrayParameterRIDs
        {
            get { return arrayParameterRIDs; }
            set { arrayParameterRIDs = value; }
        }

        [Browsable(false)]
        public string ArrayParameterRIDsAsString
        {
            // Joins the record ids with commas, as in "12,-1,14"; an empty list gives an empty
            // string.
            get
            {
                string result = "";
                if (arrayParameterRIDs.Count > 0)
                {
                    for (int ipos = 0; ipos < arrayParameterRIDs.Count - 1; ipos++)
                    {
                        result += arrayParameterRIDs[ipos] + ",";
                    }
                    result += arrayParameterRIDs[arrayParameterRIDs.Count - 1];
                }
                return result;
            }
            // Parses ids back when the piece count matches NoOfElements, with blank pieces
            // becoming -1; any other count resets every element to -1. A non-numeric piece is
            // traced and leaves the list holding only the ids parsed before it.
            set
            {
                try
                {
                    string[] values = value.Split(',');
                    arrayParameterRIDs.Clear();
                    if (values.Length == NoOfElements)
                    {
                        foreach (string s in values)
                        {
                            if (s.Trim() != "")
                            {
                                arrayParameterRIDs.Add(int.Parse(s));
                            }
                            else
                            {
                                arrayParameterRIDs.Add(-1);
                            }
                        }
                    }
                    else
                    {
                        //String is not the length of NoOfElements, but chart until filled
                        for (int i = 0; i < NoOfElements; i++)
                        {
                            arrayParameterRIDs.Add(-1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceMessage.Write(this.ToString(), "EnableChartingAsString " + ex.Message, TraceMessageType.Exception);
                }
            }
        }



        [DefaultValue(true)]
        [Browsable(false)]
        public bool Selected
        {
            set
            {
                this.selected = value;
            }
            get
            {
                return this.selected;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool IsInput
        {
            // IsInput and IsOutput each test for one exact IOType, so a value other than Input or
            // Output makes both false.
            get
            {
                switch (Type)
                {
                    case IOType.Input:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public bool IsOutput
        {
            get
            {
                switch (Type)
                {
                    case IOType.Output:
                        {
                            return true;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }


        /// <summary>
        /// Gets or sets the name of the global variable get.
        /// </summary>
        /// <value>The name of the global variable get.</value>
        [DefaultValue("")]
        [DisplayName("GV Get")]
        [PropertyOrder(4)]
        public string GlobalVariableName
        {
            get
            {
                return globalVariableName;
            }
            set
            {
                this.globalVariableName = value;
            }
        }

        /// <summary>
        /// Gets or sets the global variable name for LL.
        /// </summary>
        /// <value>The global variable LL get.</value>
        [Browsable(false)]
        [DefaultValue("")]
        public string GlobalVariableForLL
        {
            get
            {
                return globalVariableForLL;
            }
            set
            {
                this.globalVariableForLL = value;
            }
        }

        /// <summary>
        /// Gets or sets the global variable name for UL.
        /// </summary>
        /// <value>The global variable UL get.</value>
        [Browsable(false)]
        [DefaultValue("")]
        public string GlobalVariableForUL
        {
            get
            {
                return globalVariableForUL;
            }
            set
            {
                this.globalVariableForUL = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the global variable set.
        /// </summary>
        /// <value>The name of the global variable set.</value>
        [DisplayName("GV Set")]
        [DefaultValue("")]
        [PropertyOrder(3)]
        public string GlobalVariableNameOther
        {
            // GetParamValue passes this on as GvSetName, alongside GlobalVariableName as GvGetName
            // and the two limit names.
            get
            {
                return globalVariableNameOther;
            }
            set
            {
                this.globalVariableNameOther = value;
            }
        }

        /// <summary>
        /// Converts the hex to int.
        /// </summary>
        /// <param name="limits">The limits.</param>
        private void ConvertHexToInt(string[] limits)
        {
            // Rewrites in place each entry that starts with 0x or 0X as its decimal value, so
            // "0x1F" becomes "31". A bare "0x" becomes "0", and other entries are left as they
            // are. Invalid hex digits make Int32.Parse throw to the caller.
            for (int i = 0; i < limits.Length; i++)
            {
                bool ishex = limits[i].ToUpper().StartsWith("0X");

                if (ishex)
                {
                    string hex = limits[i].Remove(0, 2);
                    if (hex.Length > 0)
                    {
                        limits[i] = Int32.Parse(hex, System.Globalization.NumberStyles.HexNumber).ToString();
                    }
                    else
                    {
                        //valid hex type, but string portion is empty, so make it 0X == 0
                        limits[i] = "0";
                    }
                    
                }
            }
        }

/// <summary>
/// Gets a value indicating whether [parameter value in limits].
/// </summary>
/// <value>
/// 	<c>true</c> if [parameter value in limits]; otherwise, <c>false</c>.
/// </value>
        [Browsable(false)]
        public bool ParameterValueInLimits
        {
            get
            {
                // Starts true, so an exception outside the per-element checks, such as bad hex in
                // a limit, reports the value as in limits.
                bool result = true;
                //always treat these no limited
                try
                {
                    // No limits at all, or a Boolean type, always counts as in limits.
                    if (UpperLimit.Trim() == "" && LowerLimit.Trim() == "")
                    {
                        return true;
                    }
                    if (DataType == QTMInterface.DataType.Boolean)
                    {
                        return true;
                    }

                    string[] LL = LowerLimit.Split(',');
                    string[] val = Value.Split(',');
                    string[] UL = UpperLimit.Split(',');
                    // Only Int limits accept 0x notation; the value itself is not converted.
                    if (DataType == DataType.Int)
                    {
                        //convert hex numbers into ints
                        ConvertHexToInt(LL);
                        ConvertHexToInt(UL);
                    }

                    // Checks each element by index, and the first failing element returns false. A
                    // missing limit or value entry becomes an empty string: an empty limit applies
                    // no bound, and outside enum lists an empty value compares as 0. For example,
                    // LL "0,0", Value "5,12" and UL "10,10" pass element 0 and fail element 1,
                    // because 12 is above 10.
                    for (int i = 0; i < NoOfElements; i++)
                    {
                        try
                        {
                            string strLL = "";
                            string strVal = "";
                            string strUL = "";
                            try
                            {
                                strLL = LL[i];
                            }
                            catch
                            {
                            }
                            try
                            {
                                strVal = val[i];
                            }
                            catch
                            { 
                            }
                            try
                            {
                                strUL = UL[i];
                            }
                            catch
                            {
                            }
                            // String and Char values compare as text; every other type compares
                            // numerically.
                            if (DataType == QTMInterface.DataType.String || DataType == QTMInterface.DataType.Char)
                            {
                                result = CheckInLimitsForString(strLL, strVal, strUL);
                            }
                            else
                            {
                                result = CheckInLimits(strLL, strVal, strUL);
                            }
                            if (!result)
                            {
                                return result;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
                return result;
            }
        }

        /// <summary>
        /// Culture-sensitive String.Compare check. An empty limit is skipped, and a value that
        /// sorts before LL or after UL fails, so LL "b" rejects "a" and UL "m" rejects "n".
        /// </summary>
        private bool CheckInLimitsForString(string LL, string value, string UL)
        {
            if (LL != String.Empty)
            {
                if (String.Compare(LL, value) > 0) return false;
            }
            if (UL != String.Empty)
            {
                if (String.Compare(UL, value) < 0) return false;
            }

            return true;
        }
        
        /// <summary>
        /// Numeric check using double parsing in the current culture; each limit that parses
        /// applies. A value that fails to parse compares as 0, because TryParse sets its out
        /// argument to 0 on failure, so with LL "-1" and UL "1" the text "abc" passes. Exceptions
        /// also count as in limits.
        /// </summary>
        private bool CheckInLimits(string strLL, string strValue, string strUL)
        {
            try
            {
                double strLLtmp;
                bool LLdbl = Double.TryParse(strLL, out strLLtmp);

                double strValuetmp;
                bool valdbl =  Double.TryParse(strValue, out strValuetmp);
                double strULtmp;
                bool ULdbl = Double.TryParse(strUL, out strULtmp);

                //special case for enumerated values
                if (DisplayHint == ParamDisplayHint.DISPHINT_ENUM_LIST_BOX )
                {
                    // Enum list parameters may store names instead of numbers. Any side that is
                    // not numeric is converted through QsprUtility.GetParamEnumValueAsDouble
                    // against Constraints before the comparison.
                    if (!valdbl)
                    {
                        valdbl = QsprUtility.GetParamEnumValueAsDouble(strValue, this.Constraints, out strValuetmp);
                    }
                    if (!LLdbl)
                    {
                        LLdbl = QsprUtility.GetParamEnumValueAsDouble(strLL, this.Constraints, out strLLtmp);
                    }
                    if (!ULdbl)
                    {
                        ULdbl = QsprUtility.GetParamEnumValueAsDouble(strUL, this.Constraints, out strULtmp);
                    }

                }
                // With both limits known, the range is inclusive, so LL 0 and UL 10 accept 0 and
                // 10 but not 10.5.
                if (LLdbl)
                {
                    if (ULdbl)
                    {
                        if (strLLtmp <= strValuetmp && strValuetmp <= strULtmp)
                        {
                            return true;
                        }
                        return false;
                    }
                }
                // Reached with a lower bound only, when UL did not parse; below it comes the upper
                // bound only, and with neither bound the value passes.
                if (LLdbl)
                {
                    if (strLLtmp <= strValuetmp)
                    {
                        return true;
                    }
                    return false;
                }
                if (ULdbl)
                {
                    if (strValuetmp <= strULtmp)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
            }
            return true;
        }
        

        #endregion

        #endregion
        #region ISerializable Members

        /// <summary>
        /// Restores only Name and Value; every other field keeps its initializer, so the
        /// per-element lists start empty and NoOfElements is 0.
        /// </summary>
        protected ParameterCls(SerializationInfo info, StreamingContext context)
        { 
            paramName = info.GetString("Name"); paramValue = info.GetString("Value");
        }
        /// <summary>
        /// Writes Name, Value and the data type, the last under the key "Type".
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", paramName); info.AddValue("Value", paramValue);
            info.AddValue("Type", paramType);
        }
		#endregion

        /// <summary>
        /// States of the SplitStringArrayParameter scanner. state1 is plain text; state2 and state3
        /// are partway through an opening _"_; state4 is inside a wrapped element; state5 and
        /// state6 are partway through its closing marker; state7 follows it; state8 is where an
        /// element is cut or the string ends.
        /// </summary>
        private enum SearchState
        {
            state1, state2, state3, state4, state5, state6, state7, state8
        };
    }
}
