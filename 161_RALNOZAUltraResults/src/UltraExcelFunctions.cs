using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;

using System.Xml.Serialization;
using System.IO.IsolatedStorage;
using System.Xml;

using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;
using XMLMelvaTo;
using RALNOZA.TestResultsLite;




namespace RALNOZA.UltraResults
{
    /// <summary>
    /// This class provides the necessary functions to export test results into Excel sheets in two formats viz. One sheet all units , One sheet all tests in Long format
    /// </summary>
    public class UltraExcelFunctions
    {
        /// <summary>
        /// Default number of columns in data logging excel sheet. Used by Xml map functions only
        /// </summary>
        public const Int32 DEFAULT_COLS = 2;
        /// <summary>
        /// Default number of columns in config excel sheet. Used by xml maps only
        /// </summary>
        public const Int32 DEFAULT_VALUE_COLUMN = 5;
        /// <summary>
        /// Default number of rows in config excel sheet
        /// </summary>
        public const Int32 DEFAULT_START_ROW_INDEX = 1;
        /// <summary>
        /// Default number of configrows in one row
        /// </summary>
        public const Int32 DEFUALT_CONFIG_ROW_COUNT = 5;
        /// <summary>
        /// Number of config rows in one row. Contains header + value
        /// </summary>
        public const Int32 CONFIG_COLS_IN_A_ROW = 8;

        //constants as needed by xml functions
        /// <summary>
        /// The text VALUE. This is the name that is mapped to the value column in excel
        /// </summary>
        public const string VALUE = "Value";

        /// <summary>
        /// Variable that holds the logging configuration file
        /// </summary>
        private SerialConfig currentConfigfile;


       
        public bool bThisAppOpenedExcel = false;

      
        private Microsoft.Office.Interop.Excel.AppEvents_WorkbookBeforeCloseEventHandler EventDel_BeforeBookClose;
        private Microsoft.Office.Interop.Excel.Application GlobalExcel;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public UltraExcelFunctions()
        {
        }

        ///<summary>
        /// Property to get/set the logging configuration
        ///</summary>
        public SerialConfig DataLoggingConfig
        {
            get { return currentConfigfile; }
            set { currentConfigfile = value; }
        }
        #region XMLMAP functions

            /// <summary>
            /// Check if a map is present within Excel and return true or false accordingly
            /// </summary>
            /// <param name="oExcel">Excel Application</param>
            /// <param name="MapName">MapName</param>
            /// <returns></returns>
            public bool MapPresent(ref Microsoft.Office.Interop.Excel.Application oExcel,
                                         string MapName)
            {
                return XMLMelvaTo.ExcelFunctions.MapPresent(ref oExcel, MapName);
            }
                
            /// <summary>
            /// Opens excel with a workbook. Tries to get a running instance of excel if any is present. If not creates new instance of excel
            /// </summary>
            /// <param name="oExcel">Returns the excel coom object that was opened</param>
            /// <param name="ExcelWorkbookName">File to be opened</param>
            /// <param name="theWorkbook">This holds the opended workbook</param>
            /// <returns></returns>
            public bool OpenExcelWithWorkBook(ref Microsoft.Office.Interop.Excel.Application oExcel, string ExcelWorkbookName, out Microsoft.Office.Interop.Excel.Workbook theWorkbook)
            {
                return XMLMelvaTo.ExcelFunctions.OpenExcelWithWorkBook(ref oExcel, ExcelWorkbookName, out theWorkbook);
            }


           /// <summary>
           ///   Called in long format for Xml maps to be created. 
           /// </summary>
           /// <param name="strConfigData">Configuration data that needs to be imported</param>
           /// <param name="strXmlData">Test Result Xml data that needs to be imported</param>
           /// <param name="GroupName">Group/SubGroup name for which the map needs to be created </param>
           /// <param name="ExcelWorkbookName">File name</param> 
           /// <param name="configDataCount">Number of columns to place the test data results Xml</param>
           /// <returns></returns>
            public bool CreateLongFormat(string strConfigData, string strXmlData,
                                     string GroupName, string ExcelWorkbookName, out string strFileCreated, Int32 configDataCount, ArrayList All2DArrays)
            {
                strFileCreated = "";
               
                //Check for valid directory
                string directory = Path.GetDirectoryName(ExcelWorkbookName);
                if (!Directory.Exists(directory))
                {
                    try
                    {
                        Directory.CreateDirectory(directory);
                    }
                    catch(Exception ex)
                    {
                        WriteDataMessage("\n Error exporting to excel in Long Format - Error creating output directory"+ ex.Message);
                        return false;
                    }
                }

                string WorksheetName = GroupName;
                string MapName = GroupName;

                strFileCreated = "";
                
                try
                {
                Microsoft.Office.Interop.Excel.Application oExcel=null;
                Microsoft.Office.Interop.Excel.Workbook gWorksheetBook=null;
                Microsoft.Office.Interop.Excel.Worksheet Sh=null;
                
                Int32 configWriteRow = 1;
                Int32 dataWriteCol = DEFAULT_VALUE_COLUMN;

                if (OpenExcelWithWorkBook(ref oExcel, ExcelWorkbookName, out gWorksheetBook))
                {
                    try
                    {
                        oExcel.DisplayAlerts = false;
                        

                        if (XMLMelvaTo.ExcelFunctions.MapPresent(ref oExcel,MapName)==false)
                        {
                            //Add a worksheet
                            Sh = (Worksheet)gWorksheetBook.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            // The font size 9 is overridden by the size 8 set below, unless
                            // setting the font name throws first.
                            Sh.Cells.Font.Size = 9;
                           
                            try
                            {
                                Sh.Cells.Font.Name = "Arial Unicode MS";
                                Sh.Cells.Font.Size = 8;
                            }
                            catch
                            {

                            }
                            //Create configuration map and place configuration 
                            Int32 configMaxRow = DEFUALT_CONFIG_ROW_COUNT;
                    
                            try
                            {                              
                               if (strConfigData.Trim().Length != 0)
                                {
                                    XmlMap configmap;
                                    // The config XML goes in at A1. Its map is deleted right away,
                                    // so the values stay on the sheet as plain cells and the map
                                    // name stays free for the result map.
                                    oExcel.ActiveWorkbook.XmlImportXml(strConfigData, out configmap, false, Sh.get_Range("A1", Type.Missing));
                                    configmap.Delete();

                                    // Until this succeeds, configMaxRow keeps
                                    // DEFUALT_CONFIG_ROW_COUNT. That includes the case of empty
                                    // config data.
                                    configMaxRow = AdjustConfigDetails(oExcel, Sh);
                                    
                                }
                               
                            }
                            catch
                            {
                            }

                            try
                            {
                                oExcel.ActiveWorkbook.Save();

                            }
                            catch
                            {
                            }
                            //Create Xml Data map and place within config
                            if (UltraResults.DataLoggingConfig.ViewType == SerialConfig.ViewTypes.SingleUnitView)
                            {
                                // This value is overwritten once the results-map placement below
                                // succeeds, so it only matters when that placement throws.
                                configWriteRow = configMaxRow + 2;
                            }

                           
                            try
                            {
                                // Starting at row 65536 and going up, then right, finds the last
                                // used row at the bottom of column 1. Results go two rows below
                                // it, leaving one empty row. This overwrites the configWriteRow
                                // value set just above.
                                Range Last = (Range)Sh.Cells[65536, 1];
                                Last = Last.get_End(Microsoft.Office.Interop.Excel.XlDirection.xlUp).get_End(XlDirection.xlToRight);
                                // configWriteRow is reused here as the map's start row. The row
                                // after it is deleted below, once the map has been created.
                                Int32 xmlmapStartRow = Last.Row + 2; // inserts one empty row after config
                                configWriteRow = xmlmapStartRow;

                                XmlMap testResultmap;
                                oExcel.ActiveWorkbook.XmlImportXml(strXmlData, out testResultmap, false, Sh.Cells[xmlmapStartRow, 1]);
                                testResultmap.Name = WorksheetName;
                            }
                            catch
                            {
                            }
                            
                            Sh.Name = WorksheetName;
                            try
                            {
                                oExcel.ActiveWorkbook.Save();

                            }
                            catch
                            {
                            }

                            if (All2DArrays != null)
                            {
                                //Create 2D array maps
                                try
                                {
                                    for (Int32 index = 0; index < All2DArrays.Count; index++)
                                    {
                                        Range rTemp = (Range)Sh.Cells[65536, 1];
                                        rTemp = rTemp.get_End(Microsoft.Office.Interop.Excel.XlDirection.xlUp).get_End(XlDirection.xlToRight);
                                        // Each 2D array map is placed two rows below whatever is
                                        // currently last in column 1, so the maps stack down the
                                        // sheet with one blank row between them.
                                        Int32 xmlmapStartRow = rTemp.Row + 2; // inserts one empty row after config or last map

                                        XmlMap map2DArray;
                                        oExcel.ActiveWorkbook.XmlImportXml((string)All2DArrays[index], out map2DArray, false, Sh.Cells[xmlmapStartRow, 1]);
                                    }
                                }
                                catch
                                {
                                }

                                try
                                {
                                    oExcel.ActiveWorkbook.Save();

                                    // DisplayAlerts is restored here only when All2DArrays is
                                    // non-null; the shared path below restores it in every case.
                                    oExcel.DisplayAlerts = true;
                                }
                                catch
                                {
                                }
                            }

                            strFileCreated = oExcel.ActiveWorkbook.FullName;
                        }
                        else
                        {
                            // add to existing
                            try
                            {

                                // The existing sheet is looked up by DataLoggingConfig.GroupName,
                                // not by the GroupName parameter. The two match after a rename,
                                // because the config is updated before the recursive call.
                                Sh = (Worksheet)oExcel.Sheets[DataLoggingConfig.GroupName];
                                try
                                {
                                    Sh.Activate();
                                }
                                catch
                                {

                                }
                               
                                Range rLast;
                                rLast = (Range)Sh.Cells[3, 1];
                                rLast = rLast.get_End(Microsoft.Office.Interop.Excel.XlDirection.xlDown);
                                // On append, configWriteRow holds the last filled row of the block
                                // that starts at row 3 before the import. The row just after it is
                                // deleted after a successful import.
                                configWriteRow = rLast.Row; // temporary store last row, to delete the row after import

                                XlXmlImportResult ok;
                                // Importing with overwrite set to false appends rows to the
                                // existing map. Validation failure or truncation is taken to mean
                                // the sheet holds a map for a different schema.
                                ok = oExcel.ActiveWorkbook.XmlMaps[MapName].ImportXml(strXmlData, false);

                                if (ok == Microsoft.Office.Interop.Excel.XlXmlImportResult.xlXmlImportValidationFailed
                                    || ok == Microsoft.Office.Interop.Excel.XlXmlImportResult.xlXmlImportElementsTruncated )
                                {
                                    // wrong map ( or invalid map for the given Xml namespace) got returned !                            
                                    if (DataLoggingConfig.PromptInvalidGroupName)
                                    {
                                        // Prompt the user to select a new map name
                                        ExcelGroupName newGroupWindow = new ExcelGroupName();
                                        newGroupWindow.GroupName = MapName;
                                        newGroupWindow.ShowDialog();
                                        
                                        MapName = newGroupWindow.GroupName;

                                    }
                                    else
                                    {
                                        // create a new map name based on the old one
                                        System.Random randomGenerator = new Random();
                                        // Appending Next(100) gives a suffix from 0 to 99. The new
                                        // name can still collide with an existing map, in which
                                        // case another recursive call follows.
                                        MapName = MapName + randomGenerator.Next(100);
                                    }

                                    //  Delete wrong map info
                                    Range wrongMapRow = (Range)Sh.Cells[configWriteRow +1, 1];
                                    wrongMapRow.EntireRow.Delete(Type.Missing);

                                    // The new name is saved to the logging configuration so later
                                    // exports go straight to this map. The recursive call then
                                    // creates it, because MapPresent will be false for the new
                                    // name.
                                    DataLoggingConfig.GroupName = MapName;
                                    ConfigurationUI.WriteToFile(DataLoggingConfig);
                                    return CreateLongFormat(strConfigData, strXmlData, DataLoggingConfig.GroupName, ExcelWorkbookName, out strFileCreated, configDataCount, All2DArrays);

                                }
                               
                              
 
                            }
                            catch
                            {
                                return false;
                            }
                        }

                        // find column count ( dataWriteCol) for adding test data results ( read value col index)
                        for (Int32 iIndex = 1, iMax = Sh.ListObjects["List1"].ListColumns.Count; iIndex <= iMax; iIndex++)
                        {
                            string columnName;
                            columnName = Sh.ListObjects["List1"].ListColumns[iIndex].Name;
                            
                            if (columnName.Trim() == VALUE)
                            {
                                dataWriteCol = iIndex;
                                break;
                            }
                        }

                        Range rDelete;
                        // This runs on both the new-map path and the append path, deleting the row
                        // just after configWriteRow.
                        rDelete = (Range)Sh.Cells[configWriteRow + 1, 1];
                        rDelete.EntireRow.Delete(Type.Missing);


                        #region Highlight Cells
                        if (UltraResults.DataLoggingConfig.EnableExcelCellColoring)
                        {
                            // The highlighting runs on this thread against the same COM
                            // objects and finishes before this method goes on to save.
                            XMLMelvaTo.ExcelFunctions.HighlightRowsInLongView(new XMLMelvaTo.ExcelFunctions.HighlightDataLong
                                { DataStartRow = configWriteRow + 1, ValueCol = dataWriteCol, InputSheet = Sh, oExcel = oExcel });

                            oExcel.ActiveWorkbook.Save();
                            oExcel.DisplayAlerts = true;
                        }
                        #endregion

                        // On the coloring path, Save and DisplayAlerts run a second time here.
                        oExcel.ActiveWorkbook.Save();
                        oExcel.DisplayAlerts = true;




                    }
                    catch
                    {
                        // This is a best-effort save and alert restore before reporting failure.
                        // Any error from it is ignored.
                        try
                        {
                            oExcel.ActiveWorkbook.Save();
                            oExcel.DisplayAlerts = true;

                        }
                        catch
                        {

                        }
                        

                        return false;
                    }


                    

                    return true;

                }
               
                return false;
                }
                catch
                {
                    return false;
                }

            }

           
              

            /// <summary>
            /// Restores the Excel alerts before a workbook gets closed
            /// </summary>
            /// <param name="Wb">Workbook that is being closed</param>
            /// <param name="Cancel">Set to true to cancel closing</param>
            public void BeforeBookClose(Microsoft.Office.Interop.Excel.Workbook Wb, ref bool Cancel)
            {
                try
                {
                    GlobalExcel.DisplayAlerts = true;
                }
                catch
                {
                }
            }

           /// <summary>
           /// This function adjusts config details and places them in multiple rows depending on the number of configuration options.
           /// </summary>
           /// <param name="oExcel">Excel Application object( COM object)</param>
           /// <param name="sh">WorkSheet object (COM object)</param>
           /// <returns></returns>
         
            public Int32 AdjustConfigDetails(Microsoft.Office.Interop.Excel.Application oExcel, Worksheet sh)
            {
                
                Int32 colCount = 0;
                // This relies on the config import having created a list named "List1"; if no such
                // list exists, the indexer throws and the caller's catch swallows the error.
                colCount = sh.ListObjects["List1"].ListColumns.Count;
                
                //Code for making the colCountinto two columns.
                sh.ListObjects["List1"].Unlist();

                // After unlisting, the config sits as a header row plus a value row, so each loop
                // pass moves one header/value pair of rows. Columns past CONFIG_COLS_IN_A_ROW are
                // cut from rows rowVal-1..rowVal and pasted two rows lower at column 1. For
                // example, 20 config columns gives a first pass that moves columns 9..20 from rows
                // 1..2 to row 3, leaving 12; a second pass moves columns 9..12 from rows 3..4 to
                // row 5, leaving 4. The method then returns 6.
                Int32 rowVal = DEFAULT_COLS;
                Int32 disp = CONFIG_COLS_IN_A_ROW;

                while (colCount > CONFIG_COLS_IN_A_ROW)
                {
                    Range cutRange;
                    cutRange = sh.get_Range(sh.Cells[rowVal - 1, disp + 1], sh.Cells[rowVal, colCount]);
                    cutRange.Select();
                    cutRange.Cut(sh.Cells[rowVal + 1, 1]);
                    colCount = colCount - CONFIG_COLS_IN_A_ROW;
                    rowVal = rowVal + DEFAULT_COLS;
                }

                // The return value is the last row used by the config block, or DEFAULT_COLS (2)
                // when the config fits in one header/value pair. CreateLongFormat adds 2 to it to
                // get the row where results start.
                return rowVal;



            }


        #endregion


        /// <summary>
        /// This functions opens the Xml file that is paramterized in an excel view
        /// </summary>
        /// <param name="XMLFileName">This parameter specifies the xml file name that needs to be imported</param>
        public void OpenXmlInExcel(string XMLFileName)
        {
            XMLMelvaTo.ExcelFunctions.OpenXmlInExcel(XMLFileName);
        }

        /// <summary>
        /// This function creates All units one sheet format in an excel file
        /// </summary>
        /// <param name="XmlHandler">Contains the test results for a particular group</param>
        /// <param name="ExcelWorkbookName">File name</param>
        /// <param name="LimitsArray">Lower and upper limits of the tests</param>
        /// <param name="TemplateFileName">Template used for a new sheet</param>
        /// <param name="MapName">Name of the Xml map</param>
        public void CreateAllUnitsOneSheetFormat(XmlHandlingCls XmlHandler,string strXmlData, string ExcelWorkbookName,
                                        string[,] LimitsArray,string TemplateFileName, string MapName)
        {
            #region Create Dierctory, Check file extension and create a workbook if it does not exist
            //Check for valid directory
            string directory = Path.GetDirectoryName(ExcelWorkbookName);
            if (!Directory.Exists(directory))
            {
                try
                {
                    Directory.CreateDirectory(directory);
                }
                catch(Exception e)
                {
                    WriteDataMessage("\n Error exporting to excel in AllUnits view - Error creating output directory"+ e.Message);
                    return;
                }
            }
            #endregion

            try
            {
                Microsoft.Office.Interop.Excel.Application oExcel=null;
                Microsoft.Office.Interop.Excel.Workbook gWorksheetBook =null;

                // The return value is ignored. If opening fails, oExcel may still be null, and the
                // next line throws into the outer catch.
                OpenExcelWithWorkBook(ref oExcel, ExcelWorkbookName, out gWorksheetBook);
                  
                    oExcel.DisplayAlerts = false;

                    bool bMapPresent = MapPresent(ref oExcel, MapName);

                    //If map is not present open the template file and create new xml map
                    if (!bMapPresent)
                    {
                      // A new map needs a config element present in the XML, so a placeholder one
                      // is added first.
                      XmlHandler.CreateDummyConfigElt();
                    }
                   
                    ImportXmlStringinExcelWithMap(oExcel, ExcelWorkbookName, MapName, XmlHandler, LimitsArray, bMapPresent, TemplateFileName);
                    

                    oExcel.ActiveWorkbook.Save();
                    oExcel.DisplayAlerts = true;

             

            }
            catch (Exception ExExport)
            {
               WriteDataMessage("\nwriteXml " + ExExport.Message);
            }
        }

      ///<summary>
      /// This function imports the xml data with a specific map
      /// </summary>
      /// <param name="ExcelWorkBookName"> Name of the Excel Workbook to be opened</param>
        private bool ImportXmlStringinExcelWithMap(Microsoft.Office.Interop.Excel.Application oExcel, string ExcelWorkBookName,
                                                        string MapName, XmlHandlingCls XmlHandler, 
                                                        string[,] LimitsArray, bool MapPresent, string TemplateFileName)
            {
                string worksheetname = MapName;
                try
                {
                Microsoft.Office.Interop.Excel.Workbook gWorksheetBook = oExcel.ActiveWorkbook;

                // Check for an existing Xml map
                if (MapPresent)
                {
                    try
                    {
                    XlXmlImportResult ok;
                    ok = gWorksheetBook.XmlMaps[MapName].ImportXml(XmlHandler.InnerXml, false);

                    if (ok == XlXmlImportResult.xlXmlImportValidationFailed
                        || ok == XlXmlImportResult.xlXmlImportElementsTruncated)
                    {
                        // wrong map ( or invalid map for the given Xml namespace) got returned !                            
                        if (DataLoggingConfig.PromptInvalidGroupName)
                        {
                            // Prompt the user to select a new map name
                            ExcelGroupName newGroupWindow = new ExcelGroupName();
                            newGroupWindow.GroupName = MapName;
                            newGroupWindow.ShowDialog();

                            MapName = newGroupWindow.GroupName;

                        }
                        else
                        {
                            // create a new map name based on the old one
                            System.Random randomGenerator = new Random();
                            MapName = MapName + randomGenerator.Next(100);
                        }


                        DataLoggingConfig.GroupName = MapName;
                        ConfigurationUI.WriteToFile(DataLoggingConfig);
                        // This retries the whole export under the new map name. The return value
                        // of true reports that the retry was started, not whether it succeeded.
                        CreateAllUnitsOneSheetFormat(XmlHandler, XmlHandler.InnerXml, ExcelWorkBookName, LimitsArray,TemplateFileName, MapName);
                        return true;
                    }

                    }
                    catch 
                    {
                        return false;
                    }


                }
                else
                {
                    // Map is not there, Add a new sheet with Config and Xml data in it
                    WriteDataMessage("\n Going to add a new sheet ");

                    // Add a new sheet based on the template file
                    Microsoft.Office.Interop.Excel.Worksheet Sh = 
                    (Worksheet)gWorksheetBook.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, TemplateFileName);
                    
                    //Find the Range occupied by the test result + 1
                    Range Last = (Range)Sh.Cells[65536, 1];
                    // colCount and rowCount mark the right edge and bottom of the block the
                    // template already holds. Every offset below is measured from them.
                    Last = Last.get_End(Microsoft.Office.Interop.Excel.XlDirection.xlUp).get_End(XlDirection.xlToRight);
                    int colCount = Last.Column;
                    int rowCount = Last.Row;

                    // Read the formatting of the first column after the test results
                    Range range = (Range)Sh.Cells[1, colCount + 1];

                    XMLMelvaTo.ExcelFunctions.structRangeProperty rangeProperty;
                    rangeProperty = new XMLMelvaTo.ExcelFunctions.structRangeProperty();

                    rangeProperty.WrapText = range.WrapText;
                    rangeProperty.ColumnWidth = range.ColumnWidth;
                    rangeProperty.HorizontalAlignment = range.HorizontalAlignment;
                    rangeProperty.VerticalAlignment = range.VerticalAlignment;
                    rangeProperty.LineStyle = range.Borders.LineStyle;

                    // Now we insert sufficient number of columns so that pasting Xml will 
                    // not affect the existing data
                    Range rSelect = (Range)Sh.Cells[1, 2];
                    rSelect.Select();
                    // ConfigCount() - 1 columns are inserted at column B, so the config fields fit
                    // without overwriting template content. A count of 0 or 1 inserts nothing.
                    int numConfigEntries = XmlHandler.ConfigCount() - 1;
                    for (int i = 0; i < numConfigEntries; i++)
                    {
                        rSelect.EntireColumn.Insert(Microsoft.Office.Interop.Excel.XlDirection.xlToRight,Type.Missing);
                    }

                    //  Find the end point of the Insertion point of the config and add Limits to it
                    rSelect = (Range)Sh.Cells[65536, 1];
                    // This is the row below the last used cell in column A, offset one column
                    // right. The "LL" and "UL" labels then go at the left edge of that row and the
                    // row after it.
                    rSelect = rSelect.get_End(Microsoft.Office.Interop.Excel.XlDirection.xlUp).get_Offset(1,1);

                    rSelect.get_End(Microsoft.Office.Interop.Excel.XlDirection.xlToLeft).get_Offset(0, 0).Value2 = "LL"; ;
                    rSelect.get_End(Microsoft.Office.Interop.Excel.XlDirection.xlToLeft).get_Offset(1, 0).Value2 = "UL"; ;

                  

                    // pasting Xml will  on the 3rd  row after rowcount( test results occupy till there)
                    XmlMap map;
                    // This leaves a gap below the template block and the LL/UL rows, which sit at
                    // rowCount+1 and rowCount+2.
                    int importDataRow = rowCount + 4;
                    WriteDataMessage("\nXml data  Map " + XmlHandler.InnerXml);

                    oExcel.ActiveWorkbook.XmlImportXml(XmlHandler.InnerXml, out map, false, Sh.Cells[importDataRow,1]);

                    WriteDataMessage("\n created map");

                    map.Name = MapName;
                    Sh.Name = worksheetname;

                    // Delete the first row since it will be mostly empty
                    rSelect = (Range)Sh.Cells[importDataRow + 1, 1];
                    // This removes the first row below the imported header.
                    rSelect.EntireRow.Delete(Type.Missing);

                    // Now find the column from which we had pasted the data
                    rSelect = (Range)Sh.Cells[importDataRow, 1];
                    rSelect = rSelect.get_End(XlDirection.xlToRight);
                    int maxColCount = rSelect.Column;

                    // Now I need to do Autofilling since this import cannot happen there
                    // Copy and Paste Limits into the autofilled Cells
                    rSelect = (Range)Sh.Cells[rowCount + 1, colCount + numConfigEntries];
                    // This is the count of result columns from the first data column through
                    // maxColCount, inclusive. For example, colCount 3, numConfigEntries 2 and
                    // maxColCount 10 give 10 - 5 + 1 = 6.
                    int limitsRange = maxColCount - (colCount + numConfigEntries) + 1;
                    double[,] limits = new double[2, limitsRange];
                    for (int iCount = 0; iCount < limitsRange; iCount++)
                    {
                        try
                        {
                            // LimitsArray must hold at least limitsRange columns; an index past
                            // its end is caught here too. Any entry that is missing or unparsable
                            // becomes -9999 for both limits.
                            limits[0, iCount] = Double.Parse(LimitsArray[0, iCount]);
                        }
                        catch
                        {
                            limits[0, iCount] = -9999;
                        }
                        try
                        {
                            limits[1, iCount] = Double.Parse(LimitsArray[1, iCount]);
                        }
                        catch
                        {
                            limits[1, iCount] = -9999;
                        }

                    }

                    rSelect = rSelect.get_Resize(2, limitsRange);
                    // The two-by-limitsRange array fills the LL row and the UL row starting at the
                    // first data column.
                    rSelect.Value = limits;

                    // Auto fill the Numbers for each row
                    for (int iRow = 1; iRow <= rowCount ; iRow++)
                    {
                        // Each row is filled rightward from its first data column to maxColCount
                        // with Excel's default series fill.
                        range = Sh.get_Range(Sh.Cells[iRow, colCount + numConfigEntries],
                                            Sh.Cells[iRow, colCount + numConfigEntries]);
                        range.Select();
                        range.AutoFill(Sh.get_Range(Sh.Cells[iRow, colCount + numConfigEntries],
                                                        Sh.Cells[iRow, maxColCount]),
                                        Microsoft.Office.Interop.Excel.XlAutoFillType.xlFillDefault);
                    }

                    for (int iCount = colCount + numConfigEntries; iCount <= maxColCount; iCount++)
                    {
                        range = (Range)Sh.Cells[importDataRow, iCount];

                        // Formatting read earlier from the first column after the template is
                        // copied onto each new header cell.
                        range.WrapText = rangeProperty.WrapText;
                        range.ColumnWidth = rangeProperty.ColumnWidth;
                        range.HorizontalAlignment = rangeProperty.HorizontalAlignment;
                        range.VerticalAlignment = rangeProperty.VerticalAlignment;
                        range.Borders.LineStyle = rangeProperty.LineStyle;

                        if (UltraResults.DataLoggingConfig.EnableExcelCellColoring)
                        {
                            for (int iFormate = 0; iFormate < 2; iFormate++)
                            {
                                // Only the two rows directly below the header get the rules; rows
                                // appended later are not covered. A value below LL or above UL
                                // turns red. FormatConditions[1] and [2] assume the cell had no
                                // earlier conditions.
                                range = (Range)Sh.Cells[importDataRow + 1 + iFormate, iCount];
                                range.Select();
                                range.FormatConditions.Add(XlFormatConditionType.xlCellValue,
                                                            XlFormatConditionOperator.xlLess,
                                                                Sh.Cells[rowCount + 1, iCount], Type.Missing);                            
                                range.FormatConditions[1].Interior.ColorIndex = 3; // red

                                range.FormatConditions.Add(XlFormatConditionType.xlCellValue,
                                                            XlFormatConditionOperator.xlGreater,
                                                                Sh.Cells[rowCount + 2, iCount], Type.Missing);
                                range.FormatConditions[2].Interior.ColorIndex = 3; // red
                            }
                        }
                    }
                }
                gWorksheetBook.Save();
                }
                catch (Exception e)
                {
                    WriteDataMessage("\n Error importing  ImportXmlStringinExcelWithMap in Map " + e.Message);
                    return false;
                }
                return true;
            }

           /// <summary>
           /// This function writes the messages in a trace output file for debugging purposes
           /// </summary>
           /// <param name="message">Message that needs to be written</param>
            public void WriteDataMessage(string message)
            {
            }
        
        
    }
}
