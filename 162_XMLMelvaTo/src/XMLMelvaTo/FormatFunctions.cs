/*
 * Turns test-result rows, read either from a live SqlDataReader or from the first table of a
 * DataSet, into all-string DataTables in one of two layouts. The param-only builders write one
 * output row per source row with UUT_SN, TestName, ParamName, an optional ParamIndex, LL, Value
 * and UL. Each of those rows goes through FormatLoopValue, which uses SplitString to break the
 * loop-condition text into one column per loop variable. The FormatInXml builders pivot instead:
 * each distinct column name becomes a column, and source rows sharing a session-based key merge
 * into one output row. They find that row through a temporary PRIME_KEY column and a sorted
 * DataView, and collect each new column's lower and upper limits in a 2 x 250 array. Every builder
 * relies on the source fields arriving at the fixed positions given by the constants below.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace XMLMelvaTo
{
    public class FormatFunctions
    {
        #region [Constants and Fields]

        //used in the select statement
        const int SESSIONID     = 0;
        /// <summary>
        /// Positions in each source row's value array, so the query must return its fields in
        /// exactly this order; a shifted field makes the casts below throw or read the wrong value.
        /// </summary>
        const int UUT_SN        = 1;
        const int MCN           = 2;
        const int TREEID        = 3;
        const int TESTERID      = 4;
        const int TESTNAME      = 5;
        const int PARAMNAME     = 6;
        const int LL_COL        = 7;
        const int DATA_COL      = 8;
        const int UL_COL        = 9;
        const int DATA_COL_STRING = 10;
        const int LOOPCONDITION = 18;
        const int TESTTIME      = 3;
        const int WORKSTATION   = 6;
        const int GLOBALRESULTS = 7;
        /// <summary>
        /// A non-null value at this position marks an array parameter, whose value and limits are
        /// then read from positions 21, 22 and 20 instead of 8, 9 and 7.
        /// </summary>
        const int PARAM_INDEX       = 19;
        const int ARRAY_PARM_LL_COL = 20;
        const int ARRAY_PARAM_VALUE_COL = 21;
        const int ARRAY_PARAM_UL_COL    = 22;
        //
        public static char LOOPVALUE_SEP = '_';
        const char ARRAYPARAM_SEP = ':';
        /// <summary>
        /// Loop-condition text has the form Loop1_V1__Loop2_V2: LOOPS_SEP separates loops,
        /// LOOPVALUE_SEP separates a loop name from its value, and LOOPSCENARIO_SEP is rewritten to
        /// LOOPS_SEP before splitting.
        /// </summary>
        public static string LOOPS_SEP = "__";
        public static string LOOPSCENARIO_SEP = "_ _";
        /// <summary>
        /// Joins test name, parameter name and loop text into Expanded column headers.
        /// </summary>
        public static char SEP = ',';
        const int MAX_NO_OF_LOOPS = 20;
        // temporary col used in the datatable to identify uniquely a row
        public const string PRIME_KEY  = "PRIME_KEY";

        /// <summary>
        /// Chooses how FormatInXml builds column headers: Expanded uses Test,Param[,Loop];
        /// ParamWithTest uses "Test Param"; OnlyParam uses the parameter name alone. Expanded also
        /// leaves the loop text out of the row-merge key.
        /// </summary>
        public enum FormatOptions
        {
            Expanded = 0,
            ParamWithTest = 1,
            OnlyParam = 2
        }
        #endregion [Constants and Fields]

        #region [Create test vs param datatable]
        //This function does the actual data format in the DataTable.
        //The Data is loaded to a datatable and it is formatted based on the 
        //options
        //DataTable works with the Filter/sort functions in non-sqlmode. This will make it easy
        //to read it from XL in sqlmode too. 
        public static System.Data.DataTable CreateParamOnlyDataReader(System.Data.SqlClient.SqlDataReader dr, out int NumResultCol, bool includeParamIndexColumn)
        {
            NumResultCol = 0;
            string LoopCond;

            System.Data.DataRow dataRow;
            System.Data.DataTable dt = new System.Data.DataTable("MyDataTable");

            dt.Columns.Add("UUT_SN", System.Type.GetType("System.String"));
            dt.Columns.Add("LoopConditions", System.Type.GetType("System.String"));
            dt.Columns.Add("TestName", System.Type.GetType("System.String"));
            dt.Columns.Add("ParamName", System.Type.GetType("System.String"));
            if (includeParamIndexColumn)
            {
                dt.Columns.Add("ParamIndex", System.Type.GetType("System.String"));
            }
            dt.Columns.Add("LL", System.Type.GetType("System.String"));
            dt.Columns.Add("Value", System.Type.GetType("System.String"));
            dt.Columns.Add("UL", System.Type.GetType("System.String"));

            // Without ParamIndex the ordinals are UUT_SN 0, LoopConditions 1, TestName 2,
            // ParamName 3, LL 4 and Value 5, so this gives 4. Loop columns are added after UL and
            // LoopConditions is removed at the end, so 4 is Value's ordinal in the returned table;
            // with ParamIndex both numbers are one higher.
            NumResultCol = dt.Columns["Value"].Ordinal - 1;

            while (dr.Read())
            {
                // Positions up to 22 are read for array parameters and 19 for every row, so the
                // reader must supply at least 20 fields.
                object[] dataItems = new object[dr.FieldCount];
                dr.GetValues(dataItems);

                // if LOOPCONDTION is Null then set the string to ""
                if (dataItems[LOOPCONDITION] is System.DBNull)
                    LoopCond = "";
                else
                    LoopCond = (string)dataItems[LOOPCONDITION];

                // A row whose casts throw, for example on a DBNull UUT_SN, TestName or ParamName,
                // is dropped by the empty catch without any message.
                try
                {
                    dataRow = dt.NewRow();
                    dataRow["UUT_SN"] = (string)dataItems[UUT_SN];
                    dataRow["LoopConditions"] = LoopCond;
                    dataRow["TestName"] = (string)dataItems[TESTNAME];

                    // Scalar parameter: the numeric value wins, then the text value; when both are
                    // DBNull, Value stays null.
                    if (dataItems[PARAM_INDEX] is System.DBNull)
                    {
                        dataRow["ParamName"] = (string)dataItems[PARAMNAME];
                        if (!(dataItems[DATA_COL] is System.DBNull))
                            dataRow["Value"] = ((double)dataItems[DATA_COL]).ToString();
                        else if (!(dataItems[DATA_COL_STRING] is System.DBNull))
                            dataRow["Value"] = (string)(dataItems[DATA_COL_STRING]);
                        if (includeParamIndexColumn)
                        {
                            dataRow["ParamIndex"] = "";
                        }
                        // UL is cast first, so a DBNull LL still overwrites an already set UL;
                        // either failing cast leaves both limits as a single space.
                        try
                        {
                            dataRow["UL"] = ((double)dataItems[UL_COL]).ToString();
                            dataRow["LL"] = ((double)dataItems[LL_COL]).ToString();
                        }
                        catch
                        {
                            dataRow["UL"] = " ";
                            dataRow["LL"] = " ";
                        }
                    }
                    else
                    {
                        // For an array parameter the index goes either into its own column or onto
                        // the name; for example Gain with index 3 becomes Gain_3.
                        if (includeParamIndexColumn)
                        {
                            dataRow["ParamName"] = (string)dataItems[PARAMNAME];
                            dataRow["ParamIndex"] = ((int)dataItems[PARAM_INDEX]).ToString();
                        }
                        else
                        {
                            dataRow["ParamName"] = (string)dataItems[PARAMNAME] + "_" + (int)dataItems[PARAM_INDEX];
                        }
                        // A double is stored into a string column and converted to text by the
                        // DataTable; a DBNull array value throws here and the row is dropped.
                        dataRow["Value"] = (double)dataItems[ARRAY_PARAM_VALUE_COL];
                        // For array parameters, failing limit casts leave LL and UL null instead
                        // of a space; a DBNull UL also leaves LL unset.
                        try
                        {
                            dataRow["UL"] = (double)dataItems[ARRAY_PARAM_UL_COL];
                            dataRow["LL"] = (double)dataItems[ARRAY_PARM_LL_COL];
                        }
                        catch
                        {
                        }
                    }
                    // FormatLoopValue may swap dataRow for a rebuilt row that includes newly added
                    // loop columns, which is why it takes the row by ref and must run before
                    // Rows.Add.
                    FormatLoopValue(LoopCond, ref dt, ref dataRow);
                    dt.Rows.Add(dataRow);
                }
                catch
                {
                }
            }
            // LoopConditions only feeds FormatLoopValue; its parsed values now sit in the per-loop
            // columns after UL.
            dt.Columns.Remove("LoopConditions");
            return dt;
        }

        /*******************************************************\
         * To format the data in the Expanded/Flattened format.
         * c302726:
         * Duplicate ParamNames, with different Loop scenarios
         * is now handled, by creating new column by combining 
         * the LoopString and ParamName: Hence each Column Header is 
         * unique.
         *******************************************************/
        public static System.Data.DataTable FormatInXmlReader(System.Data.SqlClient.SqlDataReader dr, FormatOptions Options, out double[,] LimitsArray, out int FirstParamCol)
        {
            bool ArrayTest = false;
            // Row 0 holds lower limits and row 1 holds upper limits, indexed by a column's ordinal
            // minus FirstParamCol; only the first 250 parameter columns can receive limits.
            LimitsArray = new double[2, 250];
            
            string TestName = "";
            string ParamName = "";
            string ColName = "";
            
            System.Data.DataTable dt= new System.Data.DataTable("MyDataTable");
            // PRIME_KEY is ordinal 0 and holds the row-merge key; it is removed before returning.
            dt.Columns.Add(PRIME_KEY, System.Type.GetType("System.String"));
            System.Data.DataRow dataRow;
            int columnIndex;
            int LookUpKey_Uuid;
            string LookUpKey, LoopCond;
            DataColumn[] keys = new DataColumn[1];
            keys[0] = dt.Columns[PRIME_KEY];

            dt.Columns.Add("UUT_SN", System.Type.GetType("System.String"));
            dt.Columns.Add("LoopConditions", System.Type.GetType("System.String"));
            // The default view sorted on PRIME_KEY lets Find look up output rows by key, and it
            // picks up rows as they are added to the table.
            System.Data.DataView dataView = dt.DefaultView;
            dataView.Sort = PRIME_KEY;
            // Stays -1 until the first parameter column is added, then records its ordinal, which
            // is 3 after PRIME_KEY, UUT_SN and LoopConditions.
            FirstParamCol = -1;

            while (dr.Read())
            {
                object[] dataItems = new object[dr.FieldCount];
                dr.GetValues(dataItems);
                // These casts sit outside any try, so a DBNull test or parameter name ends the
                // whole call with an exception.
                TestName = (string)dataItems[TESTNAME];
                ParamName = (string)dataItems[PARAMNAME];

                // if LOOPCONDTION is Null then set the string to ""
                if (dataItems[LOOPCONDITION] is System.DBNull)
                    LoopCond = "";
                else
                    LoopCond = (string)dataItems[LOOPCONDITION];

                // For test T1, parameter V and loop Temp_25 this gives "T1,V,Temp_25" in Expanded,
                // "T1 V" in ParamWithTest and "V" in OnlyParam; an array index of 2 then appends
                // "_2".
                ColName = ParamName;

                //Special case for Expanded, given that its combining Test & Param
                if (Options == FormatOptions.Expanded)
                {
                    if(LoopCond != "")
                        ColName = TestName + SEP + ParamName + SEP + LoopCond;
                    else
                        ColName = TestName + SEP + ParamName;
                }
                else
                    if (Options == FormatOptions.ParamWithTest)
                        ColName = TestName + " " + ParamName;

                if (!(dataItems[PARAM_INDEX] is System.DBNull))
                {
                    ColName = ColName + "_" + (int)dataItems[PARAM_INDEX];
                    ArrayTest = true;
                }
                else
                    ArrayTest = false;

                // A column is created the first time its name appears, and its limits come only
                // from that first source row.
                if (dt.Columns[ColName] == null)
                {
                    dt.Columns.Add(ColName, System.Type.GetType("System.String"));
                    if (FirstParamCol == -1)
                        FirstParamCol = dt.Columns[ColName].Ordinal;
                    // A DBNull limit or a slot past 250 makes this throw; the catch then writes
                    // -99999 and 99999, but only when the slot fits in the array.
                    try
                    {
                        if (!ArrayTest)
                        {
                            LimitsArray[0, dt.Columns[ColName].Ordinal - FirstParamCol] = (double)dataItems[LL_COL];
                            LimitsArray[1, dt.Columns[ColName].Ordinal - FirstParamCol] = (double)dataItems[UL_COL];
                        }
                        else
                        {
                            LimitsArray[0, dt.Columns[ColName].Ordinal - FirstParamCol] = (double)dataItems[ARRAY_PARM_LL_COL];
                            LimitsArray[1, dt.Columns[ColName].Ordinal - FirstParamCol] = (double)dataItems[ARRAY_PARAM_UL_COL];
                        }
                    }
                    catch
                    {
                        if (dt.Columns[ColName].Ordinal - FirstParamCol < LimitsArray.GetLength(1))
                        {
                            LimitsArray[0, dt.Columns[ColName].Ordinal - FirstParamCol] = -99999;
                            LimitsArray[1, dt.Columns[ColName].Ordinal - FirstParamCol] = 99999;
                        }
                    }
                }

                // PRIME_KEYs have been introduced to remove the sort on Unique Id.
                // Since sort is a time consuming operation, we use a more processor friendly Uniuqe Id
                // BAsically like joining 2 fields to form a string.  C803366
                LookUpKey_Uuid = (int)dataItems[SESSIONID];

                // In Expanded mode every row of a session merges into one output row, because the
                // loop text is already part of the column names. In the other modes each session
                // and loop pair gets its own row; session 42 with loop Temp_25 gives the key
                // "42Temp_25".
                if (Options == FormatOptions.Expanded)
                {
                    LookUpKey = LookUpKey_Uuid.ToString();
                }
                else
                {
                    LookUpKey = LookUpKey_Uuid.ToString() + LoopCond;
                }

                
                try
                {
                    //find is based on the first col, which is primary key in this case.
                    //This has been changed for speed. A string has been
                    //created based on the other fields.
                    columnIndex = dataView.Find(LookUpKey);
                    // Find returns the row's position in the sorted view, or -1 when no row has
                    // this key yet.
                    if (columnIndex == -1)
                    {
                        dataRow = dt.NewRow();
                        dataRow[PRIME_KEY] = LookUpKey;
                        dataRow["UUT_SN"] = (string)dataItems[UUT_SN];
                        dataRow["LoopConditions"] = LoopCond;
                        if (!ArrayTest)
                        {
                            // Value precedence: numeric, then text, then a single space when both
                            // are DBNull.
                            if (!(dataItems[DATA_COL] is System.DBNull))
                                dataRow[ColName] = ((double)dataItems[DATA_COL]).ToString();
                            else if (!(dataItems[DATA_COL_STRING] is System.DBNull))
                                dataRow[ColName] = (string)(dataItems[DATA_COL_STRING]);
                            else
                                dataRow[ColName] = " ";
                        }
                        else
                            dataRow[ColName] = ((double)dataItems[ARRAY_PARAM_VALUE_COL]).ToString();
                        
                        dt.Rows.Add(dataRow);                        
                    }
                    else
                    {
                        // An existing row gets this parameter's value in its column; a later
                        // source row with the same key and column overwrites the earlier value.
                        dataRow = dataView[columnIndex].Row;
                        dataRow.BeginEdit();
                        if (!ArrayTest)
                        {
                            if (!(dataItems[DATA_COL] is System.DBNull))
                                dataRow[ColName] = ((double)dataItems[DATA_COL]).ToString();
                            else if (!(dataItems[DATA_COL_STRING] is System.DBNull))
                                dataRow[ColName] = (string)(dataItems[DATA_COL_STRING]);
                            else
                                dataRow[ColName] = " ";
                        }
                        else
                            dataRow[ColName] = ((double)dataItems[ARRAY_PARAM_VALUE_COL]).ToString();
                        
                        // Commits every pending change in the table, which also ends the edit
                        // begun on this row.
                        dt.AcceptChanges();
                    }
                }
                catch (Exception ee)
                {
                    // Failures in lookup or assignment are logged to the console, and the loop
                    // moves on to the next source row.
                    System.Console.WriteLine("Something bad happened : {0}", ee);
                }

            }
            
            try
            {
                // Removing PRIME_KEY shifts every column left by one, so FirstParamCol is
                // decremented to keep ordinal minus FirstParamCol pointing at the same LimitsArray
                // slot. Expanded also drops LoopConditions and shifts once more, giving 1 in
                // Expanded and 2 otherwise; with no parameter columns the value ends negative.
                dt.Columns.Remove(PRIME_KEY);
                FirstParamCol = FirstParamCol - 1;
                if (Options == FormatOptions.Expanded)
                {
                    dt.Columns.Remove("LoopConditions");
                    FirstParamCol = FirstParamCol - 1;
                }
            }
            catch { }

            return dt;
        }

        /// <summary>
        /// Builds the same one-row-per-measurement layout as CreateParamOnlyDataReader from the
        /// first table of a DataSet. It returns null when the DataSet has no tables, with
        /// NumResultCol already set.
        /// </summary>
        public static System.Data.DataTable CreateParamOnlyData(System.Data.DataSet ds, out int NumResultCol, bool includeParamIndexColumn)
        {
            NumResultCol = 0;
            string LoopCond;

            System.Data.DataRow dataRow;
            System.Data.DataTable dt = new System.Data.DataTable("MyDataTable");

            dt.Columns.Add("UUT_SN", System.Type.GetType("System.String"));
            dt.Columns.Add("LoopConditions", System.Type.GetType("System.String"));
            dt.Columns.Add("TestName", System.Type.GetType("System.String"));
            dt.Columns.Add("ParamName", System.Type.GetType("System.String"));
            if (includeParamIndexColumn)
            {
                dt.Columns.Add("ParamIndex", System.Type.GetType("System.String"));
            }
            dt.Columns.Add("LL", System.Type.GetType("System.String"));
            dt.Columns.Add("Value", System.Type.GetType("System.String"));
            dt.Columns.Add("UL", System.Type.GetType("System.String"));

            NumResultCol = dt.Columns["Value"].Ordinal - 1;
            DataTable dts;
            if (ds.Tables.Count == 0)
                return null;
            dts = ds.Tables[0];
            object[] dataItems;
            foreach (System.Data.DataRow dr in dts.Rows)
            {
                // ItemArray gives the row's values by position, so the same position constants
                // apply as for the reader.
                dataItems = dr.ItemArray;

                // if LOOPCONDTION is Null then set the string to ""
                if (dataItems[LOOPCONDITION] is System.DBNull)
                    LoopCond = "";
                else
                    LoopCond = (string)dataItems[LOOPCONDITION];

                // As in the reader variant, any failing cast drops this row silently.
                try
                {
                    dataRow = dt.NewRow();
                    dataRow["UUT_SN"] = (string)dataItems[UUT_SN];
                    dataRow["LoopConditions"] = LoopCond;
                    dataRow["TestName"] = (string)dataItems[TESTNAME];

                    // A DBNull index means a scalar parameter with value and limits at positions
                    // 8, 9 and 7; otherwise the array positions 21, 22 and 20 are used.
                    if (dataItems[PARAM_INDEX] is System.DBNull)
                    {
                        dataRow["ParamName"] = (string)dataItems[PARAMNAME];
                        if (!(dataItems[DATA_COL] is System.DBNull))
                            dataRow["Value"] = ((double)dataItems[DATA_COL]).ToString();
                        else if (!(dataItems[DATA_COL_STRING] is System.DBNull))
                            dataRow["Value"] = (string)(dataItems[DATA_COL_STRING]);
                        if (includeParamIndexColumn)
                        {
                            dataRow["ParamIndex"] = "";
                        }
                        try
                        {
                            dataRow["UL"] = ((double)dataItems[UL_COL]).ToString();
                            dataRow["LL"] = ((double)dataItems[LL_COL]).ToString();
                        }
                        catch
                        {
                            dataRow["UL"] = " ";
                            dataRow["LL"] = " ";
                        }
                    }
                    else
                    {
                        if (includeParamIndexColumn)
                        {
                            dataRow["ParamName"] = (string)dataItems[PARAMNAME];
                            dataRow["ParamIndex"] = ((int)dataItems[PARAM_INDEX]).ToString();
                        }
                        else
                        {
                            dataRow["ParamName"] = (string)dataItems[PARAMNAME] + "_" + (int)dataItems[PARAM_INDEX];
                        }
                        // The double is converted to text by the string column, and DBNull throws
                        // and drops the row.
                        dataRow["Value"] = (double)dataItems[ARRAY_PARAM_VALUE_COL];
                        try
                        {
                            dataRow["UL"] = (double)dataItems[ARRAY_PARAM_UL_COL];
                            dataRow["LL"] = (double)dataItems[ARRAY_PARM_LL_COL];
                        }
                        catch
                        {
                        }
                    }
                    // Must run before Rows.Add, because it may replace dataRow with a copy that
                    // has the newly added loop columns.
                    FormatLoopValue(LoopCond, ref dt, ref dataRow);
                    dt.Rows.Add(dataRow);
                }
                catch
                {
                }
            }
            dt.Columns.Remove("LoopConditions");
            return dt;
        }

        /*******************************************************\
         * To format the data in the Expanded/Flattened format.
         * c302726:
         * Duplicate ParamNames, with different Loop scenarios
         * is now handled, by creating new column by combining 
         * the LoopString and ParamName: Hence each Column Header is 
         * unique.
         *******************************************************/
        public static System.Data.DataTable FormatInXml(System.Data.DataSet ds, FormatOptions Options, out double[,] LimitsArray, out int FirstParamCol)
        {
            // Builds the same pivot as FormatInXmlReader from the first table of a DataSet.
            // LimitsArray and FirstParamCol (-1) are assigned before the empty-DataSet check
            // returns null.
            bool ArrayTest = false;
            LimitsArray = new double[2, 250];

            string TestName = "";
            string ParamName = "";
            string ColName = "";

            System.Data.DataTable dt = new System.Data.DataTable("MyDataTable");
            dt.Columns.Add(PRIME_KEY, System.Type.GetType("System.String"));
            System.Data.DataRow dataRow;
            int columnIndex;
            int LookUpKey_Uuid;
            string LookUpKey, LoopCond;
            DataColumn[] keys = new DataColumn[1];
            keys[0] = dt.Columns[PRIME_KEY];

            dt.Columns.Add("UUT_SN", System.Type.GetType("System.String"));
            dt.Columns.Add("LoopConditions", System.Type.GetType("System.String"));
            System.Data.DataView dataView = dt.DefaultView;
            dataView.Sort = PRIME_KEY;
            FirstParamCol = -1;
            DataTable dts;
            if (ds.Tables.Count == 0)
                return null;
            dts = ds.Tables[0];
            object[] dataItems;
            foreach (System.Data.DataRow drc in dts.Rows)
            {
                dataItems = drc.ItemArray;
                // These casts, and the SESSIONID cast below, are outside any try, so a DBNull in
                // them aborts the whole call.
                TestName = (string)dataItems[TESTNAME];
                ParamName = (string)dataItems[PARAMNAME];

                // if LOOPCONDTION is Null then set the string to ""
                if (dataItems[LOOPCONDITION] is System.DBNull)
                    LoopCond = "";
                else
                    LoopCond = (string)dataItems[LOOPCONDITION];

                ColName = ParamName;

                //Special case for Expanded, given that its combining Test & Param
                if (Options == FormatOptions.Expanded)
                {
                    if (LoopCond != "")
                        ColName = TestName + SEP + ParamName + SEP + LoopCond;
                    else
                        ColName = TestName + SEP + ParamName;
                }
                else
                    if (Options == FormatOptions.ParamWithTest)
                        ColName = TestName + " " + ParamName;

                // Array parameters get their index appended, so each element becomes its own
                // column, for example V_0, V_1.
                if (!(dataItems[PARAM_INDEX] is System.DBNull))
                {
                    ColName = ColName + "_" + (int)dataItems[PARAM_INDEX];
                    ArrayTest = true;
                }
                else
                    ArrayTest = false;

                // Limits are recorded only when the column is first created, at slot ordinal minus
                // FirstParamCol.
                if (dt.Columns[ColName] == null)
                {
                    dt.Columns.Add(ColName, System.Type.GetType("System.String"));
                    if (FirstParamCol == -1)
                        FirstParamCol = dt.Columns[ColName].Ordinal;
                    try
                    {
                        if (!ArrayTest)
                        {
                            LimitsArray[0, dt.Columns[ColName].Ordinal - FirstParamCol] = (double)dataItems[LL_COL];
                            LimitsArray[1, dt.Columns[ColName].Ordinal - FirstParamCol] = (double)dataItems[UL_COL];
                        }
                        else
                        {
                            LimitsArray[0, dt.Columns[ColName].Ordinal - FirstParamCol] = (double)dataItems[ARRAY_PARM_LL_COL];
                            LimitsArray[1, dt.Columns[ColName].Ordinal - FirstParamCol] = (double)dataItems[ARRAY_PARAM_UL_COL];
                        }
                    }
                    catch
                    {
                        if (dt.Columns[ColName].Ordinal - FirstParamCol < LimitsArray.GetLength(1))
                        {
                            LimitsArray[0, dt.Columns[ColName].Ordinal - FirstParamCol] = -99999;
                            LimitsArray[1, dt.Columns[ColName].Ordinal - FirstParamCol] = 99999;
                        }
                    }
                }

                // PRIME_KEYs have been introduced to remove the sort on Unique Id.
                // Since sort is a time consuming operation, we use a more processor friendly Uniuqe Id
                // BAsically like joining 2 fields to form a string.  C803366
                LookUpKey_Uuid = (int)dataItems[SESSIONID];

                // Expanded keys on the session alone; the other modes append the loop text so
                // different loop scenarios stay on separate rows.
                if (Options == FormatOptions.Expanded)
                {
                    LookUpKey = LookUpKey_Uuid.ToString();
                }
                else
                {
                    LookUpKey = LookUpKey_Uuid.ToString() + LoopCond;
                }


                try
                {
                    //find is based on the first col, which is primary key in this case.
                    //This has been changed for speed. A string has been
                    //created based on the other fields.
                    columnIndex = dataView.Find(LookUpKey);
                    // No row with this key yet: start a new row carrying UUT_SN and the loop text,
                    // plus this parameter's value.
                    if (columnIndex == -1)
                    {
                        dataRow = dt.NewRow();
                        dataRow[PRIME_KEY] = LookUpKey;
                        dataRow["UUT_SN"] = (string)dataItems[UUT_SN];
                        dataRow["LoopConditions"] = LoopCond;
                        if (!ArrayTest)
                        {
                            if (!(dataItems[DATA_COL] is System.DBNull))
                                dataRow[ColName] = ((double)dataItems[DATA_COL]).ToString();
                            else if (!(dataItems[DATA_COL_STRING] is System.DBNull))
                                dataRow[ColName] = (string)(dataItems[DATA_COL_STRING]);
                            else
                                dataRow[ColName] = " ";
                        }
                        else
                            dataRow[ColName] = ((double)dataItems[ARRAY_PARAM_VALUE_COL]).ToString();

                        dt.Rows.Add(dataRow);
                    }
                    else
                    {
                        // Fills this parameter's column on the row already created for the key.
                        dataRow = dataView[columnIndex].Row;
                        dataRow.BeginEdit();
                        if (!ArrayTest)
                        {
                            if (!(dataItems[DATA_COL] is System.DBNull))
                                dataRow[ColName] = ((double)dataItems[DATA_COL]).ToString();
                            else if (!(dataItems[DATA_COL_STRING] is System.DBNull))
                                dataRow[ColName] = (string)(dataItems[DATA_COL_STRING]);
                            else
                                dataRow[ColName] = " ";
                        }
                        else
                            dataRow[ColName] = ((double)dataItems[ARRAY_PARAM_VALUE_COL]).ToString();

                        // Commits the whole table, which closes the edit on this row.
                        dt.AcceptChanges();
                    }
                }
                catch (Exception ee)
                {
                    System.Console.WriteLine("Something bad happened : {0}", ee);
                }

            }

            try
            {
                // Same ordinal bookkeeping as the reader variant: 1 in Expanded and 2 otherwise
                // once parameter columns exist.
                dt.Columns.Remove(PRIME_KEY);
                FirstParamCol = FirstParamCol - 1;
                if (Options == FormatOptions.Expanded)
                {
                    dt.Columns.Remove("LoopConditions");
                    FirstParamCol = FirstParamCol - 1;
                }
            }
            catch { }

            return dt;
        }




        //This function takes the LoopConditions col and formats the Looping variable
        //in a cols. A datatable with the new columns is returned.

        static bool FormatLoopValue(string LoopCondValue, ref System.Data.DataTable Results, ref System.Data.DataRow dataRow)
        {
            // Adds one column per loop name to Results and sets this row's value in it. It returns
            // false only when an exception escapes the per-loop handling, which logs and skips bad
            // pieces itself.
            try
            {
                string[] LoopString;
                string[] LoopValueString;
                System.Data.DataRow tempRow;

                string LoopParName = "";

                // For example "Temp_25_ _Volt_3" becomes "Temp_25__Volt_3", so both separators
                // split loops the same way.
                LoopCondValue = LoopCondValue.Replace(LOOPSCENARIO_SEP, LOOPS_SEP);
                //The expected format in the X Axis col is "Loop1_V1__Loop2_V2__Loop3_V3"
                //where __ indicates new loop. 
                //Parse the string and put values of the looping vars in its respective cols.
                //
                LoopString = SplitString(LoopCondValue.Trim(), LOOPS_SEP);

                string strVal;
                foreach (string arr in LoopString)
                {
                    {
                        // The first null or blank piece ends parsing, including the null slots
                        // SplitString leaves unused.
                        if (arr != null && arr.Trim().Length > 0)
                        {
                            // "Temp_25" splits into name "Temp" and value "25"; any parts after
                            // the second are ignored.
                            LoopValueString = arr.Split(LOOPVALUE_SEP);
                            try
                            {
                                //do only if the LoopValue is non empty.
                                if (LoopValueString[0] != null && LoopValueString[0].Trim() != "")
                                    LoopParName = LoopValueString[0].Trim();

                                // A piece with no LOOPVALUE_SEP has no element 1, so it throws, is
                                // logged, and is skipped.
                                strVal = LoopValueString[1].Trim();

                                //if column does not exist add it.
                                //the way the X axis col is formatted, a new column is also added
                                // when there are multiple iterations of the same loop
                                if (Results.Columns[LoopParName] == null)
                                {
                                    Results.Columns.Add(LoopParName, System.Type.GetType("System.String"));
                                    // After the column is added, the row is rebuilt as a NewRow of
                                    // the updated table by copying values through ItemArray. The
                                    // caller gets the rebuilt row through the ref parameter.
                                    tempRow = Results.NewRow();
                                    tempRow.ItemArray = dataRow.ItemArray;
                                    dataRow = Results.NewRow();
                                    dataRow.ItemArray = tempRow.ItemArray;
                                }
                                dataRow[LoopParName] = strVal;

                            }
                            catch (Exception ee)
                            {
                                System.Console.WriteLine("Something bad happened : {0}", ee);
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                System.Console.WriteLine("Something bad happened : {0}", ee);
                return false;
            }
            return true;
        }

        /// <summary>
        /// similar to java split, but maintains factor out the empty entries
        /// and maintains that. If the teststring contains a sep which denotes end
        /// of a string this is taken into account.
        /// </summary>
        /// <param name="theString"> </param>
        /// <param name="Separator"> </param>
        /// <returns></returns>
        public static string[] SplitString(string theString, string Separator)
        {
            // Holds at most 20 pieces for multi-character separators; unused slots stay null, and
            // callers treat a null as the end.
            string[] retArray = new string[20];
            retArray[0] = theString;

            // An empty separator returns the whole string in slot 0 with 19 nulls. A one-character
            // separator uses String.Split, whose array has exactly as many slots as pieces and no
            // nulls.
            if (Separator.Length == 0)
                return retArray;
            else if (Separator.Length == 1)
                return theString.Split(Separator.ToCharArray());
            else
            {
                int start = 0;
                int end = 0;
                int theendpos = 0;
                int ctr = 0;
                end = theString.Length;

                //Biggest string is a text string, so this thing does not throw a
                //array out of bound
                for (start = 0; start <= end; start = theendpos + Separator.Length)
                {
                    theendpos = theString.IndexOf(Separator, start);
                    if (theendpos == -1)
                    {
                        break;
                    }
                    retArray[ctr] = theString.Substring(start, theendpos - start);
                    ctr++;
                }
                // The text after the last separator, or the whole string when none is found, fills
                // the next slot; a trailing separator leaves an empty string there.
                retArray[ctr] = theString.Substring(start);

                return retArray;
            }
        }

        #endregion [Create test vs param datatable]
    }
}
