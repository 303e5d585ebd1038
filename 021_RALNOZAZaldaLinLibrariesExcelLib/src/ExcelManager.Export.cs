// Written for the build: the export API that TestResultsLite's ExportToExcel calls on ExcelManager
// (finding header cells, reading and writing blocks of cells, colours, conditional formats),
// on the same ClosedXML workbook as ExcelManager.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ClosedXML.Excel;

namespace RALNOZA.ZaldaLin.Libraries.ExcelLibrary
{
    /// <summary>How a cell address is written: R1C1 ("R3C2") or absolute A1 ("$B$3").</summary>
    public enum CellAddressType
    {
        RowColNumber,
        ColRowNumber
    }

    /// <summary>Whether a search matches the whole cell text or a part of it.</summary>
    public enum FindOption
    {
        Exact,
        Partial
    }

    /// <summary>The direction GetCellContent follows from the cell to the end of its block.</summary>
    public enum CellValue
    {
        Row,
        Column
    }

    public enum FormattingRuleType
    {
        UsingExpression
    }

    public static partial class ExcelManager
    {
        public static void CloseExcel()
        {
            ReleaseExcel();
        }

        public static void SelectRangeSelect(ExcelRange range)
        {
            Range(range).Select();
        }

        public static List<string> GetSheetNames()
        {
            return workbook.Worksheets.Select(sheet => sheet.Name).ToList();
        }

        /// <summary>
        /// Finds the first used cell, row by row, whose text is value (FindOption.Partial: holds
        /// value); address and endAddress come back null when no cell does.
        /// </summary>
        public static void FindFirstCellWithValue(string value, CellAddressType addressType, out string address, out string endAddress)
        {
            FindFirstCellWithValue(value, addressType, FindOption.Partial, out address, out endAddress);
        }

        public static void FindFirstCellWithValue(string value, CellAddressType addressType, FindOption option, out string address, out string endAddress)
        {
            address = null;
            endAddress = null;
            foreach (IXLCell cell in worksheet.CellsUsed().OrderBy(c => c.Address.RowNumber).ThenBy(c => c.Address.ColumnNumber))
            {
                string text = cell.GetFormattedString();
                if (option == FindOption.Exact ? text == value : text.Contains(value))
                {
                    address = Address(cell.Address.RowNumber, cell.Address.ColumnNumber, addressType);
                    endAddress = address;
                    return;
                }
            }
        }

        public static string ConvertCellAddress(string address, CellAddressType from, CellAddressType to)
        {
            IXLAddress cell = ParseAddress(address, from);
            return Address(cell.RowNumber, cell.ColumnNumber, to);
        }

        /// <summary>
        /// content gets the text of the cell at the A1 address; endAddress the last filled cell of
        /// the block that starts there, down the column or along the row.
        /// </summary>
        public static void GetCellContent(string address, CellValue direction, out string content, out string endAddress)
        {
            IXLCell cell = worksheet.Cell(address.Replace("$", ""));
            content = cell.GetFormattedString();
            IXLCell end = cell;
            while (true)
            {
                IXLCell next = direction == CellValue.Column ? end.CellBelow() : end.CellRight();
                if (next.IsEmpty())
                    break;
                end = next;
            }
            endAddress = Address(end.Address.RowNumber, end.Address.ColumnNumber, CellAddressType.ColRowNumber);
        }

        /// <summary>The range's values, as Excel gives them: an array indexed from 1.</summary>
        public static object[,] GetDataAsTwoDimensionalArray(ExcelRange range)
        {
            int rows = range.EndCell.RowIndex - range.StartCell.RowIndex + 1;
            int columns = range.EndCell.ColumnIndex - range.StartCell.ColumnIndex + 1;
            object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
            for (int row = 1; row <= rows; row++)
            {
                for (int column = 1; column <= columns; column++)
                {
                    IXLCell cell = worksheet.Cell(range.StartCell.RowIndex + row - 1, range.StartCell.ColumnIndex + column - 1);
                    values[row, column] = cell.IsEmpty() ? null : cell.Value.ToString();
                }
            }
            return values;
        }

        public static void InsertTwoDimensionalArray(object[,] values, ExcelCell startCell)
        {
            for (int row = values.GetLowerBound(0); row <= values.GetUpperBound(0); row++)
            {
                for (int column = values.GetLowerBound(1); column <= values.GetUpperBound(1); column++)
                {
                    object value = values[row, column];
                    worksheet.Cell(startCell.RowIndex + row - values.GetLowerBound(0), startCell.ColumnIndex + column - values.GetLowerBound(1)).Value =
                        value == null ? Blank.Value : XLCellValue.FromObject(value);
                }
            }
        }

        public static void SetRangeBackcolor(ExcelRange range, Color color)
        {
            Range(range).Style.Fill.BackgroundColor = XLColor.FromColor(color);
        }

        public static void ClearAutoFilter()
        {
            worksheet.AutoFilter.Clear();
        }

        public static void ClearContents(ExcelRange range)
        {
            Range(range).Clear(XLClearOptions.Contents);
        }

        /// <summary>
        /// Copies source over the destination range, repeated across it as Excel's Copy does when
        /// the destination is wider; formulas move with the cells.
        /// </summary>
        public static void CopyRange(ExcelRange source, ExcelRange destination)
        {
            int width = source.EndCell.ColumnIndex - source.StartCell.ColumnIndex + 1;
            for (int column = destination.StartCell.ColumnIndex; column <= destination.EndCell.ColumnIndex; column += width)
            {
                Range(source).CopyTo(worksheet.Cell(destination.StartCell.RowIndex, column));
            }
        }

        /// <summary>Inserts empty cells over the range, moving the cells there down.</summary>
        public static void SelectRangeAndInsert(ExcelRange range)
        {
            Range(range).InsertRowsAbove(range.EndCell.RowIndex - range.StartCell.RowIndex + 1);
        }

        public static void SetConditionalFormatting(ExcelRange range, FormattingRuleType ruleType, string formula, Color fontColor, Color backColor)
        {
            Range(range).AddConditionalFormat().WhenIsTrue(formula)
                .Font.SetFontColor(XLColor.FromColor(fontColor))
                .Fill.SetBackgroundColor(XLColor.FromColor(backColor));
        }

        /// <summary>Deletes the row; the rows below move up when shiftUp is set.</summary>
        public static void DeleteEntireRow(int row, bool shiftUp)
        {
            if (shiftUp)
                worksheet.Row(row).Delete();
            else
                worksheet.Row(row).Clear();
        }

        public static void SetColumnWidth(int column, double width)
        {
            worksheet.Column(column).Width = width;
        }

        private static string Address(int row, int column, CellAddressType addressType)
        {
            if (addressType == CellAddressType.RowColNumber)
                return "R" + row + "C" + column;
            return "$" + XLHelper.GetColumnLetterFromNumber(column) + "$" + row;
        }

        private static IXLAddress ParseAddress(string address, CellAddressType addressType)
        {
            if (addressType == CellAddressType.RowColNumber)
            {
                int c = address.IndexOf('C');
                return worksheet.Cell(int.Parse(address.Substring(1, c - 1)), int.Parse(address.Substring(c + 1))).Address;
            }
            return worksheet.Cell(address.Replace("$", "")).Address;
        }
    }
}
