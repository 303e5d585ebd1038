using System;
using System.Data;

using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using Xunit;

namespace OpenXMLLibrary.Tests
{
    public class ExcelWorkBookTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "ox_" + Guid.NewGuid().ToString("N") + ".xlsx");

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void WorkbookWritesCellsAndTablesAndReadsThemBack()
        {
            var book = new ExcelWorkBook(path, "Data");
            book.WriteToCell("Data", "Name", 1, 1, null, true);
            var table = new DataTable();
            table.Columns.Add("X");
            table.Columns.Add("Y");
            table.Rows.Add("1", "2.5");
            book.WriteDataTableToWorkSheet("Data", table, 2, 1, null, new OXDisplayStyleProperties(), null);
            book.SaveExcelWorkBook();

            Assert.Equal(new[] { "Name", "X", "Y", "1", "2.5" }, book.ReadCellValue(path, "Data"));
        }

        [Theory]
        [InlineData(OXCellBorderStyles.Thick, OXHorizontalAlignmentValues.Center, OXVerticalAlignmentValues.Bottom, BorderStyleValues.Thick, HorizontalAlignmentValues.Center, VerticalAlignmentValues.Bottom)]
        [InlineData(OXCellBorderStyles.DashDot, OXHorizontalAlignmentValues.Right, OXVerticalAlignmentValues.Top, BorderStyleValues.DashDot, HorizontalAlignmentValues.Right, VerticalAlignmentValues.Top)]
        public void CellStyleBecomesTheSpreadsheetBorderAndAlignment(OXCellBorderStyles border, OXHorizontalAlignmentValues horizontal, OXVerticalAlignmentValues vertical,
            BorderStyleValues expectedBorder, HorizontalAlignmentValues expectedHorizontal, VerticalAlignmentValues expectedVertical)
        {
            var style = new OXDisplayStyleProperties
            {
                OXCellBorder = new OXCellBorder { LeftBorder = new OXCellLeftBorder { BorderStyle = border, Color = System.Drawing.Color.Red } },
                OXMLObjectAlignment = new OXAlignment { HorizontalAlignment = horizontal, VerticalAlignment = vertical }
            };
            var book = new ExcelWorkBook(path, "Data");
            book.WriteToCell("Data", "styled", 1, 1, style, true);
            book.WriteToCell("Data", "styled too", 2, 1, style, true);
            book.SaveExcelWorkBook();

            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
            {
                var cells = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().ToList();
                // Equal styles share one cell format
                Assert.Equal(cells[0].StyleIndex.Value, cells[1].StyleIndex.Value);
                var stylesheet = document.WorkbookPart.WorkbookStylesPart.Stylesheet;
                var format = stylesheet.CellFormats.Elements<CellFormat>().ElementAt((int)cells[0].StyleIndex.Value);
                Assert.Equal(expectedBorder, stylesheet.Borders.Elements<Border>().ElementAt((int)format.BorderId.Value).LeftBorder.Style.Value);
                Assert.Equal(expectedHorizontal, format.Alignment.Horizontal.Value);
                Assert.Equal(expectedVertical, format.Alignment.Vertical.Value);
            }
        }

        [Fact]
        public void LeftBorderWithoutColourIsSavedAsNoBorder()
        {
            var style = new OXDisplayStyleProperties
            {
                OXCellBorder = new OXCellBorder { LeftBorder = new OXCellLeftBorder { BorderStyle = OXCellBorderStyles.Thin } }
            };
            var book = new ExcelWorkBook(path, "Data");
            book.WriteToCell("Data", "no colour", 1, 1, style, true);
            book.SaveExcelWorkBook();

            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
            {
                var cell = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().Single();
                var stylesheet = document.WorkbookPart.WorkbookStylesPart.Stylesheet;
                var format = stylesheet.CellFormats.Elements<CellFormat>().ElementAt((int)cell.StyleIndex.Value);
                Assert.Equal(BorderStyleValues.None, stylesheet.Borders.Elements<Border>().ElementAt((int)format.BorderId.Value).LeftBorder.Style.Value);
            }
        }

        [Fact]
        public void TextStartingWithEqualsIsStoredAsAFormulaWithoutTheSign()
        {
            var book = new ExcelWorkBook(path, "Data");
            book.WriteToCell("Data", "2", 1, 1, null, true);
            book.WriteToCell("Data", "=A1*3", 2, 1, null, true);
            book.SaveExcelWorkBook();

            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
            {
                var cell = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().Single(c => c.CellReference == "A2");
                Assert.Equal("A1*3", cell.CellFormula.Text);
            }
        }
    }
}
