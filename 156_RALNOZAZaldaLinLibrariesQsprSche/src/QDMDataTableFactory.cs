/*
 * Builds an empty DataTable schema that parametric result rows can be loaded into. GetDataTable
 * picks a builder by ViewType, and GetViewParameterResultTable adds the columns in a fixed order.
 * It takes each column name from the nested ParamtericDataTableColumns constants. Each call
 * returns a new table with no rows, so callers do not share one instance. The constants class also
 * holds names that this table never adds as columns, such as NodeDataRID, ParamDataRID,
 * TreeFileName, RealTestName and TestPath.
 */
using System;
using System.Data;

namespace RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary
{
    /// <summary>
    /// This class is used to get View Data Table Object
    /// </summary>
    public static class QDMDataTableFactory
    {
        /// <summary>
        /// Callers must check for null, because only ViewParametricResults produces a table here.
        /// </summary>
        public static DataTable GetDataTable(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.ViewParametricResults:
                    return QDMDataTableFactory.GetViewParameterResultTable();
                // Any other ViewType value falls through to null rather than throwing, so an
                // unknown view yields no schema.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds 32 columns, one per Add call, and the call order sets each column's ordinal.
        /// SessionDataRID is 0 and WorkStation is 31, so code that reads columns by index depends
        /// on this order. Code that reads by name uses the constant values instead.
        /// </summary>
        private static DataTable GetViewParameterResultTable()
        {
            DataTable viewParametricResultTable = new DataTable();
            // The row identifier is typed long, so loaded values must convert to Int64 or be
            // DBNull.
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.SessionDataRID, typeof(long));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.UUT_SN, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.MCN, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.TreeID, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.TesterID, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.TestName, typeof(string));
            // TestStartTime and TestStopTime are a separate pair from the StartTime and StopTime
            // columns added later. Both pairs are DateTime.
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.TestStartTime, typeof(DateTime));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.TestStopTime, typeof(DateTime));
            // This column is added with no type, so DataColumn gives it the default type string. A
            // duration therefore has to be stored in text form.
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.TestDuration);
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.ParameterName, typeof(string));
            // LowerLimit, NumValue and UpperLimit are double columns, so a non-numeric limit or
            // value has to go into CharValue instead.
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.LowerLimit, typeof(double));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.NumValue, typeof(double));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.UpperLimit, typeof(double));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.CharValue, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.ExtHyperLink, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.UOM, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.TestResult, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.StartTime, typeof(DateTime));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.StopTime, typeof(DateTime));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.VisitNum, typeof(int));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.GlobalResult, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.DvtFlag, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.ScnValue, typeof(string));
            // The array columns hold one element of an array parameter per row, with its Int32
            // index and its own double limits and result.
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.ArrayParamIndex, typeof(Int32));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.ArrayLowerLimit,typeof(double));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.ArrayResult,typeof(double));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.ArrayUpperLimit, typeof(double));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.ArrayParamCharResult, typeof(string));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.RunTitle, typeof(string));
            // PassFail is an Int32 column, while TestResult and GlobalResult above are strings.
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.PassFail, typeof(Int32));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.LastVisit, typeof(Int32));
            viewParametricResultTable.Columns.Add(ParamtericDataTableColumns.WorkStation, typeof(string));
            return viewParametricResultTable;
        }

        /// <summary>
        /// This Class has all the Column Names in the Dataset
        /// </summary>
        /// <remarks>
        /// This class can be used to add new Column into the Existing View Report.
        /// </remarks>
        public static class ParamtericDataTableColumns
        {
            //Session Global Columns
            public const string SessionDataRID = "SessionDataRID";

            // Discreet Calculation Columns
            public const string NodeDataRID = "NodeDataRID";
            public const string ParamDataRID = "ParamDataRID";
            public const string UUT_SN = "UUT_SN";
            public const string MCN = "MCN";
            public const string TreeID = "TreeID";
            public const string TreeFileName = "TreeFileName";
            public const string TesterID = "TesterID";
            public const string TestName = "TestName";
            /// <summary>
            /// The stored column name is "RealName", not the constant's name, so lookups must use
            /// the constant rather than a typed literal.
            /// </summary>
            public const string RealTestName = "RealName";
            public const string TestPath = "TestPath";

            // Parameter Information
            public const string ParameterName = "ParameterName";
            public const string LowerLimit = "LowerLimit";
            public const string NumValue = "NumValue";
            public const string UpperLimit = "UpperLimit";
            public const string CharValue = "CharValue";
            /// <summary>
            /// ExtHyperLink maps to the column name "Link". A row must be read with this constant,
            /// or with "Link", not with "ExtHyperLink".
            /// </summary>
            public const string ExtHyperLink = "Link";
            public const string UOM = "UOM";
            public const string TestResult = "TestResult";
            public const string StartTime = "StartTime";
            public const string StopTime = "StopTime";
            public const string VisitNum = "VisitNum";
            public const string GlobalResult = "GlobalResult";
            public const string DvtFlag = "DvtFlag";         
            public const string ScnValue = "ScnValue";
            
            //Array Param Columns
            public const string ArrayParamIndex = "ArrayParamIndex";
            public const string ArrayLowerLimit = "ArrayLowerLimit";
            public const string ArrayResult = "ArrayResult";
            public const string ArrayUpperLimit = "ArrayUpperLimit";
            public const string ArrayParamCharResult = "ArrayParamCharResult";

            //Current Run Information
            public const string RunTitle = "RunTitle";
            public const string PassFail = "PassFail";
            public const string LastVisit = "LastVisit";
            public const string WorkStation = "WorkStation";
            public const string TestStartTime = "TestStartTime";
            public const string TestStopTime = "TestStopTime";
            public const string TestDuration = "TestDuration";
        }
    }
}
