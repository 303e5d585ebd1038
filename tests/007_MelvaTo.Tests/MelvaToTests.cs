using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using MelvaTo;
using Xunit;

// ExcelManager holds one workbook at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelvaTo.Tests
{
    public class MelvaToTests
    {
        private static DataTable Results()
        {
            DataTable table = new DataTable();
            table.Columns.Add("UUT_SN");
            table.Columns.Add("TestName");
            table.Columns.Add("ParameterName");
            table.Columns.Add("LowerLimit");
            table.Columns.Add("NumValue");
            table.Columns.Add("UpperLimit");
            table.Columns.Add("CharValue");
            table.Columns.Add("ScnValue");
            table.Rows.Add("SN1", "TxPower", "Power", "10", "12.5", "15", "", "Band__1_ _Chan__10");
            table.Rows.Add("SN1", "TxPower", "Power", "10", "13", "15", "", "Band__1_ _Chan__20");
            table.Rows.Add("SN1", "Version", "SW", "", "", "", "1.2", "Band__2_ _Mode__A");
            return table;
        }

        private static string WorkbookFile()
        {
            return Path.Combine(Path.GetTempPath(), "melvato_" + Guid.NewGuid().ToString("N") + ".xlsx");
        }

        [Fact]
        public void ExportToExcelWritesTheTableWithABoldHeaderOnItsSheet()
        {
            ExcelArgs args = new ExcelArgs { WorkBookName = WorkbookFile(), WorkSheetName = "Results" };

            ExcelFunctions.ExportToExcel(Results(), args);

            using (XLWorkbook workbook = new XLWorkbook(args.WorkBookName))
            {
                IXLWorksheet sheet = workbook.Worksheet("Results");
                Assert.Equal(1, sheet.Position);                 // placed before Sheet1
                Assert.Equal("ParameterName", sheet.Cell(1, 3).GetString());
                Assert.True(sheet.Cell(1, 3).Style.Font.Bold);
                Assert.Equal("13", sheet.Cell(3, 5).GetString());
                Assert.Equal("@", sheet.Column(5).Style.NumberFormat.Format);   // text columns stay text
                Assert.NotNull(sheet.AutoFilter);
            }
        }

        [Fact]
        public void ExportLongWideViewAddsStatisticsAndMovesTheIdentifierLast()
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "DataIdentifier", "TestName", "LowerLimit", "UpperLimit", "SN1", "SN2" })
                table.Columns.Add(column, column.StartsWith("SN") || column.EndsWith("Limit") ? typeof(double) : typeof(string));
            table.Rows.Add("TxPower,Power", "TxPower", 10.0, 15.0, 12.0, 14.0);
            ExcelArgs args = new ExcelArgs { WorkBookName = WorkbookFile(), WorkSheetName = "LongWide" };

            ExcelFunctions.ExportLongWideView(table, args, 4, 5);

            using (XLWorkbook workbook = new XLWorkbook(args.WorkBookName))
            {
                IXLWorksheet sheet = workbook.Worksheet("LongWide");
                Assert.Equal("TestName", sheet.Cell(1, 1).GetString());
                Assert.Equal("Min", sheet.Cell(1, 6).GetString());
                Assert.Equal("Median", sheet.Cell(1, 12).GetString());
                Assert.Equal("Number of Units", sheet.Cell(1, 13).GetString());
                Assert.Equal("CPK", sheet.Cell(1, 16).GetString());
                Assert.Equal("DataIdentifier", sheet.Cell(1, 17).GetString());
                Assert.Equal("TxPower,Power", sheet.Cell(2, 17).GetString());
                Assert.True(sheet.Cell(2, 6).HasFormula);
            }
        }

        [Fact]
        public void PivotPutsEachValueInItsCellWithNumericRowFieldsAndAnEmptyColumnField()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Band", typeof(int));
            table.Columns.Add("Chan", typeof(int));
            table.Columns.Add("UUT_SN");
            table.Columns.Add("Temp");
            table.Columns.Add("Value");
            table.Rows.Add(1, 2, "SN1", null, "x");
            table.Rows.Add(2, 1, "SN1", null, "y");
            PivotTableGenerator pivot = new PivotTableGenerator { RowGroupingFields = new List<string> { "Band", "Chan" }, ColumnGroupingFields = new List<string> { "UUT_SN", "Temp" }, ValueField = "Value" };

            pivot.Pivot(table);

            Assert.Equal(new object[] { 1, 2, "x" }, pivot.PivotedDataTable.Rows[0].ItemArray);
            Assert.Equal(new object[] { 2, 1, "y" }, pivot.PivotedDataTable.Rows[1].ItemArray);
        }

        [Fact]
        public void DrivingExcelItselfEndsWhereExcelIsNotInstalled()
        {
            string warning;
            Assert.Throws<COMException>(() => ExcelFunctions.ExportArrayDataToExcel(new string[1, 1], 1, 1, false, out warning));
        }

        [Theory]
        [InlineData(false, new[] { "Band", "Chan", "Mode" })]
        [InlineData(true, new[] { "Band", "Chan", "Mode" })]
        public void LoopConditionsBecomeColumns(bool keep, string[] headings)
        {
            List<string> found;
            string error;

            DataTable parsed = FormatFunctions.ParseLoopConditions(Results(), keep, out found, out error);

            Assert.Equal("", error);
            Assert.Equal(headings, found.ToArray());
            Assert.Equal(keep, parsed.Columns.Contains("ScnValue"));
            Assert.Equal("20", parsed.Rows[1]["Chan"]);
            Assert.Equal(DBNull.Value, parsed.Rows[2]["Chan"]);   // a condition the row does not have
            Assert.Equal("A", parsed.Rows[2]["Mode"]);
        }

        [Fact]
        public void LongViewShowsTheNumberOrElseTheText()
        {
            List<string> loops;
            string error;
            FormatArgs args = new FormatArgs();
            args.DataSource = FormatFunctions.ParseLoopConditions(Results(), false, out loops, out error);
            args.LoopConditionColumns = loops;
            bool summary = false;

            DataTable view = FormatFunctions.GetDataInLongView(ref args, out error, ref summary);

            Assert.Same(view, args.DataSource);
            Assert.Equal(new object[] { "SN1", "TxPower", "Power", "1", "10", DBNull.Value, "10", "12.5", "15" }, view.Rows[0].ItemArray);
            Assert.Equal("1.2", view.Rows[2]["Value"]);
            Assert.Equal(1, args.ParameterColumnsStartIndex);
        }
    }
}
