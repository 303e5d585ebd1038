/*
 * Holds the test parameters of one test step as an ordered, name-addressed list and converts them
 * to and from two-dimensional object arrays and business objects. Parameters enter through the
 * array constructor, the business-object constructor or Add, and the name-keyed Set methods change
 * them in place, routing array edits through GetUpdatedValues or GetUpdateDataTableValue.
 * UpdateFromGlobalVariables and UpdateToGlobalVariables move values and limits between parameters
 * and the shared global variable table, and GetParameterObject expands braced global names before
 * handing values out. A ClearOnAdd flag set by Copy makes the next Add empty the collection first.
 * The ICustomTypeDescriptor members expose the parameters as component properties, filtered by
 * parent name.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace RALNOZA.QTMApplication
{
    [Serializable()]
    [TypeConverter(typeof(ParamCollectionConverter))]
    public class ParameterCollection : CollectionBase , ICustomTypeDescriptor
    {
        /// <summary>
        /// Joins array elements inside the Value, LowerLimit and UpperLimit strings, so a
        /// three-element array is held as "1,2,3". It also separates row and column in the
        /// "row,col" index that GetUpdateDataTableValue reads.
        /// </summary>
        public const char ARRAY_SEPARATOR = ',';
        public const char ARRAY_SEPARATOR_FOR_STRING = '^';
        /// <summary>
        /// When true, the next call to Add empties the collection before appending and then resets
        /// the flag, so that element becomes the only one. Copy is what sets it here, and Add is
        /// the only place that clears it.
        /// </summary>
        private bool clearOnAdd = false;
        internal bool ClearOnAdd
        {
            set
            {
                clearOnAdd = value;
            }
            get
            {
                return clearOnAdd;
            }
        }

        /// <summary>
        /// Builds a separate collection by cloning each parameter in order through
        /// ParameterCls.Clone. The new collection starts with ClearOnAdd false, so every clone is
        /// kept. Any exception is traced and null is returned instead of a partial copy.
        /// </summary>
        public ParameterCollection Clone()
        {
            try
            {
                ParameterCollection paramCollection = new ParameterCollection();
                foreach (ParameterCls inP in this)
                {
                    ParameterCls p = inP.Clone();
                    paramCollection.Add(p);
                }
                return paramCollection;
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "Clone " + exc.Message, TraceMessageType.Exception);
            }
            return null;
        }

        /// <summary>
        /// For every parameter in paramColl, copies its state onto each parameter here whose name
        /// matches exactly and case-sensitively. Parameters without a counterpart on either side
        /// are left alone, and nothing is added or removed. It also arms ClearOnAdd, so a later Add
        /// through this class first empties the collection.
        /// </summary>
        public void Copy(ParameterCollection paramColl)
        {
            try
            {
                this.ClearOnAdd = true;
                foreach (ParameterCls inP in paramColl)
                {
                    foreach (ParameterCls outP in this)
                    {
                        if (outP.Name == inP.Name)
                        {
                            outP.Copy(inP);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "Clone " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Returns a new collection of clones ordered by name with ArrayList.Sort's default string
        /// comparison, leaving this one untouched. Each sorted name is resolved again through
        /// GetParameter, which trims and ignores case, so two names that differ only in case or
        /// surrounding spaces both resolve to the first such parameter. Returns null on any
        /// exception.
        /// </summary>
        public ParameterCollection Sort()
        {
            try
            {
                ParameterCollection paramCollection = new ParameterCollection();
                ArrayList newParamArrayString = new ArrayList();
                foreach (ParameterCls p in this)
                {
                    newParamArrayString.Add(p.Name);
                }
                newParamArrayString.Sort();
                foreach (String p in newParamArrayString)
                {
                    paramCollection.Add(GetParameter(p).Clone());
                }

                return paramCollection;
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "Clone " + exc.Message, TraceMessageType.Exception);
            }
            return null;
        }

        /// <summary>
        /// Returns clones of the parameters whose Selected flag is set, in their current order. The
        /// result is an empty collection when none are selected, and null, without tracing, on an
        /// exception.
        /// </summary>
        public ParameterCollection SelectedParameters()
        {
            try
            {
                ParameterCollection paramCollection = new ParameterCollection();
                foreach (ParameterCls p in this)
                {
                    if (p.Selected)
                    {
                        ParameterCls p1= p.Clone();
                        paramCollection.Add(p1);
                    }
                }
                return paramCollection;
            }
            catch
            {
            }
            return null;
        }

        public ParameterCollection()
        {
        }

        /// <summary>
        /// Builds the collection from an object[,] whose first dimension indexes fields and second
        /// indexes parameters, the shape GetParameterObjectInputFormat produces. Rows 0 to 11 are
        /// required; rows 12 to 16 are read only when the array is tall enough, so arrays with 12
        /// to 17 rows are all accepted. A cast failure on any parameter is traced and stops the
        /// loop, keeping the parameters added before it.
        /// </summary>
        public ParameterCollection(object obj)
        {
            try
            {
                // An argument that is not an object[,] throws InvalidCastException here; the catch
                // below traces it and the collection stays empty.
                object[,] pData = (object[,])obj;
                for (int i = 0; i < pData.GetLength(1); i++)
                {
                    RALNOZA.QTMInterface.DataType dataType;
                    // Row 1 holds the data type text, which StringToDataType maps; unknown text
                    // becomes String.
                    string name = (string)pData[1, i];
                    dataType = this.StringToDataType(name);
                    // Row 4 selects direction: only the exact text "Output" gives an output
                    // parameter.
                    RALNOZA.QTMInterface.IOType ioType = StringToIOType((string)pData[4, i]);

                    bool isNullable = false;
                    string parentName = "";
                    // A count of -1 in row 2 marks a dynamic array; row 15, when present,
                    // overrides this.
                    bool isDynamicArray = (-1 == (int)(pData[2, i])) ? true : false;
                    bool isEditableInTestPlan = false;
                    // Rows 14 to 16 are nested under this check, so they are read only when row 13
                    // exists too.
                    if (pData.GetLength(0) > 13)
                    {
                        isNullable = (bool)pData[13, i];
                        if (pData.GetLength(0) > 14)
                        {
                            parentName = (string)pData[14,i];
                        }

                        if (pData.GetLength(0) > 15)
                        {
                            isDynamicArray = (bool)pData[15, i];
                        }

                        if (pData.GetLength(0) > 16)
                        {
                            isEditableInTestPlan = (bool)pData[16, i];
                        }
                    }

                    // Rows 5 to 11 are passed in the same positional order that UpdateParameters
                    // names lower limit, upper limit, constraint, description, unit, display hint
                    // and selected. Row 3 is stringified here even for a table-valued parameter;
                    // the table itself is attached just below.
                    ParameterCls p = new ParameterCls(pData[0,i].ToString(), dataType, (int)(pData[2, i]), 
                        pData[3, i].ToString(), ioType, pData[5, i].ToString(), pData[6, i].ToString(), 
                        pData[7, i].ToString(), pData[8, i].ToString(), pData[9, i].ToString(), 
                        (int)(pData[10, i]), (bool)(pData[11, i]), isNullable, parentName, isDynamicArray);
                    
                    // For a DataTable parameter, row 3 holds the DataTable object, which replaces
                    // the stringified value.
                    if (p.IsParamDataTable() == true)
                    {
                        p.DataTableValue = (DataTable) pData[3, i];
                    }

                    // Row 12, when present and false, clears Selected; when true, Selected stays
                    // as the constructor set it from row 11.
                    if (pData.GetLength(0) > 12)
                    {
                        if (((bool)pData[12, i]) == false)
                        {
                            p.Selected = false;
                        }
                    }

                    p.IsDynamicArray = isDynamicArray;
                    // Snapshots the loaded value into OriginalValue; UpdateParameters carries this
                    // snapshot over when it replaces a parameter.
                    p.OriginalValue = p.Value;
                    p.IsEditableInTestPlan = isEditableInTestPlan;

                    // Goes through Add, so ClearOnAdd is honoured; it is false on a fresh
                    // instance.
                    this.Add(p);
                }
            }
            catch(Exception exc)
            {
                TraceMessage.Write(this.ToString(), "ParameterCollection " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// Each element goes through AddRange and Add; a null or empty array gives an empty
        /// collection.
        /// </summary>
        internal ParameterCollection(ParameterCls[] initialValue)
        {
            AddRange(initialValue);
        }

        /// <summary>
        /// Typed access to the inner list. The getter throws InvalidCastException if an element is
        /// not a ParameterCls, and the setter bypasses the ClearOnAdd check in Add.
        /// </summary>
        public ParameterCls this[int index]
        {
            get { return ((ParameterCls)this.List[index]); }
            set
            {
                this.List[index] = value;
            }
        }

        /// <summary>
        /// Maps test-parameter business objects one to one: GVGet becomes the variable that is
        /// read, GVSet the one that is written, and IsOutput picks Output or Input. Value is also
        /// stored as OriginalValue. Items go straight into the inner List, bypassing Add and its
        /// ClearOnAdd check, and a null list makes the constructor throw.
        /// </summary>
        public ParameterCollection(System.Collections.Generic.List<RALNOZA.QTMInterface.Business_Objects.TestParameter> data)
        {
            this.List.Clear();
            foreach (QTMInterface.Business_Objects.TestParameter testParam in data)
            {
                ParameterCls parameter = new ParameterCls();
                parameter.GlobalVariableName = testParam.GVGet;
                parameter.GlobalVariableNameOther = testParam.GVSet;
                parameter.Name = testParam.Name;
                parameter.Description = testParam.Description;
                parameter.Unit = testParam.Unit;
                parameter.Value = testParam.Value;
                parameter.Type = testParam.IsOutput ? QTMInterface.IOType.Output : QTMInterface.IOType.Input;
                parameter.NoOfElements = testParam.NoOfElements;
                parameter.UpperLimit = testParam.UL;
                parameter.LowerLimit = testParam.LL;
                parameter.OriginalValue = testParam.Value;
                this.List.Add(parameter);
            }
        }

        /// <summary>
        /// True when every output parameter reports its value within limits. Input parameters are
        /// ignored, an empty collection yields true, and an exception during the check also yields
        /// true instead of failing.
        /// </summary>
        public bool OutputParametersInLimits
        {
            get
            {
                try
                {
                    foreach (ParameterCls p in List)
                    {
                        if (p.IsOutput)
                        {
                            if (!p.ParameterValueInLimits)
                            {
                                return false;
                            }
                        }

                    }
                }
                catch
                {
                }

                return true;
            }
        }

        /// <summary>
        /// For an input parameter, reads the variable named by GlobalVariableName into Value when
        /// the variable exists and IsValueValid accepts it, then writes the resulting Value to the
        /// variable named by GlobalVariableNameOther. For an output parameter, only the limits are
        /// refreshed, from GlobalVariableForLL and GlobalVariableForUL.
        /// </summary>
        public void UpdateFromGlobalVariables()
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    // Each parameter has its own catch, so a failure on one, such as a null
                    // variable name, skips only that parameter and the loop continues.
                    try
                    {
                        if (p.IsInput)
                        {
                            string value;
                            // The name is trimmed before both the emptiness check and the lookup,
                            // so a name made only of spaces means no binding.
                            if (p.GlobalVariableName.Trim().Length > 0 && GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(p.GlobalVariableName.Trim(), out value))
                            {
                                if (p.IsValueValid(value))
                                {
                                    p.Value = value;
                                }
                            }

                            // Runs after the read above, so the second variable receives the
                            // freshly read value, or the unchanged one when the read was skipped
                            // or rejected.
                            if (p.GlobalVariableNameOther.Trim().Length > 0)
                            {
                                GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable(p.GlobalVariableNameOther.Trim(), p.Value);
                            }
                        }
                        else
                        {
                            string ll;
                            string ul;

                            // Limits pass the same IsValueValid test as values, so text that it
                            // rejects leaves the current limit in place.
                            if (p.GlobalVariableForLL.Trim().Length > 0 && GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(p.GlobalVariableForLL.Trim(), out ll))
                            {
                                if (p.IsValueValid(ll))
                                {
                                    p.LowerLimit = ll;
                                }
                            }

                            if (p.GlobalVariableForUL.Trim().Length > 0 && GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(p.GlobalVariableForUL.Trim(), out ul))
                            {
                                if (p.IsValueValid(ul))
                                {
                                    p.UpperLimit = ul;
                                }
                            }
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
        }

        /// <summary>
        /// Output-side counterpart of UpdateFromGlobalVariables. For each output parameter it reads
        /// Value from the variable named by GlobalVariableName when present and valid, then writes
        /// Value to the variable named by GlobalVariableNameOther. Inputs and limits are not
        /// touched, and per-parameter failures are swallowed.
        /// </summary>
        public void UpdateToGlobalVariables()
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    try
                    {
                        if (p.IsOutput)
                        {
                            string value;
                            if (p.GlobalVariableName.Trim().Length > 0 && GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(p.GlobalVariableName.Trim(), out value))
                            {
                                if (p.IsValueValid(value))
                                {
                                    p.Value = value;
                                }
                            }

                            if (p.GlobalVariableNameOther.Trim().Length > 0)
                            {
                                GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable(p.GlobalVariableNameOther.Trim(), p.Value);
                            }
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
        }

        /// <summary>
        /// Maps a data type name to the DataType enum, ignoring case through ToUpper, so "int" and
        /// "Int" both give Int. "NULLABLE`1" matches the runtime name of Nullable&lt;T&gt;.
        /// Unrecognised text falls back to String, and so does any exception, such as one from a
        /// null argument, which is also traced.
        /// </summary>
        private RALNOZA.QTMInterface.DataType StringToDataType(string type)
        {
            try
            {
                string Type = type.ToUpper();
                RALNOZA.QTMInterface.DataType dataType;
                switch (Type)
                {
                    case "INT":
                        dataType = RALNOZA.QTMInterface.DataType.Int;
                        break;
                    case "HEX":
                        dataType = RALNOZA.QTMInterface.DataType.Hex;
                        break;
                    case "STRING":
                        dataType = RALNOZA.QTMInterface.DataType.String;
                        break;
                    case "DOUBLE":
                        dataType = RALNOZA.QTMInterface.DataType.Double;
                        break;
                    case "BYTE":
                        dataType = RALNOZA.QTMInterface.DataType.Byte;
                        break;
                    case "BOOLEAN":
                        dataType = RALNOZA.QTMInterface.DataType.Boolean;
                        break;
                    case "UINT32":
                        dataType = RALNOZA.QTMInterface.DataType.UInt32;
                        break;
                    case "UINT16":
                        dataType = RALNOZA.QTMInterface.DataType.UInt16;
                        break;
                    case "UINT64":
                        dataType = RALNOZA.QTMInterface.DataType.UInt64;
                        break;
                    case "INT16":
                        dataType = RALNOZA.QTMInterface.DataType.Int16;
                        break;
                    case "INT64":
                        dataType = RALNOZA.QTMInterface.DataType.Int64;
                        break;
                    case "CHAR":
                        dataType = RALNOZA.QTMInterface.DataType.Char;
                        break;
                    case "DECIMAL":
                        dataType = RALNOZA.QTMInterface.DataType.Decimal;
                        break;
                    case "SBYTE":
                        dataType = RALNOZA.QTMInterface.DataType.SByte;
                        break;
                    case "SINGLE":
                        dataType = RALNOZA.QTMInterface.DataType.Single;
                        break;
                    case "DATATABLE":
                        dataType = RALNOZA.QTMInterface.DataType.DataTable;
                        break;
                        case "NULLABLE`1":
                        dataType = RALNOZA.QTMInterface.DataType.NULLABLE;
                        break;
						
                    default:
                        dataType = RALNOZA.QTMInterface.DataType.String;
                        break;
                }

                return dataType;
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "StringToType " + exc.Message, TraceMessageType.Exception);
                return RALNOZA.QTMInterface.DataType.String;
            }
            
        }

        /// <summary>
        /// Only the exact, case-sensitive text "Output" maps to Output. Everything else maps to
        /// Input, including "output" and null, which a string switch sends to default.
        /// </summary>
        private RALNOZA.QTMInterface.IOType StringToIOType(string ioType)
        {
            try
            {
                switch (ioType)
                {
                    case "Output":
                        return RALNOZA.QTMInterface.IOType.Output;
                    default:
                        return RALNOZA.QTMInterface.IOType.Input;
                }
            }
            catch
            {
                return (RALNOZA.QTMInterface.IOType.Input);
            }
        }

        /// <summary>
        /// Turns data logging on or off for every element of a parameter named paramName by
        /// replacing EnableDataLogging with NoOfElements copies of the flag. When enabling, a match
        /// whose logging already reads Checked is skipped and the search continues. When disabling,
        /// a match already Unchecked is passed over. Returns true after the first change it writes,
        /// and false when no match needed one.
        /// </summary>
        public bool DataLogging(string paramName, bool bEnableLogging)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if(p.Name == paramName)
                    {
                    	if(bEnableLogging)
	                    {
                            if (p.chkEnableDataLogging == CheckState.Checked)
                            {
                                continue;
                            }

	                        // For example, NoOfElements 3 gives the list true, true, true, so each
	                        // array element is flagged.
	                        p.EnableDataLogging.Clear();
	                        for(int i = 0;i < p.NoOfElements; i++)
	                        {
	                            p.EnableDataLogging.Add(true);
	                        }
                            return true;
	                    }
	                    else
	                    {
	                        // Anything other than Unchecked, including Indeterminate, is reset to
	                        // all false.
	                        if (p.chkEnableDataLogging != CheckState.Unchecked)
                            {
	                            p.EnableDataLogging.Clear();
	                            for (int i = 0; i < p.NoOfElements; i++)
	                            {
	                                p.EnableDataLogging.Add(false);
	                            }
                                return true;
                            }
	                    }
                    }
                }
            }
            catch(Exception exc)
            {
                TraceMessage.Write(this.ToString(), "DataLogging " + exc.Message, TraceMessageType.Exception);
            }
            return(false);
        }

        /// <summary>
        /// Writes newValue into one cell of dt addressed by array2DIndex in the form "row,col",
        /// growing the table as needed. For example, index "2,3" on an empty table first adds
        /// columns Col0 to Col3, then rows 0 to 2, and sets row 2, column 3. The table is changed
        /// in place and the same instance is returned. A malformed index, such as an empty string
        /// or one without a comma, is traced and leaves the table as it was.
        /// </summary>
        private DataTable GetUpdateDataTableValue(DataTable dt, string newValue, string array2DIndex)
        {
            try
            {
                string[] indexArray = array2DIndex.Split(ARRAY_SEPARATOR);
                int row = Int32.Parse(indexArray[0]);
                int col = Int32.Parse(indexArray[1]);

                while ((dt.Columns.Count - 1) < col)
                {
                    // New columns are named from the current count, so a table with Col0 and Col1
                    // gains Col2 next.
                    dt.Columns.Add("Col" + dt.Columns.Count.ToString());
                }

                while ((dt.Rows.Count - 1) < row)
                {
                    dt.Rows.Add(dt.NewRow());
                }

                // BeginEdit and EndEdit bracket the assignment so the row commits the change as
                // one edit.
                dt.Rows[row].BeginEdit();
                DataRow dtr = dt.Rows[row];
                dtr[col] = newValue;
                dt.Rows[row].EndEdit();

                return dt;
            }
            catch(Exception exc)
            {
                TraceMessage.Write(this.ToString(), "GetUpdateDataTableValue " + exc.Message, TraceMessageType.Exception);
                return dt;
            }

        }

        /// <summary>
        /// Computes the new comma-separated string for an array field. Index -1 fills every
        /// element: NoOfElts 3 and newValue "5" give "5,5,5". Index -2 replaces the whole string
        /// with newValue as given. An index from 0 to NoOfElts-1 replaces one element: oldValue
        /// "1,2,3", index 1 and newValue "9" give "1,9,3". Any other index returns an empty string.
        /// </summary>
        private string GetUpdatedValues(string oldValue, int NoOfElts, string newValue, int index)
        {
            string updatedValues = "";
            try
            {
                if (-1 == index)
                {
                    updatedValues = "";
                    for (int i = 0; i < NoOfElts - 1; i++)
                    {
                        updatedValues += newValue + ARRAY_SEPARATOR;
                    }

                    updatedValues += newValue;
                }
                else if (-2 == index)
                {
                    updatedValues = newValue;
                }

                // This branch rebuilds exactly NoOfElts elements from oldValue, so extra elements
                // past that count, as in "1,2,3,4" with NoOfElts 3, are dropped.
                if ((index > -1) && (index < NoOfElts))
                {
                    string[] currentValues = oldValue.Split(ARRAY_SEPARATOR);
                    currentValues[index] = newValue;
                    updatedValues = "";
                    for (int i = 0; i < NoOfElts - 1; i++)
                    {
                        updatedValues += currentValues[i] + ARRAY_SEPARATOR;
                    }

                    updatedValues += currentValues[NoOfElts - 1];
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "GetUpdatedValues " + exc.Message, TraceMessageType.Exception);
            }

            return (updatedValues);
        }

        /// <summary>
        /// Carries settings over by name from another collection. For each old parameter whose name
        /// matches exactly here, the whole value string is replaced (index -2), then limits,
        /// logging and charting flags, logging condition, global variable names, unit and
        /// description are copied. Parameters found only here keep their state, and old ones with
        /// no match are skipped. Returns false only when an exception escapes.
        /// </summary>
        public bool SyncParameters(ParameterCollection oldParams)
        {
            try
            {
                foreach (ParameterCls p in oldParams)
                {
                    // For a DataTable parameter, the empty 2D index makes GetUpdateDataTableValue
                    // leave the table as it was, yet this still returns true, so the other
                    // settings are copied.
                    if(SetParamValue(p.Name, p.Value, -2,""))
                    {
                        SetParamLowerLimit(p.Name, p.LowerLimit,-2);
                        SetParamUpperLimit(p.Name, p.UpperLimit,-2);
                        // SetDataLogging and SetChartLogging ignore lists whose length differs
                        // from this parameter's NoOfElements, so after a change in array size the
                        // flags already here are kept.
                        SetDataLogging(p.Name, p.EnableDataLogging);                        
                        SetDataLoggingCondition(p.Name, p.DataLoggingCondition);
                        SetChartLogging(p.Name, p.EnableCharting);
                        SetParamGlobalVariable(p.Name, p.GlobalVariableName);
                        SetParamGlobalVariableOther(p.Name, p.GlobalVariableNameOther);
                        SetParamLLGlobalVariable(p.Name, p.GlobalVariableForLL);
                        SetParamULGlobalVariable(p.Name, p.GlobalVariableForUL);
                        SetParamUOM(p.Name, p.Unit);
                        SetParamDescription(p.Name, p.Description);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Assigns the per-element logging list to the first parameter with this exact name and a
        /// matching element count. A name match with a different count is passed over in favour of
        /// a later one. Returns false when no pair matches, or when dList is null and its Count
        /// throws.
        /// </summary>
        public bool SetDataLogging(string strParamName, ArrayList dList)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if ((p.Name == strParamName) && (p.NoOfElements == dList.Count))
                    {
                        p.EnableDataLogging = dList;
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Assigns the condition object to the first exact name match; returns false when the name
        /// is absent.
        /// </summary>
        public bool SetDataLoggingCondition(string strParamName, TestConditions.ConditionMgr condition)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        p.DataLoggingCondition = condition;
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Same matching rule as SetDataLogging, applied to the charting flags.
        /// </summary>
        public bool SetChartLogging(string strParamName, ArrayList dList)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if ((p.Name == strParamName) && (p.NoOfElements == dList.Count))
                    {
                        p.EnableCharting = dList;
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }
        /// <summary>
        /// Updates the lower limit string of the first exact name match through GetUpdatedValues,
        /// so index has the same meaning: -1 fills all elements, -2 replaces the whole string, and
        /// 0 upward edits one element.
        /// </summary>
        public bool SetParamLowerLimit(string strParamName, string ParamLLValue, int index)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        p.LowerLimit = GetUpdatedValues(p.LowerLimit,p.NoOfElements,ParamLLValue,index);
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Returns the first parameter whose name equals strParamName exactly and case-sensitively,
        /// or null; GetParameter is the trimmed, case-insensitive alternative.
        /// </summary>
        public ParameterCls FindParam(string strParamName)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        return (p);
                    }
                }
                return (null);
            }
            catch
            {
            }
            return (null);
        }

        /// <summary>
        /// Mirror of SetParamLowerLimit for the upper limit string.
        /// </summary>
        public bool SetParamUpperLimit(string strParamName, string ParamULValue, int index)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        p.UpperLimit = GetUpdatedValues(p.UpperLimit, p.NoOfElements, ParamULValue, index);
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Changes the value of the first exact name match. DataTable parameters are addressed by
        /// the "row,col" text in array2DIndex and ignore index; all others go through
        /// GetUpdatedValues and ignore array2DIndex. Returns true whenever the name is found, even
        /// if the update itself changed nothing.
        /// </summary>
        public bool SetParamValue(string strParamName, string ParamValue, int index, string array2DIndex)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        if (p.IsParamDataTable() == true)
                        {
                            p.DataTableValue = GetUpdateDataTableValue(p.DataTableValue, ParamValue, array2DIndex);
                        }
                        else
                        {
                            p.Value = GetUpdatedValues(p.Value, p.NoOfElements, ParamValue, index);
                        }
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// These setters share one rule: the first parameter whose name equals strParamName exactly
        /// gets the new value and true is returned; no match, or an exception, returns false.
        /// </summary>
        public bool SetParamGlobalVariable(string strParamName, string gvValue)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        p.GlobalVariableName = gvValue;
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Sets the variable that UpdateFromGlobalVariables reads an output parameter's lower limit
        /// from.
        /// </summary>
        public bool SetParamLLGlobalVariable(string strParamName, string gvValue)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        p.GlobalVariableForLL = gvValue;
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Sets the variable that UpdateFromGlobalVariables reads an output parameter's upper limit
        /// from.
        /// </summary>
        public bool SetParamULGlobalVariable(string strParamName, string gvValue)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        p.GlobalVariableForUL = gvValue;
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Sets the variable that both Update methods write Value to after reading.
        /// </summary>
        public bool SetParamGlobalVariableOther(string strParamName, string gvValue)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        p.GlobalVariableNameOther = gvValue;
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        public bool SetParamUOM(string strParamName, string paramUOM)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        p.Unit = paramUOM;
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        public bool SetParamDescription(string strParamName, string paramDDescription)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        p.Description = paramDDescription;
                        return (true);
                    }
                }
                return (false);
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Returns Value of the first exact name match, or an empty string when there is none, so a
        /// missing parameter and an empty value look the same to the caller.
        /// </summary>
        public string GetParamValue(string strParamName)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        return p.Value;
                    }
                }
                return "";
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Same lookup as GetParamValue, returning the upper limit string.
        /// </summary>
        public string GetParamUL(string strParamName)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        return p.UpperLimit;
                    }
                }
                return "";
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Same lookup as GetParamValue, returning the lower limit string.
        /// </summary>
        public string GetParamLL(string strParamName)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == strParamName)
                    {
                        return p.LowerLimit;
                    }
                }
                return "";
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Resets registration ids: ParamRID becomes -1 and ArrayParameterRIDs is rebuilt with one
        /// -1 per element, for example three entries for NoOfElements 3. Unlike most methods here,
        /// it does not catch exceptions.
        /// </summary>
        public void RemoveRegistrationInformation()
        {
            foreach (ParameterCls p in List)
            {
                p.ParamRID = -1L;
                p.ArrayParameterRIDs.Clear();
                for (int i = 0; i < p.NoOfElements; i++)
                {
                    p.ArrayParameterRIDs.Add(-1);
                }
            }
        }

        /// <summary>
        /// Applies a list of QTMInterface.ParamValue updates. Each entry names a parameter, found
        /// trimmed and case-insensitively. Only fields that are non-null, or a DispHint other than
        /// 0, overwrite the parameter, and Value, LL and UL arrive as lists that are joined with
        /// commas. The first unknown name returns false at once, leaving earlier entries applied; a
        /// null list returns true.
        /// </summary>
        public bool SetParameterValues(ArrayList parameters)
        {
            try
            {
                if (parameters != null)
                {
                    foreach (QTMInterface.ParamValue pv in parameters)
                    {

                        ParameterCls p = GetParameter(pv.ParamName);
                        if (p != null)
                        {
                            if (pv.Value != null)
                            {
                                p.Value = ArrayListToString(pv.Value);
                            }

                            if (pv.LL != null)
                            {
                                p.LowerLimit = ArrayListToString(pv.LL);
                            }

                            if (pv.UL != null)
                            {
                                p.UpperLimit = ArrayListToString(pv.UL);
                            }

                            if (pv.Desc != null)
                            {
                                p.Description = pv.Desc;
                            }

                            if (pv.Unit != null)
                            {
                                p.Unit = pv.Unit;
                            }

                            if (pv.Constraint != null)
                            {
                                p.Constraints = pv.Constraint;
                            }

                            if (pv.DispHint != 0)
                            {
                                p.DisplayHint = pv.DispHint;
                            }

                            if (pv.EnabledDataLogging != null)
                            {
                                p.EnableDataLogging = pv.EnabledDataLogging;
                            }

                            if (pv.EnabledCharting != null)
                            {
                                p.EnableCharting = pv.EnabledCharting;
                            }

                        }
                        else
                        {
                            return false;
                        }

                    }
                }
            }
            catch
            {
                return false;
            }

            return (true);
        }

        /// <summary>
        /// Joins the elements with ',', so "1", "2", "3" give "1,2,3" and an empty list gives "".
        /// An element that is not a string throws in the cast, and the catch returns what was
        /// joined so far.
        /// </summary>
        private string ArrayListToString(ArrayList arrayList)
        {
            string result = "";
            try
            {
                int i = 0;
                foreach (String val in arrayList)
                {
                    if (i > 0)
                    {
                        result += ",";
                    }

                    result += val;
                    i++;
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Merges output parameters from an object[,] laid out field by parameter, as the array
        /// constructor reads it. A new ParameterCls is built for each output row. If one with that
        /// exact name exists, its flags, logging, charting, ids, original value, global variable
        /// names, unit, description, condition, nullability and parent are carried onto the new
        /// object, which replaces it at the same index. So for existing parameters the array
        /// supplies only value, limits, type, count, constraint, display hint and selection.
        /// </summary>
        public void UpdateParameters(object obj, bool addRunTimeParam)
        {
            try
            {
                string name;
                RALNOZA.QTMInterface.DataType dType;
                int noOfElements;
                string paramValue = "";
                RALNOZA.QTMInterface.IOType ioType;
                string lowerLimit, upperLimit, desc, unit;
                int displayHint;
                bool selected;
                string constraint;
                System.Data.DataTable paramValueTable = null;
                bool isNullable = false;
                string parentName = "";
                bool isDynamicArray = false;
                bool isEditableInTestPlan = false;
                object[,] pData = (object[,])obj;
                for (int i = 0; i < pData.GetLength(1); i++)
                {
                    // Direction is read first so input rows are skipped before any other field is
                    // cast.
                    ioType = StringToIOType((string)pData[4, i]);
                    if (ioType == QTMInterface.IOType.Input)
                        continue;
                        
                    name = pData[0, i].ToString();
                    dType = StringToDataType(pData[1, i].ToString());
                    noOfElements = (int)(pData[2, i]);
                    // For DataTable parameters, row 3 is the table object; for all others it is
                    // stringified.
                    if (dType == QTMInterface.DataType.DataTable)
                    {
                        paramValueTable = (System.Data.DataTable)(pData[3, i]);
                    }
                    else
                    {
                        paramValue = pData[3, i].ToString();
                    }
                    lowerLimit = pData[5, i].ToString();
                    upperLimit = pData[6, i].ToString();
                    desc = pData[8, i].ToString();
                    unit = pData[9, i].ToString();
                    displayHint = (int)(pData[10, i]);
                    selected = (bool)(pData[11, i]);
                    constraint = pData[7, i].ToString();
                    isNullable = false;
                    if (pData.GetLength(0) > 13)
                    {
                        isNullable = (bool)pData[13, i];
                        if (pData.GetLength(0) > 14)
                        {
                            parentName = (string)pData[14, i];
                        }

                        if (pData.GetLength(0) > 15)
                        {
                            isDynamicArray = (bool)pData[15, i];
                        }

                        if (pData.GetLength(0) > 16)
                        {
                            isEditableInTestPlan = (bool)pData[16, i];
                        }
                    }
                    ParameterCls p = new ParameterCls(name, dType, noOfElements, paramValue, ioType, lowerLimit, upperLimit, constraint, desc, unit, displayHint, selected, isNullable, parentName, isDynamicArray);
                    
                    if (dType == QTMInterface.DataType.DataTable)
                    {
                        p.DataTableValue = paramValueTable;
                    }
                    p.IsEditableInTestPlan = isEditableInTestPlan;

                    bool pFound = false;
                    foreach (ParameterCls pp in List)
                    {
                        if (pp.Name == p.Name)
                        {
                            pFound = true;
                            p.IsEditableInTestPlan = pp.IsEditableInTestPlan;
                            p.IsDynamicArray = pp.IsDynamicArray;
                            p.EnableCharting = pp.EnableCharting;
                            p.EnableDataLogging = pp.EnableDataLogging;
                            p.ParamRID = pp.ParamRID;
                            p.ArrayParameterRIDs = pp.ArrayParameterRIDs;
                            p.OriginalValue = pp.OriginalValue;
                            p.GlobalVariableName = pp.GlobalVariableName;
                            p.GlobalVariableNameOther = pp.GlobalVariableNameOther;
                            p.GlobalVariableForLL = pp.GlobalVariableForLL;
                            p.GlobalVariableForUL = pp.GlobalVariableForUL;
                            p.Unit = pp.Unit;
                            p.Description = pp.Description;
                            p.DataLoggingCondition = pp.DataLoggingCondition;   // Keep the same DataLoggingCondition
                            p.IsNullable = pp.IsNullable;
                            p.ParentName = pp.ParentName;

                            // Updated to preserve the relationship between
                            // the individual parameters of the array.
                            // The arraylist allows trverse of the current
                            // ParamList and modification of values.
                            this.List[this.IndexOf(pp)] = p;
                            // Breaking out is required: the list was just modified, and continuing
                            // a foreach over an ArrayList after a change throws
                            // InvalidOperationException.
                            break;
                        }
                    }

                    // A name not found here is appended only when addRunTimeParam is true;
                    // otherwise that row is dropped.
                    if (!pFound)
                    {
                        if (addRunTimeParam)
                        {
                            // Goes through Add, so an armed ClearOnAdd would empty the collection
                            // first.
                            this.Add(p);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the input parameters whose logging state reads Checked or Indeterminate. The
        /// list holds the same objects, not clones, so changes made through it affect this
        /// collection.
        /// </summary>
        public ArrayList GetInputLoggedParameter()
        {
            ArrayList parameterList = new ArrayList();
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.IsInput)
                    {
                        if ((p.chkEnableDataLogging == CheckState.Checked) || (p.chkEnableDataLogging == CheckState.Indeterminate))
                        {
                            parameterList.Add(p);
                        }
                    }
                }
            }
            catch(Exception exc)
            {
                TraceMessage.Write(this.ToString(), "GetInputLoggedParameter " + exc.Message, TraceMessageType.Exception);
            }

            return (parameterList);
        }

        /// <summary>
        /// Builds an ArrayList of QTMInterface.ParamValue for export, one for each parameter that
        /// passes three filters. With ignoreEmptyStringValues, string parameters whose value is
        /// blank are dropped. With onlyLoggedParameters, parameters that are neither logged nor
        /// charted are dropped. With outputOnly, inputs are dropped. Each ParamValue is filled by
        /// the parameter itself, which receives this collection. Returns null after tracing any
        /// exception.
        /// </summary>
        public object GetParameterExportList(bool onlyLoggedParameters, bool outputOnly, bool ignoreEmptyStringValues)
        {
            try
            {
                ArrayList paramList = new ArrayList();
                bool isParamLogged;
                foreach (ParameterCls p in List)
                {
                    // A parameter counts as logged when either its logging state or its charting
                    // state reads Checked or Indeterminate.
                    isParamLogged = (p.chkEnableDataLogging == CheckState.Checked) || (p.chkEnableDataLogging == CheckState.Indeterminate) ||
                        (p.chkEnableCharting == CheckState.Checked) || (p.chkEnableCharting == CheckState.Indeterminate) ;

                    if (ignoreEmptyStringValues && (p.DataType == QTMInterface.DataType.String) && (p.Value.Trim().Length == 0))
                    {
                        // Do nothing.
                    }
                    else if ((onlyLoggedParameters && !isParamLogged) || (outputOnly && p.IsInput))
                    {
                        // Do nothing.
                    }
                    else
                    {
                        // The instance created here is replaced through the out argument, since an
                        // out parameter must be assigned by the method it is passed to.
                        QTMInterface.ParamValue paramValue = new QTMInterface.ParamValue();

                        p.GetParamValue(this,out paramValue);

                        paramList.Add(paramValue);
                    }
                }
                return (paramList);
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "GetParameterExportList " + exc.Message, TraceMessageType.Exception);
            }

            return null;
        }

        // Replaces every occurrence of the pattern (e.g. {GLOBAL VARIABLE}) with the replacement,
        // matching without regard to case.
        private static string ReplaceEx(string original, string pattern, string replacement)
        {
            int count, position0, position1;
            count = position0 = position1 = 0;
            string upperString = original.ToUpper();

            // preserve case.
            string upperPattern = pattern.ToUpper();
            // The buffer is sized for the most matches the text could hold, original.Length /
            // pattern.Length, each growing the text by the length difference. For "a{X}b" with
            // pattern "{X}" and replacement "hello", 5 / 3 gives 1 match growing the text by 2, so
            // 7 chars, exactly "ahellob". A shorter replacement gives a negative inc, which is
            // clamped to 0.
            int inc = (original.Length / pattern.Length) * (replacement.Length - pattern.Length);
            char[] chars = new char[original.Length + System.Math.Max(0, inc)];
            // Scans the upper-cased copy so matching ignores case, but copies characters from the
            // original so text outside the matches keeps its case.
            while ((position1 = upperString.IndexOf(upperPattern, position0)) != -1)
            {
                
                for (int i = position0; i < position1; ++i)
                    chars[count++] = original[i];
                for (int i = 0; i < replacement.Length; ++i)
                    chars[count++] = replacement[i];
                position0 = position1 + pattern.Length;
            }
            // position0 stays 0 only when nothing matched, and then the original string is
            // returned unchanged.
            if (position0 == 0) return original;
            for (int i = position0; i < original.Length; ++i)
                chars[count++] = original[i];
            return new string(chars, 0, count);
        }

        /// <summary>
        /// Produces a row-per-parameter object[,] with ten columns: name, value, lower limit, upper
        /// limit, element count, direction text, unit, description, data type text and selected.
        /// This is the transpose of the input-format shape. Values that contain a braced global
        /// variable name are expanded first. Returns null after tracing any exception.
        /// </summary>
        public object GetParameterObject()
        {
            try
            {
                object[,] prms = new object[List.Count, 10];
                int p = 0;
                foreach (ParameterCls key in List)
                {
                    int noOfElts = key.NoOfElements;
                    // Array parameters report the number of values they hold
                    if ((key.Value != null) && (key.NoOfElements > 1))
                    {
                        // The count reported follows the value text, not NoOfElements:
                        // NoOfElements 4 with Value "1,2" reports 2. Parameters with a single
                        // element report NoOfElements unchanged.
                        noOfElts = key.Value.Split(',').Length;
                    }

                    prms[p, 0] = key.Name;
                    // If the value string contains a known global variable in braces,
                    // the global variable name is replaced with its value.
                    string paramVal = key.Value;
                    // For example, with a global GAIN set to "3", the value "{gain}*2" becomes
                    // "3*2"; braces around a name that is not a global are left as written.
                    if (paramVal.Contains("{") && paramVal.Contains("}"))
                    {
                        // A snapshot of the table is iterated rather than the live one, so changes
                        // to it do not disturb the loop over keys; each value is still fetched
                        // live.
                        Hashtable copyOfGlobals = GetCopyOfGlobals();
                        foreach (string gvKey in copyOfGlobals.Keys)
                        {
                            if (paramVal.ToUpper().Contains("{" + gvKey.ToUpper() + "}"))
                            {
                                string gval;
                                GlobalVariableManager.QTMGlobalVariable.GetGlobalVariable(gvKey, out gval);
                                paramVal = ReplaceEx(paramVal, "{" + gvKey + "}", gval);
                            }
                        }
                    }
                    prms[p, 1] = paramVal;
                    if (key.IsParamDataTable() == true)
                    {
                        // DataTable parameters put the table object itself in column 1 instead of
                        // the expanded text.
                        prms[p, 1] = key.DataTableValue;
                    }

                    prms[p, 2] = key.LowerLimit;
                    prms[p, 3] = key.UpperLimit;
                    prms[p, 4] = noOfElts;
                    prms[p, 5] = key.IOTypeAsString;
                    prms[p, 6] = key.Unit;
                    prms[p, 7] = key.Description;
                    prms[p, 8] = key.DataTypeAsString;
                    prms[p, 9] = key.Selected;
                    p++;
                }
                return (prms);
            }
            catch (Exception ex)
            {
                TraceMessage.Write(this.ToString(), "GetParameterObject " + ex.ToString(), TraceMessageType.Exception);
                return null;
            }
        }

        /// <summary>
        /// Copies the global variable table, retrying every 10 ms for as long as the copy throws
        /// InvalidOperationException, which enumeration raises when the source changes during the
        /// copy. It keeps retrying until a copy succeeds, and any other exception propagates to the
        /// caller.
        /// </summary>
        private Hashtable GetCopyOfGlobals()
        {
            Hashtable copyOfGlobals = new Hashtable();
            bool loop = true;
            while (loop)
            {
                try
                {
                    copyOfGlobals = new Hashtable(GlobalVariableManager.QTMGlobalVariable.GVariables);
                    loop = false; // no exception, so done.
                }
                catch (InvalidOperationException) // enumeration exception
                {
                    loop = true; // retry
                    System.Threading.Thread.Sleep(10);
                }
            }
            return copyOfGlobals;
        }

        /// <summary>
        /// Produces the field-by-parameter object[,] of 17 rows, one column per parameter, the
        /// shape the array constructor and UpdateParameters read. Row 11 is always true and row 12
        /// carries Selected. DataTable parameters put the table object in row 3. Returns null on
        /// any exception.
        /// </summary>
        public object GetParameterObjectInputFormat()
        {
            try
            {
                object[,] prms = new object[17, List.Count];
                int p = 0;
                foreach (ParameterCls key in List)
                {
                    prms[0, p] = key.Name;
                    prms[1, p] = key.DataTypeAsString;
                    prms[2, p] = key.NoOfElements;

                    if (key.IsParamDataTable() == true)
                    {
                        prms[3, p] = key.DataTableValue;
                    }
                    else
                    {
                        prms[3, p] = key.Value;
                    }
                    prms[4, p] = key.IOTypeAsString;
                    prms[5, p] = key.UpperLimit;
                    prms[6, p] = key.LowerLimit;
                    prms[7, p] = key.Unit;
                    prms[8, p] = key.Description;
                    prms[9, p] = key.Constraints;
                    prms[10, p] = key.DisplayHint;
                    prms[11, p] = true;
                    prms[12, p] = key.Selected;
                    prms[13, p] = key.IsNullable;
                    prms[14, p] = key.ParentName;
                    prms[15, p] = key.IsDynamicArray;
                    prms[16, p] = key.IsEditableInTestPlan;
                    p++;
                }
                return (prms);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the first parameter whose name matches after trimming both sides and ignoring
        /// case, so " Vout " finds "VOUT". Returns null when nothing matches or on an exception,
        /// which includes a null paramName.
        /// </summary>
        public ParameterCls GetParameter(String paramName)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (string.Compare(p.Name.Trim(), paramName.Trim(), true) == 0)
                    {
                        return p;
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive presence test, unlike GetParameter: " Vout " does not find "Vout".
        /// </summary>
        public bool HasParameter(String paramName)
        {
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name == paramName)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Searches by case-insensitive substring. With exactMatch false, the first name that
        /// contains paramName returns true; with exactMatch true, a substring match must also equal
        /// paramName exactly, case included. matchedParamName holds the last substring match seen
        /// even when false is returned: names "Volt" and "VoltMax" searched as "volt" exactly give
        /// false and "VoltMax".
        /// </summary>
        public bool HasParameter(string paramName, bool exactMatch, out string matchedParamName)
        {
            matchedParamName = "";
            try
            {
                foreach (ParameterCls p in List)
                {
                    if (p.Name.ToUpper().Contains(paramName.ToUpper()))
                    {
                        matchedParamName = p.Name;
                        if (exactMatch)
                        {
                            if (p.Name != paramName)
                            {
                                continue;
                            }
                            return true;

                        }
                        else
                            return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }


        /// <summary>
        /// Appends the parameter and returns its index. When ClearOnAdd is armed, the collection is
        /// emptied first and the flag reset, so the index is then 0.
        /// </summary>
        public int Add(ParameterCls value)
        {
            if (this.ClearOnAdd)
            {
                this.Clear();
                this.ClearOnAdd = false;
                    }
            return List.Add(value);
                }

        /// <summary>
        /// Adds each element through Add in order, so an armed ClearOnAdd empties the collection
        /// only before the first one.
        /// </summary>
        public void AddRange(ParameterCls[] value)
        {
            try
            {
                if ((value != null) && (value.Length > 0))
                {
                    foreach (ParameterCls p in value)
                    {
                        Add(p);
                    }
                }
            }
            catch (Exception exc)
            {
                TraceMessage.Write(this.ToString(), "AddRange " + exc.Message, TraceMessageType.Exception);
            }
        }

        /// <summary>
        /// These typed wrappers act on the inner list directly, matching by object equality rather
        /// than by name; Insert also bypasses ClearOnAdd.
        /// </summary>
        public bool Contains(ParameterCls value)
        {
            return List.Contains(value);
        }

        public void CopyTo(ParameterCls[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(ParameterCls value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, ParameterCls value)
        {
            List.Insert(index, value);
        }

        public void Remove(ParameterCls value)
        {
            List.Remove(value);
        }

        #region ICustomTypeDescriptor implementations
        /// <summary>
        /// These delegate to TypeDescriptor with noCustomTypeDesc true, so the default metadata is
        /// returned instead of calling back into this implementation.
        /// </summary>
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Every property descriptor produced below reads from this collection, so the collection
        /// is its own owner.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// The attribute filter is ignored; the same property set is returned either way.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetProperties();
        }

        /// <summary>
        /// Exposes the parameters as properties, one ParamCollectionPropertyDescriptor per
        /// parameter index. When at least one parameter has an empty ParentName, only parameters
        /// with a null or empty parent are exposed; when none does, only parameters that have a
        /// parent are exposed. The first pass counts only the empty string as top-level, while the
        /// filter below also accepts null.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            // Create a new collection object PropertyDescriptorCollection
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            // Top-level parameters have no parent name
            bool hasTopLevel = false;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].ParentName == string.Empty)
                {
                    hasTopLevel = true;
                }
            }

            // Iterate the list of parameters
            for (int i = 0; i < List.Count; i++)
            {
                // Create a PropertyDescriptor for the parameter and add it to the PropertyDescriptorCollection instance
                ParamCollectionPropertyDescriptor empPd = new ParamCollectionPropertyDescriptor(this, i);
                if ((hasTopLevel && string.IsNullOrEmpty(this[i].ParentName)) || (!hasTopLevel && !string.IsNullOrEmpty(this[i].ParentName)))
                {
                    pds.Add(empPd);
                }
            }

            // return the PropertyDescriptorCollection
            return pds;
        }
        #endregion
    }
}
