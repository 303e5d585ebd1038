using System;
using System.Data;
using System.Runtime.InteropServices;
using XMLMelvaTo;
using Xunit;

namespace XMLMelvaTo.Tests
{
    public class FormatFunctionsTests
    {
        // A row in the select statement's field order: session, SN, MCN, tree, tester, test, param,
        // LL, value, UL, text value, ..., loop condition (18), array index (19), array LL/value/UL (20-22).
        private static DataSet Measurements()
        {
            DataTable table = new DataTable();
            for (int i = 0; i < 23; i++)
                table.Columns.Add("F" + i, i == 0 || i == 19 ? typeof(int) : i == 7 || i == 8 || i == 9 || i >= 20 ? typeof(double) : typeof(string));
            Add(table, 1, "SN1", "TxPower", "Power", 10, 12.5, 15, null, "Temp_25");
            Add(table, 1, "SN1", "Rx", "Sens", 1, 3, 5, null, "Temp_25");
            Add(table, 2, "SN2", "TxPower", "Power", 10, 14, 15, null, "Temp_25");
            Add(table, 2, "SN2", "Rx", "Curve", 0, 0, 0, 2, "");
            DataSet set = new DataSet();
            set.Tables.Add(table);
            return set;
        }

        private static void Add(DataTable table, int session, string sn, string test, string param, double ll, double value, double ul, int? index, string loop)
        {
            object[] row = new object[23];
            for (int i = 0; i < row.Length; i++) row[i] = DBNull.Value;
            row[0] = session; row[1] = sn; row[5] = test; row[6] = param;
            row[7] = ll; row[8] = value; row[9] = ul; row[18] = loop;
            if (index.HasValue) { row[19] = index.Value; row[20] = -1.0; row[21] = 0.5; row[22] = 1.0; }
            table.Rows.Add(row);
        }

        [Fact]
        public void ExpandedViewHasOneRowASessionAndAColumnAMeasurement()
        {
            double[,] limits;
            int firstParamColumn;

            DataTable table = FormatFunctions.FormatInXml(Measurements(), FormatFunctions.FormatOptions.Expanded, out limits, out firstParamColumn);

            string[] columns = new string[table.Columns.Count];
            for (int i = 0; i < columns.Length; i++) columns[i] = table.Columns[i].ColumnName;
            Assert.Equal(new[] { "UUT_SN", "TxPower,Power,Temp_25", "Rx,Sens,Temp_25", "Rx,Curve_2" }, columns);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("14", table.Rows[1]["TxPower,Power,Temp_25"]);
            Assert.Equal("0.5", table.Rows[1]["Rx,Curve_2"]);
            Assert.Equal(1, firstParamColumn);
            Assert.Equal(new[] { 10.0, 15.0, -1.0, 1.0 }, new[] { limits[0, 0], limits[1, 0], limits[0, 2], limits[1, 2] });
        }

        // The limits hold 250 parameters; a column past them has none, and the report goes on.
        [Fact]
        public void AReportWithMoreThan250ParametersKeepsEveryColumn()
        {
            DataSet set = Measurements();
            for (int i = 0; i < 250; i++)
                Add(set.Tables[0], 3, "SN3", "Sweep", "P" + i, 0, i, 1000, null, "");
            double[,] limits;
            int firstParamColumn;

            DataTable table = FormatFunctions.FormatInXml(set, FormatFunctions.FormatOptions.Expanded, out limits, out firstParamColumn);

            Assert.Equal(1 + 3 + 250, table.Columns.Count);
            Assert.Equal("249", table.Rows[2]["Sweep,P249"]);
        }

        [Fact]
        public void OnlyParamViewKeepsARowASessionAndLoopCondition()
        {
            double[,] limits;
            int firstParamColumn;

            DataTable table = FormatFunctions.FormatInXml(Measurements(), FormatFunctions.FormatOptions.OnlyParam, out limits, out firstParamColumn);

            Assert.Equal(3, table.Rows.Count);           // SN2 has a row with and one without the loop
            Assert.Equal("Temp_25", table.Rows[0]["LoopConditions"]);
            Assert.Equal("3", table.Rows[0]["Sens"]);
        }

        [Fact]
        public void ParamOnlyDataSplitsTheLoopConditionIntoColumns()
        {
            int numResultColumn;

            DataTable table = FormatFunctions.CreateParamOnlyData(Measurements(), out numResultColumn, false);

            Assert.Equal(4, table.Rows.Count);
            Assert.Equal("25", table.Rows[0]["Temp"]);
            Assert.Equal("Curve_2", table.Rows[3]["ParamName"]);
            Assert.Equal("0.5", table.Rows[3]["Value"]);
            Assert.Equal("12.5", table.Rows[0]["Value"]);
        }

        [Fact]
        public void DrivingExcelEndsWhereExcelIsNotInstalled()
        {
            Assert.Throws<COMException>(() => ExcelFunctions.ExportArrayDataToExcel(new string[1, 1], 1, 1));
        }
    }
}
