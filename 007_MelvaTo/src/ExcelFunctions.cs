/*
 * Drives Excel through COM interop to turn XML exports and DataTables into formatted workbooks
 * with limit rows, conditional highlighting, statistic columns and charts. Most public methods
 * attach to a running Excel or start one, then find, open or create the named workbook, add or
 * pick a sheet, import XML with Workbook.XmlImport at a computed anchor cell, and save. The
 * template path in ExportWideOrExtendedView chains IsWorkBookOpen, OpenWorkBook or CreateWorkBook,
 * SheetExists or AddSheet, GetTemplateBoundaries and SetTemplateForImport, which share one
 * TemplateSheetInfo whose positions must be filled in that order before the import reads them. The
 * DataTable exports go through the static ExcelManager calls in a fixed order: open Excel, open
 * the workbook, add and select the sheet, write, format, save. Errors are mostly returned as false
 * with a message in an out string, and COM wrappers are released through CleanUpExcelObjects.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;

using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Core = Microsoft.Office.Core;

using RALNOZA.QDM.Libraries.DBAccessLibrary;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;

namespace MelvaTo
{
	/// <summary>
	/// Summary description for ExcelFunctions.
	/// </summary>
	public class ExcelFunctions
	{
        /// <summary>
        /// Row bound for the row-by-row scan in GetTemplateBoundaries; it has the same value as
        /// maximumExcelRows, the row count of the xlsx grid.
        /// </summary>
        private const int MAX_CELL = 1048576;
        /// <summary>
        /// Last row number of a worksheet in the xlsx grid; code starts at this row in a column and
        /// calls get_End(xlUp) to land on that column's last non-empty cell.
        /// </summary>
        private const int maximumExcelRows = 1048576;
        /// <summary>
        /// Last column number of the xlsx grid; it bounds the column scan in GetTemplateBoundaries
        /// and picks the far-right cell of row 1 whose formatting SetTemplateForImport copies.
        /// </summary>
        private const int maximumExcelColumns = 16384;

		/// <summary>
		/// Formatting read from one reference cell so it can be stamped onto inserted or header
		/// cells later; the fields are object because Excel hands these properties back as COM
		/// variants, and each value is assigned back just as it was read.
		/// </summary>
		public struct structRangeProperty
		{
			public object  WrapText;
			public object ColumnWidth;
			public object HorizontalAlignment;
			public object VerticalAlignment;
			/// <summary>
			/// Filled only by the two template importers, which read it from the reference cell's
			/// Borders; SetTemplateForImport leaves it unset.
			/// </summary>
			public object LineStyle;
		}
		/// <summary>
		/// One chart that StartChart queues and CreateChart draws: names for the title and axis,
		/// and the inclusive column span StartCol..StopCol whose values become the chart's points.
		/// </summary>
		public struct ChartDataDetails
		{
			public string ChartParamName;
			public string ChartTestName;
			public string ChartCondName;
			/// <summary>
			/// Comma-separated category labels, one per column in the span, taken from the last
			/// loop part of each column header; CreateChart assigns it as the first series' X
			/// values.
			/// </summary>
			public string ChartInnerLoop;
			public int StartCol;
			public int StopCol;
		}
		/// <summary>
		/// Argument bundle for HighlightRowsInLongView, which receives it boxed as object and
		/// unboxes it on entry.
		/// </summary>
		public struct HighlightDataLong
		{
			public int DataStartRow;
			/// <summary>
			/// Column holding the values to test; the cells one column to the left and one to the
			/// right of it are the bounds each value is compared with.
			/// </summary>
			public int ValueCol;
			public Worksheet InputSheet;
			public Excel.Application oExcel;
		}
		/// <summary>
		/// Argument bundle for HighlightRowsInWideView, filled by the two template importers once
		/// the XML import has fixed the data rows and columns.
		/// </summary>
		public struct HighlightDataWide
		{
			/// <summary>
			/// Formatting captured from the template before columns were inserted; copied onto
			/// every header cell of DataRow across the data columns.
			/// </summary>
			public structRangeProperty defProperty;
			public int DataStartCol;
			public int DataEndCol;
			public int DataEndRow;
			public Worksheet InputSheet;
			public Excel.Application oExcel;
			/// <summary>
			/// Row where the XML list was anchored, that is its header row; the first value that
			/// gets conditions sits in the next row down.
			/// </summary>
			public int DataRow;
			/// <summary>
			/// Rows holding the lower and upper limit of each data column, in the same column as
			/// the values they bound.
			/// </summary>
			public int LLRow;
			public int ULRow;
		}

        /// <summary>
        /// Row and column of a worksheet cell in Excel's 1-based numbering; -1 in a coordinate
        /// means it has not been found or set yet.
        /// </summary>
        public class CellPosition
        {
            private int localRow = -1;
            private int localColumn = -1;

            public int Row
            {
                get { return localRow; }
                set { localRow = value; }
            }
            public int Column
            {
                get { return localColumn; }
                set { localColumn = value; }
            }
            /// <summary>
            /// Only the pair (-1, -1) counts as invalid, so a half-set position such as row 5 with
            /// column -1 reports as valid.
            /// </summary>
            public bool IsValid
            {
                get
                {
                    if (localRow == -1 && localColumn == -1)
                        return false;

                    return true;
                }
            }

            public CellPosition(int row, int column)
            {
                localRow = row;
                localColumn = column;
            }

            /// <summary>
            /// Leaves both coordinates at -1, the unset state that IsValid reports as false.
            /// </summary>
            public CellPosition()
            {

            }
        }

        /// <summary>
        /// Cell positions on a template-based sheet, passed by reference through one export:
        /// GetTemplateBoundaries sets TemplateStartCell and TemplateEndCell, SetTemplateForImport
        /// derives the limit cells and DataStartCell and DataEndCell from them, and
        /// ExportWideOrExtendedView uses the result to anchor the import and write the limits.
        /// Every position starts unset.
        /// </summary>
        public class TemplateSheetInfo
        {
            private CellPosition templateStartCell = new CellPosition();
            private CellPosition templateEndCell = new CellPosition();
            private CellPosition lowerLimitCell = new CellPosition();
            private CellPosition upperLimitCell = new CellPosition();
            private CellPosition dataStartCell = new CellPosition();
            private CellPosition dataEndCell = new CellPosition();
            /// <summary>
            /// Gap between the Upper Limit row and the first data row: with the upper limit on row
            /// 12 the data starts on row 14. SetTemplateForImport also adds it to column numbers
            /// when placing the first data column.
            /// </summary>
            public const int DataStartBufferRows = 2;

            public CellPosition TemplateStartCell
            {
                get { return templateStartCell; }
                set { templateStartCell = value; }
            }
            public CellPosition TemplateEndCell
            {
                get { return templateEndCell; }
                set { templateEndCell = value; }
            }
            public CellPosition UpperLimitCell
            {
                get { return upperLimitCell; }
                set { upperLimitCell = value; }
            }
            public CellPosition LowerLimitCell
            {
                get { return lowerLimitCell; }
                set { lowerLimitCell = value; }
            }
            public CellPosition DataStartCell
            {
                get { return dataStartCell; }
                set { dataStartCell = value; }
            }
            public CellPosition DataEndCell
            {
                get { return dataEndCell; }
                set { dataEndCell = value; }
            }
        }


		/// <summary>
		/// Every member is static and the class holds no state, so an instance has nothing to set
		/// up.
		/// </summary>
		public ExcelFunctions()
		{
		}

		/// <summary>
		/// Opens or creates the default workbook in a running or new Excel and reports only whether
		/// that worked; the failure text goes into warnstring with a prefix.
		/// </summary>
		public static bool ExportArrayDataToExcel(string[,] ArrayInput, int NumCols, int NumRows, bool showExcel, out string warnstring )
		{
			warnstring="";
			string errmsg="";
			
			Excel.Application oExcel=null;
			Workbook oWB=null;

			// Uses the fixed default workbook path; OpenExcelWithWorkBook activates it if already
			// open, opens it if it is on disk, or creates and saves it.
			if(!OpenExcelWithWorkBook(ref oExcel, "c:\\temp\\FormatExcel.xls", out oWB,showExcel, out errmsg))
			{
				warnstring="Error Exporting Array To Excel: "+errmsg;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Walks the active workbook's XML maps and returns true on the first whose Name equals
		/// MapName exactly; case matters because string == is ordinal. A workbook without maps
		/// returns false, and oExcel is read but never replaced although it is passed by ref.
		/// </summary>
		public static bool MapPresent(ref Excel.Application oExcel, string MapName)
		{
			bool mapfound=false;

			XmlMap oXmlMap=null;
			if (oExcel.ActiveWorkbook.XmlMaps.Count>0)
			{
				XmlMaps oXmlMaps= oExcel.ActiveWorkbook.XmlMaps;
				// Excel collections are 1-based, so the index runs from 1 to Count inclusive.
				for (int i=1;i<=oXmlMaps.Count;i++)
				{
					oXmlMap= oXmlMaps.get_Item(i);
					
					if (oXmlMap.Name ==MapName)
					{
						mapfound=true;
						break;
					}
				}
			}

			return mapfound;
		}

		/// <summary>
		/// Imports an XML file onto a brand-new sheet at A5 in the given workbook, names the sheet
		/// and its XML map, optionally drops the first imported row, and saves. Blank sheet,
		/// workbook or XML names fall back to fixed defaults; failures come back as false with
		/// warnstring set, and CleanUpExcelObjects runs only on the success path.
		/// </summary>
		public static bool OpenExcelWithXmlData(string SheetName, string WorkBookName, string XmlFileName, bool hasDummyRow, bool showExcel, bool closeExcelAfterExport, out string warnstring )
		{
			warnstring="";
			Excel.Application oExcel=null;
			Workbook oWB=null;
			Worksheet oSheet=null;
			string errormessage="";

			// Trim on a null argument throws before the try block, so null names escape as
			// exceptions instead of a false return.
			if(XmlFileName.Trim().Length==0)
				XmlFileName = "\\temp\\formatxml.xml";

			if(SheetName.Trim().Length==0)
				SheetName="test";

			if(WorkBookName.Trim().Length==0)
				WorkBookName="c:\\temp\\FormatExcel.xls";
	
			try
			{
				if (OpenExcelWithWorkBook(ref oExcel, WorkBookName, out oWB, showExcel, out errormessage))
				{
					// Four Missing arguments add one blank worksheet before the active sheet, and
					// the new sheet becomes the active one.
					oSheet = (Worksheet)oWB.Sheets.Add(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
						System.Reflection.Missing.Value, System.Reflection.Missing.Value);
					// Alerts stay off while importing and saving so no Excel prompt waits for a
					// user in the middle of automation; they are switched back on before the
					// second save.
					oExcel.DisplayAlerts=false;
					
					XmlMap oMap;

					// XmlImport builds an XML map from the file and hands it back in oMap; with
					// Overwrite false rows are appended to a list already bound to that map, and
					// the list header lands on row 5, leaving rows 1 to 4 above it.
					oExcel.ActiveWorkbook.XmlImport(XmlFileName,out oMap,false,oSheet.get_Range("A5", System.Reflection.Missing.Value));
					// Renaming fails when the name is taken or not allowed by Excel; the error is
					// dropped, so the sheet keeps its default name and the map below is named
					// after whatever name the sheet ended up with.
					try {oSheet.Name = SheetName;} catch {}

					//Rename xmlmap to the sheet name
					oMap.Name = oSheet.Name;

					// With the header on row 5, row 6 holds the first imported record, which is
					// the row removed when hasDummyRow is set; the rows below it move up.
					if (hasDummyRow)
					{
						Excel.Range oRange = (Excel.Range) oSheet.Cells[6,1];
						oRange.EntireRow.Delete(true);
					}

					// This first save runs while alerts are still off, so format or overwrite
					// prompts are suppressed.
					oExcel.ActiveWorkbook.Save();

					// A5 is the header cell of the imported list; wrapping its whole row lets long
					// column names show within the current column widths.
					Excel.Range rng = oSheet.get_Range("A5",System.Reflection.Missing.Value);

					Excel.Range rng2=oSheet.UsedRange;

					//wrap text if needed
					rng.EntireRow.WrapText = true;

					oExcel.DisplayAlerts=true;
					oExcel.ActiveWorkbook.Save();

					// Releases the map, ranges, sheet, workbook and application wrappers; when
					// closeExcelAfterExport is set it also closes every open workbook without
					// saving and quits Excel, which is why both saves come before it.
					CleanUpExcelObjects(oMap,rng,rng2,oSheet,oExcel.ActiveWorkbook,oExcel,closeExcelAfterExport);
				}
				else
				{
					warnstring="Error Opening workbook - "+errormessage;
					return false;
				}
			}
			catch(System.Exception ex)
			{
				// Best effort to keep what was imported and give Excel back its alerts; any
				// failure here, including a null application, is swallowed so the caller sees the
				// first error.
				warnstring="Error opening XML Data with OpenExcelWithXmlData():"+ex.Message;
				try
				{
					oExcel.ActiveWorkbook.Save();
					oExcel.DisplayAlerts=true;
				}catch{}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Like the overload above, but it reuses a sheet already named SheetName
		/// (case-insensitive) instead of always adding one, and anchors the import at the caller's
		/// startRow and startCol. The map keeps the name Excel gave it. The dummy-row delete and
		/// the wrap still act on row 6 and A5, so they line up with the list only when the import
		/// is anchored at A5.
		/// </summary>
		public static bool OpenExcelWithXmlData(string SheetName, string WorkBookName, string XmlFileName, bool hasDummyRow, bool showExcel, bool closeExcelAfterExport, int startRow, int startCol, out string warnstring )
		{
			warnstring="";
			Excel.Application oExcel=null;
			Workbook oWB=null;
			Worksheet oSheet=null;
			string errormessage="";

			if(XmlFileName.Trim().Length==0)
				XmlFileName = "\\temp\\formatxml.xml";

			if(SheetName.Trim().Length==0)
				SheetName="test";

			if(WorkBookName.Trim().Length==0)
				WorkBookName="c:\\temp\\FormatExcel.xls";
	
			try
			{
				if (OpenExcelWithWorkBook(ref oExcel, WorkBookName, out oWB, showExcel, out errormessage))
				{
					// Any false result from SheetExists, whether the name is absent or the lookup
					// failed, leads to a new sheet; a rename that fails leaves Excel's default
					// name on it.
					if (!SheetExists(SheetName, ref oWB, ref oSheet, out errormessage))
					{
						oSheet = (Worksheet)oWB.Sheets.Add(System.Reflection.Missing.Value, System.Reflection.Missing.Value,System.Reflection.Missing.Value, System.Reflection.Missing.Value);
						try {oSheet.Name = SheetName;} catch {}
					}
					oExcel.DisplayAlerts=false;

					XmlMap oXmlMap;
					// The cell at startRow, startCol becomes the top-left header cell of the
					// imported list; both indexes are 1-based.
					oExcel.ActiveWorkbook.XmlImport(XmlFileName, out oXmlMap, false, (Excel.Range) oSheet.Cells[startRow,startCol]);

					if (hasDummyRow)
					{
						Excel.Range oRange = (Excel.Range) oSheet.Cells[6,1];
						oRange.EntireRow.Delete(true);
					}

					oExcel.ActiveWorkbook.Save();

					Excel.Range rng = oSheet.get_Range("A5",System.Reflection.Missing.Value);

					Excel.Range rng2=oSheet.UsedRange;

					//wrap text if needed
					rng.EntireRow.WrapText = true;

					oExcel.DisplayAlerts=true;
					oExcel.ActiveWorkbook.Save();

					CleanUpExcelObjects(oXmlMap,rng,rng2,oSheet,oExcel.ActiveWorkbook,oExcel,closeExcelAfterExport);
				}
				else
				{
					warnstring="Error Opening workbook - "+errormessage;
					return false;
				}
			}
			catch(System.Exception ex)
			{
				warnstring="Error opening XML Data with OpenExcelWithXmlData():"+ex.Message;
				try
				{
					oExcel.ActiveWorkbook.Save();
					oExcel.DisplayAlerts=true;
				}catch{}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Runs the six-argument OpenExcelWithXmlData and prefixes its message; the result is that
		/// overload's result.
		/// </summary>
		public static bool ImportXmlinExcelWithoutStats(string SheetName, string WorkBookName, string XmlFileName, int NumResultCol,
			bool DoHighlight, bool hasDummyRow, bool showExcel, bool closeExcelAfterExport, out string warnstring )
		{
			warnstring="";

			string errormessage="";

			Excel.Application oExcel=null;
			try
			{
				if (!OpenExcelWithXmlData(SheetName, WorkBookName, XmlFileName, hasDummyRow,showExcel, closeExcelAfterExport, out errormessage))
				{
					warnstring="Error in Importing XML without Stats:"+errormessage;
					return false;
				}
			}
			catch(System.Exception ex)
			{
				warnstring="Error Importing XML without Stats: "+ex.Message;
				try
				{
					oExcel.ActiveWorkbook.Save();
				}catch{}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Adds conditional formats that flag each numeric value in column ValueCol against the
		/// cells directly left and right of it, row by row from DataStartRow, then saves the active
		/// workbook. A value outside the two neighbours gets fill color 3, and a value equal to
		/// either neighbour gets fill color 6. Errors are swallowed, with one more save attempt so
		/// partial work is kept.
		/// </summary>
		public static void HighlightRowsInLongView(object InputValues)
		{
			HighlightDataLong tmpDetails = (HighlightDataLong)InputValues;
			try
			{
				Excel.Range oRange;
				Excel.Range oRange2;
				Excel.Range oRange3;
				string detailsAddress1, detailsAddress2;

				Excel.Worksheet oSheet = tmpDetails.InputSheet;
				int DataNameCol, ValueCol, DataValueCol;
				DataValueCol = tmpDetails.ValueCol;
				DataNameCol = tmpDetails.ValueCol-1;
				ValueCol= tmpDetails.ValueCol+1;

				// The sheet worked on is the application's active sheet at call time, replacing
				// InputSheet, so the target sheet must be active when this runs.
				oSheet = (Excel.Worksheet)tmpDetails.oExcel.ActiveSheet;
				oRange = (Excel.Range)oSheet.Cells[tmpDetails.DataStartRow,DataValueCol];
				// End(xlDown) stops at the last filled cell before the first gap: values on rows 5
				// to 40 with row 41 empty give DataEndRow 40. If the DataStartRow cell itself is
				// empty it jumps to the next filled cell below, or to the sheet's last row when
				// none follows.
				oRange = oRange.get_End(Excel.XlDirection.xlDown);
				int DataEndRow = oRange.Row;
				int LLCol;
				LLCol= tmpDetails.ValueCol;
				for(int j=tmpDetails.DataStartRow;j <= DataEndRow;j++)
				{
					oRange = (Excel.Range)oSheet.Cells[j,LLCol];
					oRange3 = (Excel.Range)oSheet.Cells[j,DataNameCol];
					// The row and column numbers are passed where get_Address expects its two
					// absolute flags; being nonzero they act as true, so the result is an absolute
					// A1 address such as $B$7, which the condition formulas below point at.
					detailsAddress1 = (string)oRange3.get_Address(j,DataNameCol,Excel.XlReferenceStyle.xlA1,System.Reflection.Missing.Value,System.Reflection.Missing.Value);

					oRange2 = (Excel.Range)oSheet.Cells[j,ValueCol];
					detailsAddress2 = (string)oRange2.get_Address(j,ValueCol,Excel.XlReferenceStyle.xlA1,System.Reflection.Missing.Value,System.Reflection.Missing.Value);

					// Text is the cell's displayed string; empty cells and text that does not
					// parse as a number in the current culture get no formatting.
					string tmpVal = (string)oRange.Text;
					double dbl=-1;
					if(tmpVal.Length!=0)
					{
					if(double.TryParse(tmpVal, NumberStyles.Any,null, out dbl))
					{
						// Excel checks the conditions in the order added. Between is inclusive, so
						// with bounds 1 and 5 a value of 6 matches this first condition, while a
						// value of 5 fails it and is caught by the equality condition for that
						// bound. Indexes 1 to 3 below address these three conditions only when the
						// cell had none before.
						oRange.FormatConditions.Add(Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlNotBetween, 
							"="+detailsAddress1,"="+detailsAddress2);
						((Excel.FormatCondition)oRange.FormatConditions[1]).Interior.ColorIndex = 3; //where 3 is red

						oRange.FormatConditions.Add(Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlEqual, 
							"="+detailsAddress1,System.Reflection.Missing.Value,System.Reflection.Missing.Value,System.Reflection.Missing.Value,
							System.Reflection.Missing.Value,System.Reflection.Missing.Value);

						((Excel.FormatCondition)oRange.FormatConditions[2]).Interior.ColorIndex = 6;

						oRange.FormatConditions.Add(Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlEqual, 
							"="+detailsAddress2,System.Reflection.Missing.Value,System.Reflection.Missing.Value,System.Reflection.Missing.Value,
							System.Reflection.Missing.Value,System.Reflection.Missing.Value);
						
						((Excel.FormatCondition)oRange.FormatConditions[3]).Interior.ColorIndex = 6;
					}
					}
				}
				((Excel.Workbook)tmpDetails.oExcel.ActiveWorkbook).Save();
			}
			catch
			{
				// When any step fails the formats added so far are still saved; a failing save is
				// ignored as well.
				try
				{
				((Excel.Workbook)tmpDetails.oExcel.ActiveWorkbook).Save();
				}catch{}
			}
		}

		/// <summary>
		/// Opens, activates or creates the named workbook in a running or new Excel and drops the
		/// application and workbook references; an error from OpenExcelWithWorkBook and any
		/// exception both end as false with warnstring.
		/// </summary>
		public static bool OpenWorkBook(string ExcelWorkbookName, bool showExcel, out string warnstring)
		{
			warnstring="";
			string errmsg="";

			Excel.Application oExcel=null;
			Workbook oWB=null;

			try
			{
				if (!OpenExcelWithWorkBook(ref oExcel, ExcelWorkbookName, out oWB, showExcel, out errmsg))
				{
					warnstring="Error Opening WorkBook - "+errmsg;
					return false;
				}
			}
			catch(System.Exception ex)
			{
				warnstring="Error Opening WorkBook - "+ex.Message;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Needs Excel already running: GetActiveObject throws when none is, and the catch turns
		/// that, or a failed open, into false. An empty file name returns true without touching
		/// Excel; otherwise the XML is opened as a new workbook with its data imported into a list.
		/// </summary>
		public static bool OpenXmlInExcel(string XMLFileName)
		{
			try
			{
				if (XMLFileName.Length>0)
				{
					Excel.Application oExcel = (Excel.Application)Marshal.GetActiveObject("Excel.Application");
					oExcel.Visible=true;
					oExcel.UserControl=true;
					oExcel.Visible=true;
					oExcel.UserControl=true;

					Workbooks oWBs = oExcel.Workbooks;
					oWBs.OpenXML(XMLFileName, 1, Excel.XlXmlLoadOption.xlXmlLoadImportToList);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Attaches to the running excel (or starts a new one) and activates, opens or creates the given workbook
		/// </summary>
		public static bool OpenExcelWithWorkBook(ref Excel.Application oExcel, string ExcelWorkbookName, out Workbook theWorkbook, bool showExcel, out string warnstring)
		{
			warnstring="";
			theWorkbook=null;

			try
			{
				// GetActiveObject throws when no Excel instance is registered as running; the
				// catch then starts a new one.
				oExcel = (Excel.Application)Marshal.GetActiveObject("Excel.Application");
			}
			catch
			{
				oExcel = new Excel.ApplicationClass();
			}

			try
			{
				// With UserControl true Excel is treated as opened by the user, so it keeps
				// running when these references are released.
				oExcel.UserControl=true;
				oExcel.DisplayAlerts=true;

				theWorkbook=null;
				bool workbookFound=false;
				if (oExcel.Workbooks.Count>0)
				{
					Workbooks openWorkbooks = oExcel.Workbooks;
					for (int index=1; index<=openWorkbooks.Count; index++)
					{
						// When nothing matches, theWorkbook is left holding the last workbook
						// examined until the open or create below replaces it.
						theWorkbook = openWorkbooks.get_Item(index);
						if (theWorkbook.FullName.ToUpper() == ExcelWorkbookName.ToUpper())
						{
							workbookFound=true;
							theWorkbook.Activate();
							break;
						}
					}
				}

				if (!workbookFound)
				{
					if (File.Exists(ExcelWorkbookName))
					{
						// Opens the file writable, ignoring any read-only recommendation, with the
						// other positional arguments at the values shown.
						theWorkbook = oExcel.Workbooks.Open(ExcelWorkbookName, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, Missing.Value, Missing.Value);
					}
					else
					{
						theWorkbook = oExcel.Workbooks.Add(Missing.Value);
						// Saving right after creating gives the new workbook its file name, so
						// later Save calls write to ExcelWorkbookName.
						theWorkbook.SaveAs(ExcelWorkbookName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
					}
				}

				oExcel.Visible=showExcel;
				return true;
			}
			catch(System.Exception ex)
			{
				warnstring="Error opening workbook "+ExcelWorkbookName+":"+ex.Message;
				return false;
			}
		}

        /// <summary>
        /// Imports the source xml of a wide or extended view into a sheet built from the template and fills in the parameter limits
        /// </summary>
        public static bool ExportWideOrExtendedView(ExcelArgs eArgs, bool closeAfterExport, out string errorMessage)
        {
            errorMessage = "";
            Excel.Application objExcel = null;
            Excel.Workbook objWorkBook = null;
            Excel.Worksheet objWorkSheet = null;
            Excel.Range objWorkingRange1 = null;
            Excel.Range objWorkingRange2 = null;
            Excel.XmlMap objXmlMap = null;

            // Both inputs are checked before Excel is touched, so a missing file never starts
            // Excel.
            if (!File.Exists(eArgs.TemplateFileName))
            {
                errorMessage = "Could not locate the template file - " + eArgs.TemplateFileName;
                return false;
            }

            if (!File.Exists(eArgs.SourceXMLFileName))
            {
                errorMessage = "Could not locate the source XML file - " + eArgs.SourceXMLFileName;
                return false;
            }

            bool newExcelApplication = false;
            // Attaches to a running Excel or starts one; a new instance stays hidden until Visible
            // is set on the next line.
            OpenExcel(ref objExcel, out newExcelApplication);
            objExcel.Visible = eArgs.ShowExcel;

            // IsWorkBookOpen returns false both when the workbook is not open and when the check
            // failed; only a non-empty errorMessage marks the failure, which aborts the export.
            if (IsWorkBookOpen(ref objExcel, ref objWorkBook, eArgs.WorkBookName, out errorMessage))
            {
                objWorkBook.Activate();
            }
            else
            {
                if (errorMessage.Length > 0)
                {
                    CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                    return false;
                }

                if (File.Exists(eArgs.WorkBookName))
                {
                    if (!OpenWorkBook(ref objExcel, ref objWorkBook, eArgs.WorkBookName, out errorMessage))
                    {
                        CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                        return false;
                    }
                }
                else if (!CreateWorkBook(eArgs.WorkBookName, ref objExcel, ref objWorkBook, out errorMessage))
                {
                    CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                    return false;
                }
            }

            // When Excel stays open after the export it is shown whatever ShowExcel says.
            if (!closeAfterExport)
            {
                objExcel.Visible = true;
            }

            bool newSheet = false;
            // A named sheet that exists is reused as it is; otherwise a sheet is added from the
            // template under that name, and if Excel rejects the name, for example one too long or
            // with characters it does not allow, a timestamp name from GetDefaultWorkSheetName is
            // tried. newSheet becomes true only on the timestamp-name paths.
            if (eArgs.WorkSheetName.Length > 0)
            {
                if (SheetExists(eArgs.WorkSheetName, ref objWorkBook, ref objWorkSheet, out errorMessage))
                {
                    try
                    {
                        objWorkSheet.Activate();
                    }
                    catch { }
                }
                else
                {
                    // A non-empty message means the lookup itself failed rather than the sheet
                    // being absent.
                    if (errorMessage.Length > 0)
                    {
                        CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                        return false;
                    }

                    if (!AddSheet(eArgs.WorkSheetName, ref objWorkBook, ref objWorkSheet, eArgs.TemplateFileName, out errorMessage))
                    {
                        // the requested name could not be used, fall back to a default name
                        string defaultSheetName = GetDefaultWorkSheetName();
                        if (defaultSheetName.Length > 0)
                        {
                            if (!AddSheet(defaultSheetName, ref objWorkBook, ref objWorkSheet, eArgs.TemplateFileName, out errorMessage))
                            {
                                CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                                return false;
                            }
                            newSheet = true;
                        }
                        else
                        {
                            CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Without a sheet name the sheet is added from the template under a timestamped
                // default name, and a failure there ends the export.
                string defaultSheetName = GetDefaultWorkSheetName();
                if (defaultSheetName.Length > 0)
                {
                    if (!AddSheet(defaultSheetName, ref objWorkBook, ref objWorkSheet, eArgs.TemplateFileName, out errorMessage))
                    {
                        CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                        return false;
                    }
                    newSheet = true;
                }
                else
                {
                    CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                    return false;
                }
            }

            // GetTemplateBoundaries must run first: SetTemplateForImport reads TemplateStartCell
            // and TemplateEndCell from the same object to place the limit rows and the first data
            // column.
            TemplateSheetInfo templateSheetInfo = new TemplateSheetInfo();
            if (!GetTemplateBoundaries(ref objWorkSheet, ref objWorkingRange1, ref templateSheetInfo, out errorMessage))
            {
                CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                return false;
            }

            if (!SetTemplateForImport(ref objWorkSheet, ref objWorkingRange1, ref objWorkingRange2, ref templateSheetInfo, eArgs, newSheet, out errorMessage))
            {
                CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                return false;
            }

            // A fresh import runs when appending was not asked for or the sheet was just created
            // under the default name; otherwise rows are appended through the map bound to this
            // sheet.
            if (!eArgs.AppendToSheet || newSheet)
            {
                try
                {
                    objWorkSheet.Activate();

                    // The list is anchored on the DataStartCell row in column 1, unless the data
                    // starts in column 1, in which case it goes to column 2. For example data
                    // starting in column 4, after inserted extra columns, or in column 2 anchors
                    // at A; data starting in column 1 anchors at B.
                    if (templateSheetInfo.DataStartCell.Column > 1)
                        objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row, 1];
                    else
                        objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row, 2];

                    // The map created by this import comes back in objXmlMap and is renamed after
                    // the sheet further down.
                    objWorkBook.XmlImport(eArgs.SourceXMLFileName, out objXmlMap, false, objWorkingRange1);

                    if (templateSheetInfo.DataStartCell.Column > 1)
                        objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row, 1];
                    else
                        objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row, 2];

                    // Every column from A up to the used range's column count gets wrap on and
                    // width 10, so long headers wrap instead of widening the sheet; the header row
                    // wraps as well.
                    objWorkingRange2 = objWorkSheet.UsedRange;
                    objWorkingRange1.EntireRow.WrapText = true;
                    for (int columnIndex = 1; columnIndex <= objWorkingRange2.Columns.Count; columnIndex++)
                    {
                        objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[objWorkingRange1.Row, columnIndex];
                        objWorkingRange1.EntireColumn.WrapText = true;
                        objWorkingRange1.ColumnWidth = 10;
                    }

                    //name the xml map after the sheet so that later appends can find it
                    objXmlMap.Name = objWorkSheet.Name;
                    // Saving here keeps the imported list even if writing the limits below fails.
                    objWorkBook.Save();
                }
                catch (System.Exception exc)
                {
                    errorMessage = "Error importing XML using XMLImport - " + exc.Message;
                    CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                    return false;
                }

                // fill in the limits of every parameter found in the header row
                for (int parameterColumn = templateSheetInfo.DataStartCell.Column; parameterColumn <= templateSheetInfo.DataEndCell.Column; parameterColumn++)
                {
                    objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row, parameterColumn];
                    string parameterName = "";
                    try
                    {
                        // An empty cell has a null Value2, so ToString throws and the name stays
                        // empty, which skips that column.
                        parameterName = objWorkingRange1.Value2.ToString().Trim();
                    }
                    catch { }

                    if (parameterName.Length > 0 && eArgs.ParameterInfoDictionary.ContainsKey(parameterName))
                    {
                        // A failure writing one parameter's limits is ignored so the remaining
                        // columns are still filled.
                        try
                        {
                            var parameterInfo = eArgs.ParameterInfoDictionary[parameterName];
                            objWorkingRange2 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.UpperLimitCell.Row, parameterColumn];
                            objWorkingRange2.Value2 = parameterInfo.UpperLimit;
                            objWorkingRange2 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.LowerLimitCell.Row, parameterColumn];
                            objWorkingRange2.Value2 = parameterInfo.LowerLimit;
                        }
                        catch { }
                    }
                }
            }
            else
            {
                // Appending needs the map an earlier fresh import named after this sheet;
                // SelectXmlMap returns true with a null map when no name matches, which is
                // reported as an error below.
                try
                {
                    if (!SelectXmlMap(ref objWorkBook, objWorkSheet.Name, out objXmlMap, out errorMessage))
                    {
                        return false;
                    }

                    if (objXmlMap != null)
                    {
                        objWorkSheet.Activate();

                        if (templateSheetInfo.DataStartCell.Column > 1)
                            objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row, 1];
                        else
                            objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row, 2];

                        // Importing through the same schema again with Overwrite false adds the
                        // new records to the end of the list already bound to that map.
                        objWorkBook.XmlImport(eArgs.SourceXMLFileName, out objXmlMap, false, objWorkingRange1);

                        if (templateSheetInfo.DataStartCell.Column > 1)
                            objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row, 1];
                        else
                            objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row, 2];

                        objWorkingRange2 = objWorkSheet.UsedRange;
                        objWorkingRange1.EntireRow.WrapText = true;
                        for (int columnIndex = 1; columnIndex <= objWorkingRange2.Columns.Count; columnIndex++)
                        {
                            objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[objWorkingRange1.Row, columnIndex];
                            objWorkingRange1.EntireColumn.WrapText = true;
                            objWorkingRange1.ColumnWidth = 10;
                        }

                        objWorkBook.Save();
                    }
                    else
                    {
                        errorMessage = "Could not find the Xml Map for the worksheet " + objWorkSheet.Name;
                        CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                        return false;
                    }
                }
                catch (System.Exception exc)
                {
                    errorMessage = "Error importing XML using XMLImport - " + exc.Message;
                    CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
                    return false;
                }
            }

            // The row removed is the one just below DataStartCell.Row: after a fresh import that
            // is the first record under the header, after an append it is the first appended row,
            // because SetTemplateForImport set DataStartCell.Row to the old last row in column B.
            if (eArgs.FirstRowIsDummy)
            {
                objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.DataStartCell.Row + 1, 1];
                objWorkingRange1.EntireRow.Delete(true);
            }

            // A failed save is ignored so the wrappers are still released below.
            try
            {
                objWorkBook.Save();
            }
            catch { }

            if (!closeAfterExport)
            {
                objExcel.Visible = true;
            }

            // Returns true even when the final save failed.
            CleanUpExcelObjects(objXmlMap, objWorkingRange1, objWorkingRange2, objWorkSheet, objWorkBook, objExcel, closeAfterExport);
            return true;
        }

        /// <summary>
        /// Writes a DataTable to a new sheet through ExcelManager: open Excel, open or create the
        /// workbook, add and select the sheet, set column formats, write the table from A1, add
        /// autofilter, column fit and bold header, save, then set visibility. Unlike the interop
        /// methods above it throws on failure instead of returning false, and the finally block
        /// releases Excel even then.
        /// </summary>
        public static void ExportToExcel(System.Data.DataTable dt, ExcelArgs eArgs)
        {
            // A null table throws before Excel is touched.
            if (dt == null)
            {
                throw new ArgumentNullException("dt", "Error exporting to excel. Data is invalid");
            }
            try
            {
                ExcelManager.OpenExcel(false);

                OpenWorkbookArguments newWBArgs = new OpenWorkbookArguments();
                newWBArgs.Filename = eArgs.WorkBookName;
                newWBArgs.CreateNew = true;
                ExcelManager.OpenWorkBook(newWBArgs);

                AddSheetArguments addArgs = new AddSheetArguments();
                addArgs.BeforeAsString = "Sheet1";
                // A null or empty sheet name is replaced with a timestamp name.
                if (String.IsNullOrEmpty(eArgs.WorkSheetName))
                {
                    addArgs.SheetName = GetDefaultWorkSheetName();
                }
                else
                {
                    addArgs.SheetName = eArgs.WorkSheetName;
                }
                ExcelManager.AddSheet(addArgs);
                ExcelManager.SelectWorkSheet(addArgs.SheetName);

                // Formats go on before the data is written, so columns formatted as text ("@")
                // take values as text instead of Excel converting them, which keeps leading zeros
                // for example.
                FormatExcelSheetColumns(dt);

                ExcelCell startWritingCell = new ExcelCell(1, 1);
                ExcelManager.InsertDataTableUsingArray(dt, startWritingCell);

                FormatExcelData();

                ExcelManager.SaveCurrentWorkBook();
                ExcelManager.SetExcelVisibility(eArgs.ShowExcel);
            }
            finally
            {
                // close excel no matter what
                try
                {
                    ExcelManager.ReleaseExcel();
                }
                catch { }
            }
        }

        /// <summary>
        /// Sets one number format per table column, mapping the 0-based DataColumn index to the
        /// 1-based Excel column: strings and any unlisted type become text, DateTime a date and
        /// time with AM/PM, int and long whole numbers, float and double five decimals. For example
        /// a double at index 2 formats Excel column 3 as 0.00000, while a decimal or bool column
        /// falls to text.
        /// </summary>
        private static void FormatExcelSheetColumns(System.Data.DataTable dt)
        {
            for (int index = 0; index < dt.Columns.Count; index++)
            {
                int excelColumn = index + 1;
                if (dt.Columns[index].DataType == typeof(string))
                {
                    ExcelManager.SetColumnFormatting(excelColumn, "@");
                }
                else if (dt.Columns[index].DataType == typeof(DateTime))
                {
                    ExcelManager.SetColumnFormatting(excelColumn, "[$-409]m/d/yy h:mm AM/PM;@");
                }
                else if (dt.Columns[index].DataType == typeof(int))
                {
                    ExcelManager.SetColumnFormatting(excelColumn, "0");
                }
                else if (dt.Columns[index].DataType == typeof(long))
                {
                    ExcelManager.SetColumnFormatting(excelColumn, "0");
                }
                else if (dt.Columns[index].DataType == typeof(float))
                {
                    ExcelManager.SetColumnFormatting(excelColumn, "0.00000");
                }
                else if (dt.Columns[index].DataType == typeof(double))
                {
                    ExcelManager.SetColumnFormatting(excelColumn, "0.00000");
                }
                else
                {
                    ExcelManager.SetColumnFormatting(excelColumn, "@");
                }
            }
        }

        /// <summary>
        /// Finishes whatever the sheet now uses: autofilter and column fit over the used range, and
        /// bold on its first row, where the table's column names sit.
        /// </summary>
        private static void FormatExcelData()
        {
            // Doing the auto filtering and bolding the headers
            ExcelRange usedRange = ExcelManager.GetUsedRange();
            ExcelManager.SetAutoFilter(usedRange);
            ExcelManager.ColumnAutoFit(usedRange);
            ExcelRange headerRange = new ExcelRange();
            // The header range is the used range's first row, from its first cell to the used
            // range's last column on that same row.
            headerRange.StartCell = usedRange.StartCell.Copy();
            headerRange.EndCell = new ExcelCell(headerRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex);
            ExcelManager.SetRangeFontBold(headerRange, true);
        }

        /// <summary>
        /// Same Excel session pattern as ExportToExcel, but the sheet is written by
        /// WriteLongWideViewToExcelSheet with the statistic columns on. An empty
        /// eArgs.WorkSheetName makes that method throw; the finally block still releases Excel.
        /// </summary>
        public static void ExportLongWideView(System.Data.DataTable longWideViewTbl, ExcelArgs eArgs, 
            int unitsColumnStartIndex, int unitsColumnEndIndex)
        {
            if (longWideViewTbl == null)
            {
                throw new ArgumentNullException("LongWideViewTbl",
                    "Error exporting Long Wide view data to excel. Long Wide view data is Invalid");
            }

            try
            {
                ExcelManager.OpenExcel(false);

                OpenWorkbookArguments newWBArgs = new OpenWorkbookArguments();
                newWBArgs.Filename = eArgs.WorkBookName;
                newWBArgs.CreateNew = true;
                ExcelManager.OpenWorkBook(newWBArgs);

                WriteLongWideViewToExcelSheet(longWideViewTbl, eArgs.WorkSheetName, unitsColumnStartIndex,
                    unitsColumnEndIndex, true);

                ExcelManager.SaveCurrentWorkBook();
                ExcelManager.SetExcelVisibility(eArgs.ShowExcel);
            }
            finally
            {
                // closs excel no matter what
                try
                {
                    ExcelManager.ReleaseExcel();
                }
                catch { }
            }
        }

        /// <summary>
        /// Adds a sheet, writes the table from A1 and, when writeStatistics is set, appends eleven
        /// formula columns right of the data: Min, Max, Mean, STD. Dev, Q1, Q3, Median, Number of
        /// Units, Mean LSL, UL Mean and CPK. Each formula reads the same row's unit columns or
        /// earlier statistic columns through relative R1C1 references, so one formula string serves
        /// a whole column. Then it adds autofilter, column fit and a bold header, and moves the
        /// DataIdentifier column.
        /// </summary>
        public static void WriteLongWideViewToExcelSheet(System.Data.DataTable longWideViewTbl, string excelSheetName, int unitsColumnStartIndex,
            int unitsColumnEndIndex, bool writeStatistics)
        {
            // Works on the workbook currently open in ExcelManager; the callers shown open one
            // first.
            if (String.IsNullOrEmpty(excelSheetName))
            {
                throw new ArgumentException("Excel sheet name cannot be empty");
            }

            if (longWideViewTbl == null)
            {
                throw new ArgumentNullException("LongWideViewData",
                    "Long Wide view data is Invalid. Export to excel cannot be completed");
            }

            // add a new sheet
            AddSheetArguments sheetArgs = new AddSheetArguments();
            sheetArgs.SheetName = excelSheetName;
            sheetArgs.BeforeAsString = "Sheet1";
            ExcelManager.AddSheet(sheetArgs);
            ExcelManager.SelectWorkSheet(sheetArgs.SheetName);

            ExcelCell cellToStartWriting = new ExcelCell(1, 1);

            //get the DataIdentifier, UpperLimit and LowerLimit column indexes
            int DataIdentifier_Column_Index = longWideViewTbl.Columns.IndexOf("DataIdentifier");
            // IndexOf gives 0-based positions and -1 for a missing column; the LowerLimit and
            // UpperLimit positions feed the Mean LSL and UL Mean formulas and DataIdentifier the
            // final column move, so the table must carry all three.
            int ULCol_Column_Index = longWideViewTbl.Columns.IndexOf("UpperLimit");
            int LLCol_Column_Index = longWideViewTbl.Columns.IndexOf("LowerLimit");
            // Table indexes are 0-based and the table is written from column 1, so adding 1 gives
            // the Excel column: unit columns 5 to 14 in the table sit in Excel columns 6 to 15.
            int unitsColumnStartIndexForExcel = unitsColumnStartIndex + 1;
            int unitsColumnEndIndexForExcel = unitsColumnEndIndex + 1;

            FormatExcelSheetColumns(longWideViewTbl);
            ExcelManager.InsertDataTableUsingArray(longWideViewTbl, cellToStartWriting);

            // Read before any statistic is added, so StartCell is the header cell and EndCell the
            // last data row in the last table column.
            ExcelRange usedRange = ExcelManager.GetUsedRange();

            if (writeStatistics)
            {
                // Add header that say Min
                ExcelCell minHeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 1);
                // Statistic headers go on the header row, one column per statistic starting just
                // right of the table.
                ExcelManager.SetCellValue(minHeaderCell, "Min");

                ExcelRange minValuesRange = new ExcelRange();
                minValuesRange.StartCell = new ExcelCell(minHeaderCell.RowIndex + 1, minHeaderCell.ColumnIndex);
                minValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, minHeaderCell.ColumnIndex);
                // Offsets make the formula relative to each cell it lands in. With the table in
                // A1:T101 and units in columns 6 to 15, Min sits in column 21, rows 2 to 101; the
                // row offset is (1+1)-2 = 0 and the column offsets are 6-21 = -15 and 15-21 = -6,
                // so =MIN('sheet'!R[0]C[-15]:R[0]C[-6]) on row 7 gives the minimum of F7:O7.
                int rowAdjustment = (usedRange.StartCell.RowIndex + 1) - minValuesRange.StartCell.RowIndex;
                int startColumnAdjustment = unitsColumnStartIndexForExcel - minValuesRange.StartCell.ColumnIndex;
                int endColumnAdjustment = unitsColumnEndIndexForExcel - minValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(minValuesRange, "0.00000");
                ExcelManager.SetFormula(minValuesRange, String.Format("=MIN('{0}'!R[{1}]C[{2}]:R[{1}]C[{3}])", excelSheetName,
                    rowAdjustment, startColumnAdjustment, endColumnAdjustment));

                //add a header that says max
                ExcelCell maxHeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 2);
                ExcelManager.SetCellValue(maxHeaderCell, "Max");

                ExcelRange maxValuesRange = new ExcelRange();
                maxValuesRange.StartCell = new ExcelCell(maxHeaderCell.RowIndex + 1, maxHeaderCell.ColumnIndex);
                maxValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, maxHeaderCell.ColumnIndex);
                // The same offsets recomputed for the Max column, one further right, so its column
                // offsets are one lower: -16 and -7 in the example above.
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - maxValuesRange.StartCell.RowIndex;
                startColumnAdjustment = unitsColumnStartIndexForExcel - maxValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = unitsColumnEndIndexForExcel - maxValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(maxValuesRange, "0.00000");
                ExcelManager.SetFormula(maxValuesRange, String.Format("=MAX('{0}'!R[{1}]C[{2}]:R[{1}]C[{3}])", excelSheetName,
                    rowAdjustment, startColumnAdjustment, endColumnAdjustment));

                //add a header that says mean
                ExcelCell meanHeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 3);
                ExcelManager.SetCellValue(meanHeaderCell, "Mean");

                ExcelRange meanValuesRange = new ExcelRange();
                meanValuesRange.StartCell = new ExcelCell(meanHeaderCell.RowIndex + 1, meanHeaderCell.ColumnIndex);
                meanValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, meanHeaderCell.ColumnIndex);
                // Mean sits in column EndCell+3; it is also the column that Mean LSL and UL Mean
                // read.
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - meanValuesRange.StartCell.RowIndex;
                startColumnAdjustment = unitsColumnStartIndexForExcel - meanValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = unitsColumnEndIndexForExcel - meanValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(meanValuesRange, "0.00000");
                ExcelManager.SetFormula(meanValuesRange, String.Format("=AVERAGE('{0}'!R[{1}]C[{2}]:R[{1}]C[{3}])", excelSheetName,
                    rowAdjustment, startColumnAdjustment, endColumnAdjustment));

                //add a header that says standard deviation
                ExcelCell stdDevHeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 4);
                ExcelManager.SetCellValue(stdDevHeaderCell, "STD. Dev");

                ExcelRange stdDevValuesRange = new ExcelRange();
                stdDevValuesRange.StartCell = new ExcelCell(stdDevHeaderCell.RowIndex + 1, stdDevHeaderCell.ColumnIndex);
                stdDevValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, stdDevHeaderCell.ColumnIndex);
                // STDEV is the sample standard deviation and gives #DIV/0! for a row with fewer
                // than two numbers, which then flows into CPK.
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - stdDevValuesRange.StartCell.RowIndex;
                startColumnAdjustment = unitsColumnStartIndexForExcel - stdDevValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = unitsColumnEndIndexForExcel - stdDevValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(stdDevValuesRange, "0.00000");
                ExcelManager.SetFormula(stdDevValuesRange, String.Format("=STDEV('{0}'!R[{1}]C[{2}]:R[{1}]C[{3}])", excelSheetName,
                    rowAdjustment, startColumnAdjustment, endColumnAdjustment));

                // Add header that say Q1
                ExcelCell Q1HeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 5);
                ExcelManager.SetCellValue(Q1HeaderCell, "Q1");

                ExcelRange Q1ValuesRange = new ExcelRange();
                Q1ValuesRange.StartCell = new ExcelCell(Q1HeaderCell.RowIndex + 1, Q1HeaderCell.ColumnIndex);
                Q1ValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, Q1HeaderCell.ColumnIndex);
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - Q1ValuesRange.StartCell.RowIndex;
                startColumnAdjustment = unitsColumnStartIndexForExcel - Q1ValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = unitsColumnEndIndexForExcel - Q1ValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(Q1ValuesRange, "0.00000");
                // QUARTILE with 1 gives the first quartile; the Q3 column below passes 3.
                ExcelManager.SetFormula(Q1ValuesRange, String.Format("=QUARTILE('{0}'!R[{1}]C[{2}]:R[{1}]C[{3}], 1)", excelSheetName,
                    rowAdjustment, startColumnAdjustment, endColumnAdjustment));

                // Add header that say Q3
                ExcelCell Q3HeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 6);
                ExcelManager.SetCellValue(Q3HeaderCell, "Q3");

                ExcelRange Q3ValuesRange = new ExcelRange();
                Q3ValuesRange.StartCell = new ExcelCell(Q3HeaderCell.RowIndex + 1, Q3HeaderCell.ColumnIndex);
                Q3ValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, Q3HeaderCell.ColumnIndex);
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - Q3ValuesRange.StartCell.RowIndex;
                startColumnAdjustment = unitsColumnStartIndexForExcel - Q3ValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = unitsColumnEndIndexForExcel - Q3ValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(Q3ValuesRange, "0.00000");
                ExcelManager.SetFormula(Q3ValuesRange, String.Format("=QUARTILE('{0}'!R[{1}]C[{2}]:R[{1}]C[{3}], 3)", excelSheetName,
                    rowAdjustment, startColumnAdjustment, endColumnAdjustment));

                // Add header that say Median
                ExcelCell MedianHeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 7);
                ExcelManager.SetCellValue(MedianHeaderCell, "Median");

                ExcelRange MedianValuesRange = new ExcelRange();
                MedianValuesRange.StartCell = new ExcelCell(MedianHeaderCell.RowIndex + 1, MedianHeaderCell.ColumnIndex);
                MedianValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, MedianHeaderCell.ColumnIndex);
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - MedianValuesRange.StartCell.RowIndex;
                startColumnAdjustment = unitsColumnStartIndexForExcel - MedianValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = unitsColumnEndIndexForExcel - MedianValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(MedianValuesRange, "0.00000");
                ExcelManager.SetFormula(MedianValuesRange, String.Format("=MEDIAN('{0}'!R[{1}]C[{2}]:R[{1}]C[{3}])", excelSheetName,
                    rowAdjustment, startColumnAdjustment, endColumnAdjustment));

                // Add header that say Population
                ExcelCell CountHeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 8);
                ExcelManager.SetCellValue(CountHeaderCell, "Number of Units");

                ExcelRange CountValuesRange = new ExcelRange();
                CountValuesRange.StartCell = new ExcelCell(CountHeaderCell.RowIndex + 1, CountHeaderCell.ColumnIndex);
                CountValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, CountHeaderCell.ColumnIndex);
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - CountValuesRange.StartCell.RowIndex;
                startColumnAdjustment = unitsColumnStartIndexForExcel - CountValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = unitsColumnEndIndexForExcel - CountValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(CountValuesRange, "0.00000");
                // SUBTOTAL with function 102 counts the numeric cells in the row's unit range,
                // leaving hidden values out; the header calls this the number of units.
                ExcelManager.SetFormula(CountValuesRange, String.Format("=SUBTOTAL(102,'{0}'!R[{1}]C[{2}]:R[{1}]C[{3}])", excelSheetName,
                    rowAdjustment, startColumnAdjustment, endColumnAdjustment));

                // Add header that say Mean_LSL
                ExcelCell MeanLSLHeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 9);
                ExcelManager.SetCellValue(MeanLSLHeaderCell, "Mean LSL");

                ExcelRange MeanLSLValuesRange = new ExcelRange();
                MeanLSLValuesRange.StartCell = new ExcelCell(MeanLSLHeaderCell.RowIndex + 1, MeanLSLHeaderCell.ColumnIndex);
                MeanLSLValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, MeanLSLHeaderCell.ColumnIndex);
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - MeanLSLValuesRange.StartCell.RowIndex;
                // Mean LSL is the row's mean minus its lower limit. Continuing the example with
                // LowerLimit at table index 3 (Excel column 4), this column is 29 and the mean is
                // in 23, so the offsets are 23-29 = -6 and 4-29 = -25, giving R[0]C[-6] -
                // R[0]C[-25].
                startColumnAdjustment = meanHeaderCell.ColumnIndex - MeanLSLValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = (usedRange.StartCell.ColumnIndex + LLCol_Column_Index) - MeanLSLValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(MeanLSLValuesRange, "0.00000");
                ExcelManager.SetFormula(MeanLSLValuesRange, String.Format("='{0}'!R[{1}]C[{2}] - '{0}'!R[{1}]C[{3}]", excelSheetName,
                    rowAdjustment, startColumnAdjustment, endColumnAdjustment));

                // Add header that say Mean_ULS
                ExcelCell MeanULSHeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 10);
                ExcelManager.SetCellValue(MeanULSHeaderCell, "UL Mean");

                ExcelRange MeanULSValuesRange = new ExcelRange();
                MeanULSValuesRange.StartCell = new ExcelCell(MeanULSHeaderCell.RowIndex + 1, MeanULSHeaderCell.ColumnIndex);
                MeanULSValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, MeanULSHeaderCell.ColumnIndex);
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - MeanULSValuesRange.StartCell.RowIndex;
                // UL Mean is the upper limit minus the mean: the two offsets go into the same
                // formula pattern in swapped order. With UpperLimit at table index 2 (Excel column
                // 3) and this column 30, the formula is R[0]C[-27] - R[0]C[-7].
                startColumnAdjustment = meanHeaderCell.ColumnIndex - MeanULSValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = (usedRange.StartCell.ColumnIndex + ULCol_Column_Index) - MeanULSValuesRange.EndCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(MeanULSValuesRange, "0.00000");
                ExcelManager.SetFormula(MeanULSValuesRange, String.Format("='{0}'!R[{1}]C[{2}] - '{0}'!R[{1}]C[{3}]", excelSheetName,
                    rowAdjustment, endColumnAdjustment, startColumnAdjustment));

                // Add header that say CPK
                ExcelCell CPLHeaderCell = new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex + 11);
                ExcelManager.SetCellValue(CPLHeaderCell, "CPK");

                ExcelRange CPLValuesRange = new ExcelRange();
                CPLValuesRange.StartCell = new ExcelCell(CPLHeaderCell.RowIndex + 1, CPLHeaderCell.ColumnIndex);
                CPLValuesRange.EndCell = new ExcelCell(usedRange.EndCell.RowIndex, CPLHeaderCell.ColumnIndex);
                // CPK is the smaller of Mean LSL and UL Mean divided by three standard deviations.
                // From column 31 the offsets are -2 to Mean LSL, -1 to UL Mean and -7 to STD. Dev;
                // a mean of 10 with limits 4 and 13 and a deviation of 1 gives MIN(6, 3)/3 = 1.
                rowAdjustment = (usedRange.StartCell.RowIndex + 1) - CPLValuesRange.StartCell.RowIndex;
                startColumnAdjustment = MeanLSLHeaderCell.ColumnIndex - CPLValuesRange.StartCell.ColumnIndex;
                endColumnAdjustment = MeanULSHeaderCell.ColumnIndex - CPLValuesRange.StartCell.ColumnIndex;
                int stdDevHeaderColumnAdjustment = stdDevHeaderCell.ColumnIndex - CPLValuesRange.StartCell.ColumnIndex;
                ExcelManager.SetRangeNumberFormat(CPLValuesRange, "0.00000");
                ExcelManager.SetFormula(CPLValuesRange, String.Format("=MIN('{0}'!R[{1}]C[{2}], '{0}'!R[{1}]C[{3}])/(3 *'{0}'!R[{1}]C[{4}])",
                    excelSheetName, rowAdjustment, startColumnAdjustment,
                    endColumnAdjustment, stdDevHeaderColumnAdjustment));
            }

            //get the used range again to figure out what has been writtent to excel
            usedRange = ExcelManager.GetUsedRange();

            //add sorting to excel
            ExcelManager.SetAutoFilter(usedRange);

            // auto fix all columns that have values in them
            ExcelManager.ColumnAutoFit(usedRange);

            // usedRange was read again after the statistics were added, so the bold header spans
            // the statistic headers too.
            ExcelRange headerRange = new ExcelRange();
            headerRange.StartCell = usedRange.StartCell.Copy();
            headerRange.EndCell = new ExcelCell(headerRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex);
            ExcelManager.SetRangeFontBold(headerRange, true);

            // DataIdentifier_Column_Index + 1 is the identifier's Excel column; it and the first
            // column past the refreshed used range, just right of the statistics, go to
            // CutColumnContents, and the identifier's original column is then deleted.
            ExcelManager.CutColumnContents(DataIdentifier_Column_Index + 1, usedRange.EndCell.ColumnIndex + 1);
            ExcelManager.DeleteEntireColumn(DataIdentifier_Column_Index + 1, true);
        }

        /// <summary>
        /// Cleans up excel COM objects. Should always be used in the 'finally' part of try catch block
        /// </summary>
        /// <param name="xMap">Microsoft.Office.Interop.Excel.XmlMap object that should be released or null</param>
        /// <param name="objRange1">First Microsoft.Office.Interop.Excel.Range object that should be released or null</param>
        /// <param name="objRange2">Second Microsoft.Office.Interop.Excel.Range object that should be released or null</param>
        /// <param name="objWorkSheet">Microsoft.Office.Interop.Excel.Worksheet object that should be released or null</param>
        /// <param name="objWorkBook">Microsoft.Office.Interop.Excel.Workbook object that should be released or null</param>
        /// <param name="objExcel">Microsoft.Office.Interop.Excel.Application object that should be released or null</param>
        /// <param name="closeAfterExport">True to shut down excel after releasing the objects</param>
        private static void CleanUpExcelObjects(Excel.XmlMap xMap, Excel.Range objRange1, Excel.Range objRange2,
            Excel.Worksheet objWorkSheet, Excel.Workbook objWorkBook, Excel.Application objExcel, bool closeAfterExport)
        {
            try
            {
                //release all the objects
                try
                {
                    if (xMap != null)
                        Marshal.ReleaseComObject(xMap);

                    if (objRange1 != null)
                        Marshal.ReleaseComObject(objRange1);

                    if (objRange2 != null)
                        Marshal.ReleaseComObject(objRange2);

                    if (objWorkSheet != null)
                        Marshal.ReleaseComObject(objWorkSheet);

                    if (objWorkBook != null)
                        Marshal.ReleaseComObject(objWorkBook);

                    if (objExcel != null)
                        Marshal.ReleaseComObject(objExcel);

                    // Collects so wrappers never released explicitly, such as ranges from chained
                    // calls, are finalized and let go of their COM references.
                    System.GC.Collect();
                }
                catch { }

                //shut down excel
                if (closeAfterExport)
                {
                    CloseExcel(true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Open a new instance of excel, or attaches to the current instance if one exists already 
        /// </summary>
        /// <param name="objExcel">Excel Application Object</param>
        /// <param name="newExcelApplication">True if wrapper created a new excel application object false if the object already existed</param>
        public static void OpenExcel(ref Excel.Application objExcel, out bool newExcelApplication)
        {
            newExcelApplication = false;
            try
            {
                objExcel = (Excel.Application)Marshal.GetActiveObject("Excel.Application");

                //if we dont encounter an error it means excel is already running
                newExcelApplication = false;
            }
            catch
            {
                //we reach here after an error, but we don't want to actually catch it, because we just 
                //were checking to see if we could get the current instance, if we cant, then we create a new one
                objExcel = new Excel.ApplicationClass();
                // A newly created instance starts hidden; callers set Visible themselves.
                newExcelApplication = true;
            }
        }

        /// <summary>
        /// Checks to see if a workbook is open
        /// </summary>
        /// <param name="objExcel">Excel Application Object</param>
        /// <param name="objWorkBook">Workbook object returned from function</param>
        /// <param name="workBookName">Name of workbook to check for</param>
        /// <param name="errorMessage">Contains and error message if one occurs. Zero if there are no errors</param>
        /// <returns>true if workbook exists, false otherwise. use the errorMessage as it will be nonzero when an error occurs</returns>
        public static bool IsWorkBookOpen(ref Excel.Application objExcel, ref Excel.Workbook objWorkBook, string workBookName, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (objExcel != null)
                {
                    if (objExcel.Workbooks != null)
                    {
                        for (int index = 1; index <= objExcel.Workbooks.Count; index++)
                        {
                            Excel.Workbook wb = objExcel.Workbooks[index];
                            if (wb.FullName.ToLower() == workBookName.ToLower())
                            {
                                objWorkBook = objExcel.Workbooks[index];
                                return true;
                            }
                            if (wb != null)
                                Marshal.ReleaseComObject(wb);
                        }
                        return false;
                    }
                    return false;
                }
                else
                {
                    errorMessage = "Excel application not initialized";
                    return false;
                }
            }
            catch (System.Exception exc)
            {
                errorMessage = "Error checking if workbook is open - " + exc.Message;
                return false;
            }
        }

        /// <summary>
        /// Open a workbook
        /// </summary>
        /// <param name="objExcel">Excel Application Object</param>
        /// <param name="objWorkBook">Workbook object to set with the opened workbook</param>
        /// <param name="workBookName">Name of the workbook should open</param>
        /// <param name="errorMessage">Contains and error message if one occurs. Zero if there are no errors</param>
        /// <returns>true if successful, false otherwise</returns>
        public static bool OpenWorkBook(ref Excel.Application objExcel, ref Excel.Workbook objWorkBook, string workBookName, out string errorMessage)
        {
            errorMessage = "";
            // Checks run file first, then the Excel reference, each with its own message, before
            // the open is attempted.
            if (File.Exists(workBookName))
            {
                if (objExcel != null && objExcel.Workbooks != null)
                {
                    try
                    {
                        // Opened writable with the read-only recommendation ignored, using the
                        // same argument list as OpenExcelWithWorkBook.
                        objWorkBook = objExcel.Workbooks.Open(workBookName, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, Missing.Value, Missing.Value);
                        return true;
                    }
                    catch (System.Exception exc)
                    {
                        errorMessage = "Error opening workbook " + workBookName + " - " + exc.Message;
                        return false;
                    }
                }
                else
                {
                    errorMessage = "Excel not initialized";
                    return false;
                }
            }
            else
            {
                errorMessage = "Workbook does not exist";
                return false;
            }
        }

        /// <summary>
        /// Create a new workbook
        /// </summary>
        /// <param name="objExcel">Excel Application Object</param>
        /// <param name="objWorkBook">Workbook object to set with the opened workbook</param>
        /// <param name="errorMessage">Contains and error message if one occurs. Zero if there are no errors</param>
        /// <returns>true if successful, false otherwise</returns>
        public static bool CreateWorkBook(string workBookName, ref Excel.Application objExcel, ref Excel.Workbook objWorkBook, out string errorMessage)
        {
            errorMessage = "";
            if (objExcel != null)
            {
                try
                {
                    objWorkBook = objExcel.Workbooks.Add(Missing.Value);
                    objWorkBook.SaveAs(workBookName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    return true;
                }
                catch (System.Exception exc)
                {
                    errorMessage = "Error creating workbook " + workBookName + " - " + exc.Message;
                    return false;
                }
            }
            else
            {
                errorMessage = "Excel not initialized";
                return false;
            }
        }

        /// <summary>
        /// Checks to see if a specified worksheet exists in a open workbook
        /// </summary>
        /// <param name="objWorkBook">Currently open Workbook object</param>
        /// <param name="objWorkSheet">Worksheet object returned from function</param>
        /// <param name="sheetName">Name of worksheet to check for</param>
        /// <param name="errorMessage">Contains and error message if one occurs. Zero if there are no errors</param>
        /// <returns>true if worksheet exists, false otherwise. use the errorMessage as it will be nonzero when an error occurs</returns>
        public static bool SheetExists(string sheetName, ref Excel.Workbook objWorkBook,
            ref Excel.Worksheet objWorkSheet, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (objWorkBook != null)
                {
                    if (objWorkBook.Sheets != null)
                    {
                        if (objWorkBook.Sheets.Count > 0)
                        {
                            for (int index = 1; index <= objWorkBook.Sheets.Count; index++)
                            {
                                Excel.Worksheet ws = (Excel.Worksheet)objWorkBook.Sheets[index];
                                if (ws.Name.ToLower() == sheetName.ToLower())
                                {
                                    objWorkSheet = (Excel.Worksheet)objWorkBook.Sheets[index];
                                    return true;
                                }
                                if (ws != null)
                                    Marshal.ReleaseComObject(ws);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                else
                {
                    errorMessage = "Workbook not initialized";
                    return false;
                }
            }
            catch (System.Exception exc)
            {
                errorMessage = "Error checking if worksheet exists " + exc.Message;
                return false;
            }
        }

        /// <summary>
        /// Add a worksheet (sheet) to a workbook
        /// </summary>
        /// <param name="objWorkBook">Currently open Workbook object</param>
        /// <param name="objWorkSheet">Sheet object to set with the newly added worksheet (sheet)</param>
        /// <param name="sheetName">Name of the worksheet to add</param>
        /// <param name="errorMessage">Contains and error message if one occurs. Zero if there are no errors</param>
        /// <returns>true if successful, false otherwise</returns>
        public static bool AddSheet(string sheetName, ref Excel.Workbook objWorkBook, ref Excel.Worksheet objWorkSheet, string templateFileName, out string errorMessage)
        {
            errorMessage = "";
            if (objWorkBook != null)
            {
                try
                {
                    if (templateFileName.Length > 0 && File.Exists(templateFileName))
                    {
                        objWorkSheet = (Excel.Worksheet)objWorkBook.Sheets.Add(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, templateFileName);
                    }
                    else
                    {
                        objWorkSheet = (Excel.Worksheet)objWorkBook.Sheets.Add(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                    }
                    
                    objWorkSheet.Name = sheetName;
                    return true;
                }
                catch (System.Exception exc)
                {
                    errorMessage = "Error adding sheet " + sheetName + " - " + exc.Message;
                    return false;
                }
            }
            else
            {
                errorMessage = "WorkBook not initialized";
                return false;
            }
        }

        /// <summary>
        /// Returns a default sheet name as a string
        /// </summary>
        /// <returns>Default sheet name</returns>
        public static string GetDefaultWorkSheetName()
        {
            string sheetName = "";
            sheetName = DateTime.Now.ToString();
            sheetName = sheetName.Replace("/", "");
            sheetName = sheetName.Replace(":", "");
            sheetName = sheetName.Replace(" ", "");
            sheetName = "Data_" + sheetName;
            return sheetName;
        }

        /// <summary>
        /// Selects a specific XmlMap from the possible XmlMaps in a workbook
        /// </summary>
        /// <param name="objWorkBook">Currently open Workbook object</param>
        /// <param name="xmlMapName">Name of the xmlmap that must be selected</param>
        /// <param name="selectedMap">XmlMap object to set with the newly selected xmlmap</param>
        /// <param name="errorMessage">Contains and error message if one occurs. Zero if there are no errors</param>
        public static bool SelectXmlMap(ref Excel.Workbook objWorkBook, string xmlMapName, out Excel.XmlMap selectedMap, out string errorMessage)
        {
            errorMessage = "";
            selectedMap = null;
            if (objWorkBook != null)
            {
                try
                {
                    if (objWorkBook.XmlMaps != null && objWorkBook.XmlMaps.Count > 0)
                    {
                        for (int index = 1; index <= objWorkBook.XmlMaps.Count; index++)
                        {
                            Excel.XmlMap xm = objWorkBook.XmlMaps[index];
                            if (xm.Name == xmlMapName)
                            {
                                selectedMap = xm;
                                index = objWorkBook.XmlMaps.Count + 1;
                            }
                            if (xm != null)
                                Marshal.ReleaseComObject(xm);
                        }
                    }

                    return true;
                }
                catch (System.Exception exc)
                {
                    errorMessage = "Error retrieving the xmlmap " + xmlMapName + " - " + exc.Message;
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Finds the template's top-left cell by scanning row by row, left to right, from A1 for
        /// the first non-null cell, then its last row as the last non-empty cell of that column
        /// found upward from the sheet's bottom. For a template in B3:F11 with column B filled down
        /// to B11, start is (3, 2) and end is (11, 2). A sheet with no values ends with the
        /// start-position error, and objWorkingRange1 is left on the last cell used.
        /// </summary>
        public static bool GetTemplateBoundaries(ref Excel.Worksheet objWorkSheet, ref Excel.Range objWorkingRange1,
             ref TemplateSheetInfo templateSheetInfo, out string errorMessage)
        {
            errorMessage = String.Empty;

            if (objWorkSheet != null)
            {
                try
                {
                    objWorkingRange1 = (Excel.Range) objWorkSheet.Cells[1, 1];

                    //loop with a rough idea of where we will find the beginning of the template
                    for (int rowIndex = 1; rowIndex <= MAX_CELL; rowIndex++)
                    {
                        for (int colIndex = 1; colIndex <= maximumExcelColumns; colIndex++)
                        {
                            objWorkingRange1 = (Excel.Range) objWorkSheet.Cells[rowIndex, colIndex];

                            if (objWorkingRange1.Value2 != null)
                            {
                                try
                                {
                                    string dummy = objWorkingRange1.Value2.ToString();
                                    //if not exception was thrown this must be the begginning of the template
                                    templateSheetInfo.TemplateStartCell.Row = rowIndex;
                                    templateSheetInfo.TemplateStartCell.Column = colIndex;

                                    //break our of loop
                                    rowIndex = MAX_CELL + 1;
                                    // Pushing both indexes past their bounds ends the inner and
                                    // the outer loop at once.
                                    colIndex = maximumExcelColumns + 1;
                                }
                                catch { }
                            }
                        }
                    }

                    if (!templateSheetInfo.TemplateStartCell.IsValid)
                    {
                        errorMessage = "Error retrieving the starting position of the template";
                        return false;
                    }

					// Starts at the sheet's last row in the template's start column and jumps up
					// to the last non-empty cell, whose row becomes the template's end row.
					objWorkingRange1 = (Excel.Range) objWorkSheet.Cells[maximumExcelRows, 
                        templateSheetInfo.TemplateStartCell.Column];
                    objWorkingRange1 = objWorkingRange1.get_End(Excel.XlDirection.xlUp);

                    //set the row end point of the template
                    templateSheetInfo.TemplateEndCell.Row = objWorkingRange1.Row;
                    templateSheetInfo.TemplateEndCell.Column = templateSheetInfo.TemplateStartCell.Column;

                    if (!templateSheetInfo.TemplateEndCell.IsValid)
                    {
                        errorMessage = "Error retrieving the ending position of the template";
                        return false;
                    }

                    return true;
                }
                catch (System.Exception exc)
                {
                    errorMessage = "Error Retrieving template boundaries - " + exc.Message;
                    return false;
                }
            }
            else
            {
                errorMessage = "Error Retrieving template boundaries - Worksheet not initialized";
                return false;
            }
        }

        /// <summary>
        /// Lays out the sheet for the XML import in one of two modes and records the positions in
        /// templateSheetInfo. Appending to an existing sheet only finds where the old data ends and
        /// which column the parameters start in. Otherwise it writes Lower Limit and Upper Limit
        /// labels under the template, optionally inserts extra columns before the parameter
        /// columns, fixes the first and last data columns and auto-fills the template's formulas
        /// across them. Every failure returns false with a message.
        /// </summary>
        public static bool SetTemplateForImport(ref Excel.Worksheet objWorkSheet, ref Excel.Range objWorkingRange1,
            ref Excel.Range objWorkingRange2, ref TemplateSheetInfo templateSheetInfo, ExcelArgs eArgs, bool newSheet, out string errorMessage)
        {
            errorMessage = String.Empty;

            if (objWorkSheet != null)
            {
                if (eArgs.AppendToSheet && (newSheet==false))
                {
                    // append
                    // we need to reset the end point to be at the end of the sheet
                    objWorkingRange1 = (Excel.Range) objWorkSheet.Cells[maximumExcelRows, 2];
                    objWorkingRange1 = objWorkingRange1.get_End(Excel.XlDirection.xlUp);

                    // DataStartCell.Row becomes the last non-empty row of column B, found upward
                    // from the sheet's bottom; for data ending on row 40 it is 40.
                    templateSheetInfo.DataStartCell.Row = objWorkingRange1.Row;

                    //lets also assume that the first point data column is actually where we should start writing data 
                    objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[objWorkingRange1.Row - 1, 1];
                    // The row above is searched for its first filled cell: if A is empty,
                    // End(xlToRight) moves to the next filled cell on the right. The first
                    // parameter column lies ParameterColumnStartIndex - 1 columns further on, so a
                    // first filled cell in C (column 3) and a start index of 4 give
                    // DataStartCell.Column 6. The limit cells and DataEndCell stay unset in this
                    // mode.
                    if (objWorkingRange1.Value2 == null)
                        objWorkingRange1 = objWorkingRange1.get_End(Excel.XlDirection.xlToRight);

                    objWorkingRange2 = (Excel.Range)objWorkSheet.Cells[objWorkingRange1.Row,
                        objWorkingRange1.Column + eArgs.ParameterColumnStartIndex - 1];
                    templateSheetInfo.DataStartCell.Column = objWorkingRange2.Column;
                }
                else
                {
                    // Copying the limit and fixing the labels
                    try
                    {
                        // Both ranges point at the cell just below the template's last row, so the
                        // first copy and paste keeps that cell's own content and format before the
                        // label replaces its value; the second copy takes this Lower Limit cell
                        // onto the row below, where Upper Limit overwrites the text. With the
                        // template ending on row 10, the limits go on rows 11 and 12 and data
                        // starts on row 14.
                        objWorkingRange2 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.TemplateEndCell.Row + 1, templateSheetInfo.TemplateEndCell.Column];
                        objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.TemplateEndCell.Row + 1, templateSheetInfo.TemplateEndCell.Column];

                        objWorkingRange2.Copy(Missing.Value);
                        objWorkingRange1.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, false, false);

                        objWorkingRange1.Value2 = "Lower Limit";
                        templateSheetInfo.LowerLimitCell.Row = objWorkingRange1.Row;
                        templateSheetInfo.LowerLimitCell.Column = objWorkingRange1.Column;

                        objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[templateSheetInfo.TemplateEndCell.Row + 2, templateSheetInfo.TemplateEndCell.Column];
                        objWorkingRange2.Copy(Missing.Value);
                        objWorkingRange1.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, false, false);

                        objWorkingRange1.Value2 = "Upper Limit";
                        templateSheetInfo.UpperLimitCell.Row = objWorkingRange1.Row;
                        templateSheetInfo.UpperLimitCell.Column = objWorkingRange1.Column;

                        //set the datastart to be below the limit cells
                        templateSheetInfo.DataStartCell.Row = templateSheetInfo.UpperLimitCell.Row + TemplateSheetInfo.DataStartBufferRows;
                    }
                    catch (System.Exception exc)
                    {
                        errorMessage = "Error setting the limit cells - " + exc.Message;
                        return false;
                    }

                    // ParameterColumnStartIndex decides the first data column: above 1 it inserts
                    // columns and starts at the index plus 1, 0 or 1 starts at column 2, and -1 or
                    // below starts at column 1.
                    if (eArgs.ParameterColumnStartIndex > -1)
                    {
                        //we have extra data

                        if (eArgs.ParameterColumnStartIndex > 1)
                        {
                            structRangeProperty defProperty = new structRangeProperty();
                            try
                            {
                                // The far-right cell of row 1 is taken as a cell with default
                                // formatting; its width, alignment and wrap are applied to each
                                // inserted column.
                                objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[1, maximumExcelColumns];
                                defProperty.ColumnWidth = objWorkingRange1.ColumnWidth;
                                defProperty.HorizontalAlignment = objWorkingRange1.HorizontalAlignment;
                                defProperty.VerticalAlignment = objWorkingRange1.VerticalAlignment;
                                defProperty.WrapText = objWorkingRange1.WrapText;
                            }
                            catch (System.Exception exc)
                            {
                                errorMessage = "Error saving default column settings before copying extra columns - " + exc.Message;
                                return false;
                            }

                            //we are only inserting columns if the the extra data's start column index is greater than 1 
                            //as column 1 is being used to structure the template
                            for (int extrairg = 2; extrairg <= eArgs.ParameterColumnStartIndex; extrairg++)
                            {
                                try
                                {
                                    // Each pass inserts a blank column at the current index,
                                    // pushing the template's columns right; a start index of 3
                                    // inserts at columns 2 and 3, two new columns, and data then
                                    // starts at column 4.
                                    objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[1, extrairg];
                                    objWorkingRange1.EntireColumn.Insert(Excel.XlDirection.xlToRight, Missing.Value);
                                }
                                catch (System.Exception exc)
                                {
                                    errorMessage = "Error inserting the extra column at " + extrairg + " - " + exc.Message;
                                    return false;
                                }

                                //setting the column to the same property as the default column
                                try
                                {
                                    objWorkingRange2 = (Excel.Range)objWorkSheet.Cells[1, extrairg];
                                    objWorkingRange2.ColumnWidth = defProperty.ColumnWidth;
                                    objWorkingRange2.HorizontalAlignment = defProperty.HorizontalAlignment;
                                    objWorkingRange2.VerticalAlignment = defProperty.VerticalAlignment;
                                    objWorkingRange2.WrapText = defProperty.WrapText;
                                }
                                catch (System.Exception exc)
                                {
                                    errorMessage = "Error setting the column settings of extra columns to default - " + exc.Message;
                                    return false;
                                }
                            }

                            // ParameterColumnStartIndex + 2 - 1, the row-gap constant reused as a
                            // column step: index 3 gives column 4.
                            templateSheetInfo.DataStartCell.Column = eArgs.ParameterColumnStartIndex + TemplateSheetInfo.DataStartBufferRows - 1;
                        }
                        else
                        {
                            templateSheetInfo.DataStartCell.Column = TemplateSheetInfo.DataStartBufferRows;
                        }
                    }
                    else
                    {
                        templateSheetInfo.DataStartCell.Column = 1;
                    }

                    // The data spans as many columns as the parameter indexes do: indexes 3 to 12
                    // differ by 9, so data starting in column 4 ends in column 13.
                    int columnDiff = eArgs.ParameterColumnEndIndex - eArgs.ParameterColumnStartIndex;
                    //the extra data should span the same number of columns that are in the parameter sheet
                    templateSheetInfo.DataEndCell.Column = templateSheetInfo.DataStartCell.Column + columnDiff;

                    // Copying the formulas 
                    try
                    {
                        // The source is the first data column from the template's first row
                        // through the Upper Limit row; it is auto-filled rightward to
                        // DataEndCell.Column so each parameter column gets the template formulas
                        // with references shifted per column. A single data column needs no fill.
                        objWorkingRange1 = objWorkSheet.get_Range(objWorkSheet.Cells[templateSheetInfo.TemplateStartCell.Row,
                            templateSheetInfo.DataStartCell.Column], objWorkSheet.Cells[templateSheetInfo.TemplateEndCell.Row + 2,
                            templateSheetInfo.DataStartCell.Column]);

                        objWorkingRange1.Select();

                        objWorkingRange2 = (Excel.Range)objWorkSheet.get_Range(objWorkSheet.Cells[templateSheetInfo.TemplateStartCell.Row,
                            templateSheetInfo.DataStartCell.Column], objWorkSheet.Cells[templateSheetInfo.TemplateEndCell.Row + 2,
                            templateSheetInfo.DataEndCell.Column]);

                        if (templateSheetInfo.DataEndCell.Column > templateSheetInfo.DataStartCell.Column)
                        {
                            objWorkingRange1.AutoFill(objWorkingRange2, Excel.XlAutoFillType.xlFillDefault);
                        }

                        // Leaves objWorkingRange1 on A1 for the caller.
                        objWorkingRange1 = (Excel.Range)objWorkSheet.Cells[1, 1];
                    }
                    catch (System.Exception exc)
                    {
                        errorMessage = "Error copying the formulas - " + exc.Message;
                        return false;
                    }
                }
                return true;
            }
            else
            {
                errorMessage = "Error Setting up the work sheet for import - Worksheet not initialized";
                return false;
            }
        }

        /// <summary>
        /// Same as the full overload with no unit labels; the if/else only passes its result
        /// through.
        /// </summary>
        public static bool ImportXmlinExcelWithStats(string MapName, string WorkBookName, string XmlFileName, double [,]LimitsArray, string TemplateFileName, int DataStartCol,
            bool IncludeCharts, bool DoHiglight, bool showExcel, out string warnstring )
        {
            warnstring="";
            if (ImportXmlinExcelWithStats(MapName, WorkBookName, XmlFileName, LimitsArray, TemplateFileName, DataStartCol, IncludeCharts, DoHiglight, null, showExcel, out warnstring))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// Builds a statistics sheet from a template file: adds the template's sheet, finds the
		/// template's last row and column, inserts DataStartCol - 1 blank columns at B, writes LL
		/// and UL labels under the template, imports the XML four rows below its last row, writes
		/// LimitsArray into the limit rows, auto-fills each template row across the data columns,
		/// optionally writes unit labels, then highlights, charts and saves. MapName only gets a
		/// default. Any exception ends as false with warnstring.
		/// </summary>
		public static bool ImportXmlinExcelWithStats(string MapName, string WorkBookName, string XmlFileName, double [,]LimitsArray, string TemplateFileName, int DataStartCol,
			bool IncludeCharts, bool DoHiglight, string[] UnitLabels, bool showExcel, out string warnstring )
		{
			warnstring="";
			string errmsg="";
			structRangeProperty defProperty;
			object MISS= Missing.Value;

			// Trim on a null name throws before the try, so nulls surface as exceptions.
			if(XmlFileName.Trim().Length==0)
				XmlFileName = "\\temp\\formatxml.xml";

			if(MapName.Trim().Length==0)
				MapName="test";

			if(WorkBookName.Trim().Length==0)
				WorkBookName="c:\\temp\\FormatExcel.xls";

			Excel.Application oExcel=null;
			Workbook oWB=null;
			try
			{
				if(!OpenExcelWithWorkBook(ref oExcel, WorkBookName, out oWB, showExcel, out errmsg))
				{
					warnstring = "Error Importing XML with stats - " + errmsg;
					return false;
				}

				// Passing the template path as the Type argument inserts the template's sheet,
				// which is then treated as the worksheet to fill.
				Worksheet oSheet = (Worksheet)oWB.Sheets.Add(System.Reflection.Missing.Value
					,System.Reflection.Missing.Value, System.Reflection.Missing.Value, TemplateFileName);

				//determine where this is in the template
				Range oRange = (Excel.Range) oSheet.Cells[65536,1];

				// Goes from A65536 up to the last filled cell in column A, then right along that
				// row to the end of its run of filled cells. With column A ending at A10 and
				// A10:H10 filled, the template's last row is 10 and its last column 8. The
				// template must lie above row 65536, the last row of the older grid.
				oRange = oRange.get_End(XlDirection.xlUp).get_End(XlDirection.xlToRight);
				int LL_UL_ColLastWithData=oRange.Column;
				int Row_LastWithData=oRange.Row;

				// Row 1 just right of the template is taken to hold default formatting;
				// HighlightRowsInWideView later stamps it onto the data header cells.
				oRange = (Excel.Range)oSheet.Cells[1,LL_UL_ColLastWithData+1];

				//save the default settings
				defProperty = new structRangeProperty();
				defProperty.WrapText = oRange.WrapText;
				defProperty.ColumnWidth = oRange.ColumnWidth;
				defProperty.HorizontalAlignment = oRange.HorizontalAlignment;
				defProperty.VerticalAlignment = oRange.VerticalAlignment;
				defProperty.LineStyle = oRange.Borders.LineStyle;

				oRange = (Excel.Range)oSheet.Cells[1,2];
				oRange.Select();

				// Each insert at column B pushes the template right by one. With DataStartCol 3,
				// two columns go in and the template's last column moves from 8 to 10, which is
				// why LL_UL_ColLastWithData + ExtraCol serves as the first limit and data column
				// from here on.
				int ExtraCol=(DataStartCol-1);
				for(int extrairg=0;extrairg<ExtraCol; extrairg++)
				{
					oRange.EntireColumn.Insert(XlDirection.xlToRight,MISS);
				}

				//move to the next headder data
				oRange = (Excel.Range) oSheet.Cells[65536,1];
				// One row below the template's last row, in column B; End(xlToLeft) from there
				// reaches column A, so LL lands in A11 and UL in A12 for a template ending on row
				// 10.
				oRange= oRange.get_End(XlDirection.xlUp).get_Offset(1,1);
				oRange.get_End(XlDirection.xlToLeft).get_Offset(0,0).Value2="LL";
				int LL_Row=Row_LastWithData+1;
				oRange.get_End(XlDirection.xlToLeft).get_Offset(1,0).Value2="UL";
				int UL_Row=Row_LastWithData+2;

				Excel.XmlMap oMap;
				// The list header goes on row 14 for a template ending on row 10, leaving row 13
				// empty between the UL row and the data.
				int tmpStartRow = Row_LastWithData+4;
				((Excel.Workbook)oExcel.ActiveWorkbook).XmlImport(XmlFileName,out oMap,false,(Excel.Range)oSheet.Cells[tmpStartRow,1]);

				((Excel.Workbook)oExcel.ActiveWorkbook).Save();

				oRange = (Excel.Range)oSheet.Cells[tmpStartRow,1];
				oRange = oRange.get_End(XlDirection.xlToRight);

				// The last column of the unbroken run of headers on the import row marks the last
				// data column.
				int DataEndCol = oRange.Column;
				oRange = (Excel.Range)oSheet.Cells[Row_LastWithData+1,LL_UL_ColLastWithData+ExtraCol];

				// The limit block runs from the template's shifted last column to DataEndCol
				// inclusive: columns 10 to 25 give 16, so LimitsArray should be 2 by 16, its first
				// row going onto the LL row.
				int ResizeCol = DataEndCol-(LL_UL_ColLastWithData+ExtraCol)+1;
				oRange=oRange.get_Resize(2,ResizeCol);

				oRange.set_Value(MISS,LimitsArray);
				// Each template row is auto-filled from its cell in the shifted last column to
				// DataEndCol, carrying its formulas across every data column. The try wraps the
				// whole loop, so one row that fails stops the rows after it.
				try
				{
					for (int i=1;i<=Row_LastWithData;i++)
					{
						oRange= oSheet.get_Range(oSheet.Cells[i,LL_UL_ColLastWithData+ExtraCol],oSheet.Cells[i,LL_UL_ColLastWithData+ExtraCol]);
						oRange.Select();				
						oRange.AutoFill(oSheet.get_Range(oSheet.Cells[i,LL_UL_ColLastWithData+ExtraCol],oSheet.Cells[i,DataEndCol]),Excel.XlAutoFillType.xlFillDefault);
					}
				}
				catch{}

				string tmpUnit;
				// A12 is checked for a units label. An empty A12 has a null Value2, so ToString
				// throws and the whole import returns false.
				oRange = (Excel.Range)oSheet.Cells[12,1];
				tmpUnit = oRange.Value2.ToString();
				if (tmpUnit.ToLower().Trim()=="units of measure")
				{
					if (UnitLabels!=null)
					{
						// Unit labels go on row 12 starting one column left of the first limit
						// column and running for as many cells as there are labels.
						oRange=(Excel.Range)oSheet.Cells[12,LL_UL_ColLastWithData+ExtraCol-1];
						oRange=oRange.get_Resize(1,UnitLabels.Length);
						oRange.set_Value(System.Reflection.Missing.Value,UnitLabels);
					}
				}

				oRange= (Excel.Range) oSheet.Cells[tmpStartRow,1] ;
				oRange = oRange.get_End(XlDirection.xlDown);
				// The last row of the unbroken run in column A below the list header is taken as
				// the last data row.
				int DataEndRow = oRange.Row;

				// Collects the layout found above for HighlightRowsInWideView: limits on LL_Row
				// and UL_Row, header on tmpStartRow, data from the shifted template column to
				// DataEndCol.
				HighlightDataWide tmpDataHighlight = new HighlightDataWide();
				tmpDataHighlight.DataStartCol = LL_UL_ColLastWithData+ExtraCol;
				tmpDataHighlight.DataEndCol = DataEndCol;
				tmpDataHighlight.DataEndRow = DataEndRow;
				tmpDataHighlight.DataRow = tmpStartRow;
				tmpDataHighlight.LLRow = LL_Row;
				tmpDataHighlight.ULRow = UL_Row;
				tmpDataHighlight.InputSheet = oSheet;
				tmpDataHighlight.oExcel = oExcel;
				tmpDataHighlight.defProperty = defProperty;
				// Highlighting runs on this thread and finishes before any chart reads the sheet
				// and before the save below.
				if (DoHiglight)
				{
					ExcelFunctions.HighlightRowsInWideView(tmpDataHighlight);
				}
				if(IncludeCharts)
				{
					StartChart(oWB,oSheet);
				}

				// Ends with Excel visible and under user control whatever showExcel was, before
				// the final save.
				oExcel.Visible=false;
				oExcel.Visible=true;
				oExcel.UserControl=true;

				oWB.Save();
			}
			catch(System.Exception ex)
			{
				warnstring="Error Importing XML with Stats: "+ex.Message;
				return false;
			}

			return true;
		}

        /// <summary>
        /// Same template import as ImportXmlinExcelWithStats, with two additions: the data sheet is
        /// named from sheetname and the time, and with plotyield a chart sheet plots row 15 when
        /// A14 reads exactly Yield, with hyperlinks between the two sheets. Unit labels here start
        /// at the first limit column. Any exception ends as false with warnstring.
        /// </summary>
        public static bool IVImportXmlinExcelWithStats(string MapName, string WorkBookName, string XmlFileName, double[,] LimitsArray, 
            string TemplateFileName, int DataStartCol, bool IncludeCharts, bool DoHiglight, string[] UnitLabels, bool plotyield, 
            string sheetname, bool showExcel, out string warnstring)
        {
            warnstring = "";
            string errmsg = "";
            structRangeProperty defProperty;
            object MISS = Missing.Value;

            if (XmlFileName.Trim().Length == 0)
                XmlFileName = "\\temp\\formatxml.xml";

            if (MapName.Trim().Length == 0)
                MapName = "test";

            if (WorkBookName.Trim().Length == 0)
                WorkBookName = "c:\\temp\\FormatExcel.xls";

            Excel.Application oExcel = null;
            Workbook oWB = null;
            try
            {
                if (!OpenExcelWithWorkBook(ref oExcel, WorkBookName, out oWB, showExcel, out errmsg))
                {
                    warnstring = "Error Importing IV XML - " + errmsg;
                    return false;
                }

                Worksheet oSheet = (Worksheet)oWB.Sheets.Add(System.Reflection.Missing.Value
                    , System.Reflection.Missing.Value, System.Reflection.Missing.Value, TemplateFileName);

                // The name is DT, sheetname and the current time with slashes and colons removed
                // but spaces kept. Excel rejects names that are too long, duplicated or use
                // characters it does not allow; the fallback drops the prefix and sheetname, and
                // if that fails too the exception ends the whole import.
                string dt = "DT " + sheetname;
                try
                {
                    dt = dt + " " + System.DateTime.Now.ToString();
                    dt = dt.Replace("/", "");
                    dt = dt.Replace(":", "");
                    oSheet.Name = dt;
                }
                catch
                {
                    dt = System.DateTime.Now.ToString();
                    dt = dt.Replace("/", "");
                    dt = dt.Replace(":", "");
                    oSheet.Name = dt;
                }

                //determine where this is in the template
                Range oRange = (Excel.Range)oSheet.Cells[65536, 1];

                // Same template measuring as the other importer: last filled cell of column A,
                // then the end of that row's run.
                oRange = oRange.get_End(XlDirection.xlUp).get_End(XlDirection.xlToRight);
                int LL_UL_ColLastWithData = oRange.Column;
                int Row_LastWithData = oRange.Row;

                oRange = (Excel.Range)oSheet.Cells[1, LL_UL_ColLastWithData + 1];

                //save the default settings
                defProperty = new structRangeProperty();
                defProperty.WrapText = oRange.WrapText;
                defProperty.ColumnWidth = oRange.ColumnWidth;
                defProperty.HorizontalAlignment = oRange.HorizontalAlignment;
                defProperty.VerticalAlignment = oRange.VerticalAlignment;
                defProperty.LineStyle = oRange.Borders.LineStyle;

                oRange = (Excel.Range)oSheet.Cells[1, 2];
                oRange.Select();

                // Inserting DataStartCol - 1 columns at B shifts the template right, as in the
                // other importer.
                int ExtraCol = (DataStartCol - 1);
                for (int extrairg = 0; extrairg < ExtraCol; extrairg++)
                {
                    oRange.EntireColumn.Insert(XlDirection.xlToRight, MISS);
                }

                //move to the next headder data
                oRange = (Excel.Range)oSheet.Cells[65536, 1];
                oRange = oRange.get_End(XlDirection.xlUp).get_Offset(1, 1);
                oRange.get_End(XlDirection.xlToLeft).get_Offset(0, 0).Value2 = "LL";
                int LL_Row = Row_LastWithData + 1;
                oRange.get_End(XlDirection.xlToLeft).get_Offset(1, 0).Value2 = "UL";
                int UL_Row = Row_LastWithData + 2;

                Excel.XmlMap oMap;
                int tmpStartRow = Row_LastWithData + 4;
                ((Excel.Workbook)oExcel.ActiveWorkbook).XmlImport(XmlFileName, out oMap, false, (Excel.Range)oSheet.Cells[tmpStartRow, 1]);

                ((Excel.Workbook)oExcel.ActiveWorkbook).Save();

                oRange = (Excel.Range)oSheet.Cells[tmpStartRow, 1];
                oRange = oRange.get_End(XlDirection.xlToRight);

                int DataEndCol = oRange.Column;
                oRange = (Excel.Range)oSheet.Cells[Row_LastWithData + 1, LL_UL_ColLastWithData + ExtraCol];

                int ResizeCol = DataEndCol - (LL_UL_ColLastWithData + ExtraCol) + 1;
                oRange = oRange.get_Resize(2, ResizeCol);

                // LimitsArray fills the two-row block under the template from the shifted last
                // column, the LL row first.
                oRange.set_Value(MISS, LimitsArray);
                try
                {
                    for (int i = 1; i <= Row_LastWithData; i++)
                    {
                        oRange = oSheet.get_Range(oSheet.Cells[i, LL_UL_ColLastWithData + ExtraCol], oSheet.Cells[i, LL_UL_ColLastWithData + ExtraCol]);
                        oRange.Select();
                        oRange.AutoFill(oSheet.get_Range(oSheet.Cells[i, LL_UL_ColLastWithData + ExtraCol], oSheet.Cells[i, DataEndCol]), Excel.XlAutoFillType.xlFillDefault);
                    }
                }
                catch { }

                string tmpUnit;
                oRange = (Excel.Range)oSheet.Cells[12, 1];
                // A null A12 makes ToString throw and the import return false.
                tmpUnit = oRange.Value2.ToString();
                if (tmpUnit.ToLower().Trim() == "units of measure")
                {
                    if (UnitLabels != null)
                    {
                        // Labels start at the first limit column here and run right for
                        // UnitLabels.Length cells.
                        oRange = (Excel.Range)oSheet.Cells[12, LL_UL_ColLastWithData + ExtraCol];
                        oRange = oRange.get_Resize(1, UnitLabels.Length);
                        oRange.set_Value(System.Reflection.Missing.Value, UnitLabels);
                    }
                }

                oRange = (Excel.Range)oSheet.Cells[tmpStartRow, 1];
                oRange = oRange.get_End(XlDirection.xlDown);
                int DataEndRow = oRange.Row;

                HighlightDataWide tmpDataHighlight = new HighlightDataWide();
                tmpDataHighlight.DataStartCol = LL_UL_ColLastWithData + ExtraCol;
                tmpDataHighlight.DataEndCol = DataEndCol;
                tmpDataHighlight.DataEndRow = DataEndRow;
                tmpDataHighlight.DataRow = tmpStartRow;
                tmpDataHighlight.LLRow = LL_Row;
                tmpDataHighlight.ULRow = UL_Row;
                tmpDataHighlight.InputSheet = oSheet;
                tmpDataHighlight.oExcel = oExcel;
                tmpDataHighlight.defProperty = defProperty;
                if (DoHiglight)
                {
                    ExcelFunctions.HighlightRowsInWideView(tmpDataHighlight);
                }
                if (IncludeCharts)
                {
                    StartChart(oWB, oSheet);
                }

                //append yield graph
                if (plotyield)
                {
                    // A14 must read exactly Yield, case included, for the chart to be made; a null
                    // A14 throws and the import returns false after the workbook has already been
                    // saved once.
                    oRange = (Excel.Range)oSheet.Cells[14, 1];
                    string tmphead2 = oRange.Value2.ToString();
                    if (tmphead2 == "Yield")
                    {
                        // Values come from row 15 across the limit columns and category labels
                        // from the list header row over the same span; with limits starting in
                        // column 10 and ResizeCol 16 both run over columns 10 to 25.
                        Excel.Range oRangeYield = (Excel.Range)oSheet.Cells[1, 1];
                        Excel.Range oRangeYield2 = (Excel.Range)oSheet.Cells[1, 1];
                        oRangeYield = oRangeYield.get_Range(oSheet.Cells[15, LL_UL_ColLastWithData + ExtraCol],
                            oSheet.Cells[15, LL_UL_ColLastWithData + ExtraCol + ResizeCol - 1]);
                        oRangeYield2 = oRangeYield2.get_Range(oSheet.Cells[tmpStartRow, LL_UL_ColLastWithData + ExtraCol],
                            oSheet.Cells[tmpStartRow, LL_UL_ColLastWithData + ExtraCol + ResizeCol - 1]);

                        try
                        {
                            //create sheet 
                            Excel.Worksheet oSheet2 = (Excel.Worksheet)oWB.Sheets.Add(System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value, System.Reflection.Missing.Value);

                            // The chart sheet name follows the same pattern with a CH prefix and
                            // the same fallback.
                            string ch = sheetname;
                            try
                            {
                                ch = "CH " + sheetname + " " + System.DateTime.Now.ToString();
                                ch = ch.Replace("/", "");
                                ch = ch.Replace(":", "");
                                oSheet2.Name = ch;
                            }
                            catch
                            {
                                ch = "CH " + System.DateTime.Now.ToString();
                                ch = ch.Replace("/", "");
                                ch = ch.Replace(":", "");
                                oSheet2.Name = ch;
                            }

                            Excel.ChartObjects xlCharts = (Excel.ChartObjects)oSheet2.ChartObjects(System.Reflection.Missing.Value);
                            // Position and size are in points: 150 from the left, 20 from the top,
                            // 640 wide and 480 high.
                            Excel.ChartObject myChart = xlCharts.Add(150, 20, 640, 480);
                            Excel.Chart chartPage = myChart.Chart;

                            // Plotting by rows makes the single row 15 one series, which the lines
                            // below rename, color and label with the header cells.
                            chartPage.SetSourceData(oRangeYield, Excel.XlRowCol.xlRows);
                            myChart.Chart.ChartType = Excel.XlChartType.xlColumnClustered;

                            Excel.Series seriesYield = (Excel.Series)chartPage.SeriesCollection(1);

                            seriesYield.XValues = oRangeYield2;
                            seriesYield.Name = "Failure Rate";
                            seriesYield.Interior.ColorIndex = 3;

                            //format the chart
                            chartPage.PlotArea.Interior.ColorIndex = 2;
                            Excel.Axis xAxis;
                            xAxis = (Excel.Axis)chartPage.Axes(Excel.XlAxisType.xlCategory, Excel.XlAxisGroup.xlPrimary);
                            xAxis.HasMinorGridlines = false;
                            xAxis.HasMajorGridlines = false;

                            // Get Y axis.
                            Excel.Axis yAxis = (Excel.Axis)chartPage.Axes(Excel.XlAxisType.xlValue,
                                Excel.XlAxisGroup.xlPrimary);
                            yAxis.HasMinorGridlines = false;
                            yAxis.HasMajorGridlines = false;

                            try
                            {
                                // Add Titles.
                                chartPage.HasTitle = true;
                                chartPage.ChartTitle.Text = "Failure Rate - " + sheetname + " " + System.DateTime.Now.ToString();
                            }
                            catch (Exception ex)
                            {
                                // A title failure shows a message box, which blocks until
                                // dismissed, and the chart is kept.
                                System.Windows.Forms.MessageBox.Show(ex.Message, "QTM Data Manager");
                            }

                            //setting back link
                            string txt = "Back to Main Sheet";
                            // oRange is still A14 here, so the chart sheet's first cell links back
                            // to it, and A14 links to the chart sheet's A1 with its own text as
                            // the link text. Both addresses are R1C1 with the external flag set.
                            Excel.Range firstCell = (Excel.Range)oSheet2.Cells[1, 1];
                            firstCell.Hyperlinks.Add(firstCell, "", oRange.get_Address(true, true, Excel.XlReferenceStyle.xlR1C1, true, true),
                                "", txt);
                            // Column A is widened to the link text's character count so the text
                            // fits.
                            firstCell.EntireColumn.ColumnWidth = txt.Length;

                            oRange.Hyperlinks.Add(oRange, "", firstCell.get_Address(true, true, Excel.XlReferenceStyle.xlR1C1, true, true),
                                "", oRange.Value2.ToString());
                        }
                        catch (System.Exception ex)
                        {
                            warnstring = "Error Importing IV XML with Stats - " + ex.Message;
                            return false;
                        }
                    }
                }

                oExcel.Visible = false;
                oExcel.Visible = true;
                oExcel.UserControl = true;

                oWB.Save();
            }
            catch (System.Exception ex)
            {
                warnstring = "Error Importing IV XML - " + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds one box-and-whisker chart to a sheet named Box - &lt;WorksheetName&gt;, created
        /// when missing, in the given or default workbook. The series come from comma-separated
        /// strings turned into array constants, charts are laid out two per row by how many the
        /// sheet already holds, and the y axis range is padded by 10% at each end. Excel is hidden
        /// while building and shown again at the end; exceptions end as false.
        /// </summary>
        public static bool CreateBoxChart(string WorkbookName, string WorksheetName,string Q1CSVData, 
			string MinCSVData,string MedianCSVData, string MaxCSVData, string Q3CSVData, string MeanCSVData, 
			string XAxisLabelsCSV, double smallestMin, double highestMax, string chartTitle, string ParamName,string UpperLimit,
			string LowerLimit, int NumberOfPlots, bool showExcel,out string warnstring)
		{
			warnstring="";
			string err="";
			
			try
			{	
				Excel.Application oExcel=null;
				Workbook oWB=null;
				// An empty workbook name falls back to the fixed default workbook path.
				if (WorkbookName.Length>0)
				{
					
					if (!OpenExcelWithWorkBook(ref oExcel, WorkbookName, out oWB, showExcel, out err))
					{
						warnstring="Error Creating Box Chart - "+err;
						return false;
					}
				}
				else
				{
					if (!OpenExcelWithWorkBook(ref oExcel, "c:\\temp\\FormatExcel.xls", out oWB,showExcel, out err))
					{
						warnstring="Error Creating Box Chart - "+err;
						return false;
					}
				}
			
				string BoxChartSheet;
				if(WorksheetName.Length>0)
				{
					BoxChartSheet = "Box - "+WorksheetName;
				}
				else
				{
					BoxChartSheet = "Box - New Sheet";
				}

				oExcel.Visible=false;
				Excel.Worksheet boxWS=null;
				try
				{
					Excel.Worksheet ws;
					// The name match is exact and case-sensitive; on a match the index is pushed
					// past Count to end the loop. Any error in the lookup or the rename falls to
					// the catch, which adds and names a sheet again, and a failure there ends the
					// method.
					for (int i=1;i<=oWB.Worksheets.Count;i++)
					{
						ws = (Excel.Worksheet)oWB.Worksheets.get_Item(i);
						if (ws.Name==BoxChartSheet)
						{
							boxWS= (Excel.Worksheet)oWB.Worksheets.get_Item(i);
							i=oWB.Worksheets.Count + 1;
						}
					}

					if  (boxWS==null)
					{
						boxWS= (Excel.Worksheet)oWB.Worksheets.Add(System.Reflection.Missing.Value , System.Reflection.Missing.Value , System.Reflection.Missing.Value , System.Reflection.Missing.Value);
						boxWS.Name = BoxChartSheet;
					}
				}
				catch
				{
					boxWS= (Excel.Worksheet)oWB.Worksheets.Add(System.Reflection.Missing.Value , System.Reflection.Missing.Value , System.Reflection.Missing.Value , System.Reflection.Missing.Value);
					boxWS.Name = BoxChartSheet;
				}

				BoxWhiskerData BWData = new BoxWhiskerData();
				BWData.ChartTitle=chartTitle;
				BWData.YAxisTitle=ParamName;
				BWData.CategoryXLabels=XAxisLabelsCSV;
				BWData.CurrentWorkBook=oWB;
				BWData.CurrentWorkSheet=boxWS;
				BWData.WidthPoint=450;
				// Height keeps a 4:3 shape with integer arithmetic: 450*3/4 = 1350/4 = 337 points.
				BWData.HeightPoint=(int)(BWData.WidthPoint *3/4);
				BWData.NumberOfPlots=NumberOfPlots;
					
				BWData.MaxSeries=new structDataSeries("Max",MaxCSVData);
				BWData.MedianSeries= new structDataSeries("Median",MedianCSVData);
				BWData.MinSeries = new structDataSeries("Min",MinCSVData);
				BWData.Quartlie1Series = new structDataSeries("Q1",Q1CSVData);
				BWData.Quartlie3Series = new structDataSeries("Q3",Q3CSVData);
				BWData.MeanSeries = new structDataSeries("Mean",MeanCSVData);
				BWData.UpperLimit=new structDataSeries("UL",UpperLimit);
				BWData.LowerLimit=new structDataSeries("LL",LowerLimit);

				Excel.ChartObjects ChObjs = (Excel.ChartObjects)boxWS.ChartObjects(System.Reflection.Missing.Value);
				//charts are placed two per row
				int row=0;
				int col=0;
				if(ChObjs.Count > 0)
				{
					// The count of charts already there picks the slot: Count % 2 gives the
					// horizontal step and Count / 2 the vertical one. With three charts already on
					// the sheet the new one goes 450 points right and 337 down; an empty sheet
					// puts it at point 1,1.
					row=ChObjs.Count % 2;
					col=ChObjs.Count/2;

					BWData.TopPoint=col*BWData.HeightPoint;
					BWData.LeftPoint=row*BWData.WidthPoint;
				}
				else
				{
					BWData.TopPoint=1;
					BWData.LeftPoint=1;
				}

				//set the high and low
				double tmpMaxScale = highestMax + Math.Abs(0.1 * highestMax);
				double tmpMinScale = smallestMin - Math.Abs(0.1 * smallestMin);

				BWData.MaximumScale=Math.Round(tmpMaxScale,3);
				BWData.MinimumScale=Math.Round(tmpMinScale,3);

				double tmpStepSize=Math.Abs((tmpMaxScale-tmpMinScale)/10);
				//determine the y axic step size
				tmpStepSize= Math.Round(tmpStepSize,3);
				if (tmpStepSize==0)
					tmpStepSize=0.1;
				BWData.StepSize=tmpStepSize;


				int scrollRow, scrollCol;
				// The window is then scrolled to the top-left cell of the new chart so it is on
				// screen.
				AddBoxChart(BWData, out scrollRow, out scrollCol);
				boxWS.Activate();
				Excel.Window wnd = oExcel.ActiveWindow;
				wnd.ScrollRow = scrollRow;
				wnd.ScrollColumn = scrollCol;

				oExcel.Visible=true;

				return true;
			}
			catch(Exception ex)
			{
				warnstring="Error Creating Box Chart - "+ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Draws a box plot with a line chart: six series are added in the order Q1, Min, Median,
		/// Mean, Max, Q3. The order matters because up-down bars join the first and last series of
		/// the group, Q1 and Q3, forming the box, while high-low lines join each category's highest
		/// and lowest values, Min to Max, forming the whiskers. Median and Mean get their own
		/// markers. Limits are added afterwards as scatter series with error bars.
		/// </summary>
		public static void AddBoxChart(BoxWhiskerData bwData, out int scrollRow, out int scrollCol)
		{
			Excel.Worksheet CWS = bwData.CurrentWorkSheet;
			Excel.ChartObjects ChObjs = (Excel.ChartObjects)CWS.ChartObjects(System.Reflection.Missing.Value);

			Excel.ChartObject ChObj = ChObjs.Add(bwData.LeftPoint,bwData.TopPoint,bwData.WidthPoint,bwData.HeightPoint);
			Excel.Chart myChart = ChObj.Chart;

			myChart.ChartType = Excel.XlChartType.xlLineMarkers;
			myChart.PlotBy = Excel.XlRowCol.xlRows;
			Excel.SeriesCollection mySeries = (Excel.SeriesCollection)myChart.SeriesCollection(System.Reflection.Missing.Value);


			Excel.Series seriesQ1 = mySeries.NewSeries();
			seriesQ1.Name = bwData.Quartlie1Series.Name;
			seriesQ1.Values = bwData.Quartlie1Series.Values;
			// Category labels are set once, on the first series, and apply to the whole chart.
			seriesQ1.XValues = bwData.CategoryXLabels; 
			seriesQ1.Smooth= false;
			seriesQ1.Border.LineStyle = -4142;
			
			Excel.Series seriesMin = mySeries.NewSeries();
			seriesMin.Name = bwData.MinSeries.Name;
			seriesMin.Values = bwData.MinSeries.Values;
			seriesMin.Smooth = false;
			seriesMin.Border.LineStyle = -4142;
			
			Excel.Series seriesMedian = mySeries.NewSeries();
			seriesMedian.Name =bwData.MedianSeries.Name;
			seriesMedian.Values = bwData.MedianSeries.Values;
			seriesMedian.Smooth= false;
			seriesMedian.Border.LineStyle = -4142;
			seriesMedian.MarkerBackgroundColorIndex = (Excel.XlColorIndex)1;
			seriesMedian.MarkerForegroundColorIndex = (Excel.XlColorIndex)1;
			seriesMedian.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleTriangle;
			seriesMedian.Smooth = false;
			seriesMedian.MarkerSize = 5;
			seriesMedian.Shadow=false;

			Excel.Series seriesMean = mySeries.NewSeries();
			seriesMean.Name = bwData.MeanSeries.Name;
			seriesMean.Values = bwData.MeanSeries.Values;
			seriesMean.Smooth=false; 
			seriesMean.Border.LineStyle = -4142;
			seriesMean.MarkerBackgroundColorIndex = (Excel.XlColorIndex)10;
			seriesMean.MarkerForegroundColorIndex = (Excel.XlColorIndex)10; 
			seriesMean.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleCircle;
			seriesMean.Smooth = false;
			seriesMean.MarkerSize = 5;
			seriesMean.Shadow=false;

			Excel.Series seriesMax = mySeries.NewSeries();
			seriesMax.Name = bwData.MaxSeries.Name;
			seriesMax.Values = bwData.MaxSeries.Values;
			seriesMax.Smooth= false;
			seriesMax.Border.LineStyle = -4142;

			Excel.Series seriesQ3 = mySeries.NewSeries();
			seriesQ3.Name = bwData.Quartlie3Series.Name;
			seriesQ3.Values = bwData.Quartlie3Series.Values;
			seriesQ3.Smooth= false;
			seriesQ3.Border.LineStyle = -4142;
			
			//create the Upper Limit and Lower Limit Series
			Excel.Series seriesUpperLimit = mySeries.NewSeries();
			Excel.LegendEntry legEntry;
			try
			{
				// Each limit series is turned into an XY scatter series, which takes it out of the
				// line group, and gets horizontal error bars of NumberOfPlots on both sides of
				// each point so it draws a line across the categories. If any step fails the
				// half-built series is deleted, leaving the chart without that limit.
				seriesUpperLimit.Name = bwData.UpperLimit.Name;
				seriesUpperLimit.Values = bwData.UpperLimit.Values;
				seriesUpperLimit.Smooth= false;
				seriesUpperLimit.Border.LineStyle = -4142;

				seriesUpperLimit.ChartType = Excel.XlChartType.xlXYScatter;
				seriesUpperLimit.ErrorBar(
					Excel.XlErrorBarDirection.xlX,
					Excel.XlErrorBarInclude.xlErrorBarIncludeBoth, 
					Excel.XlErrorBarType.xlErrorBarTypeFixedValue, 
					bwData.NumberOfPlots, 
					System.Reflection.Missing.Value);			
				seriesUpperLimit.ErrorBars.Border.LineStyle = Excel.XlLineStyle.xlContinuous;
                seriesUpperLimit.ErrorBars.Border.ColorIndex = 3;
				seriesUpperLimit.ErrorBars.Border.Weight = Excel.XlBorderWeight.xlThin;
				legEntry= (Excel.LegendEntry)myChart.Legend.LegendEntries(mySeries.Count-1);
				legEntry.LegendKey.Border.ColorIndex=3;
			}
			catch
			{
				seriesUpperLimit.Delete();
			}
			Excel.Series seriesLowerLimit = mySeries.NewSeries();
			try
			{
				seriesLowerLimit.Name = bwData.LowerLimit.Name;
				seriesLowerLimit.Values = bwData.LowerLimit.Values;
				seriesLowerLimit.Smooth= false;
				seriesLowerLimit.Border.LineStyle = -4142;
				seriesLowerLimit.ChartType = Excel.XlChartType.xlXYScatter;

				seriesLowerLimit.ErrorBar(
					Excel.XlErrorBarDirection.xlX,
					Excel.XlErrorBarInclude.xlErrorBarIncludeBoth, 
					Excel.XlErrorBarType.xlErrorBarTypeFixedValue, 
					bwData.NumberOfPlots, 
					System.Reflection.Missing.Value);			
				seriesLowerLimit.ErrorBars.Border.LineStyle = Excel.XlLineStyle.xlContinuous;
				seriesLowerLimit.ErrorBars.Border.ColorIndex = 41;
				seriesLowerLimit.ErrorBars.Border.Weight = Excel.XlBorderWeight.xlThin;
				legEntry= (Excel.LegendEntry)myChart.Legend.LegendEntries(mySeries.Count);
				legEntry.LegendKey.Border.ColorIndex=41;
			}
			catch
			{
				seriesLowerLimit.Delete();
			}

			// ChartGroups(1) is the line group holding the six box series; high-low lines and
			// up-down bars are turned on there.
			Excel.ChartGroups MyCgs = (Excel.ChartGroups)myChart.ChartGroups(System.Reflection.Missing.Value);
			Excel.ChartGroup MyCg = (Excel.ChartGroup)myChart.ChartGroups(1);
			MyCg.HasDropLines = false;
			MyCg.HasHiLoLines = true;
			MyCg.HasUpDownBars = true;
			MyCg.GapWidth = 150;
			try
			{
				MyCg.UpBars.Interior.ColorIndex = 40;
				MyCg.UpBars.Interior.PatternColorIndex = 1; 
				MyCg.UpBars.Interior.Pattern = Excel.XlPattern.xlSolid;
			}
			catch{}

			//format the chart
			Excel.Axis yAxis = (Excel.Axis)myChart.Axes(Excel.XlAxisType.xlValue,Excel.XlAxisGroup.xlPrimary);
			yAxis.HasMajorGridlines = false;
			yAxis.HasMinorGridlines = false;
			yAxis.HasDisplayUnitLabel = true;
			yAxis.TickLabels.Font.Size = 8;
			yAxis.MinimumScale = bwData.MinimumScale;
			yAxis.MaximumScale = bwData.MaximumScale;
			yAxis.MajorUnit =  bwData.StepSize;
			yAxis.HasTitle = true;
			yAxis.AxisTitle.Text = bwData.YAxisTitle;
			// The category axis crosses at the bottom of the scale, so labels stay below the boxes
			// even when values are negative.
			yAxis.CrossesAt = bwData.MinimumScale;
			
			Excel.Axis xAxis = (Excel.Axis)myChart.Axes(Excel.XlAxisType.xlCategory,Excel.XlAxisGroup.xlPrimary);
			xAxis.HasMajorGridlines = false;
			xAxis.HasMinorGridlines= false;
			xAxis.TickLabels.Font.Size = 8;
			xAxis.TickLabels.Alignment=-4108;
			xAxis.TickLabels.Offset=100;
			xAxis.TickLabels.Orientation=Excel.XlTickLabelOrientation.xlTickLabelOrientationHorizontal;

			// Title and plot area styling failures are ignored; the chart still counts as created.
			try
			{
				myChart.HasTitle = true;
				myChart.ChartTitle.Text= bwData.ChartTitle+"\n "+DateTime.Now.ToString();
				myChart.ChartTitle.Font.Size=10;
				myChart.PlotArea.Interior.ColorIndex=2;
				myChart.PlotArea.Interior.PatternColorIndex=1;
				myChart.PlotArea.Interior.Pattern = Excel.XlPattern.xlSolid;
			}
			catch
			{}

			// Scroll targets default to 1 when the chart's top-left cell cannot be read.
			try
			{
				scrollRow = (int)ChObj.TopLeftCell.Row;
			}
			catch
			{
				scrollRow=1;
			}

			try
			{
				scrollCol = (int)ChObj.TopLeftCell.Column;
			}
			catch
			{
				scrollCol=1;
			}
		}

		/// <summary>
		/// For each data column it restores default formatting on the header cell, adds three
		/// conditional formats to the first data cell comparing it with that column's upper and
		/// lower limit cells, then pastes that cell's formats down to DataEndRow. With header row
		/// 14, limits on rows 11 and 12 and column 10, J15 is checked against $J$12 and $J$11 and
		/// its formats go down column J. Any error stops the work silently and skips the save.
		/// </summary>
		public static void HighlightRowsInWideView(object InputValues)
		{
			HighlightDataWide tmpDetails = (HighlightDataWide)InputValues;

			try
			{
				Worksheet oSheet = tmpDetails.InputSheet;
				{
					Range oRange;
					Range oRange2;
					Range oRange3;
					string txt;
					for (int i=tmpDetails.DataStartCol; i<=tmpDetails.DataEndCol; i++)
					{
						oRange = (Excel.Range)oSheet.Cells[tmpDetails.DataRow ,i];
						oRange.WrapText = tmpDetails.defProperty.WrapText;
						oRange.ColumnWidth = tmpDetails.defProperty.ColumnWidth;
						oRange.HorizontalAlignment = tmpDetails.defProperty.HorizontalAlignment;
						oRange.VerticalAlignment = tmpDetails.defProperty.VerticalAlignment;
						oRange.Borders.LineStyle = tmpDetails.defProperty.LineStyle;

						int j=tmpDetails.DataRow+1;
						oRange = (Excel.Range) oSheet.Cells[j,i];
						oRange2 = (Excel.Range) oSheet.Cells[tmpDetails.ULRow,i];
						// The limit row number is passed where get_Address expects the RowAbsolute
						// flag and the column number as ColumnAbsolute; both nonzero, they make
						// the address absolute, so every pasted copy compares with the same two
						// limit cells.
						txt = (string)oRange2.get_Address(tmpDetails.LLRow,i,Excel.XlReferenceStyle.xlA1,System.Reflection.Missing.Value,System.Reflection.Missing.Value);

						oRange3 = (Excel.Range) oSheet.Cells[tmpDetails.LLRow,i];
						string txt2 = (string)oRange3.get_Address(tmpDetails.ULRow,i,Excel.XlReferenceStyle.xlA1,System.Reflection.Missing.Value,System.Reflection.Missing.Value);

						// A value outside the range between the two limit cells gets fill color 3;
						// the second condition, equality with the upper limit, gets color 6, and
						// the third checks equality with the lower limit.
						oRange.FormatConditions.Add(Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlNotBetween, 
							"="+txt,"="+txt2);

						((Excel.FormatCondition)oRange.FormatConditions[1]).Interior.ColorIndex = 3;

						oRange.FormatConditions.Add(Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlEqual, 
							"="+txt,System.Reflection.Missing.Value,System.Reflection.Missing.Value,System.Reflection.Missing.Value,
							System.Reflection.Missing.Value,System.Reflection.Missing.Value);

						((Excel.FormatCondition)oRange.FormatConditions[2]).Interior.ColorIndex = 6;

						oRange.FormatConditions.Add(Excel.XlFormatConditionType.xlCellValue, Excel.XlFormatConditionOperator.xlEqual, 
							"="+txt2,System.Reflection.Missing.Value,System.Reflection.Missing.Value,System.Reflection.Missing.Value,
							System.Reflection.Missing.Value,System.Reflection.Missing.Value);
						// Copying the first data cell and pasting only formats gives every cell
						// down to DataEndRow the same conditions.
						oRange.Copy(System.Reflection.Missing.Value);
						oRange2= oSheet.get_Range(oSheet.Cells[j,i],oSheet.Cells[tmpDetails.DataEndRow,i]);
						oRange2.PasteSpecial(Excel.XlPasteType.xlPasteFormats,Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone,
							System.Reflection.Missing.Value, System.Reflection.Missing.Value);
					}
				}

				((Excel.Workbook)tmpDetails.oExcel.ActiveWorkbook).Save();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds one line chart for a column span: the block from row 1 to row alSeriesNames.Count
		/// over StartCol..StopCol becomes one series per row, each named and styled from
		/// alSeriesNames. The chart is moved onto the data sheet, placed by ChartCounter, and the
		/// span's header cells get a hyperlink to a cell below the chart. Shapes are looked up as
		/// "Chart " plus the shape count, which relies on Excel's default names for embedded charts
		/// matching that count.
		/// </summary>
		private static void CreateChart(Excel.Workbook oWB, Excel.Worksheet oSheet, ChartDataDetails chartDetail, ArrayList alSeriesNames, int ChartCounter, int ColumnHeaderRow)
		{
			Range rngStart, rngStop;

			int StartCol, StopCol;
			StartCol = chartDetail.StartCol;
			StopCol = chartDetail.StopCol;

			rngStart = (Range) oSheet.get_Range(
				oSheet.Cells[1,StartCol],oSheet.Cells[alSeriesNames.Count, StopCol]);

			Excel.Chart oChart = (Excel.Chart)oWB.Charts.Add(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value ,System.Reflection.Missing.Value );

			oChart.ChartWizard(rngStart, Excel.XlChartType.xlLine, System.Reflection.Missing.Value,Excel.XlRowCol.xlRows, 
				System.Reflection.Missing.Value, System.Reflection.Missing.Value,
				System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, 
				System.Reflection.Missing.Value, System.Reflection.Missing.Value );

			ArrayList tmpXLabels = new ArrayList();
			FormatChart(oChart, "Channel", chartDetail.ChartParamName);

			oChart.ChartTitle.Text = chartDetail.ChartTestName + " " + chartDetail.ChartParamName + ": Stats";

			Excel.Series myChartSeries;
			myChartSeries = (Excel.Series)oChart.SeriesCollection(1);

			// ChartInnerLoop is a comma list, assigned as the X values of the first series.
			myChartSeries.XValues= chartDetail.ChartInnerLoop;
			for (int i=0; i<alSeriesNames.Count; i++)
			{
				myChartSeries = (Excel.Series)oChart.SeriesCollection(i+1);
				myChartSeries.Border.LineStyle = -4142;
				myChartSeries.Name = alSeriesNames[i].ToString();
				// Series are styled by name; names not listed keep Excel's defaults.
				switch (myChartSeries.Name)
				{
					case "Average":
						myChartSeries.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStylePlus;
						myChartSeries.MarkerForegroundColor = 5;
						myChartSeries.MarkerBackgroundColorIndex = Excel.XlColorIndex.xlColorIndexNone;
						break;
					case "Min":
						myChartSeries.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDiamond;
						myChartSeries.MarkerForegroundColorIndex = (Excel.XlColorIndex)10;
						myChartSeries.MarkerBackgroundColorIndex = (Excel.XlColorIndex)43;
						myChartSeries.MarkerSize = 7;
						break;
					case "Max":
						myChartSeries.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleTriangle;
						myChartSeries.MarkerForegroundColorIndex = (Excel.XlColorIndex)10; 
						myChartSeries.MarkerBackgroundColorIndex = (Excel.XlColorIndex)43;
						myChartSeries.MarkerSize = 7;
						break;
					case "LL":
						myChartSeries.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDash;
						myChartSeries.MarkerForegroundColorIndex = (Excel.XlColorIndex)3; 
						myChartSeries.MarkerBackgroundColorIndex = (Excel.XlColorIndex)3;
						myChartSeries.MarkerSize = 12;
						break;
					case "UL":
						myChartSeries.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleDash;
						myChartSeries.MarkerForegroundColorIndex = (Excel.XlColorIndex)3; 
						myChartSeries.MarkerBackgroundColorIndex = (Excel.XlColorIndex)3;
						myChartSeries.MarkerSize = 12;
						break;
					case "Avg-3Sig":
						myChartSeries.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleNone;
						myChartSeries.Border.LineStyle = Excel.XlLineStyle.xlContinuous;
						myChartSeries.Border.ColorIndex = 3; 
						myChartSeries.Border.Weight = Excel.XlBorderWeight.xlMedium;
						break;
					case "Avg+3Sig":
						myChartSeries.MarkerStyle = Excel.XlMarkerStyle.xlMarkerStyleNone;
						myChartSeries.Border.LineStyle = Excel.XlLineStyle.xlContinuous;
						myChartSeries.Border.ColorIndex = 5; 
						myChartSeries.Border.Weight = Excel.XlBorderWeight.xlMedium;
						break;
					default:
						break;
				}
			}
			// Moving the chart onto the sheet makes it the newest shape there, the one the
			// placement below addresses.
			oChart.Location(Excel.XlChartLocation.xlLocationAsObject,oSheet.Name );

			Excel.Range rngDest;

			//place the third and maybe later chart below the first one
			if (ChartCounter > 1)
			{
				// Even counters go right of the previous chart at its top; odd ones go back to
				// column A's left edge, just below the previous chart. Charts 1 to 4 thus fill a
				// two-wide grid: 2 beside 1, 3 at the left under that first row, 4 beside 3.
				if (ChartCounter % 2 == 0) // even number
				{
					oSheet.Shapes.Item("Chart " + oSheet.Shapes.Count.ToString()).Left = 
						oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count-1).ToString()).Width;

					float tmpTop = oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count-1).ToString()).Top;
					oSheet.Shapes.Item("Chart " + oSheet.Shapes.Count.ToString()).Top 
						= oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count-1).ToString()).Top;
				}
				else // odd number
				{
					rngDest = oSheet.get_Range("A1",System.Reflection.Missing.Value);
					oSheet.Shapes.Item("Chart " + oSheet.Shapes.Count.ToString()).Left = 
						(float)(double)rngDest.Left;
					float tmpTop = oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count-1).ToString()).Top;
					oSheet.Shapes.Item("Chart " + oSheet.Shapes.Count.ToString()).Top = 
						tmpTop + oSheet.Shapes.Item("Chart " + (oSheet.Shapes.Count-1).ToString()).Height;
				}
				// Each placed chart is stretched 3% in height.
				oSheet.Shapes.Item("Chart " + oSheet.Shapes.Count.ToString()).ScaleHeight(1.03f, 
					Core.MsoTriState.msoFalse,System.Reflection.Missing.Value);
				rngDest = oSheet.Shapes.Item("Chart " + oSheet.Shapes.Count.ToString()).TopLeftCell;
			}
			else
			{
				// The first chart goes two rows under the last non-empty row of column A, at the
				// left edge.
				Excel.Range rngBottom = (Excel.Range)oSheet.Cells[maximumExcelRows,1];
				rngBottom = rngBottom.get_End(Excel.XlDirection.xlUp);
				int BottomRow=rngBottom.Row;
				Excel.Range rngLowestChart =  (Excel.Range)oSheet.Rows.get_Item(BottomRow+2,System.Reflection.Missing.Value);
				oSheet.Shapes.Item(oSheet.Shapes.Count).Top = (float)(double)rngLowestChart.Top; 
				rngDest = oSheet.get_Range("A1",System.Reflection.Missing.Value);
				oSheet.Shapes.Item(oSheet.Shapes.Count).Left = (float)(double)rngDest.Left;
				oSheet.Shapes.Item(oSheet.Shapes.Count).ScaleHeight(1.03f,Core.MsoTriState.msoFalse,System.Reflection.Missing.Value);
				rngDest = oSheet.Shapes.Item(oSheet.Shapes.Count).TopLeftCell;
			}

			// The hyperlink target is column A, 23 rows below the chart's top-left row: a chart
			// whose top-left cell is on row 40 links to A63.
			rngStop = (Range) oSheet.get_Range(
				oSheet.Cells[ColumnHeaderRow,StartCol],oSheet.Cells[ColumnHeaderRow, StopCol]);

			oSheet.Hyperlinks.Add(rngStop, "", 
				"'"+oSheet.Name+"'!A"+(rngDest.Row+23).ToString(),System.Reflection.Missing.Value,System.Reflection.Missing.Value);
		}

		/// <summary>
		/// Finds the header row by looking for the text UUT_SN in column A, then walks header cells
		/// from column 3 to the right end of that row. Each header splits on FormatFunctions.SEP
		/// into test name, parameter and optional condition; runs of adjacent columns with the same
		/// test and parameter become one chart, labelled by the last LOOPS_SEP part of each
		/// condition. Series names are column A from row 1 down to its first empty cell. Every
		/// failure is swallowed, and a failure in one chart skips only that chart.
		/// </summary>
		private static void StartChart(Workbook oWB, Worksheet oSheet)
		{
			ArrayList LLStartEnd = new ArrayList();

			Range rng, rngMax;
			int Row, Col;

			int WorkingRow=3;
			int HeaderRow=0;
			try
			{
				rngMax = (Range) oSheet.Cells[maximumExcelRows,1];
				rngMax = rngMax.get_End(XlDirection.xlUp);
				Row = rngMax.Row;
				// Value2 of a multi-cell range is a 1-based 2-D array, so StatsData[i,1] is the
				// cell on row i of column A.
				rng = oSheet.get_Range(oSheet.Cells[1,1],oSheet.Cells[Row,1]);
				object[,] StatsData;
				StatsData=(object[,])(object)rng.Value2;

				ArrayList LLStatsData = new ArrayList();
				int i=1;
				// The search stops before Row; if UUT_SN is not found HeaderRow stays 0, the
				// Cells[0,1] lookup below throws, and no charts are made.
				for(;i<Row;i++)
				{
					if(StatsData[i,1]!=null)
					{
						if (StatsData[i,1].ToString()=="UUT_SN")
						{
							HeaderRow = i;
							break;
						}
					}
				}

				rngMax = (Range) oSheet.Cells[HeaderRow,1];
				// The header row's last column is the end of its unbroken run of cells from column
				// A.
				rngMax = rngMax.get_End(XlDirection.xlToRight);
				Col = rngMax.Column;

				rng = oSheet.get_Range(oSheet.Cells[1,1],oSheet.Cells[Row,Col]);
				StatsData=(object[,])(object)rng.Value2;

				// WorkingRow holds 3 and is used as the first chart column, so columns A and B are
				// never charted.
				int StartCol = WorkingRow;

				ChartDataDetails chartDetail = new ChartDataDetails();

				string TmpHeader="";
				string PrevHeader="";
				string HeaderName="";
				string HeaderParam="";
				string HeaderCond="";
				string CurHeader="";
				chartDetail.StartCol=StartCol;
				chartDetail.ChartInnerLoop = "";

				for (int j=StartCol; j<=Col; j++)
				{
					// An empty header cell is null in the array, so ToString throws and ends the
					// whole method; a header with fewer than two SEP parts fails the same way at
					// namespit[1].
					TmpHeader = StatsData[HeaderRow,j].ToString();
					if (TmpHeader.Trim().Length>0)
					{
						string[] namespit = TmpHeader.Split(FormatFunctions.SEP);
						HeaderName = namespit[0];
						HeaderParam = namespit[1];

						if(namespit.GetLength(0)>2)
						{				
							HeaderCond = namespit[2];
						}
						else
						{
							HeaderCond="";
						}

						CurHeader = HeaderName + " " + HeaderParam;

						//end and start a new chart
						if(PrevHeader != CurHeader)
						{
							// A change in test and parameter closes the running chart at the
							// previous column and starts the next at this one: with columns 3 to 5
							// sharing one pair and column 6 a new one, the first chart spans 3 to
							// 5 and the next starts at 6.
							chartDetail.ChartParamName = HeaderParam;
							chartDetail.ChartTestName = HeaderName;
							chartDetail.ChartCondName = HeaderCond;

							if (PrevHeader!="")
							{
								//remove the last comma
								chartDetail.StopCol = j-1;
								// Strips the trailing comma from the label list. When no column in
								// the span had a condition the list is empty, LastIndexOf returns
								// -1 and Remove throws, ending the method.
								chartDetail.ChartInnerLoop = chartDetail.ChartInnerLoop.Remove(chartDetail.ChartInnerLoop.LastIndexOf(","),1);
								//queue the current the chart for creation
								LLStartEnd.Add(chartDetail);
								//start the next chart
								chartDetail = new ChartDataDetails();
								chartDetail.StartCol = j;
								chartDetail.ChartInnerLoop = "";
							}

							PrevHeader = CurHeader;
						}

						if (HeaderCond != "")
						{
							string [] looparray = HeaderCond.Split(FormatFunctions.LOOPS_SEP.ToCharArray());

							// Only the last LOOPS_SEP part of the condition is kept as the
							// column's label.
							chartDetail.ChartInnerLoop = chartDetail.ChartInnerLoop + looparray[looparray.GetUpperBound(0)] + ",";
						}
					}
				}
				// The last chart always runs to the header row's last column.
				chartDetail.StopCol = Col;
				chartDetail.ChartInnerLoop = chartDetail.ChartInnerLoop.Remove(chartDetail.ChartInnerLoop.LastIndexOf(","),1);
				LLStartEnd.Add(chartDetail);

				ArrayList alStats = GetSeriesStats(StatsData);

				int ChartCounter = 0;

				// Each chart is built on its own so one failure does not stop the others;
				// ChartCounter counts attempts, failed ones included.
				foreach (ChartDataDetails LoopCharts in LLStartEnd)
				{
					try
					{
						ChartCounter++;
						CreateChart(oWB, oSheet,LoopCharts, alStats, ChartCounter, HeaderRow);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows a data table under the plot and hides the legend. The local named yAxis holds the
		/// category axis and gets XAxisTitle, while xAxis holds the value axis and gets YAxisTitle.
		/// </summary>
		private static void FormatChart(Excel.Chart oChart, string XAxisTitle, string YAxisTitle)
		{
			oChart.HasDataTable = true;
			oChart.DataTable.Font.Size = 7;
			oChart.PlotArea.Interior.ColorIndex = 2;
			oChart.HasLegend = false;

			oChart.HasTitle = true;
			oChart.ChartTitle.Font.Size = 10;

			Excel.Axis yAxis = (Excel.Axis)oChart.Axes(Excel.XlAxisType.xlCategory,
				Excel.XlAxisGroup.xlPrimary);
			yAxis.HasTitle = true;
			yAxis.AxisTitle.Font.Size = 9;
			yAxis.HasMajorGridlines = true;
			yAxis.AxisTitle.Font.Bold = false;
			yAxis.Border.LineStyle = -4142;

			yAxis.AxisTitle.Text = XAxisTitle;
			yAxis.MajorGridlines.Border.ColorIndex = 15;
			yAxis.MajorGridlines.Border.Weight = Excel.XlBorderWeight.xlHairline;
			yAxis.MajorGridlines.Border.LineStyle = Excel.XlLineStyle.xlContinuous;

			Excel.Axis xAxis = (Excel.Axis)oChart.Axes(Excel.XlAxisType.xlValue,
				Excel.XlAxisGroup.xlPrimary);
			xAxis.HasTitle = true;
			xAxis.AxisTitle.Font.Size = 9;
			xAxis.AxisTitle.Font.Bold = false;
			xAxis.TickLabels.Font.Size = 8;
			xAxis.AxisTitle.Text = YAxisTitle;
			xAxis.MajorGridlines.Border.ColorIndex = 15;
			xAxis.MajorGridlines.Border.Weight = Excel.XlBorderWeight.xlHairline;
			xAxis.MajorGridlines.Border.LineStyle = Excel.XlLineStyle.xlContinuous;
		}

		/// <summary>
		/// Collects column A values from row 1 until the first null; the count also sets how many
		/// rows CreateChart plots. A column with no null before the array ends runs the index past
		/// the array and throws.
		/// </summary>
		private static ArrayList GetSeriesStats(object[,] data)
		{
			ArrayList stats = new ArrayList();

			for(int i=1; data[i,1] != null; i++)
			{	
				stats.Add(data[i,1]);
			}
			return stats;
		}

		/// <summary>
		/// Attaches to the running Excel. With workbooks open it closes them all without saving and
		/// quits, but only when forceclose is set; with none open it quits either way. A missing
		/// instance or any error is ignored.
		/// </summary>
		public static void CloseExcel(bool forceclose)
		{
			try
			{
				Excel.Application excel;
				excel = (Excel.Application)Marshal.GetActiveObject("Excel.Application");
				if (excel.Workbooks.Count>0)
				{
					if(forceclose)
					{
						foreach (Excel.Workbook wb in excel.Workbooks)
						{
							wb.Close(false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
						}
						excel.Quit();
					}
				}
				else
				{
					excel.Quit();
				}
			}	
			catch
			{}
		}

		/// <summary>
		/// A series name plus a Values string that is either an absolute R1C1 reference to a range,
		/// including workbook and sheet names, or an array constant. The CSV form wraps the text in
		/// braces, so 1,2,3 becomes ={1,2,3}, which AddBoxChart assigns directly as a series'
		/// values.
		/// </summary>
		public class structDataSeries
		{
			private string dataseriesname;
			private string dataseriesvalue;
			
			public string Name
			{
				get
				{
					return dataseriesname;
				}
				set 
				{
					dataseriesname=value;
				}
			}

			public string Values
			{
				get
				{
					return dataseriesvalue;
				}
				set
				{
					dataseriesvalue = value;
				}
			}

			public structDataSeries(string seriesname, Range valuerange)
			{
				dataseriesname= seriesname;
				dataseriesvalue="="+(string)valuerange.get_Address(true,true,XlReferenceStyle.xlR1C1,true,false);
			}

			public structDataSeries(string seriesname, string csvseriesvalue)
			{
				dataseriesname= seriesname;
				dataseriesvalue="={"+csvseriesvalue+"}";
			}
		}

		/// <summary>
		/// Everything AddBoxChart needs for one chart; positions and sizes are in points, scale
		/// values in data units, and Quartlie1Series and Quartlie3Series carry the quartiles.
		/// </summary>
		public class BoxWhiskerData
		{
			public structDataSeries Quartlie1Series;
			public structDataSeries MinSeries;
			public structDataSeries MedianSeries;
			public structDataSeries MaxSeries;
			public structDataSeries Quartlie3Series;
			public structDataSeries MeanSeries;
			public structDataSeries UpperLimit;
			public structDataSeries LowerLimit;
			public string CategoryXLabels;
			public string ChartTitle;
			public string YAxisTitle;
			public Workbook CurrentWorkBook ;
			public Worksheet  CurrentWorkSheet ;
			public int HeightPoint;
			public int WidthPoint;
			public int TopPoint;
			public int LeftPoint;
			public double MaximumScale;
			public double MinimumScale;
			public double StepSize;
			public int NumberOfPlots;
		}
	}
}
