/*
 * Drives Excel over COM to load XML test data into a worksheet, color each value against its lower
 * and upper limits, and, in one path, build a line chart for each test group. Every entry point
 * goes through OpenExcelWithWorkBook, which attaches to a running Excel or starts one, then finds,
 * opens or creates the workbook. Two layouts are handled. In the long layout, each row carries its
 * own limit cells beside the value. In the wide layout, a template sheet gets two limit rows above
 * the imported block. Highlighting may run on a thread-pool worker. It raises OnHighlightingDone
 * and then saves the workbook.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel; 

namespace XMLMelvaTo
{
    /// <summary>
    /// Stateless helper class: every member is static, and the only shared state is the
    /// OnHighlightingDone event, so callers pass the Excel application, sheet and layout numbers in
    /// explicitly.
    /// </summary>
    public class ExcelFunctions
    {
        /// <summary>
        /// Row used as the bottom of the sheet when searching upward with End(xlUp) for the last
        /// filled cell in column A; it is the row count of the .xls grid.
        /// </summary>
        private const int MAX_CELL = 65536;

        #region Events
        /// <summary>
        /// Raised with a null sender at the end of a successful highlighting pass; when
        /// highlighting was queued to the thread pool, handlers run on that worker thread, not the
        /// UI thread.
        /// </summary>
        public static event EventHandler OnHighlightingDone;

        #endregion

        /// <summary>
        /// Opens, or creates and saves, the fixed workbook path through OpenExcelWithWorkBook and
        /// returns true whatever that call reports; the array and size arguments are not read.
        /// </summary>
        public static bool ExportArrayDataToExcel(string[,] ArrayInput, int NumCols, int NumRows)
        {
            Excel.Application xlApp = null;
            Excel.Workbook theWorkbook = null;
            OpenExcelWithWorkBook(ref xlApp, @"c:\temp\FormatExcel.xls", out theWorkbook);


            return true;
        }
        /// <summary>
        /// Searches the active workbook's XML maps for one whose name matches MapName exactly
        /// (case-sensitive), returning false when the workbook has no maps.
        /// </summary>
        public static bool MapPresent(ref Excel.Application oExcel, string MapName)
        {
            bool MapExists = false;

            XmlMap theMap = null;
            if (oExcel.ActiveWorkbook.XmlMaps.Count > 0)
            {

                XmlMaps xlMaps = oExcel.ActiveWorkbook.XmlMaps;

                // Excel collections are 1-based, so the loop runs from 1 up to and including
                // Count.
                for (int i = 1; i <= xlMaps.Count; i++)
                {
                    theMap = xlMaps[i];
                    if (theMap.Name == MapName)
                    {
                        MapExists = true;
                        break;
                    }
                    else
                        continue;


                }
            }
            else
                MapExists = false;

            return MapExists;
        }
        /// <summary>
        /// Opens the workbook, adds a new sheet and imports the XML file into it starting at cell
        /// A5, then renames the sheet and the map and saves. Empty or blank arguments fall back to
        /// fixed default paths and the sheet name "test". The new sheet is returned through sh for
        /// later highlighting.
        /// </summary>
        public static bool OpenExcelWithXmlData(string SheetName, string WorkBookName, string XmlFileName, ref Excel.Application oExcel, ref Excel.Workbook theWorkBook, ref Excel.Worksheet sh)
        {
            if (XmlFileName.Trim().Length == 0)
                XmlFileName = @"\temp\formatxml.xml";
            if (SheetName.Trim().Length == 0)
                SheetName = "test";
            if (WorkBookName.Trim().Length == 0)
                WorkBookName = @"c:\temp\FormatExcel.xls";

            try
            {
                // If the workbook cannot be opened, nothing is imported and the method returns
                // false.
                if (ExcelFunctions.OpenExcelWithWorkBook(ref oExcel, WorkBookName, out theWorkBook))
                {
                    // Sheets.Add with all arguments missing adds one blank worksheet; it becomes
                    // the import target whatever sheet was active.
                    sh = (Excel.Worksheet)(theWorkBook.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing));
                    XmlMap theNewMap;
                    // Overwrite is false and the destination is A5, so rows 1 to 4 of the new
                    // sheet stay free; ImportXmlinExcelWithoutStats relies on this layout when it
                    // starts highlighting at row 6.
                    oExcel.ActiveWorkbook.XmlImport(XmlFileName, out theNewMap, false, sh.get_Range("A5"));
                    try
                    {
                        // Renaming fails if another sheet already has this name or the name is not
                        // valid for a sheet; the error is swallowed and the sheet keeps its
                        // default name.
                        sh.Name = SheetName;
                    }
                    catch
                    {
                    }
                    // The map takes the sheet's actual name, so a failed rename still yields a map
                    // named like its sheet.
                    theNewMap.Name = sh.Name;
                    oExcel.ActiveWorkbook.Save();
                }
                else
                    return false;

            }

            catch (Exception err)
            {
                oExcel.ActiveWorkbook.Save();
                Console.WriteLine("OpenExcelWithXmlData : {0}", err);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs only the import step (open, new sheet, XML at A5, save) with throwaway local
        /// references and no highlighting; the workbook stays open in Excel.
        /// </summary>
        public static bool OpenGenInfoData(string SheetName, string WorkBookName, string XmlFileName)
        {
            Excel.Application oExcel = null;
            Excel.Workbook theWorkBook = null;
            Excel.Worksheet sh = null;

            try
            {
                if (!ExcelFunctions.OpenExcelWithXmlData(SheetName, WorkBookName, XmlFileName, ref oExcel, ref theWorkBook, ref sh))
                    return false;

            }

            catch (Exception err)
            {
                oExcel.ActiveWorkbook.Save();
                Console.WriteLine("OpenGenInfoData: {0}", err);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Imports the XML through OpenExcelWithXmlData, then queues long-view highlighting on a
        /// thread-pool thread and returns at once. A true result means the work was queued, not
        /// that coloring finished.
        /// </summary>
        public static bool ImportXmlinExcelWithoutStats(string SheetName, string WorkBookName, string XmlFileName, int NumResultCol)
        {
            Excel.Application xlApp = null;
            Excel.Workbook theWorkbook = null;
            Excel.Worksheet Sheet = null;

            try
            {
                if (!OpenExcelWithXmlData(SheetName, WorkBookName, XmlFileName, ref xlApp, ref theWorkbook, ref Sheet))
                    return false;

                ExcelFunctions.HighlightDataLong highLightData;
                // With the import placed at A5, data is taken to begin on row 6.
                highLightData.DataStartRow = 6;
                // The caller's column number is shifted right by one; the low limit is then read
                // one column left of the value and the upper limit one column right. Example:
                // NumResultCol 3 gives value column 4, low limit column 3, upper limit column 5.
                NumResultCol = NumResultCol + 1;
                highLightData.ValueCol = NumResultCol;
                highLightData.InputSheet = Sheet;
                highLightData.oExcel = xlApp;
                // The workbook is saved before highlighting is queued on a thread-pool thread, so
                // the saved copy holds no formatting yet. The worker saves again when it finishes,
                // and OnHighlightingDone marks the end.
                xlApp.ActiveWorkbook.Save();
                ThreadPool.QueueUserWorkItem(new WaitCallback(ExcelFunctions.HighlightRowsInLongView), highLightData);
            }
            catch (Exception err)
            {
                xlApp.ActiveWorkbook.Save();
                Console.WriteLine("Something bad happened : {0}", err);
                return false;
            }

            return true;

        }

        /// <summary>
        /// Thread-pool callback for the long layout: each row holds one value with its own low and
        /// high limit in the neighbouring columns. It walks the rows from DataStartRow to the last
        /// contiguous row of column A. Every numeric value cell gets three conditional formats that
        /// compare it to the limit cells in its own row.
        /// </summary>
        public static void HighlightRowsInLongView(object InputValues)
        {

            ExcelFunctions.HighlightDataLong highLightData = (ExcelFunctions.HighlightDataLong)InputValues;

            try
            {

                Excel.Range theStart;
                Excel.Range theTempRange;
                Excel.Range theTempRange1;
                string LowLimit;
                string UpperLimit;

                Excel.Worksheet theSheet = highLightData.InputSheet;
                // Columns either side of the value column hold the low limit (left) and the upper
                // limit (right).
                int tmpCol = highLightData.ValueCol - 1;
                int tmpCol1 = highLightData.ValueCol + 1;
                if (theSheet == null)
                    theSheet = (Excel.Worksheet)highLightData.oExcel.ActiveSheet;
                theStart = (Excel.Range)theSheet.Cells[highLightData.DataStartRow, 1];
                // End(xlDown) from the first data cell in column A stops at the last cell of the
                // contiguous block, so a blank cell in column A ends the pass early.
                theStart = theStart.get_End(Excel.XlDirection.xlDown);
                int theLastRow = theStart.Row;
                int theColumn = highLightData.ValueCol;
                int numResults = 0;
                for (int i = highLightData.DataStartRow; i <= theLastRow; i++)
                {
                    try
                    {
                        theStart = (Excel.Range)theSheet.Cells[i, theColumn];

                        theTempRange = (Excel.Range)theSheet.Cells[i, tmpCol];
                        // The two integer arguments sit in the row-absolute and column-absolute
                        // slots, and Excel takes nonzero as true, so the address comes back fixed
                        // (for example $C$6).
                        LowLimit = theTempRange.get_Address(i, tmpCol, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);

                        theTempRange1 = (Excel.Range)theSheet.Cells[i, tmpCol1];
                        UpperLimit = theTempRange1.get_Address(i, tmpCol1, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);

                        // Text is the cell's displayed string, not its stored value, so the test
                        // below sees the number as formatted on screen.
                        string theValue = (string)theStart.Text;
                        double numValue;
                        // Blank value cells are counted, and 50 in a row stop the scan;
                        // non-numeric text is skipped without resetting the count, and only a
                        // numeric cell resets it.
                        if (theValue.Length == 0)
                        {
                            numResults++;
                            if(numResults ==50 )
                            {
                                break;
                            }
                            continue;
                        }
                        else if(!double.TryParse(theValue, System.Globalization.NumberStyles.Any, null, out numValue))
                            continue;
                        numResults = 0;

                        // Condition 1 colors values outside the closed range between the two limit
                        // cells with color index 3. Conditions 2 and 3 use color index 6 for a
                        // value exactly equal to one of the limits. The indexes 1 to 3 assume the
                        // cell had no conditions before.
                        theStart.FormatConditions.Add(
                           Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlNotBetween,
                           "=" + LowLimit, "=" + UpperLimit);
                        theStart.FormatConditions[1].Interior.ColorIndex = 3;
                        theStart.FormatConditions.Add(
                           Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlEqual,
                           "=" + LowLimit, Type.Missing);
                        theStart.FormatConditions[2].Interior.ColorIndex = 6;
                        theStart.FormatConditions.Add(
                           Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlEqual,
                           "=" + UpperLimit, Type.Missing);
                        theStart.FormatConditions[3].Interior.ColorIndex = 6;
                    }
                    catch
                    { }
                }
                // The event is raised only when the loop ends without an exception escaping; a
                // failure in one row is swallowed inside the loop and does not stop it.
                if (OnHighlightingDone != null)
                    OnHighlightingDone(null, EventArgs.Empty);
            }
            catch
            {
            }
            // The save runs whether or not highlighting succeeded; its own failure is also
            // swallowed, since nothing on a worker thread could catch it.
            try
            {
                highLightData.oExcel.ActiveWorkbook.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens or creates the named workbook with a throwaway application reference; only an
        /// exception escaping OpenExcelWithWorkBook makes this return false.
        /// </summary>
        public static bool OpenWorkBook(string ExcelWorkbookName)
        {
            Excel.Application xlApp = null;
            Excel.Workbook theWorkbook = null;

            try
            {
                OpenExcelWithWorkBook(ref xlApp, ExcelWorkbookName, out theWorkbook);
            }
            catch (Exception err)
            {
                Console.WriteLine("OpenWorkBook: {0}", err);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Attaches only to an Excel instance that is already running and opens the XML file as a
        /// workbook. It returns false if no instance is running or opening fails. An empty file
        /// name does nothing and returns true.
        /// </summary>
        public static bool OpenXmlInExcel(string XMLFileName)
        {
            try
            {
                if (XMLFileName.Length > 0)
                {
                    // GetActiveObject throws when Excel is not running, which lands in the catch
                    // below.
                    Excel.Application xl = (Excel.Application)Marshal.GetActiveObject("Excel.Application");

                    xl.Visible = true;
                    xl.UserControl = true;
                    xl.Visible = true;

                    xl.UserControl = true;

                    Excel.Workbooks wbs = xl.Workbooks;

                    Workbook theWb = wbs.OpenXML(XMLFileName, 1, 2);

                }
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Sets oExcel to a running Excel instance, or starts a new one if none can be attached. It
        /// then activates the workbook already open under this full path, opens the file from disk,
        /// or creates a new workbook and saves it under that path. Errors after the attach step are
        /// written to the console and give false, with oExcel possibly already set.
        /// </summary>
        public static bool OpenExcelWithWorkBook(ref Excel.Application oExcel, string ExcelWorkbookName, out Excel.Workbook theWorkbook)
        {

            theWorkbook = null;
            try
            {
                // Attaching first reuses the instance the user already has open, so the workbook
                // appears in their Excel window.
                oExcel = (Excel.Application)Marshal.GetActiveObject("Excel.Application");
            }
            catch
            {
                oExcel = new Excel.ApplicationClass();
            }
            try
            {

                // Making Excel visible and handing control to the user keeps the instance alive
                // after the interop references are released.
                oExcel.Visible = true;
                oExcel.UserControl = true;
                oExcel.DisplayAlerts = true;
                theWorkbook = null;
                bool WorkBookFound = false;
                if (oExcel.Workbooks.Count > 0)
                {
                    Workbooks xlWBs = oExcel.Workbooks;

                    for (int i = 1; i <= xlWBs.Count; i++)
                    {
                        theWorkbook = xlWBs[i];
                        // Match is case-insensitive against FullName, which includes the folder,
                        // so a bare file name never matches and the file is opened or created a
                        // second time instead.
                        if (theWorkbook.FullName.ToUpper() == ExcelWorkbookName.ToUpper())
                        {
                            WorkBookFound = true;
                            theWorkbook.Activate();
                            break;
                        }
                        else
                            continue;
                    }
                }
                // When no match is found, theWorkbook still points at the last open workbook
                // checked, but it is replaced in both branches below.
                if (!WorkBookFound)
                {
                    if (File.Exists(ExcelWorkbookName))
                    {
                        theWorkbook = oExcel.Workbooks.Open(ExcelWorkbookName, 0, false, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true, Missing.Value, Missing.Value);

                    }
                    else
                    {
                        // A missing file is created as a new empty workbook and saved straight
                        // away under the requested path, so later Save calls write to that file.
                        theWorkbook = oExcel.Workbooks.Add(Missing.Value);
                        theWorkbook.SaveAs(ExcelWorkbookName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    }
                }
                return true;

            }

            catch (Exception err)
            {

                Console.WriteLine("OpenExcelWithWorkBook Error : {0}", err);
                return false;
            }
        }


        /// <summary>
        /// Builds the wide layout. A template sheet is added, columns are inserted after column A,
        /// and LL and UL rows are written under the template rows. The XML is imported two rows
        /// below those, the limit values are written into the LL/UL rows, and the template header
        /// rows are filled across the data columns. Highlighting then runs either queued or inline,
        /// the inline path followed by charts.
        /// </summary>
        public static bool ImportXmlinExcelWithStats(string MapName, string WorkBookName, string XmlFileName, double[,] LimitsArray, string TemplateFileName, int DataStartCol, bool IncludeCharts)
        {

            if (XmlFileName.Trim().Length == 0)
                XmlFileName = @"\temp\formatxml.xml";
            if (MapName.Trim().Length == 0)
                MapName = "test";
            if (WorkBookName.Trim().Length == 0)
                WorkBookName = @"c:\temp\FormatExcel.xls";


            Excel.Application oExcel = null;
            Excel.Workbook oWB = null;

            try
            {

                OpenExcelWithWorkBook(ref oExcel, WorkBookName, out oWB);

                // The fourth argument of Sheets.Add is the sheet type, and a template file path
                // there adds the sheets from that file instead of a blank sheet.
                Excel.Worksheet sh = (Excel.Worksheet)(oWB.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, TemplateFileName));
                Excel.Range theRange = (Excel.Range)sh.Cells[MAX_CELL, 1];
                // From the bottom of column A, End(xlUp) finds the last filled template row.
                // End(xlToRight) then walks that row to the right edge of its filled cells, giving
                // endRow and startCol.
                theRange = theRange.get_End(XlDirection.xlUp).get_End(XlDirection.xlToRight);
                Excel.Range theStartRange;
                int startCol = theRange.Column;

                int endRow = theRange.Row;

                theStartRange = (Excel.Range)sh.Cells[1, startCol + 1];
                structRangeProperty defCellProperty = new structRangeProperty();
                // The header look is copied from row 1, one column past startCol, before any
                // columns are inserted; HighlightRowsInWideView later applies it to each imported
                // header cell.
                defCellProperty.WrapText = theStartRange.WrapText;
                defCellProperty.ColumnWidth = theStartRange.ColumnWidth;
                defCellProperty.HorizontalAlignment = theStartRange.HorizontalAlignment;
                defCellProperty.VerticalAlignment = theStartRange.VerticalAlignment;
                defCellProperty.LineStyle = theStartRange.Borders.LineStyle;

                theStartRange = (Excel.Range)sh.Cells[1, 2];
                theStartRange.Select();
                // DataStartCol - 1 empty columns are inserted before column B, pushing the
                // template to the right. Example: DataStartCol 3 inserts 2 columns, so the first
                // data column becomes startCol + 2.
                int NumCols = DataStartCol - 1;
                for (int i = 0; i < NumCols; i++)
                {
                    theStartRange.EntireColumn.Insert(Excel.XlDirection.xlToRight, Type.Missing);

                }
                DataStartCol = NumCols + 2;

                theRange = (Excel.Range)sh.Cells[MAX_CELL, 1];
                // Offset(1, 1) from the last filled cell of column A lands on column B in the row
                // just below the template (endRow + 1). The "LL" label goes on that row and "UL"
                // on the one below.
                theRange = theRange.get_End(XlDirection.xlUp).get_Offset(1, 1);
                theRange.get_End(XlDirection.xlToRight).get_Offset(0, 0).Value2 = "LL";
                int ll = endRow + 1;
                theRange.get_End(XlDirection.xlToRight).get_Offset(1, 0).Value2 = "UL";
                int ul = endRow + 2;


                Excel.XmlMap theNewMap;

                // Row endRow + 3 is left blank, and the XML list is imported at column A of endRow
                // + 4.
                int dataRow = endRow + 4;
                oExcel.ActiveWorkbook.XmlImport(XmlFileName, out theNewMap, false, sh.Cells[dataRow, 1]);
                oExcel.ActiveWorkbook.Save();

                theRange = (Excel.Range)sh.Cells[dataRow, 1];
                theRange = theRange.get_End(XlDirection.xlToRight);
                int theLastColumn = theRange.Column;
                theRange = (Excel.Range)sh.Cells[endRow + 1, startCol + NumCols];
                // Width of the data columns from the first data column to the last filled header
                // cell. Example: first data column 5 and last column 12 give 8 columns. The 2 by 8
                // limit block then takes LimitsArray row 0 into the LL row and row 1 into the UL
                // row.
                int Row2Replace = (theLastColumn - (startCol + NumCols)) + 1;

                theRange = theRange.get_Resize(2, Row2Replace);

                double[,] Limits = LimitsArray;

                theRange.set_Value(Missing.Value, Limits);

                try
                {
                    // For each template row, the content of the first data column is auto-filled
                    // across to the last data column. Any failure here is ignored so the import
                    // still goes on to highlighting.
                    for (int i = 1; i <= endRow; i++)
                    {
                        theRange = sh.get_Range(sh.Cells[i, startCol + NumCols], sh.Cells[i, startCol + NumCols]);
                        theRange.Select();
                        theRange.AutoFill(sh.get_Range(sh.Cells[i, startCol + NumCols], sh.Cells[i, theLastColumn]), XlAutoFillType.xlFillDefault);

                    }
                }
                catch
                {
                }
                Excel.Range lastCell;
                lastCell = (Excel.Range)sh.Cells[dataRow, 1];
                // End(xlDown) from the imported header in column A gives the last contiguous data
                // row, the bottom edge for copying formats down.
                lastCell = lastCell.get_End(XlDirection.xlDown);
                int lastRow = lastCell.Row;

                ExcelFunctions.HighlightDataWide highLightData;
                highLightData.DataStartCol = startCol + NumCols;
                highLightData.DataEndCol = theLastColumn;
                highLightData.DataEndRow = lastRow;
                highLightData.DataRow = dataRow;
                highLightData.LLRow = ll;
                highLightData.ULRow = ul;
                highLightData.InputSheet = sh;
                highLightData.oExcel = oExcel;
                highLightData.defProperty = defCellProperty;

                // Without charts, the workbook is saved and highlighting is queued, so this method
                // returns before the formatting is done; the worker saves again when it finishes.
                if (!IncludeCharts)
                {
                    oWB.Save();
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ExcelFunctions.HighlightRowsInWideView), highLightData);
                }
                else
                {
                     // With charts, highlighting runs on this thread first, so the charts are only
                     // built after every column has been formatted; one final save follows.
                     HighlightRowsInWideView(highLightData);
                     StartChart(oWB, sh);
                     oExcel.Visible = false;
                     oExcel.Visible = true;
                     oExcel.UserControl = true;
                     oWB.Save();
                }

                return true;

            }

            catch (Exception err)
            {
                Console.WriteLine("ImportXmlinExcelWithMap Error : {0}", err);
                return false;
            }
        }

        /// <summary>
        /// Callback for the wide layout, run queued or inline. For every data column it styles the
        /// header cell at DataRow with the copied template properties. It puts three limit
        /// conditions on the first data cell and pastes that cell's formats down to DataEndRow.
        /// </summary>
        public static void HighlightRowsInWideView(object InputValues)
        {
            ExcelFunctions.HighlightDataWide highLightData = (ExcelFunctions.HighlightDataWide)InputValues;
            try
            {
                Excel.Worksheet sh = highLightData.InputSheet;
                
                Excel.Range theRange;
                Excel.Range theTempRange;
                Excel.Range theTempRange1;

                string LowLimit;
                string UpperLimit;

                for (int i = highLightData.DataStartCol; i <= highLightData.DataEndCol; i++)
                {
                    theRange = (Excel.Range)sh.Cells[highLightData.DataRow, i];
                    theRange.WrapText = highLightData.defProperty.WrapText;
                    theRange.ColumnWidth = highLightData.defProperty.ColumnWidth;
                    theRange.HorizontalAlignment = highLightData.defProperty.HorizontalAlignment;
                    theRange.VerticalAlignment = highLightData.defProperty.VerticalAlignment;
                    theRange.Borders.LineStyle = highLightData.defProperty.LineStyle;

                    // Only the first data cell below the header gets the conditions directly; the
                    // rest of the column receives them through the format paste below.
                    int startRow = highLightData.DataRow + 1;
                    theRange = (Excel.Range)sh.Cells[startRow, i];

                    theTempRange = (Excel.Range)sh.Cells[highLightData.ULRow, i];

                    // LowLimit holds the fixed address of the UL-row cell and UpperLimit that of
                    // the LL-row cell. The not-between test and the two equality tests give the
                    // same result either way round.
                    LowLimit = theTempRange.get_Address(highLightData.LLRow, i, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);

                    theTempRange1 = (Excel.Range)sh.Cells[highLightData.LLRow, i];

                    UpperLimit = theTempRange1.get_Address(highLightData.ULRow, i, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);



                    // The integer row arguments act as absolute flags, so both limit addresses are
                    // fixed (for example $E$7) and still point at the limit rows after the formats
                    // are pasted down the column.
                    theRange.Select();
                    theRange.FormatConditions.Add(
                       Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlNotBetween,
                       "=" + LowLimit, "=" + UpperLimit);
                    theRange.FormatConditions[1].Interior.ColorIndex = 3;
                    theRange.FormatConditions.Add(
                       Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlEqual,
                       "=" + LowLimit, Type.Missing);
                    theRange.FormatConditions[2].Interior.ColorIndex = 6;
                    theRange.FormatConditions.Add(
                       Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlEqual,
                       "=" + UpperLimit, Type.Missing);
                    theRange.FormatConditions[3].Interior.ColorIndex = 6;

                    // Copy goes through the clipboard and PasteSpecial with xlPasteFormats moves
                    // only formatting, including conditional formats, leaving the imported values
                    // in place.
                    theRange.Copy(Type.Missing);
                    theTempRange = sh.get_Range(sh.Cells[startRow, i], sh.Cells[highLightData.DataEndRow, i]);

                    theTempRange.PasteSpecial(Excel.XlPasteType.xlPasteFormats, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, Type.Missing, Type.Missing);

                }
                if (OnHighlightingDone != null)
                    OnHighlightingDone(null, EventArgs.Empty);
            }
            catch (Exception err)
            {
                Console.WriteLine("ImportXmlinExcelWithMap Error : {0}", err);

            }
            // The save runs even after an error in the loop, but it sits outside any try, so an
            // exception here escapes the method.
            highLightData.oExcel.ActiveWorkbook.Save();
        }
        /// <summary>
        /// Reads the wide sheet to find the header row, the first row whose column A holds
        /// "UUT_SN". It splits each header from column 2 on and groups adjacent columns whose first
        /// two parts match into one chart record. It then takes the series names from the top of
        /// column A and creates one chart per group. Errors for a single chart go to the console;
        /// other errors are shown in a message box.
        /// </summary>
        static void StartChart(Excel.Workbook oWB, Excel.Worksheet oSheet)
        {
            ArrayList alchartMetaData = new ArrayList();
            Excel.Range range;
            int lastRow;
            object[,] WorkSheetData;
            ChartDataDetails chartDetails;
            int firstCol = 2;
            int headerRow = 0;

            try
            {
                try
                {
                    //search in aplhabet A column
                    range = (Excel.Range)oSheet.Cells[MAX_CELL, 1];
                    range = range.get_End(XlDirection.xlUp);
                    lastRow = range.Row;

                    range = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[lastRow, 1]);
                    WorkSheetData = (object[,])range.Value2;

                    ArrayList alData = new ArrayList();
                    // The search covers rows 1 to lastRow - 1; if no "UUT_SN" is found, headerRow
                    // stays 0 and the cell lookup below fails into the message box catch.
                    for (int row = 1; row < lastRow; row++)
                    {
                        if (WorkSheetData[row, 1] != null)
                        {
                            if (WorkSheetData[row, 1].ToString() == "UUT_SN")
                            {
                                headerRow = row;
                                break;
                            }
                        }
                    }

                    string SB;
                    string SL;
                    string C;
                    int ColCount;

                    range = (Excel.Range)oSheet.Cells[headerRow, 1];
                    range = range.get_End(XlDirection.xlToRight);
                    int colCount = range.Column;

                    range = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[lastRow, colCount]);

                    WorkSheetData = (object[,])range.Value2;
                    chartDetails = new ChartDataDetails();

                    SB = "";
                    SL = "";
                    C = "";
                    string SC = "";
                    string PrevSC = "";

                    //check start colums b'coz there are no test result filled for first 2 columns
                    chartDetails.StartCol = firstCol;
                    chartDetails.ChartInnerLoop = "";
                    // A group ends when the first two header parts change: its StopCol becomes the
                    // previous column and a new record starts at the current column. Example:
                    // headers for columns 2 to 4 share parts one and two and column 5 differs, so
                    // the first group spans 2 to 4.
                    for (ColCount = firstCol; ColCount <= colCount; ColCount++)
                    {

                        string values = WorkSheetData[headerRow, ColCount].ToString();
                        if (values.Trim().Length > 0)
                        {
                            // Headers need at least two parts split by FormatFunctions.SEP; a
                            // third part, when present, is kept as the condition text.
                            string[] temp = values.Split(FormatFunctions.SEP);
                            SB = temp[0];
                            SL = temp[1];
                            if (temp.GetLength(0) > 2)
                            {
                                C = temp[2];
                            }
                            else
                                C = "";

                            SC = SB + " " + SL;
                            //means the test has changed and sho the prev test can be added for chart
                            if (PrevSC != SC)
                            {

                                chartDetails.ChartParamName = SL;
                                chartDetails.ChartTestName = SB;
                                chartDetails.ChartCondName = C;



                                if (PrevSC != "")
                                {
                                    chartDetails.StopCol = ColCount - 1;

                                    //removing last seperator
                                    int lastSep = chartDetails.ChartInnerLoop.LastIndexOf(",");
                                    if (lastSep >= 0)
                                        chartDetails.ChartInnerLoop = chartDetails.ChartInnerLoop.Remove(lastSep, 1);

                                    alchartMetaData.Add(chartDetails);

                                    chartDetails = new ChartDataDetails();
                                    chartDetails.StartCol = ColCount;
                                    chartDetails.ChartInnerLoop = "";
                                }

                                PrevSC = SC;
                            }
                            if (C != "")
                            {
                                // Only the last piece of the condition text, split on
                                // FormatFunctions.LOOPS_SEP, is kept and appended with a trailing
                                // comma. The trailing comma is trimmed when the group closes.
                                string[] aInnerLoops = C.Split(FormatFunctions.LOOPS_SEP.ToCharArray());

                                //Innder Loop Array 
                                chartDetails.ChartInnerLoop = chartDetails.ChartInnerLoop + aInnerLoops[aInnerLoops.GetLength(0) - 1] + ",";
                            }
                        }
                    }


                    // The group still open after the loop runs up to the last header column.
                    chartDetails.StopCol = colCount;

                    //removing last seperator
                    int lastSeparator = chartDetails.ChartInnerLoop.LastIndexOf(",");
                    if (lastSeparator >= 0)
                        chartDetails.ChartInnerLoop = chartDetails.ChartInnerLoop.Remove(lastSeparator, 1);

                    alchartMetaData.Add(chartDetails);

                    // Series names are the column A values of the top rows, read until the first
                    // empty cell; they fix how many rows each chart plots.
                    System.Collections.ArrayList lSeriesnames = GetSeriesStats(WorkSheetData);

                    int chartCounter = 0;
                    foreach(ChartDataDetails chartDetail in alchartMetaData)
                    {
                        try
                        {
                            chartCounter++;
                            CreateChart(oWB, oSheet, chartDetail, lSeriesnames,
                                   chartCounter, headerRow);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e);
                        }
                    }
                }

                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.ToString());

                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Plots rows 1 to alSeriesNames.Count over the group's columns as a line chart with one
        /// series per row. It styles each series by its name and embeds the chart in the sheet.
        /// Charts are placed two per band, and a hyperlink on the group's header cells jumps to a
        /// row just below the chart.
        /// </summary>
        private static void CreateChart(Excel.Workbook oWB, Excel.Worksheet oSheet, ChartDataDetails chartDetail, ArrayList alSeriesNames, int ChartCounter, int ColumnHeaderRow)
        {
            Excel.Range chartRange;
            Excel.Range range;
            Excel.Chart chartPage;

            int col1 = chartDetail.StartCol;
            int col2 = chartDetail.StopCol;
            int coloumnRange = col2 - col1;

            chartRange = oSheet.get_Range(
            oSheet.Cells[1, col1],
            oSheet.Cells[alSeriesNames.Count, col2]);

            Console.WriteLine(chartRange.Column + " , " + chartRange.Row);

            chartPage = (Excel.Chart)oWB.Charts.Add(Missing.Value, Missing.Value, Missing.Value, Missing.Value);

            // PlotBy xlRows makes each sheet row in the range one series, so series index n + 1
            // matches alSeriesNames[n].
            chartPage.ChartWizard(Source: chartRange,
               Gallery: XlChartType.xlLine,
               PlotBy: XlRowCol.xlRows);

            string[] s = new string[4];
            ArrayList alSeriesStats = new ArrayList();

            FormatChart(chartPage, "Channel", chartDetail.ChartParamName);
            chartPage.ChartTitle.Text = chartDetail.ChartTestName + " " + chartDetail.ChartParamName + ": Stats";

            Console.WriteLine(chartDetail.ChartInnerLoop);
            Series theSeries = (Series)chartPage.SeriesCollection(1);
            // Only the first series receives the inner-loop labels as its X values.
            theSeries.XValues = chartDetail.ChartInnerLoop;

            //iterate on series name - Series with A,B,C and so on 
            for (int seriesName = 0; seriesName < alSeriesNames.Count; seriesName++)
            {
                theSeries = (Series)chartPage.SeriesCollection(seriesName + 1);
                // Every series starts with no connecting line; only the two sigma series turn a
                // line back on, and names not listed keep default markers with no line.
                theSeries.Border.LineStyle = XlLineStyle.xlLineStyleNone;
                theSeries.Name = alSeriesNames[seriesName].ToString();
                string seriesType = theSeries.Name;
                switch (seriesType)
                {
                    case "Average":
                        theSeries.MarkerStyle = XlMarkerStyle.xlMarkerStylePlus;
                        theSeries.MarkerForegroundColor = 5;
                        theSeries.MarkerBackgroundColorIndex = XlColorIndex.xlColorIndexNone;
                        break;
                    case "Min":
                        theSeries.MarkerStyle = XlMarkerStyle.xlMarkerStyleDiamond;
                        theSeries.MarkerForegroundColorIndex = (XlColorIndex)10;
                        theSeries.MarkerBackgroundColorIndex = (XlColorIndex)43;
                        theSeries.MarkerSize = 7;
                        break;
                    case "Max":
                        theSeries.MarkerStyle = XlMarkerStyle.xlMarkerStyleTriangle;
                        theSeries.MarkerForegroundColorIndex = (XlColorIndex)10;
                        theSeries.MarkerBackgroundColorIndex = (XlColorIndex)43;
                        theSeries.MarkerSize = 7;
                        break;
                    case "LL":
                        theSeries.MarkerStyle = XlMarkerStyle.xlMarkerStyleDash;
                        theSeries.MarkerForegroundColorIndex = (XlColorIndex)3;
                        theSeries.MarkerBackgroundColorIndex = (XlColorIndex)3;
                        theSeries.MarkerSize = 12;
                        break;
                    case "UL":
                        theSeries.MarkerStyle = XlMarkerStyle.xlMarkerStyleDash;
                        theSeries.MarkerForegroundColorIndex = (XlColorIndex)3;
                        theSeries.MarkerBackgroundColorIndex = (XlColorIndex)3;
                        theSeries.MarkerSize = 12;
                        break;
                    case "Avg-3Sig":
                        theSeries.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
                        theSeries.Border.LineStyle = XlLineStyle.xlContinuous;
                        theSeries.Border.ColorIndex = (XlColorIndex)3;
                        theSeries.Border.Weight = XlBorderWeight.xlMedium;
                        break;
                    case "Avg+3Sig":
                        theSeries.MarkerStyle = XlMarkerStyle.xlMarkerStyleNone;
                        theSeries.Border.LineStyle = XlLineStyle.xlContinuous;
                        theSeries.Border.ColorIndex = (XlColorIndex)5;
                        theSeries.Border.Weight = XlBorderWeight.xlMedium;
                        break;
                }
            }

            //When chart is embedded with in workbook
            chartPage.Location(XlChartLocation.xlLocationAsObject, oSheet.Name);

            // Lists shape names on the console; placement below looks charts up by the name "Chart
            // " plus the current shape count, which assumes shapes are charts named in that
            // sequence.
            for (int iShape = 1; iShape <= oSheet.Shapes.Count; iShape++)
            {
                Console.WriteLine(oSheet.Shapes.Item(iShape).Name);
            }
            //Chart 1 Chart 2 Chart 3
            if (ChartCounter > 1)
            {
                // Even-numbered charts go to the right of the previous chart: left equal to its
                // width and the same top. Odd-numbered charts after the first go back to column A
                // under the previous chart.
                if (ChartCounter % 2 == 0)
                {
                    (oSheet.Shapes)
                    .Item("Chart " + oSheet.Shapes.Count).Left
                    = (oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count - 1))).Width;

                    float lastTop = (oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count - 1))).Top;
                    (oSheet.Shapes)
                    .Item("Chart " + oSheet.Shapes.Count).Top
                    = (oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count - 1))).Top;
                }
                else
                {
                    range = oSheet.get_Range("A1", Missing.Value);

                    (oSheet.Shapes)
                    .Item("Chart " + oSheet.Shapes.Count).Left = (float)(double)range.Left;


                    float lastTop =
                    (oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count - 1))).Top;

                    (oSheet.Shapes)
                    .Item("Chart " + oSheet.Shapes.Count).Top
                    = lastTop
                    + (oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count - 1))).Height;
                }
                (oSheet.Shapes)
                   .Item("Chart " + oSheet.Shapes.Count).ScaleHeight(1.03F, Microsoft.Office.Core.MsoTriState.msoFalse, Missing.Value);

                chartRange = oSheet.Shapes.Item("Chart " + oSheet.Shapes.Count).TopLeftCell;
            }
            else
            {
                // The first chart is placed at column A two rows below the last filled cell in
                // column A.
                Excel.Range cell = (Excel.Range)oSheet.Cells[MAX_CELL, 1];
                cell = cell.get_End(XlDirection.xlUp);
                int lastRow = cell.Row;
                chartRange = (Excel.Range)oSheet.Rows.get_Item(lastRow + 2);

                oSheet.Shapes.Item(oSheet.Shapes.Count).Top = (float)(double)chartRange.Top;
                range = oSheet.get_Range("A1", Missing.Value);
                oSheet.Shapes.Item(oSheet.Shapes.Count).Left = (float)(double)range.Left;
                oSheet.Shapes.Item(oSheet.Shapes.Count).ScaleHeight(1.03F, Microsoft.Office.Core.MsoTriState.msoFalse, Missing.Value);
                chartRange = oSheet.Shapes.Item(oSheet.Shapes.Count).TopLeftCell;

            }

            range = oSheet.get_Range(oSheet.Cells[ColumnHeaderRow, col1],
                  oSheet.Cells[ColumnHeaderRow, col2]);


            // The link target is column A, 23 rows below the chart's top-left cell. Example: a
            // chart whose top-left cell is row 40 links to A63.
            int Row2GoTo = chartRange.Row + 23;

            oSheet.Hyperlinks.Add(range, "", "'" + oSheet.Name + "'!A" + Row2GoTo, Type.Missing, Type.Missing);

        }

        /// <summary>
        /// Applies shared chart styling. A small-font data table replaces the legend, the plot area
        /// gets color index 2, and the category axis is titled with XAxisTitle. The value axis is
        /// titled with YAxisTitle. Both axes get hairline major gridlines with color index 15.
        /// </summary>
        private static void FormatChart(Excel.Chart oChart, string XAxisTitle, string YAxisTitle)
        {
            oChart.HasDataTable = true;
            oChart.DataTable.Font.Size = 7;
            oChart.PlotArea.Interior.ColorIndex = 2;
            oChart.HasLegend = false;
            oChart.HasTitle = true;
            oChart.ChartTitle.Font.Size = 10;
            Excel.Axis theAxis = (Excel.Axis)oChart.Axes(Excel.XlAxisType.xlCategory,
                   Excel.XlAxisGroup.xlPrimary);
            theAxis.HasTitle = true;
            theAxis.AxisTitle.Font.Size = 9;
            theAxis.HasMajorGridlines = true;
            theAxis.AxisTitle.Font.Bold = false;
            theAxis.Border.LineStyle = XlLineStyle.xlLineStyleNone;
            theAxis.AxisTitle.Text = XAxisTitle;
            theAxis.MajorGridlines.Border.ColorIndex = 15;
            theAxis.MajorGridlines.Border.Weight = XlBorderWeight.xlHairline;
            theAxis.MajorGridlines.Border.LineStyle = XlLineStyle.xlContinuous;

            //only Y axis here

            Excel.Axis yAxis = (Excel.Axis)oChart.Axes(Excel.XlAxisType.xlValue,
                 Excel.XlAxisGroup.xlPrimary);
            yAxis.HasTitle = true;
            yAxis.AxisTitle.Font.Size = 9;
            yAxis.AxisTitle.Font.Bold = false;
            yAxis.TickLabels.Font.Size = 8;
            yAxis.AxisTitle.Text = YAxisTitle;



            yAxis.MajorGridlines.Border.ColorIndex = 15;
            yAxis.MajorGridlines.Border.Weight = XlBorderWeight.xlHairline;
            yAxis.MajorGridlines.Border.LineStyle = XlLineStyle.xlContinuous;
        }

        /// <summary>
        /// Collects column A values from row 1 downward until the first null cell; the data must
        /// contain an empty cell in column A before its last row, or the index runs past the array.
        /// </summary>
        static ArrayList GetSeriesStats(object[,] data)
        {
            ArrayList alseries = new ArrayList();

            //Excel interop array is one based so it is tricky
            int i = 1;

            //after last filled column there is an empty cell so search till empty cell
            while (data[i, 1] != null)
            {
                alseries.Add(data[i, 1]);
                i++;
            }

            return alseries;
        }

        /// <summary>
        /// Work item for HighlightRowsInWideView. The columns DataStartCol to DataEndCol are
        /// inclusive, DataRow is the imported header row, and DataEndRow is the last data row.
        /// LLRow and ULRow are the rows holding the limits.
        /// </summary>
        public struct HighlightDataWide
        {
            public structRangeProperty defProperty;
            public int DataStartCol;
            public int DataEndCol;
            public int DataEndRow;
            public Excel.Worksheet InputSheet;
            public Excel.Application oExcel;
            public int DataRow;
            public int LLRow;
            public int ULRow;
        }
        /// <summary>
        /// Formatting read from one template cell; values are kept as COM objects and written back
        /// unchanged onto each header cell.
        /// </summary>
        public struct structRangeProperty
        {
            public object WrapText;
            public object ColumnWidth;
            public object HorizontalAlignment;
            public object VerticalAlignment;
            public object LineStyle;
        }



        /// <summary>
        /// Work item for HighlightRowsInLongView: DataStartRow is the first data row, and ValueCol
        /// is the value column with the limits one column either side; a null InputSheet falls back
        /// to the active sheet.
        /// </summary>
        public struct HighlightDataLong
        {
            public int DataStartRow;
            public int ValueCol;
            public Excel.Worksheet InputSheet;
            public Excel.Application oExcel;

        }
        /// <summary>
        /// One chart group. StartCol and StopCol are an inclusive column range on the sheet, and
        /// ChartInnerLoop is a comma-separated list of condition labels used as the first series' X
        /// values.
        /// </summary>
        public struct ChartDataDetails
        {
            public string ChartParamName;
            public string ChartTestName;
            public string ChartCondName;
            public string ChartInnerLoop;
            public int StartCol;
            public int StopCol;
        }

    }
}
