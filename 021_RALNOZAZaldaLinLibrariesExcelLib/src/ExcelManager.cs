// Written for the build: the first commit uses ExcelManager and OpenWorkbookArguments but holds
// neither. The workbook is written through ClosedXML (a served package), so no Excel process is
// needed: "showing" Excel is left to the file's viewer.
using System;
using System.Data;
using ClosedXML.Excel;

namespace RALNOZA.ZaldaLin.Libraries.ExcelLibrary
{
    /// <summary>
    /// Defines the workbook to open: an existing file, or a new one to be saved under Filename.
    /// </summary>
    public class OpenWorkbookArguments
    {
        public string Filename { get; set; }
        public bool CreateNew { get; set; }
    }

    /// <summary>
    /// One workbook and its current worksheet at a time; cells and ranges are 1-based.
    /// </summary>
    public static partial class ExcelManager
    {
        private static XLWorkbook workbook;
        private static string workbookFile;
        private static IXLWorksheet worksheet;
        private static bool visible;

        public static void OpenExcel(bool showExcel)
        {
            ReleaseExcel();
            visible = showExcel;
        }

        public static void SetExcelVisibility(bool showExcel)
        {
            visible = showExcel;
        }

        public static void OpenWorkBook(OpenWorkbookArguments args)
        {
            workbookFile = args.Filename;
            if (args.CreateNew)
            {
                workbook = new XLWorkbook();
                // A new workbook starts with one sheet, as Excel's does.
                worksheet = workbook.Worksheets.Add("Sheet1");
            }
            else
            {
                workbook = new XLWorkbook(args.Filename);
                worksheet = workbook.Worksheet(1);
            }
        }

        /// <summary>
        /// Adds the sheet before the sheet BeforeAsString names (or at the end when it names none).
        /// </summary>
        public static void AddSheet(AddSheetArguments args)
        {
            IXLWorksheet before;
            string beforeName = args.BeforeAsString as string;
            string template = args.TypeAsString as string;
            if (template != null && System.IO.File.Exists(template))
            {
                // A sheet made from a template file starts as a copy of the template's first sheet.
                using (XLWorkbook templateBook = new XLWorkbook(template))
                {
                    int position = beforeName != null && workbook.Worksheets.TryGetWorksheet(beforeName, out before) ? before.Position : workbook.Worksheets.Count + 1;
                    worksheet = templateBook.Worksheet(1).CopyTo(workbook, args.SheetName, position);
                }
                return;
            }
            if (beforeName != null && workbook.Worksheets.TryGetWorksheet(beforeName, out before))
                worksheet = workbook.Worksheets.Add(args.SheetName, before.Position);
            else
                worksheet = workbook.Worksheets.Add(args.SheetName);
        }

        public static void SelectWorkSheet(string sheetName)
        {
            worksheet = workbook.Worksheet(sheetName);
        }

        /// <summary>
        /// Writes the column names on the start row and the rows below it.
        /// </summary>
        public static void InsertDataTableUsingArray(DataTable table, ExcelCell startCell)
        {
            for (int column = 0; column < table.Columns.Count; column++)
            {
                worksheet.Cell(startCell.RowIndex, startCell.ColumnIndex + column).Value = table.Columns[column].ColumnName;
                for (int row = 0; row < table.Rows.Count; row++)
                {
                    object value = table.Rows[row][column];
                    worksheet.Cell(startCell.RowIndex + 1 + row, startCell.ColumnIndex + column).Value =
                        value == DBNull.Value ? Blank.Value : XLCellValue.FromObject(value);
                }
            }
        }

        public static ExcelRange GetUsedRange()
        {
            IXLRange used = worksheet.RangeUsed();
            if (used == null)
                return new ExcelRange(new ExcelCell(1, 1), new ExcelCell(1, 1));
            return new ExcelRange(new ExcelCell(used.FirstRow().RowNumber(), used.FirstColumn().ColumnNumber()),
                new ExcelCell(used.LastRow().RowNumber(), used.LastColumn().ColumnNumber()));
        }

        public static void SetCellValue(ExcelCell cell, object value)
        {
            worksheet.Cell(cell.RowIndex, cell.ColumnIndex).Value = XLCellValue.FromObject(value);
        }

        /// <summary>
        /// Puts the R1C1 formula into every cell of the range, relative to each cell.
        /// </summary>
        public static void SetFormula(ExcelRange range, string formulaR1C1)
        {
            Range(range).FormulaR1C1 = formulaR1C1;
        }

        public static void SetRangeNumberFormat(ExcelRange range, string format)
        {
            Range(range).Style.NumberFormat.Format = format;
        }

        public static void SetColumnFormatting(int column, string format)
        {
            worksheet.Column(column).Style.NumberFormat.Format = format;
        }

        public static void SetRangeFontBold(ExcelRange range, bool bold)
        {
            Range(range).Style.Font.Bold = bold;
        }

        public static void SetAutoFilter(ExcelRange range)
        {
            Range(range).SetAutoFilter();
        }

        public static void ColumnAutoFit(ExcelRange range)
        {
            worksheet.Columns(range.StartCell.ColumnIndex, range.EndCell.ColumnIndex).AdjustToContents();
        }

        /// <summary>
        /// Moves the used cells of column source to column destination, leaving source empty.
        /// </summary>
        public static void CutColumnContents(int source, int destination)
        {
            IXLRange used = worksheet.RangeUsed();
            if (used == null)
                return;
            int lastRow = used.LastRow().RowNumber();
            worksheet.Range(1, source, lastRow, source).CopyTo(worksheet.Cell(1, destination));
            worksheet.Range(1, source, lastRow, source).Clear();
        }

        /// <summary>
        /// Deletes the column; the columns right of it move left when shiftLeft is set.
        /// </summary>
        public static void DeleteEntireColumn(int column, bool shiftLeft)
        {
            if (shiftLeft)
                worksheet.Column(column).Delete();
            else
                worksheet.Column(column).Clear();
        }

        public static void SaveCurrentWorkBook()
        {
            workbook.SaveAs(workbookFile);
        }

        public static void ReleaseExcel()
        {
            if (workbook != null)
                workbook.Dispose();
            workbook = null;
            worksheet = null;
        }

        private static IXLRange Range(ExcelRange range)
        {
            return worksheet.Range(range.StartCell.RowIndex, range.StartCell.ColumnIndex, range.EndCell.RowIndex, range.EndCell.ColumnIndex);
        }
    }
}
