using System;
using System.Collections.Generic;
using System.Data;

namespace MelvaTo
{
    /// <summary>
    /// Shapes result rows (one row a measured parameter, as the results database and the QSPR
    /// convertor give them) into the report views. Loop conditions arrive in one text column
    /// (ScnValue) as "Name__Value" pairs joined by "_ _", e.g. "Temp__25_ _Vdd__3.8".
    /// </summary>
    public static class FormatFunctions
    {
        public enum FormatOptions
        {
            LongView,
            Extended,
            WideProgramView
        }

        /// <summary>Separates test, parameter and condition in a column header.</summary>
        public static char SEP = ',';
        /// <summary>Separates one loop condition from the next.</summary>
        public static string LOOPS_SEP = "_ _";
        /// <summary>Separates a loop condition's name from its value.</summary>
        public static string LOOPVALUE_SEP = "__";

        /// <summary>
        /// Returns a copy of data with a column for each loop condition (named after it, in order of
        /// first appearance) holding its value on each row; the loop condition text column is kept
        /// only when keepLoopConditions is set. On an error the data comes back unchanged and
        /// errorMessage tells why.
        /// </summary>
        public static DataTable ParseLoopConditions(DataTable data, bool keepLoopConditions, out List<string> loopConditionHeadings, out string errorMessage)
        {
            loopConditionHeadings = new List<string>();
            errorMessage = string.Empty;
            string loopColumn = DatabaseColumns.LoopConditionColumnName;
            try
            {
                DataTable result = data.Copy();
                if (!result.Columns.Contains(loopColumn))
                {
                    return result;
                }
                foreach (DataRow row in result.Rows)
                {
                    string conditions = Convert.ToString(row[loopColumn]);
                    foreach (string condition in conditions.Split(new string[] { LOOPS_SEP }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] nameValue = condition.Trim().Split(new string[] { LOOPVALUE_SEP }, StringSplitOptions.None);
                        if (nameValue.Length != 2)
                        {
                            continue;
                        }
                        if (!loopConditionHeadings.Contains(nameValue[0]))
                        {
                            loopConditionHeadings.Add(nameValue[0]);
                            result.Columns.Add(nameValue[0]);
                        }
                        row[nameValue[0]] = nameValue[1];
                    }
                }
                if (!keepLoopConditions)
                {
                    result.Columns.Remove(loopColumn);
                }
                return result;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return data;
            }
        }

        /// <summary>
        /// Long view: one row a measurement, with the unit columns of ColumnsBeforeCalculatedColumns
        /// the data holds, then test, parameter, the loop condition columns, lower limit, value and
        /// upper limit. The view replaces args.DataSource; ParameterColumnsStartIndex and
        /// ParameterColumnsEndIndex mark the test to upper-limit columns.
        /// </summary>
        public static DataTable GetDataInLongView(ref FormatArgs args, out string errorMessage, ref bool isSummary)
        {
            errorMessage = string.Empty;
            try
            {
                DataTable source = args.DataSource;
                DataTable view = new DataTable("LongView");
                List<string> columns = new List<string>();
                foreach (string column in args.ColumnsBeforeCalculatedColumns)
                {
                    if (source.Columns.Contains(column))
                    {
                        columns.Add(column);
                    }
                }
                args.ParameterColumnsStartIndex = columns.Count;
                columns.Add(DatabaseColumns.TestNameColumnName);
                columns.Add(DatabaseColumns.ParamNameColumnName);
                if (!args.IgnoreLoopConditions)
                {
                    foreach (string column in args.LoopConditionColumns)
                    {
                        if (source.Columns.Contains(column))
                        {
                            columns.Add(column);
                        }
                    }
                }
                foreach (string column in columns)
                {
                    view.Columns.Add(column);
                }
                view.Columns.Add(DatabaseColumns.ParamLowerLimitColumnName);
                view.Columns.Add("Value");
                view.Columns.Add(DatabaseColumns.ParamUpperLimitColumnName);
                args.ParameterColumnsEndIndex = view.Columns.Count - 1;

                foreach (DataRow row in source.Rows)
                {
                    DataRow viewRow = view.NewRow();
                    foreach (string column in columns)
                    {
                        viewRow[column] = row[column];
                    }
                    if (!args.IgnoreLimits)
                    {
                        viewRow[DatabaseColumns.ParamLowerLimitColumnName] = Field(row, DatabaseColumns.ParamLowerLimitColumnName);
                        viewRow[DatabaseColumns.ParamUpperLimitColumnName] = Field(row, DatabaseColumns.ParamUpperLimitColumnName);
                    }
                    // A numeric result is shown where there is one, else the text result.
                    string value = Field(row, DatabaseColumns.ParamNumResultColumnName);
                    viewRow["Value"] = value.Length > 0 ? value : Field(row, DatabaseColumns.ParamCharResultColumnName);
                    view.Rows.Add(viewRow);
                }
                args.DataSource = view;
                return view;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return null;
            }
        }

        private static string Field(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : string.Empty;
        }
    }
}
