using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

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
            return ParseNameValueColumn(data, DatabaseColumns.LoopConditionColumnName, keepLoopConditions, out loopConditionHeadings, out errorMessage);
        }

        /// <summary>
        /// ParseLoopConditions on the loop condition text column that loopColumn names.
        /// </summary>
        public static DataTable ParseLoopConditions(DataTable data, string loopColumn, bool keepLoopConditions, ref List<string> loopConditionHeadings, ref string errorMessage)
        {
            return ParseNameValueColumn(data, loopColumn, keepLoopConditions, out loopConditionHeadings, out errorMessage);
        }

        /// <summary>
        /// The limits and unit of each measurement column of the last expanded or wide view, in
        /// column order; ResetViews empties it.
        /// </summary>
        public static Dictionary<string, ParameterInfo> CurrentParamInfoDictionary = new Dictionary<string, ParameterInfo>();

        public static void ResetViews()
        {
            CurrentParamInfoDictionary.Clear();
        }

        /// <summary>
        /// Same as ParseLoopConditions for the run title column (RunTitle), whose entries take the
        /// same "Name__Value" form joined by "_ _" (e.g. "TestSetName__Cal_ _ParamResult__ParamResult"):
        /// a column for each run title entry, named in runTitleHeadings.
        /// </summary>
        public static DataTable ParseRunTitle(DataTable data, bool keepRunTitle, out List<string> runTitleHeadings, out string errorMessage)
        {
            return ParseNameValueColumn(data, DatabaseColumns.RunTitleColumnName, keepRunTitle, out runTitleHeadings, out errorMessage);
        }

        private static DataTable ParseNameValueColumn(DataTable data, string loopColumn, bool keepLoopConditions, out List<string> loopConditionHeadings, out string errorMessage)
        {
            loopConditionHeadings = new List<string>();
            errorMessage = string.Empty;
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

        /// <summary>
        /// Expanded (Extended) view: one row a unit run (SessionDataRID, with the columns outside
        /// DoNotDisplayColumns), a column a measurement named "Test,Parameter[,LoopConditions]"
        /// (loop conditions left out of the name when IgnoreLoopConditions is set, the parsed
        /// loop columns then keep runs under other conditions on rows of their own).
        /// WideProgramView names the columns by parameter only. The view replaces args.DataSource;
        /// ParameterColumnsStartIndex and ParameterColumnsEndIndex mark the measurement columns.
        /// </summary>
        public static DataTable GetDataInExpandedOrWideView(ref FormatArgs args, out string errorMessage, out bool userCancelled)
        {
            errorMessage = string.Empty;
            userCancelled = false;
            try
            {
                DataTable source = args.DataSource;
                DataTable view = new DataTable(args.SelectedFormatOption.ToString());
                List<string> keyColumns = new List<string>();
                foreach (DataColumn column in source.Columns)
                {
                    if (!args.DoNotDisplayColumns.Contains(column.ColumnName))
                    {
                        keyColumns.Add(column.ColumnName);
                        view.Columns.Add(column.ColumnName);
                    }
                }
                args.ParameterColumnsStartIndex = view.Columns.Count;
                Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
                foreach (DataRow row in source.Rows)
                {
                    string key = Field(row, DatabaseColumns.SessionDataRIDColumnName);
                    foreach (string column in keyColumns)
                    {
                        key += LOOPS_SEP + Convert.ToString(row[column]);
                    }
                    string name = Field(row, DatabaseColumns.ParamNameColumnName);
                    if (args.SelectedFormatOption != FormatOptions.WideProgramView)
                    {
                        name = Field(row, DatabaseColumns.TestNameColumnName) + SEP + name;
                        string loops = Field(row, DatabaseColumns.LoopConditionColumnName);
                        if (!args.IgnoreLoopConditions && loops.Length > 0)
                        {
                            name += SEP + loops;
                        }
                    }
                    if (!view.Columns.Contains(name))
                    {
                        view.Columns.Add(name);
                        CurrentParamInfoDictionary[name] = new ParameterInfo(Limit(row, DatabaseColumns.ParamUpperLimitColumnName),
                            Limit(row, DatabaseColumns.ParamLowerLimitColumnName), Field(row, DatabaseColumns.UnitOfMeasureColumn));
                    }
                    DataRow viewRow;
                    if (!rows.TryGetValue(key, out viewRow))
                    {
                        viewRow = view.NewRow();
                        foreach (string column in keyColumns)
                        {
                            viewRow[column] = row[column];
                        }
                        view.Rows.Add(viewRow);
                        rows.Add(key, viewRow);
                    }
                    viewRow[name] = Value(row);
                }
                args.ParameterColumnsEndIndex = view.Columns.Count - 1;
                args.DataSource = view;
                return view;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Long-wide view: one row a measurement (test, parameter, loop conditions unless
        /// IgnoreLoopConditions, lower and upper limit), a column a unit (UUT_SN, else
        /// SessionDataRID) holding its value, and DataIdentifier ("Test,Parameter[,Loops]") last.
        /// UnitsColumnStartIndex and UnitsColumnEndIndex mark the unit columns.
        /// </summary>
        public static DataTable GetDataInLongWideView(ref FormatArgs args, out string errorMessage, out bool userCancelled)
        {
            errorMessage = string.Empty;
            userCancelled = false;
            try
            {
                DataTable source = args.DataSource;
                DataTable view = new DataTable("LongWideView");
                view.Columns.Add(DatabaseColumns.TestNameColumnName);
                view.Columns.Add(DatabaseColumns.ParamNameColumnName);
                if (!args.IgnoreLoopConditions)
                {
                    view.Columns.Add(DatabaseColumns.LoopConditionColumnName);
                }
                view.Columns.Add(DatabaseColumns.ParamLowerLimitColumnName);
                view.Columns.Add(DatabaseColumns.ParamUpperLimitColumnName);
                args.UnitsColumnStartIndex = view.Columns.Count;
                string unitColumn = source.Columns.Contains(DatabaseColumns.SerialNoColumnName) ? DatabaseColumns.SerialNoColumnName : DatabaseColumns.SessionDataRIDColumnName;
                List<string> units = new List<string>();
                Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
                foreach (DataRow row in source.Rows)
                {
                    string unit = Field(row, unitColumn);
                    if (!units.Contains(unit))
                    {
                        units.Add(unit);
                        view.Columns.Add(unit);
                    }
                    string identifier = Field(row, DatabaseColumns.TestNameColumnName) + SEP + Field(row, DatabaseColumns.ParamNameColumnName);
                    string loops = Field(row, DatabaseColumns.LoopConditionColumnName);
                    if (!args.IgnoreLoopConditions && loops.Length > 0)
                    {
                        identifier += SEP + loops;
                    }
                    DataRow viewRow;
                    if (!rows.TryGetValue(identifier, out viewRow))
                    {
                        viewRow = view.NewRow();
                        viewRow[DatabaseColumns.TestNameColumnName] = Field(row, DatabaseColumns.TestNameColumnName);
                        viewRow[DatabaseColumns.ParamNameColumnName] = Field(row, DatabaseColumns.ParamNameColumnName);
                        if (!args.IgnoreLoopConditions)
                        {
                            viewRow[DatabaseColumns.LoopConditionColumnName] = loops;
                        }
                        if (!args.IgnoreLimits)
                        {
                            viewRow[DatabaseColumns.ParamLowerLimitColumnName] = Field(row, DatabaseColumns.ParamLowerLimitColumnName);
                            viewRow[DatabaseColumns.ParamUpperLimitColumnName] = Field(row, DatabaseColumns.ParamUpperLimitColumnName);
                        }
                        view.Rows.Add(viewRow);
                        rows.Add(identifier, viewRow);
                    }
                    viewRow[unit] = Value(row);
                }
                args.UnitsColumnEndIndex = view.Columns.Count - 1;
                view.Columns.Add("DataIdentifier");
                foreach (KeyValuePair<string, DataRow> entry in rows)
                {
                    entry.Value["DataIdentifier"] = entry.Key;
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

        /// <summary>
        /// Long-wide view with, on each row, the statistics of the numeric unit values the Excel
        /// export writes: Min, Max, Mean, STD. Dev, Q1, Q3, Median and Number of Units.
        /// </summary>
        public static DataTable GetDataInLongWideViewWithStatistics(ref FormatArgs args, out string errorMessage, out bool userCancelled)
        {
            DataTable view = GetDataInLongWideView(ref args, out errorMessage, out userCancelled);
            if (view == null)
            {
                return null;
            }
            string[] headers = { "Min", "Max", "Mean", "STD. Dev", "Q1", "Q3", "Median", "Number of Units" };
            foreach (string header in headers)
            {
                view.Columns.Add(header, typeof(double));
            }
            foreach (DataRow row in view.Rows)
            {
                List<double> values = new List<double>();
                for (int i = args.UnitsColumnStartIndex; i <= args.UnitsColumnEndIndex; i++)
                {
                    double value;
                    if (double.TryParse(Convert.ToString(row[i]), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                    {
                        values.Add(value);
                    }
                }
                row["Number of Units"] = values.Count;
                if (values.Count == 0)
                {
                    continue;
                }
                double[] data = values.ToArray();
                double mean = data.Average();
                row["Min"] = data.Min();
                row["Max"] = data.Max();
                row["Mean"] = mean;
                // Sample standard deviation, as Excel's STDEV.
                row["STD. Dev"] = data.Length > 1 ? Math.Sqrt(data.Sum(v => (v - mean) * (v - mean)) / (data.Length - 1)) : 0;
                row["Q1"] = StatisticsFunctions.GetFirstQuartile(data);
                row["Q3"] = StatisticsFunctions.GetThirdQuartile(data);
                row["Median"] = StatisticsFunctions.GetMedian(data);
            }
            return view;
        }

        private static string Value(DataRow row)
        {
            // A numeric result is shown where there is one, else the text result.
            string value = Field(row, DatabaseColumns.ParamNumResultColumnName);
            return value.Length > 0 ? value : Field(row, DatabaseColumns.ParamCharResultColumnName);
        }

        private static double Limit(DataRow row, string column)
        {
            double limit;
            return double.TryParse(Field(row, column), out limit) ? limit : double.NaN;
        }

        private static string Field(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : string.Empty;
        }
    }
}
