/*
 * Builds an .xlsx workbook inside a MemoryStream with the Open XML SDK. Callers add worksheets and
 * write values into an in-memory model of OXWorkSheet rows and cells, and nothing reaches the
 * package until SaveExcelWorkBook runs. Each write picks its target sheet by name from oxWspList
 * through activeSheet, and records the cell's font, border, fill, number format and alignment as a
 * colon-joined key in cellStyleIndex; the distinct pieces live in StyleSheetManager's static
 * lists. Saving builds the styles part first, then streams each sheet's XML through the shared
 * oxwSheetData writer, adds drawing and chart parts for sheets with charts, writes the workbook's
 * sheet list and copies the stream to ExcelFilePath. CreateExcel must run before any sheet is
 * created, and saving closes the stream, so an instance saves only once; ReadCellValue is separate
 * and reads a file by path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Globalization;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DrawingML = DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Spreadsheet;
using XLine = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.WorkSheetDetails;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Common;

using RALNOZA.ELNEVIK.DM.SharedLibrary;

using OXCharts = RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary
{
    /// <summary>
    /// Class containing library functions related to excel workbook operations
    /// </summary>
    public class ExcelWorkBook
    {
        #region declarations

        /// <summary>
        /// The package being built or edited. It is created over memoryStream by CreateExcel, or
        /// opened over it by OpenExcelBook. SaveStream closes and disposes it, so it cannot be used
        /// after a save.
        /// </summary>
        private SpreadsheetDocument excelDoc;
        private List<string> MergeCellRange { get; set; }
        /// <summary>
        /// Sheet that the write methods act on. CreateWorkSheet and SetWorkSheetActive replace it.
        /// It becomes null when SetWorkSheetActive is given a name that is not in oxWspList. The
        /// starting instance is not in oxWspList, so a write made before any sheet is created is
        /// never saved.
        /// </summary>
        private OXWorkSheet activeSheet = new OXWorkSheet();
        /// <summary>
        /// Assigned only in CreateExcel. Every other method reaches the workbook through
        /// excelDoc.WorkbookPart, which also works after OpenExcelBook.
        /// </summary>
        private WorkbookPart workbookPart;
        /// <summary>
        /// One writer shared by all sheets at save time. OpenWorksheetAssignProperties creates it
        /// for one sheet's part, ConstructCell writes rows into it, and CloseWorkSheet closes it.
        /// Only one sheet can be open at a time, so these calls must stay in that order for each
        /// sheet.
        /// </summary>
        private OpenXmlWriter oxwSheetData;
        /// <summary>
        /// Writer for a sheet's drawings part. ConstructCharts opens and closes it, and
        /// ConstructDrawingPart appends one chart anchor to it for each chart in between.
        /// </summary>
        private OpenXmlWriter oxwDrawing;
        /// <summary>
        /// Backing store for the whole package. SaveStream copies it to disk and then closes it, so
        /// a second SaveExcelWorkBook on the same instance has no stream to write to.
        /// </summary>
        private MemoryStream memoryStream = new MemoryStream();

        /// <summary>
        /// Distinct style keys of the form "font:border:fill:format:align", in the order they were
        /// first seen. A key's position plus one is the cell's "s" style index. This works because
        /// ConstructDynamicStyleSheetPart writes a general format at CellFormats position 0 and
        /// then one format for each key, in this same order.
        /// </summary>
        private List<string> cellStyleIndex = new List<string>();
        public string ExcelFilePath
        {
            get { return excelFilePath; }
            set { excelFilePath = value; }
        }


        /// <summary>
        /// Passed unchanged as the first argument to the OXWorkSheet constructor for every sheet
        /// that is created.
        /// </summary>
        private int wsCount = -1;

        /// <summary>
        /// Sheets in creation order. This order sets the sheetId values in ConstructExcel and the
        /// "rId" + position drawing relationship written by CloseWorkSheet and ConstructCharts.
        /// </summary>
        private List<OXWorkSheet> oxWspList = new List<OXWorkSheet>();
        private string excelFilePath;

        #endregion

        #region constructor
        /// <summary>
        /// constructor for existing workbook
        /// </summary>
        /// <param name="excelPath"></param>
        public ExcelWorkBook(string excelPath)
        {
            // Only stores the path. Call OpenExcelBook to load that file, or CreateExcel to start
            // a new workbook that will be saved to this path.
            this.ExcelFilePath = excelPath;
        }
        /// <summary>
        /// constructor for new workbook
        /// </summary>
        public ExcelWorkBook()
        {
        }

        /// <summary>
        /// contructor to create excel object with default sheets
        /// </summary>
        /// <param name="excelPath"></param>
        /// <param name="sheetName"></param>
        public ExcelWorkBook(string excelPath, string sheetName)
        {
            this.ExcelFilePath = excelPath;
            // Creates the in-memory package right away, with one sheet of the given name that also
            // becomes the active sheet.
            this.CreateExcel(sheetName);
        }
        #endregion

        /// <summary>
        /// function to create new excel
        /// </summary>
        public void CreateExcel(string sheetName)
        {
            // The package is written to memoryStream, not to a file. Nothing is written to disk
            // until SaveStream copies the stream's bytes to ExcelFilePath.
            excelDoc = SpreadsheetDocument.Create(memoryStream, SpreadsheetDocumentType.Workbook);
            // The workbook part exists from now on, but its Workbook XML, the list of sheets, is
            // only written by ConstructExcel at save time.
            workbookPart = excelDoc.AddWorkbookPart();
            CreateWorkSheet(sheetName);
        }

        /// <summary>
        /// Function to create worksheet
        /// </summary>
        /// <param name="workbookName"></param>
        /// <param name="defaultRowHeight"></param>
        /// <param name="defaultColWidth"></param>
        public void CreateWorkSheet(string workbookName, string defaultRowHeight = "", string defaultColWidth = "")
        {
            // A null or empty height or width falls back to Common.Constants. SaveExcelWorkBook
            // passes the stored values on, and OpenWorksheetAssignProperties has its own
            // fallbacks, used only if the stored values are later set to empty.
            defaultRowHeight = (string.IsNullOrEmpty(defaultRowHeight)) ? Common.Constants.DefaultRowHeight : defaultRowHeight;
            defaultColWidth = (string.IsNullOrEmpty(defaultColWidth)) ? Common.Constants.DefaultColWidth : defaultColWidth;

            // Each sheet gets its own part now, but its XML content is only streamed in at save
            // time. excelDoc must already exist, from CreateExcel or OpenExcelBook, or this
            // dereference throws.
            WorksheetPart thisWSPart = excelDoc.WorkbookPart.AddNewPart<WorksheetPart>();

            // No drawings part is passed in here. ConstructCharts adds one at save time if the
            // sheet has charts.
            OXWorkSheet oxWs = new OXWorkSheet(wsCount, workbookName, thisWSPart, null);
            // The new sheet becomes the target of later writes. Names are not checked for
            // duplicates, and lookups by name always return the first match in oxWspList.
            activeSheet = oxWs;
            oxWs.RowHeight = defaultRowHeight;
            oxWs.ColWidth = defaultColWidth;
            oxWspList.Add(oxWs);
        }

        /// <summary>
        /// Function to open excel workbook
        /// </summary>
        public void OpenExcelBook()
        {
            // Copies the whole file into memoryStream and rewinds it, so the package is edited in
            // memory and the file on disk is only replaced by SaveStream. The sheets already in
            // the file are not added to oxWspList, so the write methods, which look sheets up by
            // name, cannot find them.
            byte[] existingFile = File.ReadAllBytes(this.ExcelFilePath);
            memoryStream.Write(existingFile, 0, existingFile.Length);
            memoryStream.Position = 0;
            excelDoc = SpreadsheetDocument.Open(memoryStream, true);
        }

        /// <summary>
        /// Function to rename worksheet
        /// </summary>
        /// <param name="oldWorksheetName"></param>
        /// <param name="newWorksheetName"></param>
        public void RenameWorksheet(string oldWorksheetName, string newWorksheetName)
        {
            // Renaming removes the old model entry and creates an empty sheet with the new name at
            // the end of the list, which also becomes active. Rows, columns, hyperlinks and charts
            // of the old entry are not carried over, and the old WorksheetPart stays in the
            // package. If the old name is not found, Remove(null) does nothing and the new sheet
            // is still created.
            OXWorkSheet selectedWkSheet = oxWspList.Find(ws => ws.WorkSheetName == oldWorksheetName);
            oxWspList.Remove(selectedWkSheet);
            CreateWorkSheet(newWorksheetName);
        }

        /// <summary>
        /// Function to delete worksheet
        /// </summary>
        /// <param name="worksheetName"></param>
        public void DeleteWorksheet(string worksheetName)
        {
            // Removes the sheet from the model only. Its WorksheetPart stays in the package, but
            // ConstructExcel lists only the entries in oxWspList, so the sheet does not appear in
            // the workbook. activeSheet still refers to it if it was the active sheet.
            OXWorkSheet selectedWkSheet = oxWspList.Find(ws => ws.WorkSheetName == worksheetName);
            oxWspList.Remove(selectedWkSheet);
        }

        /// <summary>
        /// function to set activesheet
        /// </summary>
        /// <param name="workSheetName"></param>
        private void SetWorkSheetActive(string workSheetName)
        {
            // If no sheet has this name, activeSheet becomes null. The write methods then check
            // for null and do nothing.
            OXWorkSheet selectedWkSheet = oxWspList.Find(ws => ws.WorkSheetName == workSheetName);
            activeSheet = selectedWkSheet;
        }

        /// <summary>
        /// Works apart from the in-memory workbook: it opens the file at fileName read-only and
        /// returns the values of every cell in the named sheet as one flat list, in document order,
        /// not grouped by row. Shared-string cells are resolved to their text. Other cells give
        /// their stored text, such as "12.5" or "1". Cells with no CellValue, such as inline-string
        /// or empty cells, are skipped. If no sheet matches the name, an empty list is returned.
        /// </summary>
        public List<string> ReadCellValue(string fileName, string workSheetName)
        {
            List<string> rowValues = new List<string>();
            string relationshipId = string.Empty;
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(fileName, false))
            {
                WorkbookPart workbookPart = document.WorkbookPart;
                //Here we will get the table that stores sheet information.
                IEnumerable<Sheet> sheets = workbookPart.Workbook.Descendants<Sheet>();
                //Then we will traverse the sheets and find the sheet with the matching name.
                foreach (Sheet sheet in sheets)
                {
                    // Stops at the first sheet with a matching name and keeps its relationship id.
                    // That id is used to find the worksheet part.
                    if (sheet.Name == workSheetName)
                    {
                        relationshipId = sheet.Id.Value;
                        break;
                    }
                }
                //After the matching sheet is found, we will get the worksheet part reference.
                if (!string.IsNullOrEmpty(relationshipId))
                {
                    // The sheet entry in the workbook only holds a relationship id. The actual
                    // cell data is in the WorksheetPart that this id points to.
                    WorksheetPart worksheetPart = (WorksheetPart)workbookPart.GetPartById(relationshipId);
                    //Now we will get the row values from cells that are child descendants of row.
                    IEnumerable<Cell> cells = worksheetPart.Worksheet.Descendants<Cell>();
                    foreach (Cell cell in cells)
                    {

                        if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
                        {
                            // The shared string table is looked up again for each shared-string
                            // cell. First() throws if the file has no shared string table part.
                            SharedStringTablePart sharedStringTablePart = workbookPart.GetPartsOfType<SharedStringTablePart>().First();
                            SharedStringItem[] items = sharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ToArray();
                            // The cell's text is a zero-based index into the shared string table.
                            // For example, CellValue "3" returns the InnerText of the fourth
                            // SharedStringItem, and an index that is out of range throws.
                            rowValues.Add(items[int.Parse(cell.CellValue.Text)].InnerText);
                        }
                        else if (cell != null && cell.CellValue != null)
                        {
                            // Non-shared cells give their raw stored text. For a formula cell this
                            // is the cached result stored in the file, not the formula itself.
                            rowValues.Add(cell.CellValue.Text);
                        }
                    }
                }
            }
            return rowValues;
        }

        /// <summary>
        /// function to save excelworkbook
        /// </summary>
        public void SaveExcelWorkBook()
        {
            // Styles are built first, from everything the earlier writes registered in
            // cellStyleIndex and StyleSheetManager. Every "s" attribute that ConstructCell writes
            // refers to a position in the CellFormats built here, so all cell writes must happen
            // before saving.
            ConstructDynamicStyleSheetPart(this.ExcelFilePath);

            if (oxWspList != null && oxWspList.Count > 0)
            {
                for (int i = 0; i < oxWspList.Count; i++)
                {
                    // Opens the shared writer on this sheet's part and writes the sheet format,
                    // the columns and an open SheetData element. The cells below are written into
                    // that SheetData, and CloseWorkSheet then ends it.
                    OpenWorksheetAssignProperties(oxWspList[i].WorkSheetName, oxWspList[i].RowHeight, oxWspList[i].ColWidth);
                    //---- Implode rows onto Excel file ----//
                    for (int j = 0; j < oxWspList[i].RowsInSheet.Count; j++)
                    {
                        for (int k = 0; k < oxWspList[i].RowsInSheet[j].Cells.Count; k++)
                        {
                            // Every cell is passed isNewRow = true, so ConstructCell wraps each
                            // cell in its own row element carrying that cell's row number. Rows
                            // and cells are written in the order they were added to the model;
                            // they are not sorted.
                            ConstructCell(oxWspList[i].WorkSheetName, oxWspList[i].RowsInSheet[j].Cells[k].CellVal,
                               oxWspList[i].RowsInSheet[j].Cells[k].RowRef, oxWspList[i].RowsInSheet[j].Cells[k].ColRef,
                               oxWspList[i].RowsInSheet[j].Cells[k].DisplayProps, true, oxWspList[i].RowsInSheet[j].Cells[k].CellStyleIndex);
                        }
                    }

                    // Passes the sheet's position i, so the drawing reference "rId" + i written
                    // here matches the id ConstructCharts gives the sheet's drawings part with the
                    // same i.
                    CloseWorkSheet(oxWspList[i].WorkSheetName, i);

                    //---- Construct Charts and Drawings ----//
                    if (oxWspList[i].ChartList.Count > 0)
                    {
                        // Charts are built after the sheet XML is closed, because ConstructCharts
                        // opens its own writers on the drawings and chart parts.
                        ConstructCharts(oxWspList[i].WorkSheetName, i, oxWspList[i].WorkSheetPartDoc);
                    }
                }
            }

            // The workbook XML is written last. It needs each sheet part's relationship id, and it
            // lists only the sheets still in oxWspList.
            ConstructExcel();
            // Closes the package and writes the bytes to ExcelFilePath. After this, excelDoc and
            // memoryStream are disposed.
            SaveStream();

        }

        /// <summary>
        /// function to assign properties to a worksheet document w.r.t open xml sdk 
        /// </summary>
        /// <param name="wsName"></param>
        private void OpenWorksheetAssignProperties(string wsName, string defaultRowHt, string defaultColWidth)
        {
            // This local variable hides the activeSheet field, so saving does not change which
            // sheet is active. If several sheets share a name, the first one is written each time.
            OXWorkSheet activeSheet = oxWspList.Find(o => o.WorkSheetName == wsName);
            // Creating the writer on the part replaces whatever content the part had with the XML
            // streamed from here on.
            oxwSheetData = OpenXmlWriter.Create(activeSheet.WorkSheetPartDoc);
            // These fallbacks apply only when the stored height or width is empty, for example
            // after SetColumnWidthRowHeight was called with its "" defaults. They differ from the
            // Common.Constants defaults used in CreateWorkSheet.
            defaultRowHt = (string.IsNullOrEmpty(defaultRowHt)) ? "11.25" : defaultRowHt;
            defaultColWidth = (string.IsNullOrEmpty(defaultColWidth)) ? "9.35" : defaultColWidth;

            oxwSheetData.WriteStartElement(new Worksheet());
            // Worksheet properties for Height and Width
            List<OpenXmlAttribute> wsFormatProps = new List<OpenXmlAttribute>();
            wsFormatProps.Add(new OpenXmlAttribute("defaultColWidth", null, defaultColWidth));
            wsFormatProps.Add(new OpenXmlAttribute("defaultRowHeight", null, defaultRowHt));
            wsFormatProps.Add(new OpenXmlAttribute("customHeight", null, "1"));
            // The dyDescent attribute is passed with its own namespace URI, so the writer declares
            // the x14ac prefix where it is used.
            wsFormatProps.Add(new OpenXmlAttribute("x14ac:dyDescent", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac", "0.2"));
            oxwSheetData.WriteStartElement(new SheetFormatProperties(), wsFormatProps);
            oxwSheetData.WriteEndElement(); //close sheetproperties

            // The SpreadsheetML schema requires sheetFormatPr, then cols, then sheetData. The
            // Columns element is written only when custom columns were set with
            // AddCustomHeightColumnsToSheet.
            if (activeSheet.ColsInSheet.Count > 0)
            {
                oxwSheetData.WriteStartElement(new Columns());
                for (int kcols = 0; kcols < activeSheet.ColsInSheet.Count; kcols++)
                {
                    List<OpenXmlAttribute> columnsAttributes = new List<OpenXmlAttribute>();
                    // min and max are the first and last 1-based column numbers that share this
                    // width. customWidth "1" marks the width as set on purpose.
                    columnsAttributes.Add(new OpenXmlAttribute("min", null, activeSheet.ColsInSheet[kcols].StartIndex));
                    columnsAttributes.Add(new OpenXmlAttribute("max", null, activeSheet.ColsInSheet[kcols].EndIndex));
                    columnsAttributes.Add(new OpenXmlAttribute("width", null, activeSheet.ColsInSheet[kcols].ColWidth.ToString()));
                    columnsAttributes.Add(new OpenXmlAttribute("customWidth", null, "1"));

                    oxwSheetData.WriteStartElement(new DocumentFormat.OpenXml.Spreadsheet.Column(), columnsAttributes);
                    oxwSheetData.WriteEndElement(); //close column
                }
                oxwSheetData.WriteEndElement(); //close columns
            }
            // SheetData is left open on purpose. ConstructCell writes rows into it and
            // CloseWorkSheet ends it.
            oxwSheetData.WriteStartElement(new SheetData());
        }

        /// <summary>
        /// Function which processes all worksheets and creates the excel file
        /// </summary>
        private void ConstructExcel()
        {
            // Writing the root element through the writer replaces the workbook part's content.
            // For an opened file, its original sheet list is replaced by the entries in oxWspList.
            OpenXmlWriter oxw = OpenXmlWriter.Create(excelDoc.WorkbookPart);
            oxw.WriteStartElement(new Workbook());
            oxw.WriteStartElement(new DocumentFormat.OpenXml.Spreadsheet.Sheets());

            uint sheetId = 1;
            //Write list of all created sheets
            foreach (var sh in oxWspList)
            {
                oxw.WriteElement(new DocumentFormat.OpenXml.Spreadsheet.Sheet()
                {
                    Name = sh.WorkSheetName,
                    SheetId = (UInt32Value)sheetId++,
                    Id = excelDoc.WorkbookPart.GetIdOfPart(sh.WorkSheetPartDoc)
                });
            }
            oxw.WriteEndElement();//close sheets
            oxw.WriteEndElement();//close workbook
            // The writer must be closed before SaveStream closes the package, or the workbook XML
            // would be left unfinished.
            oxw.Close();
            oxw.Dispose();
        }

        /// <summary>
        /// Function to construct the cell of worksheet
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="cValue"></param>
        /// <param name="rowPos"></param>
        /// <param name="colPos"></param>
        /// <param name="displayProperties"></param>
        /// <param name="isNewRow"></param>
        /// <param name="cellStyleInd"></param>
        private void ConstructCell(string sName, string cValue, int rowPos, int colPos, OXDisplayStyleProperties displayProperties, bool isNewRow, string cellStyleInd)
        {
            List<OpenXmlAttribute> asAttributes = new List<OpenXmlAttribute>();
            if (isNewRow)
            {
                asAttributes = new List<OpenXmlAttribute>();
                //Mandatory to set the RowID
                asAttributes.Add(new OpenXmlAttribute("r", null, rowPos.ToString()));

                // A custom row height is written only when the cell's display properties have a
                // RowHeight; otherwise the sheet's default row height applies.
                if (displayProperties != null && displayProperties.RowHeight != null)
                {
                    asAttributes.Add(new OpenXmlAttribute("ht", null, displayProperties.RowHeight.ToString()));
                    asAttributes.Add(new OpenXmlAttribute("customHeight", null, "1"));
                }
                //open element
                oxwSheetData.WriteStartElement(new Row(), asAttributes);
            }

            //Mandatory to set Cell array ID and row position reference
            asAttributes = new List<OpenXmlAttribute>();
            if (displayProperties != null)
            {
                int a; decimal b;
                // Cells with display properties are typed as numbers when the text is an integer,
                // an en-US decimal, or empty. "42" and "3.5E2" give "n", while "1,234.5" gives
                // "str" because NumberStyles.Float does not allow thousands separators, and so
                // does "abc". A formula such as "=SUM(A1:A3)" is not a number, so it gets "str".
                if (int.TryParse(cValue, out a) || decimal.TryParse(cValue, NumberStyles.Float, new CultureInfo("en-US"), out b) || string.IsNullOrEmpty(cValue))
                {
                    asAttributes.Add(new OpenXmlAttribute("t", null, "n"));
                }
                else
                {
                    asAttributes.Add(new OpenXmlAttribute("t", null, "str"));
                }
                // The style index is the 1-based position that GenerateStyleIndex stored in
                // cellStyleIndex. It is written only when display properties exist, so cells
                // without them use the default style at position 0.
                asAttributes.Add(new OpenXmlAttribute("s", null, cellStyleInd.ToString()));
            }
            else
            {
                // Without display properties every value is typed as a string, so "42" is stored
                // as text, not as a number.
                asAttributes.Add(new OpenXmlAttribute("t", null, "str"));
            }

            // The reference joins the column letters and the row number. For example, colPos 28
            // and rowPos 5 give "AB5".
            asAttributes.Add(new OpenXmlAttribute("r", null, (ConvertAlpha(colPos++)) + rowPos));
            // open element
            oxwSheetData.WriteStartElement(new Cell(), asAttributes);

            if (cValue != null)
            {
                // A leading "=" stores the rest of the text as a formula instead of a value.
                if (cValue.StartsWith("="))
                {
                    oxwSheetData.WriteElement(new CellFormula(cValue.Substring(1)));
                }
                else
                {
                    oxwSheetData.WriteElement(new CellValue(cValue));
                }
            }
            oxwSheetData.WriteEndElement(); //close cell

            // The row element is closed only if this call opened it, so the row element stays
            // balanced for each cell.
            if (isNewRow)
            {
                oxwSheetData.WriteEndElement();
            }
        }

        /// <summary>
        /// Function to construct the EXCEL style sheet
        /// </summary>
        /// <param name="fileName"></param>
        private void ConstructDynamicStyleSheetPart(string fileName)
        {
            // A new styles part is added on each call. SaveExcelWorkBook calls this method once,
            // before any sheet XML is written.
            WorkbookStylesPart stylesheet = excelDoc.WorkbookPart.AddNewPart<WorkbookStylesPart>();
            stylesheet.Stylesheet = new Stylesheet();
            // The x14ac prefix is marked ignorable, and both prefixes are declared on the
            // stylesheet element itself, so a consumer that does not know the extension can skip
            // it.
            stylesheet.Stylesheet.MCAttributes = new MarkupCompatibilityAttributes { Ignorable = "x14ac" };

            stylesheet.Stylesheet.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            stylesheet.Stylesheet.AddNamespaceDeclaration("x14ac", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");

            #region Construct Font

            // Font 0 is the base Arial 8 font. The entries of uniqueFontList follow it from
            // position 1 in list order. A cell with no font gets fontIndex 0 from
            // GenerateStyleIndex, which points to this base font.
            stylesheet.Stylesheet.Fonts = new Fonts { Count = (UInt32Value)Convert.ToUInt32(StyleSheetManager.uniqueFontList.Count + 1) };

            Font baseFont = new Font();
            baseFont.FontSize = new FontSize { Val = 8 };
            baseFont.FontName = new FontName { Val = "Arial" };
            Font sFont = baseFont;

            stylesheet.Stylesheet.Fonts.Append(sFont);

            for (int i = 0; i < StyleSheetManager.uniqueFontList.Count; i++)
            {
                Font font = new Font();
                // Each flag that is set appends its own child element, in a fixed order.
                if (StyleSheetManager.uniqueFontList[i].IsBold)
                {
                    Bold bFont = new Bold();
                    font.Append(bFont);
                }
                if (StyleSheetManager.uniqueFontList[i].IsItalic)
                {
                    Italic bFont = new Italic();
                    font.Append(bFont);
                }
                if (StyleSheetManager.uniqueFontList[i].IsUnderline)
                {
                    Underline bFont = new Underline();
                    font.Append(bFont);
                }
                if (StyleSheetManager.uniqueFontList[i].IsStrike)
                {
                    Strike bFont = new Strike();
                    font.Append(bFont);
                }
                if (StyleSheetManager.uniqueFontList[i].IsCondense)
                {
                    Condense bFont = new Condense();
                    font.Append(bFont);
                }
                if (StyleSheetManager.uniqueFontList[i].IsExtend)
                {
                    Extend bFont = new Extend();
                    font.Append(bFont);
                }
                if (StyleSheetManager.uniqueFontList[i].HasOutline)
                {
                    Outline bFont = new Outline();
                    font.Append(bFont);
                }
                if (StyleSheetManager.uniqueFontList[i].HasShadow)
                {
                    Shadow bFont = new Shadow();
                    font.Append(bFont);
                }
                if (StyleSheetManager.uniqueFontList[i].HasVerticalTextAlignment)
                {
                    // This flag alone selects subscript; no other vertical alignment value is
                    // produced here.
                    VerticalTextAlignment bFont = new VerticalTextAlignment { Val = VerticalAlignmentRunValues.Subscript };
                    font.Append(bFont);
                }
                // Size and name are added only when given; otherwise the font element has no size
                // or name of its own.
                if (StyleSheetManager.uniqueFontList[i].FontSize != null)
                {
                    FontSize bFont = new FontSize { Val = StyleSheetManager.uniqueFontList[i].FontSize };
                    font.Append(bFont);
                }
                // System.Drawing.Color.Empty prints as "Color [Empty]", so this check skips
                // colours that were never set.
                if (StyleSheetManager.uniqueFontList[i].FontColor.ToString() != "Color [Empty]")
                {
                    // Rebuilding the colour with FromArgb gives an unnamed colour, so
                    // ColorTranslator.ToHtml returns "#RRGGBB" rather than a colour name. The "#"
                    // is removed and an "FF" alpha is added in front. For example, R 0, G 128, B
                    // 255 gives "FF0080FF". The source alpha is not carried over.
                    Color bFont = new Color { Rgb = new HexBinaryValue() { Value = "FF" + System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(StyleSheetManager.uniqueFontList[i].FontColor.A, StyleSheetManager.uniqueFontList[i].FontColor.R, StyleSheetManager.uniqueFontList[i].FontColor.G, StyleSheetManager.uniqueFontList[i].FontColor.B)).Replace("#", "") }, };
                    font.Append(bFont);
                }
                if (!string.IsNullOrEmpty(StyleSheetManager.uniqueFontList[i].FontName))
                {
                    FontName bFont = new FontName { Val = StyleSheetManager.uniqueFontList[i].FontName };
                    font.Append(bFont);
                }
                if (StyleSheetManager.uniqueFontList[i].IsHyperLink)
                {
                    // Only the font element's own attributes are cleared. Child elements already
                    // added from the flags above stay, and the hyperlink underline, size 8, theme
                    // colour and Arial are appended after them. The Fonts Count is raised by one
                    // for each hyperlink font.
                    font.ClearAllAttributes();

                    Underline bFont = new Underline();
                    FontSize bFont1 = new FontSize { Val = 8 };
                    Color bFont2 = new Color { Theme = 10 };
                    FontName bFont3 = new FontName { Val = "Arial" };
                    font.Append(bFont);
                    font.Append(bFont1);
                    font.Append(bFont2);
                    font.Append(bFont3);
                    stylesheet.Stylesheet.Fonts.Count += 1;

                }
                stylesheet.Stylesheet.Fonts.Append(font);
            }


            #endregion

            #region Construct Fill

            // Fill 0 (none) and fill 1 (gray125) are the two fills that spreadsheet applications
            // reserve at the start of the list. The entries of uniqueFillList follow from position
            // 2, which is why CellFormats later shifts non-zero fill indexes up by one.
            stylesheet.Stylesheet.Fills = new Fills { Count = (UInt32Value)Convert.ToUInt32(StyleSheetManager.uniqueFillList.Count + 2) };

            Fill bFill0 = new Fill { PatternFill = new PatternFill { PatternType = PatternValues.None } };
            stylesheet.Stylesheet.Fills.Append(bFill0);

            Fill bFill1 = new Fill { PatternFill = new PatternFill { PatternType = PatternValues.Gray125 } };
            stylesheet.Stylesheet.Fills.Append(bFill1);

            for (int i = 0; i < StyleSheetManager.uniqueFillList.Count; i++)
            {
                Fill fill = new Fill();
                // A NoFill entry still gets an empty Fill element, so the positions in the Fills
                // list stay in step with uniqueFillList.
                if (StyleSheetManager.uniqueFillList[i].PatternFillType != OXPatternFillValues.NoFill)
                {
                    PatternFill pfill = new PatternFill();
                    // SolidFill maps to a solid pattern and Automatic maps to no pattern. Any
                    // other value leaves PatternType unset.
                    if (StyleSheetManager.uniqueFillList[i].PatternFillType == OXPatternFillValues.SolidFill)
                    {
                        pfill.PatternType = PatternValues.Solid;
                    }
                    if (StyleSheetManager.uniqueFillList[i].PatternFillType == OXPatternFillValues.Automatic)
                    {
                        pfill.PatternType = PatternValues.None;
                    }
                    if (StyleSheetManager.uniqueFillList[i].FillColor.ToString() != "Color [Empty]")
                    {
                        // The colour is built the same way as the font colour: an "FF" alpha
                        // followed by the RRGGBB value from ColorTranslator.ToHtml with the "#"
                        // removed.
                        ForegroundColor fgCol = new ForegroundColor { Rgb = new HexBinaryValue() { Value = "FF" + System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(StyleSheetManager.uniqueFillList[i].FillColor.A, StyleSheetManager.uniqueFillList[i].FillColor.R, StyleSheetManager.uniqueFillList[i].FillColor.G, StyleSheetManager.uniqueFillList[i].FillColor.B)).Replace("#", "") }, };
                        pfill.Append(fgCol);
                        BackgroundColor bgCol = new BackgroundColor { Indexed = 64 };
                        pfill.Append(bgCol);
                    }
                    fill.Append(pfill);
                }
                stylesheet.Stylesheet.Fills.Append(fill);
            }

            #endregion

            #region Construct Border

            // Border 0 is an empty border with all five sides present. GenerateStyleIndex uses
            // borderIndex 0 when no border is given, which points here. The entries of
            // uniqueBorderList follow from position 1.
            stylesheet.Stylesheet.Borders = new Borders { Count = (UInt32Value)Convert.ToUInt32(StyleSheetManager.uniqueBorderList.Count + 1) };
            stylesheet.Stylesheet.Borders.Append(new Border
             {
                 LeftBorder = new LeftBorder(),
                 RightBorder = new RightBorder(),
                 TopBorder = new TopBorder(),
                 BottomBorder = new BottomBorder(),
                 DiagonalBorder = new DiagonalBorder()
             });

            for (int i = 0; i < StyleSheetManager.uniqueBorderList.Count; i++)
            {
                Border border = new Border();

                // Sides are appended in the schema order left, right, top, bottom, diagonal. A
                // null side is left out. A side whose colour is empty gets style None, whatever
                // its BorderStyle says.
                if (StyleSheetManager.uniqueBorderList[i].LeftBorder != null)
                {
                    if (StyleSheetManager.uniqueBorderList[i].LeftBorder.Color.ToString() != "Color [Empty]")
                    {
                        LeftBorder leftBorder = new LeftBorder()
                        {
                            Style = (BorderStyleValues)StyleSheetManager.uniqueBorderList[i].LeftBorder.BorderStyle,
                            Color = new Color { Rgb = new HexBinaryValue() { Value = "FF" + System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(StyleSheetManager.uniqueBorderList[i].LeftBorder.Color.A, StyleSheetManager.uniqueBorderList[i].LeftBorder.Color.R, StyleSheetManager.uniqueBorderList[i].LeftBorder.Color.G, StyleSheetManager.uniqueBorderList[i].LeftBorder.Color.B)).Replace("#", "") }, }
                        };
                        border.Append(leftBorder);
                    }
                    else
                    {
                        LeftBorder leftBorder = new LeftBorder() { Style = BorderStyleValues.None };
                        border.Append(leftBorder);
                    }
                }

                if (StyleSheetManager.uniqueBorderList[i].RightBorder != null)
                {

                    if (StyleSheetManager.uniqueBorderList[i].RightBorder.Color.ToString() != "Color [Empty]")
                    {
                        RightBorder rightBorder = new RightBorder
                        {
                            Style = (BorderStyleValues)StyleSheetManager.uniqueBorderList[i].RightBorder.BorderStyle,
                            Color = new Color { Rgb = new HexBinaryValue() { Value = "FF" + System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(StyleSheetManager.uniqueBorderList[i].RightBorder.Color.A, StyleSheetManager.uniqueBorderList[i].RightBorder.Color.R, StyleSheetManager.uniqueBorderList[i].RightBorder.Color.G, StyleSheetManager.uniqueBorderList[i].RightBorder.Color.B)).Replace("#", "") }, }
                        };
                        border.Append(rightBorder);
                    }
                    else
                    {
                        RightBorder rightBorder = new RightBorder()
                        {
                            Style = BorderStyleValues.None
                        };
                        border.Append(rightBorder);
                    }
                }

                if (StyleSheetManager.uniqueBorderList[i].TopBorder != null)
                {
                    if (StyleSheetManager.uniqueBorderList[i].TopBorder.Color.ToString() != "Color [Empty]")
                    {
                        TopBorder topBorder = new TopBorder()
                        {
                            Style = (BorderStyleValues)StyleSheetManager.uniqueBorderList[i].TopBorder.BorderStyle,
                            Color = new Color { Rgb = new HexBinaryValue() { Value = "FF" + System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(StyleSheetManager.uniqueBorderList[i].TopBorder.Color.A, StyleSheetManager.uniqueBorderList[i].TopBorder.Color.R, StyleSheetManager.uniqueBorderList[i].TopBorder.Color.G, StyleSheetManager.uniqueBorderList[i].TopBorder.Color.B)).Replace("#", "") }, }
                        };
                        border.Append(topBorder);
                    }
                    else
                    {
                        TopBorder topBorder = new TopBorder()
                        {
                            Style = BorderStyleValues.None
                        };
                        border.Append(topBorder);
                    }
                }

                if (StyleSheetManager.uniqueBorderList[i].BottomBorder != null)
                {
                    if (StyleSheetManager.uniqueBorderList[i].BottomBorder.Color.ToString() != "Color [Empty]")
                    {
                        BottomBorder bottomBorder = new BottomBorder
                        {
                            Style = (BorderStyleValues)StyleSheetManager.uniqueBorderList[i].BottomBorder.BorderStyle,
                            Color = new Color { Rgb = new HexBinaryValue() { Value = "FF" + System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(StyleSheetManager.uniqueBorderList[i].BottomBorder.Color.A, StyleSheetManager.uniqueBorderList[i].BottomBorder.Color.R, StyleSheetManager.uniqueBorderList[i].BottomBorder.Color.G, StyleSheetManager.uniqueBorderList[i].BottomBorder.Color.B)).Replace("#", "") }, }
                        };
                        border.Append(bottomBorder);
                    }
                    else
                    {
                        BottomBorder bottomBorder = new BottomBorder()
                        {
                            Style = BorderStyleValues.None
                        };
                        border.Append(bottomBorder);
                    }
                }
                if (StyleSheetManager.uniqueBorderList[i].DiagonalBorder != null)
                {
                    if (StyleSheetManager.uniqueBorderList[i].DiagonalBorder.Color.ToString() != "Color [Empty]")
                    {
                        DiagonalBorder diagonalBorder = new DiagonalBorder()
                        {
                            Style = (BorderStyleValues)StyleSheetManager.uniqueBorderList[i].DiagonalBorder.BorderStyle,
                            Color = new Color { Rgb = new HexBinaryValue() { Value = "FF" + System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(StyleSheetManager.uniqueBorderList[i].DiagonalBorder.Color.A, StyleSheetManager.uniqueBorderList[i].DiagonalBorder.Color.R, StyleSheetManager.uniqueBorderList[i].DiagonalBorder.Color.G, StyleSheetManager.uniqueBorderList[i].DiagonalBorder.Color.B)).Replace("#", "") }, }
                        };
                        border.Append(diagonalBorder);
                    }
                    else
                    {
                        DiagonalBorder diagonalBorder = new DiagonalBorder()
                        {
                            Style = BorderStyleValues.None
                        };
                        border.Append(diagonalBorder);
                    }
                }
                stylesheet.Stylesheet.Borders.Append(border);
            }

            #endregion

            #region Construct Custom Formats

            // Custom number formats get ids from 165 upward: uniqueFormatList[0] becomes 165, [1]
            // becomes 166. Ids below 164 belong to built-in formats. A cell's NumberFormatId, 164
            // + GenerateFormatIndex, matches these ids only when that index counts from 1. With an
            // empty list an empty numFmts element is still written.
            stylesheet.Stylesheet.NumberingFormats = new DocumentFormat.OpenXml.Spreadsheet.NumberingFormats { Count = (UInt32Value)Convert.ToUInt32(StyleSheetManager.uniqueFormatList.Count) };
            for (int i = 0; i < StyleSheetManager.uniqueFormatList.Count; i++)
            {
                DocumentFormat.OpenXml.Spreadsheet.NumberingFormat numberingFormat1 = new DocumentFormat.OpenXml.Spreadsheet.NumberingFormat();
                numberingFormat1.NumberFormatId = (UInt32Value)Convert.ToUInt32(164 + i + 1);
                numberingFormat1.FormatCode = StringValue.FromString(StyleSheetManager.uniqueFormatList[i].ToString());
                stylesheet.Stylesheet.NumberingFormats.Append(numberingFormat1);
            }

            #endregion

            #region Construct CellStyleFormats
            // Two cell style formats: position 0 is used by the Normal style and by every cell
            // format, and position 1 is used by the Hyperlink style below.
            CellStyleFormats csFormats = new CellStyleFormats() { Count = 2 };
            CellFormat cellStyleFormat1 = new CellFormat { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0 };
            CellFormat cellStyleFormat2 = new CellFormat { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, ApplyNumberFormat = false, ApplyFill = false, ApplyBorder = false, ApplyAlignment = false, ApplyProtection = false };
            csFormats.Append(cellStyleFormat1);
            csFormats.Append(cellStyleFormat2);
            #endregion

            #region Construct CellFormats

            // Position 0 is the general format used by cells without display properties. Each
            // cellStyleIndex key then adds one format in list order, so key k ends up at position
            // k + 1, the value GenerateStyleIndex gave the cell.
            CellFormats cellFormats = new CellFormats() { Count = (UInt32Value)Convert.ToUInt32(cellStyleIndex.Count) };
            StringBuilder sbCellStyle = new StringBuilder();
            CellFormat generalStyleFormat = new CellFormat { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0 };
            cellFormats.Append(generalStyleFormat);

            List<string> cellCombinationStyles = new List<string>();
            for (int i = 0; i < cellStyleIndex.Count; i++)
            {
                cellCombinationStyles.Clear();
                // The key is split in the order GenerateStyleIndex builds it: font, border, fill,
                // format, alignment. For example, "2:0:1:165:-1" gives FontId 2, BorderId 0,
                // FillId 2 after the shift below, NumberFormatId 165, and no alignment.
                string[] cellArrayItems = cellStyleIndex[i].Split(':');
                cellCombinationStyles = cellArrayItems.ToList();

                int fontIndx = 0, fillIndx = 0, formatIndx = 0, borderIndx = 0, alignIndex = -1;

                Alignment alignStyles = new Alignment();

                fontIndx = int.Parse(cellCombinationStyles[0].ToString());
                borderIndx = int.Parse(cellCombinationStyles[1].ToString());
                fillIndx = int.Parse(cellCombinationStyles[2].ToString());
                formatIndx = int.Parse(cellCombinationStyles[3].ToString());
                alignIndex = int.Parse(cellCombinationStyles[4].ToString());
                // A non-zero fill index n becomes n + 1, so 1 becomes 2, the first fill after the
                // two reserved ones. Index 0 stays on the none fill.
                if (fillIndx > 0) fillIndx = fillIndx + 1; // skip the two default fills
                // An alignment value of -1 means none was given. A value of 0 or more is used
                // directly as a zero-based position in uniqueAlignmentList, and a value past its
                // end throws.
                if (alignIndex >= 0)
                {
                    // The alignment enums are cast directly, so their numeric values must line up
                    // with the SDK enumerations.
                    alignStyles.Horizontal = (HorizontalAlignmentValues)StyleSheetManager.uniqueAlignmentList[alignIndex].HorizontalAlignment;
                    alignStyles.Vertical = (VerticalAlignmentValues)StyleSheetManager.uniqueAlignmentList[alignIndex].VerticalAlignment;
                    alignStyles.WrapText = StyleSheetManager.uniqueAlignmentList[alignIndex].IsWrapped;
                    CellFormat cellFormat = new CellFormat
                    {
                        NumberFormatId = (UInt32Value)Convert.ToUInt32(formatIndx),
                        FontId = (UInt32Value)Convert.ToUInt32(fontIndx),
                        FillId = (UInt32Value)Convert.ToUInt32(fillIndx),
                        BorderId = (UInt32Value)Convert.ToUInt32(borderIndx),
                        ApplyFill = true,
                        ApplyAlignment = true,
                        Alignment = alignStyles
                    };

                    cellFormats.Append(cellFormat);
                }
                else
                {
                    CellFormat cellFormat = new CellFormat
                    {
                        NumberFormatId = (UInt32Value)Convert.ToUInt32(formatIndx),
                        FontId = (UInt32Value)Convert.ToUInt32(fontIndx),
                        FillId = (UInt32Value)Convert.ToUInt32(fillIndx),
                        BorderId = (UInt32Value)Convert.ToUInt32(borderIndx),
                        ApplyFill = true
                    };
                    cellFormats.Append(cellFormat);
                }

            }

            #endregion

            #region Construct CellStyles

            // Normal points to style format 0 and Hyperlink to style format 1, the two entries
            // written to CellStyleFormats above.
            CellStyles cellStyles = new CellStyles() { Count = (UInt32Value)2U };
            CellStyle cellStyle1 = new CellStyle() { Name = "Hyperlink", FormatId = (UInt32Value)1U, BuiltinId = (UInt32Value)8U };
            CellStyle cellStyle2 = new CellStyle() { Name = "Normal", FormatId = (UInt32Value)0U, BuiltinId = (UInt32Value)0U };
            cellStyles.Append(cellStyle1);
            cellStyles.Append(cellStyle2);

            #endregion

            #region Construct DifferentalFormats

            // Two identical differential formats, each with only a background colour in its
            // pattern fill.
            DifferentialFormats diffFormats = new DifferentialFormats() { Count = (UInt32Value)2U };
            DifferentialFormat diff1 = new DifferentialFormat();
            Fill diffFill1 = new Fill();
            PatternFill diffPattenFill1 = new PatternFill();
            BackgroundColor diffBackColor1 = new BackgroundColor { Rgb = "FFFF0000" };
            diffPattenFill1.Append(diffBackColor1);
            diffFill1.Append(diffPattenFill1);
            diff1.Append(diffFill1);
            DifferentialFormat diff2 = new DifferentialFormat();
            Fill diffFill2 = new Fill();
            PatternFill diffPattenFill2 = new PatternFill();
            BackgroundColor diffBackColor2 = new BackgroundColor { Rgb = "FFFF0000" };
            diffPattenFill2.Append(diffBackColor2);
            diffFill2.Append(diffPattenFill2);
            diff2.Append(diffFill2);
            diffFormats.Append(diff1);
            diffFormats.Append(diff2);

            #endregion

            #region Construct CustomStylesheet

            TableStyles tableStyles = new TableStyles() { Count = (UInt32Value)0U, DefaultTableStyle = "TableStyleMedium2", DefaultPivotStyle = "PivotStyleLight16" };
            StylesheetExtensionList stylesheetExtensionList = new StylesheetExtensionList();
            StylesheetExtension stylesheetExtension = new StylesheetExtension() { Uri = "{EB79DEF2-80B8-43e5-95BD-54CBDDF9020C}" };
            stylesheetExtension.AddNamespaceDeclaration("x14", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main");
            stylesheetExtensionList.Append(stylesheetExtension);


            // These elements are appended in the order the schema requires after the borders:
            // cellStyleXfs, cellXfs, cellStyles, dxfs, tableStyles, extLst. The fonts, fills,
            // borders and number formats were set through typed properties, which the SDK places
            // in schema order.
            stylesheet.Stylesheet.Append(csFormats);
            stylesheet.Stylesheet.Append(cellFormats);
            stylesheet.Stylesheet.Append(cellStyles);
            stylesheet.Stylesheet.Append(diffFormats);
            stylesheet.Stylesheet.Append(tableStyles);
            stylesheet.Stylesheet.Append(stylesheetExtensionList);

            // Writes the stylesheet DOM to the styles part before any sheet XML is streamed.
            stylesheet.Stylesheet.Save();

            #endregion
        }

        /// <summary>
        /// Function to close worksheet
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="indx"></param>
        private void CloseWorkSheet(string sheetName, int indx)
        {
            // Ends the SheetData element that OpenWorksheetAssignProperties left open and that
            // ConstructCell filled.
            oxwSheetData.WriteEndElement(); //close sheetdata

            OXWorkSheet workSheet = oxWspList.Find(sn => sn.WorkSheetName == sheetName);

            if (workSheet != null)
            {
                if (workSheet.CellHyperlinks.Count > 0)
                {
                    // The hyperlinks are written by the sheet object through the same open writer,
                    // so they land inside this worksheet element.
                    workSheet.ConstuctHyperlinks(oxwSheetData);
                }

                if (workSheet.MergeCellRange != null && workSheet.MergeCellRange.Count > 0)
                {
                    List<OpenXmlAttribute> asAttributes = new List<OpenXmlAttribute>();
                    asAttributes.Add(new OpenXmlAttribute("count", null, "1"));
                    oxwSheetData.WriteStartElement(new MergeCells(), asAttributes);

                    for (int i = 0; i < workSheet.MergeCellRange.Count; i++)
                    {
                        asAttributes = new List<OpenXmlAttribute>();

                        // Each stored range string, for example "A1:C1", becomes one mergeCell
                        // element with that ref.
                        asAttributes.Add(new OpenXmlAttribute("ref", null, workSheet.MergeCellRange[i]));
                        oxwSheetData.WriteStartElement(new MergeCell(), asAttributes);

                        oxwSheetData.WriteEndElement();
                    }

                    oxwSheetData.WriteEndElement();
                }

                if (workSheet.ChartList.Count > 0)
                {
                    List<OpenXmlAttribute> asAttributes = new List<OpenXmlAttribute>();
                    // The drawing element points to "rId" + indx, the same id ConstructCharts
                    // gives the sheet's DrawingsPart for the same position. The second sheet in
                    // the list uses "rId1".
                    asAttributes.Add(new OpenXmlAttribute("r:id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", "rId" + indx));
                    oxwSheetData.WriteStartElement(new Drawing(), asAttributes);
                    oxwSheetData.WriteEndElement();
                }
            }

            // Ends the worksheet element and closes the writer. The next sheet gets a new writer
            // from OpenWorksheetAssignProperties.
            oxwSheetData.WriteEndElement(); //close worksheet
            oxwSheetData.Close();
            oxwSheetData.Dispose();

        }

        #region generic functions

        /// <summary>
        /// Function to write Custom horizontal datatable to worksheet
        /// </summary>
        /// <param name="worksheetName"></param>
        /// <param name="datatable"></param>
        /// <param name="rowPosition"></param>
        /// <param name="colPosition"></param>
        /// <param name="rowDisplayProperties"></param>
        /// <param name="columnDisplayProperties"></param>
        /// <param name="cellDisplayProperties"></param>
        public void WriteDataTableToWorkSheet(string worksheetName, System.Data.DataTable datatable, int rowPosition, int colPosition, Dictionary<int, OXDisplayStyleProperties> rowDisplayProperties, OXDisplayStyleProperties columnDisplayProperties, Dictionary<string, OXDisplayStyleProperties> cellDisplayProperties)
        {
            OXRow row = null; OXDisplayStyleProperties displayProps;
            bool isNewRow = false;
            // If no sheet has this name, activeSheet becomes null and row stays null. The private
            // WriteToCell overload then finds no active sheet and writes nothing.
            SetWorkSheetActive(worksheetName);

            if (activeSheet != null && activeSheet.RowsInSheet != null)
            {
                // If the header row already exists, the headers are appended to its cells and
                // isNewRow stays false, so that row is not added again.
                row = activeSheet.RowsInSheet.Find(rID => rID.RowID == rowPosition);
                if (row == null)
                {
                    isNewRow = true;
                    row = new OXRow()
                    {
                        Cells = new List<OXCell>(),
                        RowID = rowPosition,
                        RowStyle = columnDisplayProperties
                    };
                }
            }


            int startColPosition = colPosition;
            //Column headers
            for (int i = 0; i < datatable.Columns.Count; i++)
            {
                // Without column display properties, a header is written only when
                // cellDisplayProperties has a key for its cell, and colPosition moves on only
                // after a write. For example, starting at B2: if "B2" has a key the first header
                // goes there and C2 is checked next; if "B2" has no key, every header checks B2
                // again and none is written.
                if (columnDisplayProperties == null)
                {
                    if (cellDisplayProperties != null && cellDisplayProperties.Count > 0 && cellDisplayProperties.ContainsKey(ConvertAlpha(colPosition) + rowPosition.ToString()))
                    {
                        displayProps = new OXDisplayStyleProperties();
                        displayProps = cellDisplayProperties[ConvertAlpha(colPosition) + rowPosition.ToString()];

                        WriteToCell(worksheetName, datatable.Columns[i].ColumnName, row, colPosition++, displayProps, isNewRow);
                        isNewRow = false;
                    }
                }
                else
                {
                    WriteToCell(worksheetName, datatable.Columns[i].ColumnName, row, colPosition++, columnDisplayProperties, isNewRow);
                    isNewRow = false;
                }
            }
            // Data rows start on the row right below the headers.
            rowPosition++;

            string cellVal = string.Empty;

            //Write data
            for (int i = 0; i < datatable.Rows.Count; i++)
            {
                // Data columns restart at the same column the headers started from.
                colPosition = startColPosition;

                // Row display properties are looked up by 1-based data row number: the first data
                // row uses key 1. A missing key throws KeyNotFoundException.
                if (rowDisplayProperties != null && rowDisplayProperties.Count > 0)
                {
                    displayProps = rowDisplayProperties[i + 1];
                }
                else
                {
                    displayProps = new OXDisplayStyleProperties();
                }

                // A new OXRow is made for every data row without looking for an existing row with
                // the same RowID. Writing over rows that already exist adds a second row entry
                // with that id.
                row = new OXRow()
                {
                    Cells = new List<OXCell>(),
                    RowID = rowPosition,
                    RowStyle = displayProps
                };

                isNewRow = true;
                for (int j = 0; j < datatable.Columns.Count; j++)
                {
                    // A per-cell entry such as "C5" takes precedence over the row's display
                    // properties for that one cell.
                    if (cellDisplayProperties != null && cellDisplayProperties.Count > 0 && cellDisplayProperties.ContainsKey(ConvertAlpha(colPosition) + rowPosition.ToString()))
                    {
                        OXDisplayStyleProperties cellDispStyleProps = new OXDisplayStyleProperties();
                        cellDispStyleProps = cellDisplayProperties[ConvertAlpha(colPosition) + rowPosition.ToString()];
                        // The DataRow value is converted with ToString, so DBNull becomes an empty
                        // string. With display properties, an empty string is typed as a number
                        // with an empty value.
                        WriteToCell(worksheetName, datatable.Rows[i][datatable.Columns[j]].ToString(), row, colPosition++, cellDispStyleProps, isNewRow);
                    }
                    else
                    {
                        WriteToCell(worksheetName, datatable.Rows[i][datatable.Columns[j]].ToString(), row, colPosition++, displayProps, isNewRow);
                    }
                    // Only the first cell of each data row passes isNewRow = true, which adds the
                    // row to RowsInSheet exactly once.
                    isNewRow = false;
                }
                rowPosition++;
            }
        }

        /// <summary>
        /// Function to write Custom data to worksheet
        /// </summary>
        /// <param name="worksheetName"></param>
        /// <param name="datatable"></param>
        /// <param name="rowPosition"></param>
        /// <param name="colPosition"></param>
        /// <param name="rowDisplayProperties"></param>
        /// <param name="columnDisplayProperties"></param>
        /// <param name="cellDisplayProperties"></param>
        /// <param name="writeColumnHeaders"></param>
        public void WriteCustomTableToWorkSheet<T>(string worksheetName, Table<T> datatable, int rowPosition, int colPosition, Dictionary<int, OXDisplayStyleProperties> rowDisplayProperties, OXDisplayStyleProperties columnDisplayProperties, Dictionary<string, OXDisplayStyleProperties> cellDisplayProperties, bool writeColumnHeaders = true)
        {
            OXRow row = null; OXDisplayStyleProperties displayProps;
            bool isNewRow = false;
            SetWorkSheetActive(worksheetName);

            if (activeSheet != null && activeSheet.RowsInSheet != null)
            {
                row = activeSheet.RowsInSheet.Find(rID => rID.RowID == rowPosition);
                if (row == null)
                {
                    isNewRow = true;
                    row = new OXRow()
                    {
                        Cells = new List<OXCell>(),
                        RowID = rowPosition,
                        RowStyle = columnDisplayProperties
                    };
                }
            }

            // Unlike the DataTable version, headers here are always written with
            // columnDisplayProperties, which may be null, and the cellDisplayProperties entries
            // are not checked for headers.
            int startColPosition = colPosition;
            if (writeColumnHeaders)
            {
                //Column headers
                for (int i = 0; i < datatable.ColumnCount; i++)
                {
                    WriteToCell(worksheetName, datatable.GetColumnName(i), row, colPosition++, columnDisplayProperties, isNewRow);
                    isNewRow = false;
                }
            }

            // The row position moves down even when headers are skipped. For example, rowPosition
            // 5 with writeColumnHeaders false puts the first data row on row 6.
            rowPosition++;

            string cellVal = string.Empty;

            //Write data
            for (int i = 0; i < datatable.RowCount; i++)
            {
                colPosition = startColPosition;

                if (rowDisplayProperties != null && rowDisplayProperties.Count > 0)
                {
                    // The same 1-based key rule applies as in the DataTable version: the first
                    // data row reads key 1, and a missing key throws.
                    displayProps = rowDisplayProperties[i + 1];
                }
                else
                {
                    displayProps = new OXDisplayStyleProperties();
                }

                row = new OXRow()
                {
                    Cells = new List<OXCell>(),
                    RowID = rowPosition,
                    RowStyle = displayProps
                };

                isNewRow = true;
                for (int j = 0; j < datatable.ColumnCount; j++)
                {
                    cellVal = string.Empty;

                    // A null value is written as an empty string, so the cell still exists and
                    // keeps its style.
                    if (datatable.GetValue(i, j) != null)
                    {
                        cellVal = datatable.GetValue(i, j).ToString();
                    }

                    if (cellDisplayProperties != null && cellDisplayProperties.Count > 0 && cellDisplayProperties.ContainsKey(ConvertAlpha(colPosition) + rowPosition.ToString()))
                    {
                        OXDisplayStyleProperties cellDispStyleProps = new OXDisplayStyleProperties();
                        cellDispStyleProps = cellDisplayProperties[ConvertAlpha(colPosition) + rowPosition.ToString()];
                        WriteToCell(worksheetName, cellVal, row, colPosition++, cellDispStyleProps, isNewRow);
                    }
                    else
                    {
                        WriteToCell(worksheetName, cellVal, row, colPosition++, displayProps, isNewRow);
                    }
                    isNewRow = false;
                }

                rowPosition++;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Function to write all cells to worksheet
        /// </summary>
        /// <param name="worksheetName"></param>
        /// <param name="cellValue"></param>
        /// <param name="rowPosition"></param>
        /// <param name="colPosition"></param>
        /// <param name="displayProperties"></param>
        /// <param name="isNewRow"></param>
        public void WriteToCell(string worksheetName, string cellValue, int rowPosition, int colPosition, OXDisplayStyleProperties displayProperties, bool isNewRow)
        {
            OXCell cell;
            OXRow row;
            SetWorkSheetActive(worksheetName);
            if (activeSheet != null && activeSheet.RowsInSheet != null)
            {
                // The cell's reference such as "B7" is stored alongside its numeric row and
                // column. ClearCellValue, EditCellValue and the other edit methods find cells by
                // this reference.
                cell = new OXCell()
                {
                    CellVal = cellValue,
                    RowRef = rowPosition,
                    ColRef = colPosition,
                    CellRef = ConvertAlpha(colPosition) + rowPosition,
                    DisplayProps = displayProperties
                };
                // The cell is appended to an existing row, or a new row is created with this
                // cell's display properties as its row style. An existing cell at the same
                // reference is not checked, so writing the same position twice adds a second cell.
                row = activeSheet.RowsInSheet.Find(rID => rID.RowID == rowPosition);
                if (row != null)
                    row.Cells.Add(cell);
                else
                {
                    activeSheet.RowsInSheet.Add(new OXRow()
                    {
                        Cells = new List<OXCell>() { cell },
                        RowID = rowPosition,
                        RowStyle = displayProperties
                    });
                }

                // A style key is registered even when displayProperties is null; it is then
                // "0:0:0:0:-1". ConstructCell writes the "s" index only for cells that have
                // display properties.
                GenerateStyleIndex(displayProperties, cell);
            }
        }

        /// <summary>
        /// clear cell value for the given cell
        /// </summary>
        /// <param name="rowPosition"></param>
        /// <param name="colPosition"></param>
        public void ClearCellValue(int rowPosition, int colPosition)
        {
            // Works on whichever sheet was made active last; there is no sheet parameter. A
            // missing row or cell is ignored. The cleared value "" is typed as a number with an
            // empty value if the cell has display properties.
            if (activeSheet != null && activeSheet.RowsInSheet != null)
            {
                OXRow row = activeSheet.RowsInSheet.Find(rw => rw.RowID == rowPosition);

                if (row != null && row.Cells != null)
                {
                    OXCell cell = row.Cells.Find(c => c.CellRef == ConvertAlpha(colPosition) + rowPosition);
                    if (cell != null)
                        cell.CellVal = "";
                }
            }
        }

        /// <summary>
        /// Function to edit a cell value of the active sheet for a given row position and column position
        /// </summary>
        /// <param name="cellVal"></param>
        /// <param name="rowPosition"></param>
        /// <param name="colPosition"></param>
        public void EditCellValue(string cellVal, int rowPosition, int colPosition)
        {
            // Like ClearCellValue, this uses the current active sheet and does nothing when the
            // row or cell does not exist. The new value keeps the cell's existing style index.
            if (activeSheet != null && activeSheet.RowsInSheet != null)
            {
                OXRow row = activeSheet.RowsInSheet.Find(rw => rw.RowID == rowPosition);

                if (row != null && row.Cells != null)
                {
                    OXCell cell = row.Cells.Find(c => c.CellRef == ConvertAlpha(colPosition) + rowPosition);
                    if (cell != null)
                        cell.CellVal = cellVal;
                }
            }
        }

        /// <summary>
        /// Function to write list of cell values to a worksheet row
        /// </summary>
        /// <param name="worksheetName"></param>
        /// <param name="cellValList"></param>
        /// <param name="rowPosition"></param>
        /// <param name="colPosition"></param>
        /// <param name="displayProperties"></param>
        public void WriteToRow(string worksheetName, List<string> cellValList, int rowPosition, int colPosition, OXDisplayStyleProperties displayProperties)
        {
            OXRow row;
            OXCell cell;
            SetWorkSheetActive(worksheetName);
            if (activeSheet != null && activeSheet.RowsInSheet != null)
            {
                // The row at rowPosition is created first if needed, so the lookups by reference
                // below, which go through row.Cells, have a row to search.
                row = activeSheet.RowsInSheet.Find(rID => rID.RowID == rowPosition);
                if (row == null)
                {
                    activeSheet.RowsInSheet.Add(new OXRow()
                    {
                        Cells = new List<OXCell>(),
                        RowID = rowPosition,
                        RowStyle = displayProperties
                    });

                    row = activeSheet.RowsInSheet.Find(rID => rID.RowID == rowPosition);
                }

                for (int i = 0; i < cellValList.Count; i++)
                {
                    // Values go to consecutive columns starting at colPosition. For example, three
                    // values from column 2 on row 4 fill B4, C4 and D4.
                    cell = row.Cells.Find(c => c.CellRef == ConvertAlpha(colPosition + i) + rowPosition);

                    if (cell != null)
                    {
                        // An existing cell gets the new value and takes the new display
                        // properties. GenerateStyleIndex then recomputes its style index from
                        // them.
                        cell.CellVal = cellValList[i];
                        if (cell.DisplayProps != null)
                        {
                            cell.DisplayProps = displayProperties;
                        }
                        else
                        {
                            cell.DisplayProps = new OXDisplayStyleProperties();
                            cell.DisplayProps = displayProperties;
                        }
                        GenerateStyleIndex(displayProperties, cell);
                    }
                    else
                    {
                        // A missing cell is created through the public WriteToCell, which finds
                        // the row created above and appends the cell to it.
                        WriteToCell(worksheetName, cellValList[i], rowPosition, colPosition + i, displayProperties, false);
                    }
                }
            }
        }

        /// <summary>
        /// Function to write list of cell values to a worksheet column
        /// </summary>
        /// <param name="worksheetName"></param>
        /// <param name="cellValList"></param>
        /// <param name="rowPosition"></param>
        /// <param name="colPosition"></param>
        /// <param name="displayProperties"></param>
        public void WriteToColumn(string worksheetName, List<string> cellValList, int rowPosition, int colPosition, OXDisplayStyleProperties displayProperties)
        {
            OXRow row;
            OXCell cell;
            SetWorkSheetActive(worksheetName);
            if (activeSheet != null && activeSheet.RowsInSheet != null)
            {
                row = activeSheet.RowsInSheet.Find(rID => rID.RowID == rowPosition);
                if (row == null)
                {
                    activeSheet.RowsInSheet.Add(new OXRow()
                    {
                        Cells = new List<OXCell>(),
                        RowID = rowPosition,
                        RowStyle = displayProperties
                    });

                    row = activeSheet.RowsInSheet.Find(rID => rID.RowID == rowPosition);
                }

                for (int i = 0; i < cellValList.Count; i++)
                {
                    // Each value goes one row further down in the same column. The row for each
                    // position is looked up separately, because only the first row was created
                    // above.
                    OXRow colRow = activeSheet.RowsInSheet.Find(rID => rID.RowID == rowPosition + i);
                    cell = (colRow != null && colRow.Cells != null) ? colRow.Cells.Find(c => c.CellRef == ConvertAlpha(colPosition) + (rowPosition + i)) : null;
                    if (cell != null)
                    {
                        cell.CellVal = cellValList[i];
                        if (cell.DisplayProps != null)
                        {
                            cell.DisplayProps = displayProperties;
                        }
                        else
                        {
                            cell.DisplayProps = new OXDisplayStyleProperties();
                            cell.DisplayProps = displayProperties;
                        }
                        GenerateStyleIndex(displayProperties, cell);
                    }
                    else
                    {
                        // A missing cell or row is created by the public WriteToCell, which adds a
                        // new row when rowPosition + i has none yet.
                        WriteToCell(worksheetName, cellValList[i], rowPosition + i, colPosition, displayProperties, false);
                    }
                }
            }
        }

        /// <summary>
        /// function to write each cell with coresponding properties on excel file
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="cValue"></param>
        /// <param name="oxRow"></param>
        /// <param name="colPos"></param>
        private void WriteToCell(string sName, string cValue, OXRow oxRow, int colPos, OXDisplayStyleProperties displayProperties, bool isNewRow)
        {
            // oxRow is only null when the caller found no active sheet, and in that case this
            // check skips the write.
            SetWorkSheetActive(sName);
            if (activeSheet != null && activeSheet.RowsInSheet != null)
            {
                OXCell cell = new OXCell()
                {
                    CellVal = cValue,
                    RowRef = oxRow.RowID,
                    ColRef = colPos,
                    CellRef = ConvertAlpha(colPos) + oxRow.RowID,
                    DisplayProps = displayProperties
                };
                // Callers pass isNewRow = true only for the first cell of a row they built
                // themselves. Passing true for a row already in RowsInSheet would add it a second
                // time.
                if (isNewRow)
                {
                    //---- add row to collection of rows ----//
                    activeSheet.RowsInSheet.Add(oxRow);
                }
                //---- add cell to collection of cells in a row ----//
                oxRow.Cells.Add(cell);
                GenerateStyleIndex(displayProperties, cell);
            }
        }


        /// <summary>
        /// function to add hyperlink to active worksheet
        /// </summary>
        /// <param name="addHyperLinks"></param>
        public void AddHyperlinks(List<OXHyperlink> addHyperLinks)
        {
            // Replaces the sheet's hyperlink list instead of adding to it. CloseWorkSheet writes
            // the hyperlinks at save time only when the list is not empty.
            if (activeSheet != null)
            {
                activeSheet.CellHyperlinks = addHyperLinks;
            }
        }

        /// <summary>
        /// function to add hyperlink for given worksheet name
        /// </summary>
        /// <param name="workSheetName"></param>
        /// <param name="addHyperLinks"></param>
        public void AddHyperlinks(string workSheetName, List<OXHyperlink> addHyperLinks)
        {
            // If no sheet has this name, activeSheet becomes null and the hyperlinks are dropped.
            SetWorkSheetActive(workSheetName);

            if (activeSheet != null)
            {
                activeSheet.CellHyperlinks = addHyperLinks;
            }
        }

        /// <summary>
        /// function to add Custom Height Columns To Sheet
        /// </summary>
        /// <param name="worksheetCustomColumnList"></param>
        public void AddCustomHeightColumnsToSheet(List<OXColumn> worksheetCustomColumnList)
        {
            if (activeSheet != null)
            {
                // Replaces the active sheet's column list. OpenWorksheetAssignProperties writes
                // each entry as a col element with a custom width at save time.
                activeSheet.ColsInSheet = worksheetCustomColumnList;
            }
        }

        /// <summary>
        /// function to set the range of cells to be merged
        /// </summary>
        /// <param name="cellRange"></param>
        public void SetMergeCellRange(string cellRange)
        {
            if (activeSheet != null)
            {
                // Ranges are added to the active sheet and written as mergeCell elements in the
                // order they were added. Duplicate or overlapping ranges are not checked.
                activeSheet.MergeCellRange.Add(cellRange);
            }
        }

        /// <summary>
        /// function to set default column width and row height
        /// </summary>
        /// <param name="workbookName"></param>
        /// <param name="defaultRowHeight"></param>
        /// <param name="defaultColWidth"></param>
        public void SetColumnWidthRowHeight(string workbookName, string defaultRowHeight = "", string defaultColWidth = "")
        {
            // Throws if no sheet has this name. Leaving either argument at its "" default makes
            // the save fall back to "11.25" or "9.35" instead of the Common.Constants defaults.
            OXWorkSheet selectedWorkSheet = oxWspList.Find(ws => ws.WorkSheetName == workbookName);
            selectedWorkSheet.RowHeight = defaultRowHeight;
            selectedWorkSheet.ColWidth = defaultColWidth;
        }

        /// <summary>
        /// function to edit cell display properties
        /// </summary>
        /// <param name="worksheetname"></param>
        /// <param name="rowpos"></param>
        /// <param name="colpos"></param>
        /// <param name="displayprops"></param>
        public void EditCellDisplayProperties(string worksheetname, int rowpos, int colpos, OXDisplayStyleProperties displayprops)
        {
            OXRow row;
            OXCell cell;
            SetWorkSheetActive(worksheetname);
            if (activeSheet != null && activeSheet.RowsInSheet != null)
            {
                row = activeSheet.RowsInSheet.Find(r => r.RowID == rowpos);
                if (row != null && row.Cells != null)
                {
                    cell = row.Cells.Find(r => r.CellRef == ConvertAlpha(colpos) + rowpos);
                    if (cell != null)
                    {
                        // The style index is cleared and then computed again from the new
                        // properties. The old style key stays in cellStyleIndex and is still
                        // written to CellFormats.
                        cell.CellStyleIndex = "";
                        cell.DisplayProps = displayprops;
                        GenerateStyleIndex(displayprops, cell);
                    }
                }
            }
        }
        #endregion

        #region Chart

        /// <summary>
        /// Function to insert chart to worksheet
        /// </summary>
        /// <param name="chartObject"></param>
        public void InsertChartToWorksheet(OXChart chartObject, string worksheetName)
        {
            OXWorkSheet sheet;
            // A null chart or an unknown sheet name is ignored. Charts are only stored here;
            // ConstructCharts builds their parts at save time.
            if (chartObject != null)
            {
                sheet = oxWspList.Find(sn => sn.WorkSheetName == worksheetName);
                if (sheet != null)
                {
                    sheet.ChartList.Add(chartObject);
                }
            }
        }

        /// <summary>
        /// Function to Insert All Charts To Worksheet
        /// </summary>
        /// <param name="chartList"></param>
        public void InsertAllChartsToWorksheets(List<OXChart> chartList, string worksheetName)
        {
            OXWorkSheet sheet;
            // Replaces the sheet's whole chart list. A null or empty list is ignored, so this
            // cannot be used to remove a sheet's charts.
            if (chartList != null && chartList.Count > 0)
            {
                sheet = oxWspList.Find(sn => sn.WorkSheetName == worksheetName);
                if (sheet != null)
                {
                    sheet.ChartList = chartList;
                }
            }
        }

        /// <summary>
        /// function to construct charts if any present and add the drawingID to sheet
        /// </summary>
        /// <param name="i"></param>
        private void ConstructCharts(string wsName, int i, WorksheetPart sheetPart)
        {
            // i is the sheet's position in oxWspList. It names the drawings part "rId" + i to
            // match the drawing reference CloseWorkSheet wrote, and it is also used below to index
            // oxWspList directly. Both rely on the order of SaveExcelWorkBook's loop.
            OXWorkSheet sheet = oxWspList.Find(sn => sn.WorkSheetName == wsName);

            if (sheet != null)
            {
                int allCharts = sheet.ChartList.Count;
                DrawingsPart dpart = null;
                if (sheetPart.DrawingsPart == null)
                {
                    // The drawings part is added with the same "rId" + i id the worksheet XML
                    // already refers to.
                    dpart = sheetPart.AddNewPart<DrawingsPart>("rId" + i);
                }
                else
                {
                    dpart = sheetPart.DrawingsPart;
                }
                List<string> rl = new List<string>();
                ChartPart[] allChartPart = new ChartPart[allCharts];
                OpenXmlWriter[] allChartWriter = new OpenXmlWriter[allCharts];

                oxwDrawing = OpenXmlWriter.Create(sheetPart.DrawingsPart);
                // All anchors for this sheet are written inside one WorksheetDrawing element,
                // which ends only after the loop.
                oxwDrawing.WriteStartElement(new XLine.WorksheetDrawing());
                for (int uc = 0; uc < allCharts; uc++)
                {
                    // Chart parts are numbered from "rId0" within the drawings part; the third
                    // chart gets "rId2". ConstructDrawingPart strips the "rId" prefix from this id
                    // and uses the number as the drawing object's id.
                    allChartPart[uc] = dpart.AddNewPart<ChartPart>("rId" + uc);
                    rl.Add(dpart.GetIdOfPart(allChartPart[uc]));

                    allChartWriter[uc] = OpenXmlWriter.Create(allChartPart[uc]);
                    // The chart XML goes into the chart part through its own writer. The anchor
                    // written next places the chart on the sheet and points to that part by its
                    // relationship id.
                    ConstructMainChartPart(wsName, dpart, allChartPart[uc], allChartWriter[uc], oxWspList[i].ChartList[uc]);

                    allChartWriter[uc].Close();
                    ConstructDrawingPart(wsName, dpart, rl[uc], sheet.ChartList[uc].LineChartPosition.rowStartPos, sheet.ChartList[uc].LineChartPosition.rowEndPos, sheet.ChartList[uc].LineChartPosition.colStartPos, sheet.ChartList[uc].LineChartPosition.colEndPos);
                }

                oxwDrawing.WriteEndElement();//close worksheetdrawing
                oxwDrawing.Close();
                oxwDrawing.Dispose();
                sheetPart.Worksheet.Save();
            }
        }

        /// <summary>
        /// function to construct chart for given chart type
        /// </summary>
        /// <param name="wsName"></param>
        /// <param name="dr"></param>
        /// <param name="cr"></param>
        /// <param name="ow"></param>
        /// <param name="chartObj"></param>
        private void ConstructMainChartPart(string wsName, DrawingsPart dr, ChartPart cr, OpenXmlWriter ow, OXChart chartObj)
        {
            #region Main Chart part

            // Writes the chart space with fixed settings for rounded corners and style, then the
            // chart with its title, plot area, legend and display options, in that nested order.
            ow.WriteStartElement(new ChartSpace());
            List<OpenXmlAttribute> oxai = new List<OpenXmlAttribute>();
            oxai.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new RoundedCorners(), oxai);
            ow.WriteEndElement();
            oxai = new List<OpenXmlAttribute>();
            oxai.Add(new OpenXmlAttribute("val", null, "2"));
            ow.WriteStartElement(new Style(), oxai);
            ow.WriteEndElement();

            ow.WriteStartElement(new Chart());

            OXTitle chartTitle = new OXTitle();

            chartTitle.ConstructTitle(ow, new OXDisplayStyleProperties() { OXObjectFont = new OXFont() { FontSize = 1000.0, IsBold = true } }, chartObj.ChartTitle);

            ow.WriteStartElement(new PlotArea());

            #region Line Chart

            // The chart type is chosen by the runtime class name, so a subclass with another name
            // matches none of these blocks. It then gets only the plot area outline below.
            if (chartObj.GetType().Name.ToString() == "OXLineChart")
            {
                OXLineChart tempLineChartObj = chartObj as OXLineChart;
                // Primary series are written first, and a second chart group is written only when
                // at least one series is marked Secondary.
                tempLineChartObj.ConstructChartPart(ow, chartObj, false);


                if (tempLineChartObj.ChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary))
                {
                    tempLineChartObj.ConstructChartPart(ow, chartObj, true);
                }

                OXCategoryAxis oxca = new OXCategoryAxis();
                oxca.ConstructXaxis(ow, tempLineChartObj.ChartXAxis, false);

                OXValueAxis ovahor = new OXValueAxis();
                // The primary value axis gets id 2 and crosses axis 1, on the left. The secondary
                // axis below gets id 22 and crosses axis 11, on the right, so each value axis is
                // paired with its own category axis id.
                tempLineChartObj.PrimaryYAxis.AxisId = 2;
                tempLineChartObj.PrimaryYAxis.AxisCrossesAtId = 1;
                tempLineChartObj.PrimaryYAxis.AxisPosition = "l";
                tempLineChartObj.PrimaryYAxis.CrossBetween = "between";
                ovahor.ConstructYAxis(ow, tempLineChartObj.PrimaryYAxis, false);

                if (tempLineChartObj.ChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary))
                {
                    tempLineChartObj.SecondaryYAxis.AxisId = 22;
                    tempLineChartObj.SecondaryYAxis.AxisCrossesAtId = 11;
                    tempLineChartObj.SecondaryYAxis.AxisPosition = "r";
                    tempLineChartObj.SecondaryYAxis.CrossBetween = "between";
                    ovahor.ConstructYAxis(ow, tempLineChartObj.SecondaryYAxis, true);

                    // The second category axis is written only alongside the secondary value axis,
                    // so that axis id 11 exists for it to cross.
                    oxca.ConstructXaxis(ow, tempLineChartObj.ChartXAxis, true);
                }
            }
            #endregion

            #region Scatter Chart

            if (chartObj.GetType().Name.ToString() == "OXScatteredChart")
            {
                OXScatteredChart tempScatteredChartObj = chartObj as OXScatteredChart;

                tempScatteredChartObj.ConstructChartPart(ow, chartObj, false);

                if (tempScatteredChartObj.ChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary))
                {
                    tempScatteredChartObj.ConstructChartPart(ow, chartObj, true);
                }

                // Scatter charts use a value axis for X, not a category axis. It gets id 1, sits
                // at the bottom and crosses axis 2. The axis options given on ChartXAxis (log
                // scale, min, max, reverse, major unit) are copied onto it.
                OXValueAxis oxva1 = new OXValueAxis();
                oxva1.AxisId = 1;
                oxva1.AxisCrossesAtId = 2;
                oxva1.AxisPosition = "b";
                oxva1.CrossBetween = "midCat";
                oxva1.PrimaryYAxisTitle = tempScatteredChartObj.ChartXAxis.PrimaryXAxisTitle;
                oxva1.CrossesAt = -99999;
                if (tempScatteredChartObj.ChartXAxis != null)
                {
                    if (tempScatteredChartObj.ChartXAxis.IsLogScale)
                    {
                        oxva1.IsLogScale = true;
                        if (!string.IsNullOrEmpty(tempScatteredChartObj.ChartXAxis.LogScaleUnit))
                        {
                            oxva1.LogScaleUnit = tempScatteredChartObj.ChartXAxis.LogScaleUnit;
                        }
                    }
                    if (tempScatteredChartObj.ChartXAxis.IsMaxApply)
                    {
                        oxva1.IsMaxApply = true;
                        oxva1.MaxAxisValue = tempScatteredChartObj.ChartXAxis.MaxAxisValue;
                    }
                    if (tempScatteredChartObj.ChartXAxis.IsMinApply)
                    {
                        oxva1.IsMinApply = true;
                        oxva1.MinAxisValue = tempScatteredChartObj.ChartXAxis.MinAxisValue;
                    }
                    if (tempScatteredChartObj.ChartXAxis.IsReverseScale)
                    {
                        oxva1.IsReverseScale = true;
                    }

                    if (!string.IsNullOrEmpty(tempScatteredChartObj.ChartXAxis.ValAxisMajorUnit))
                    {
                        oxva1.ValAxisMajorUnit = tempScatteredChartObj.ChartXAxis.ValAxisMajorUnit;
                    }
                }

                oxva1.ConstructYAxis(ow, oxva1, false);

                // The primary Y axis gets id 2, crosses axis 1, on the left, and is written with
                // the same helper that wrote the X axis.
                tempScatteredChartObj.PrimaryYAxis.AxisId = 2;
                tempScatteredChartObj.PrimaryYAxis.AxisCrossesAtId = 1;
                tempScatteredChartObj.PrimaryYAxis.AxisPosition = "l";
                tempScatteredChartObj.PrimaryYAxis.CrossBetween = "midCat";
                tempScatteredChartObj.PrimaryYAxis.CrossesAt = -999999;

                tempScatteredChartObj.PrimaryYAxis.PrimaryYAxisTitle = tempScatteredChartObj.PrimaryYAxis.PrimaryYAxisTitle;
                oxva1.ConstructYAxis(ow, tempScatteredChartObj.PrimaryYAxis, false);

                if (tempScatteredChartObj.ChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary))
                {
                    // Secondary Y axis id 22 crosses axis 11 on the right. A second bottom value
                    // axis with id 11 is then written with IsDelete set, which gives the secondary
                    // axis a partner to cross without showing a second X axis.
                    OXValueAxis secondaryYAxis = new OXValueAxis();
                    tempScatteredChartObj.SecondaryYAxis.AxisId = 22;
                    tempScatteredChartObj.SecondaryYAxis.AxisCrossesAtId = 11;
                    tempScatteredChartObj.SecondaryYAxis.AxisPosition = "r";
                    tempScatteredChartObj.SecondaryYAxis.CrossBetween = "midCat";
                    tempScatteredChartObj.SecondaryYAxis.CrossesAt = 0;

                    tempScatteredChartObj.SecondaryYAxis.SecondaryYAxisTitle = tempScatteredChartObj.SecondaryYAxis.SecondaryYAxisTitle;
                    secondaryYAxis.ConstructYAxis(ow, tempScatteredChartObj.SecondaryYAxis, true);

                    secondaryYAxis.AxisId = 11;
                    secondaryYAxis.AxisCrossesAtId = 22;
                    secondaryYAxis.AxisPosition = "b";
                    secondaryYAxis.CrossBetween = "midCat";
                    secondaryYAxis.IsDelete = true;
                    secondaryYAxis.PrimaryYAxisTitle = tempScatteredChartObj.ChartXAxis.PrimaryXAxisTitle;
                    secondaryYAxis.CrossesAt = -99999;
                    secondaryYAxis.ConstructYAxis(ow, secondaryYAxis, true);
                }
            }

            #endregion

            #region Bar Chart

            if (chartObj.GetType().Name.ToString() == "OxHistogramChart")
            {
                OxHistogramChart tempBarChartObj = chartObj as OxHistogramChart;
                // Histogram and combo charts write only their chart part here; any axes they need
                // are written inside their own ConstructChartPart.
                tempBarChartObj.ConstructChartPart(ow, chartObj, false);
            }

            #endregion

            #region Combochart
            if (chartObj.GetType().Name.ToString() == "OXComboChart")
            {
                OXComboChart tempComboChartObj = chartObj as OXComboChart;
                tempComboChartObj.ConstructChartPart(ow, chartObj, false);
            }
            #endregion

            // Every chart type except scatter gets a solid outline on the plot area. This spPr is
            // written inside the still-open plot area, which the next WriteEndElement closes.
            if (!(chartObj is OXScatteredChart))
            {
                ow.WriteStartElement(new ChartShapeProperties());
                ow.WriteStartElement(new DrawingML.Outline());
                ow.WriteStartElement(new DrawingML.SolidFill());
                oxai = new List<OpenXmlAttribute>();
                oxai.Add(new OpenXmlAttribute("val", null, "333333"));
                ow.WriteStartElement(new DrawingML.RgbColorModelHex(), oxai);
                ow.WriteEndElement();
                ow.WriteEndElement();
                oxai = new List<OpenXmlAttribute>();
                oxai.Add(new OpenXmlAttribute("val", null, "solid"));
                ow.WriteStartElement(new DrawingML.PresetDash(), oxai);
                ow.WriteEndElement();
                ow.WriteEndElement();
                ow.WriteEndElement();
            }

            ow.WriteEndElement();


            // The legend is written unless its position is off.
            if (chartObj.ChartLegend.LegendPosition != OXLegendPositionValues.off)
            {
                OXLegend legend = new OXLegend();
                //......................................................
                //...... Delete Legend Entry for Flag Values series ....
                //......................................................
                if (chartObj is OXComboChart)
                {
                    OXComboChart tempComboChart = chartObj as OXComboChart;
                    // For combo charts, each series with SeriesDataType "DataSeries" adds the
                    // position of the first series that has the same SeriesTextReference. Series
                    // that share a reference therefore add the same position more than once.
                    if (tempComboChart.InsertedChartSeriesList != null)
                    {
                        tempComboChart.ChartLegend.DeleteLegendPositions = new List<int>();
                        foreach (OXChartSeries chartSeries in tempComboChart.InsertedChartSeriesList)
                        {
                            if (chartSeries.SeriesDataType == "DataSeries")
                            {
                                tempComboChart.ChartLegend.DeleteLegendPositions.Add(
                                    tempComboChart.InsertedChartSeriesList.IndexOf(tempComboChart.InsertedChartSeriesList.FirstOrDefault(series => series.SeriesTextReference == chartSeries.SeriesTextReference)));
                            }
                        }
                    }
                }
                //......................................................
                legend.ConstructLegend(chartObj.ChartLegend, ow);
            }

            // Only visible cells are plotted, and blank cells are shown as gaps in the series.
            oxai = new List<OpenXmlAttribute>();
            oxai.Add(new OpenXmlAttribute("val", null, "1"));
            ow.WriteStartElement(new PlotVisibleOnly(), oxai);
            ow.WriteEndElement();
            oxai = new List<OpenXmlAttribute>();
            oxai.Add(new OpenXmlAttribute("val", null, "gap"));
            ow.WriteStartElement(new DisplayBlanksAs(), oxai);
            ow.WriteEndElement();

            // Closes the chart element. The next WriteEndElement closes the chart space.
            ow.WriteEndElement();

            ow.WriteEndElement();


            // The writer is closed and disposed here. The caller must not write anything more to
            // it after this method returns.
            ow.Close();
            ow.Dispose();

            #endregion
        }

        /// <summary>
        /// constructs the drawing anchor of a chart
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="chartID"></param>
        /// <param name="rowSPos"></param>
        /// <param name="rowEPos"></param>
        /// <param name="colSPos"></param>
        /// <param name="colEPos"></param>
        private void ConstructDrawingPart(string wsName, DrawingsPart dr, string chartID, int rowSPos, int rowEPos, int colSPos, int colEPos)
        {
            #region Drawing part

            // chartID => rId+int
            string strCharId = chartID.Remove(0, 3);
            // The chart id comes from the relationship id: "rId3" gives the string "3" and the
            // number 3. The string is reused below as the drawing object id.
            UInt32 chartId = Convert.ToUInt32(strCharId);
            List<OpenXmlAttribute> litemp = new List<OpenXmlAttribute>();

            #region Construct look of chart in worksheet
            litemp = new List<OpenXmlAttribute>();
            // A two-cell anchor that moves but does not resize with its cells. It covers from the
            // start column and row to the end column and row, with zero offsets inside those
            // cells.
            litemp.Add(new OpenXmlAttribute("editAs", null, "oneCell"));
            oxwDrawing.WriteStartElement(new XLine.TwoCellAnchor(), litemp);

            oxwDrawing.WriteStartElement(new XLine.FromMarker());

            // Anchor markers use zero-based column and row indexes. For example, column 0 and row
            // 0 is the top-left corner of cell A1.
            oxwDrawing.WriteElement(new XLine.ColumnId(colSPos.ToString()));
            oxwDrawing.WriteElement(new XLine.ColumnOffset("0"));
            oxwDrawing.WriteElement(new XLine.RowId(rowSPos.ToString()));
            oxwDrawing.WriteElement(new XLine.RowOffset("0"));

            oxwDrawing.WriteEndElement();
            oxwDrawing.WriteStartElement(new XLine.ToMarker());

            oxwDrawing.WriteElement(new XLine.ColumnId(colEPos.ToString()));
            oxwDrawing.WriteElement(new XLine.ColumnOffset("0"));
            oxwDrawing.WriteElement(new XLine.RowId(rowEPos.ToString()));
            oxwDrawing.WriteElement(new XLine.RowOffset("0"));

            oxwDrawing.WriteEndElement();

            litemp = new List<OpenXmlAttribute>();
            litemp.Add(new OpenXmlAttribute("macro", null, ""));

            oxwDrawing.WriteStartElement(new XLine.GraphicFrame(), litemp);

            oxwDrawing.WriteStartElement(new XLine.NonVisualGraphicFrameProperties());

            litemp = new List<OpenXmlAttribute>();
            // Every chart gets the same display name "Chart1"; only the id taken from the
            // relationship tells the charts apart.
            litemp.Add(new OpenXmlAttribute("name", null, "Chart1"));
            litemp.Add(new OpenXmlAttribute("id", null, "" + strCharId));
            oxwDrawing.WriteStartElement(new XLine.NonVisualDrawingProperties(), litemp);
            oxwDrawing.WriteEndElement();

            oxwDrawing.WriteStartElement(new XLine.NonVisualGraphicFrameDrawingProperties());
            oxwDrawing.WriteEndElement();

            oxwDrawing.WriteEndElement();//close NonVisualGraphicFrameProperties

            // The offset and extent are zero because the anchor markers alone fix where the chart
            // is and how big it is.
            oxwDrawing.WriteStartElement(new XLine.Transform());
            litemp = new List<OpenXmlAttribute>();
            litemp.Add(new OpenXmlAttribute("y", null, "0"));
            litemp.Add(new OpenXmlAttribute("x", null, "0"));
            oxwDrawing.WriteStartElement(new DrawingML.Offset(), litemp);
            oxwDrawing.WriteEndElement();
            //offset
            litemp = new List<OpenXmlAttribute>();
            litemp.Add(new OpenXmlAttribute("cy", null, "0"));
            litemp.Add(new OpenXmlAttribute("cx", null, "0"));
            oxwDrawing.WriteStartElement(new DrawingML.Extents(), litemp);
            oxwDrawing.WriteEndElement();

            oxwDrawing.WriteEndElement(); // close transform

            oxwDrawing.WriteStartElement(new DrawingML.Graphic());

            litemp = new List<OpenXmlAttribute>();
            litemp.Add(new OpenXmlAttribute("uri", null, "http://schemas.openxmlformats.org/drawingml/2006/chart"));

            oxwDrawing.WriteStartElement(new DrawingML.GraphicData(), litemp);
            litemp = new List<OpenXmlAttribute>();
            // Links the frame to the chart part through the drawings part relationship id, such as
            // "rId2".
            litemp.Add(new OpenXmlAttribute("r:id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", chartID));
            oxwDrawing.WriteStartElement(new ChartReference(), litemp);
            oxwDrawing.WriteEndElement();

            oxwDrawing.WriteEndElement();//close GraphicData
            oxwDrawing.WriteEndElement(); //close Graphic
            oxwDrawing.WriteEndElement();//close Graphic Frame

            #endregion

            #region Client Data

            // The empty ClientData element completes the anchor, as the spreadsheet drawing schema
            // requires.
            oxwDrawing.WriteStartElement(new XLine.ClientData());
            oxwDrawing.WriteEndElement();

            #endregion

            oxwDrawing.WriteEndElement(); //close twocellanchor

            #endregion
        }
        #endregion

        #region HelperFunctions

        /// <summary>
        /// function convert numbers to equivalent alphabets punctuated
        /// </summary>
        /// <param name="iCol"></param>
        /// <returns></returns>
        private string ConvertAlpha(int iCol)
        {
            // Turns a 1-based column number into letters in bijective base 26. For 28: (27 % 26) =
            // 1 gives "B" and the dividend becomes 1; then 0 gives "A" and the dividend becomes 0,
            // so the result is "AB". For 26 the result is "Z". Zero or a negative number returns
            // an empty string.
            int dividend = iCol;
            string columnName = String.Empty;
            int modulo;
            while (dividend > 0)
            {
                modulo = (dividend - 1) % 26;
                // A modulo of 0 to 25 is added to char code 65, so 0 maps to "A" and 25 maps to
                // "Z".
                char temp = System.Convert.ToChar(65 + modulo);
                columnName = String.Concat(temp.ToString(), columnName);
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }

        /// <summary>
        /// function to save the docs to workbook
        /// </summary>
        private void SaveStream()
        {
            // The package must be closed first so that every part is flushed into memoryStream
            // before its bytes are copied.
            excelDoc.Close();
            excelDoc.Dispose();

            //  Get the SpreadsheetDocument in MemoryStream.
            byte[] makeFile = memoryStream.ToArray();
            // After this the stream is disposed. Any later save or write through this instance has
            // no stream to use.
            memoryStream.Close();
            memoryStream.Dispose();

            // memoryStream is now unusable...

            // Output an actual file.
            File.WriteAllBytes(excelFilePath, makeFile);
        }

        /// <summary>
        /// function to generate the cell style index for constructing the custom styles of required cell
        /// </summary>
        /// <param name="dispProps"></param>
        /// <param name="cell"></param>
        private void GenerateStyleIndex(OXDisplayStyleProperties dispProps, OXCell cell)
        {
            // Values with no setting stay at these defaults: font, border, fill and format 0 point
            // to the first entry of each list, and alignment -1 means none. With null dispProps
            // the key is "0:0:0:0:-1".
            int fontIndex = 0, borderIndex = 0, fillIndex = 0, formatIndex = 0, alignmentIndex = -1;
            StringBuilder indxCombination = new StringBuilder();
            if (dispProps != null)
            {
                if (dispProps.OXObjectFont != null)
                {
                    fontIndex = StyleSheetManager.GenerateFontIndex(dispProps.OXObjectFont);
                }

                if (dispProps.OXCellBorder != null)
                {
                    borderIndex = StyleSheetManager.GenerateBorderIndex(dispProps.OXCellBorder);
                }
                if (dispProps.OXObjectFill != null)
                {
                    // A NoFill fill leaves fillIndex at 0, the none fill, and is not added to the
                    // unique fill list.
                    if (dispProps.OXObjectFill.PatternFillType != OXPatternFillValues.NoFill)
                    {
                        fillIndex = StyleSheetManager.GenerateFillIndex(dispProps.OXObjectFill);
                    }
                }

                formatIndex = 164 + StyleSheetManager.GenerateFormatIndex(dispProps.CellFormatType); //Here Custom numberformats are unique hence there will not be any duplicate items and next feasible index number will be attached to this and placed in CellformatCollection

                if (dispProps.OXMLObjectAlignment != null)
                {
                    alignmentIndex = StyleSheetManager.GenerateAlignmentIndex(dispProps.OXMLObjectAlignment);
                }
            }
            // For example, font 2, border 0, fill 1, format 165 and no alignment give the key
            // "2:0:1:165:-1". ConstructDynamicStyleSheetPart later splits the key in this same
            // order.
            indxCombination.Append(fontIndex);
            indxCombination.Append(":");
            indxCombination.Append(borderIndex);
            indxCombination.Append(":");
            indxCombination.Append(fillIndex);
            indxCombination.Append(":");
            indxCombination.Append(formatIndex);
            indxCombination.Append(":");
            indxCombination.Append(alignmentIndex);


            //Cell styles progress
            if (!cellStyleIndex.Contains(indxCombination.ToString()))
            {
                //cellstyle metadata unique hence will be added to cellStylesindx and its index
                cellStyleIndex.Add(indxCombination.ToString());
                //if index is 1 then data inserted to cell will have styles at 2 index as 1st index is default style.
                cell.CellStyleIndex = cellStyleIndex.Count().ToString();
            }
            else
            {
                //Since there is similar styles set as already present the reference can be to that of existed one.
                cell.CellStyleIndex = (cellStyleIndex.IndexOf(indxCombination.ToString()) + 1).ToString();
            }
        }

        #endregion
    }
}
