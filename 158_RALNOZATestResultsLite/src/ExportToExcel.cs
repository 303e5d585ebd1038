/*
 * Reshapes a test-results DataTable and writes it, with tester configuration values, into an Excel
 * workbook through ExcelManager, and all of that work runs inside the constructor.
 * StartExportToExcel uses ViewType and the all-units format option to pick a reshaping step
 * (GetData narrow or wide, or GetLongWideView). It then picks a writer: the single-unit path adds
 * a timestamped sheet with configs on top, and the all-units path appends to or replaces a sheet
 * named after the group. ResultsDT is edited and sometimes replaced by each step, and
 * loopConditionsColumns is filled during reshaping and read by later steps. Most step failures are
 * collected in NonCriticalErrorMessage rather than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Text;
using RALNOZA.QTMInterface;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using System.Windows.Forms;
using System.Drawing;
using MelvaTo;
namespace RALNOZA.TestResultsLite
{
    /// <summary>
    /// Class: ExportToExcel
    /// Deals with exporting data to an excel file using existing assembly to export a test result with the following files
    ///  - SerialConfig
    /// Note that none of these objects has been cloned, so any changes to the value will result in changing it in the main application.
    /// </summary>
    public class ExportToExcel : IDisposable
    {

        /// <summary>
        /// Results come in a DataTable
        /// </summary>
        private DataTable resultsDT;
        /// <summary>
        /// Testerconfigs can be UUT info, operator etc
        /// </summary>
        private ArrayList testerConfigs;
        /// <summary>
        /// DataLoggingConfig is what can be configured by users
        /// </summary>
        private SerialConfig dataLoggingConfig;
        /// <summary>
        /// FileCreated 
        /// </summary>
        private string fileCreated;
        #region Accessors
        #region non critical error
        /// <summary>
        /// Collects messages from steps whose failures are caught so the export can carry on;
        /// callers read it after construction, and most messages are appended with no separator
        /// between them.
        /// </summary>
        private StringBuilder nonCriticalErrorMessage = new StringBuilder();

        /// <summary>
        /// Property: NonCriticalErrorMessage
        /// - Gets: nonCriticalErrorMessage
        /// - Sets: nonCriticalErrorMessage
        /// </summary>
        public StringBuilder NonCriticalErrorMessage
        {
            get { return nonCriticalErrorMessage; }
            set { nonCriticalErrorMessage = value; }
        }
        /// <summary>
        /// Appended to only when the configured Excel template is missing or invalid, in which case
        /// a plain sheet is used instead and the export continues.
        /// </summary>
        private StringBuilder errorMessage = new StringBuilder();

        /// <summary>
        /// Property: ErrorMessage
        /// - Gets: errorMessage
        /// - Sets: errorMessage
        /// </summary>
        public StringBuilder ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        #endregion

        #region resultsDT
        /// <summary>
        /// Property: ResultsDT
        /// - Gets: resultsDT
        /// - Sets: resultsDT
        /// </summary>
        public DataTable ResultsDT
        {
            get { return resultsDT; }
            // Reshaping steps such as GetWideView, IsDataTheSame and IsSubSetForLWView assign a
            // new table here, so after construction this may no longer be the table the caller
            // passed in.
            set { resultsDT = value; }
        }
        #endregion

        #region testerConfigs
        /// <summary>
        /// Property: TesterConfigs
        /// - Gets: testerConfigs
        /// - Sets: testerConfigs
        /// </summary>
        public ArrayList TesterConfigs
        {
            get { return testerConfigs; }
            set { testerConfigs = value; }
        }
        #endregion

        #region dataLoggingConfig
        /// <summary>
        /// Property: DataLoggingConfig
        /// - Gets: dataLoggingConfig
        /// - Sets: dataLoggingConfig
        /// </summary>
        public SerialConfig DataLoggingConfig
        {
            get { return dataLoggingConfig; }
            // GetNewGroupName writes a new GroupName into this object, so the caller's
            // configuration sees the renamed group after an export.
            set { dataLoggingConfig = value; }
        }
        #endregion

        #region fileCreated
        /// <summary>
        /// Property: FileCreated
        /// - Gets: fileCreated
        /// - Sets: fileCreated
        /// </summary>
        public string FileCreated
        {
            get { return fileCreated; }
            // Set only after the workbook has been saved; it stays null when nothing was written
            // or the export threw.
            set { fileCreated = value; }
        } 
        #endregion
        #endregion
        #region helper fields
        /// <summary>
        /// Defaults to "NA" when no serial is given; it supplies the UUT_SN values, the single-unit
        /// file and sheet names, and the header of the long-wide value column.
        /// </summary>
        private string serialNo = "NA";
        /// <summary>
        /// Filled through a ref argument by ParseLoopConditions and null until then;
        /// ReOrganizeColsIndex, ClearStatsForNonDataCols and IsSubSetForLWView read it to find the
        /// loop-condition columns.
        /// </summary>
        List<string> loopConditionsColumns;
        #endregion
        /// <summary>
        /// Constructor: ExportToExcel
        /// Catch errors and clean up at the end 
        /// </summary>
        /// <param name="resultsData"></param>
        /// <param name="configs"></param>
        /// <param name="loggingConfig"></param>
        /// <param name="strUnitSN"></param>
        public ExportToExcel(DataTable resultsData, ArrayList configs, SerialConfig loggingConfig, string strUnitSN)
        {
            // Until a reshaping step replaces it, ResultsDT is the caller's table, so columns
            // removed before any replacement (the narrow-view array columns) are removed from the
            // caller's table too.
            ResultsDT = resultsData;
            DataLoggingConfig = loggingConfig;
            if (!string.IsNullOrEmpty(strUnitSN))
            {
                serialNo = strUnitSN;
            }
            // configs must not be null. An empty list is replaced by a single UUT_SN entry so the
            // config header and the added config columns still carry the serial number; a
            // non-empty list is kept by reference.
            if (configs.Count == 0)
            {
                TesterConfigs = new ArrayList();
                TesterConfigs.Add(new TesterConfigurationInfo("UUT_SN", serialNo));
            }
            else
            {
                TesterConfigs = configs;
            }
            // The whole export runs here, so any exception from reshaping or writing surfaces from
            // the constructor.
            StartExportToExcel();
        }
        /// <summary>
        /// Start to export to Excel after configuration
        /// </summary>
        private void StartExportToExcel()
        {
            // A null or zero-row table throws before the view type is checked, so even
            // NoExcelLogging fails on empty data.
            if (ResultsDT != null && ResultsDT.Rows.Count > 0)
            {
                // SingleUnitView reshapes narrow, SingleUnitWideView reshapes wide, and
                // AllUnitsInOneSheet chooses by format option; a ViewType that matches none of
                // these cases writes nothing.
                switch (DataLoggingConfig.ViewType)
                {
                    case SerialConfig.ViewTypes.NoExcelLogging:
                        return;
                    case SerialConfig.ViewTypes.SingleUnitView:
                        GetData(false);
                        GenerateSingleUnitFormat();
                        break;
                    case SerialConfig.ViewTypes.SingleUnitWideView:
                        GetData(true);
                        GenerateSingleUnitFormat();
                        break;
                    case SerialConfig.ViewTypes.AllUnitsInOneSheet:
                        switch (DataLoggingConfig.AllUnitsFormatOption)
                        {
                            case SerialConfig.AllUnitsFormatOptions.WideFormat:
                                GetData(true);
                                break;
                            case SerialConfig.AllUnitsFormatOptions.LongWideFormat:
                                GetLongWideView();
                                break;
                            // LongFormat and any other unmatched option use the narrow reshaping.
                            default:
                                GetData(false);
                                break;
                        }
                        GenerateAllUnitsFormat();
                        break;
                }
            }
            else
            {
                throw new Exception("No data to export");
            }
        }
        #region public methods
        /// <summary>
        /// Properly dispose of everything quickly.
        /// </summary>
        public void Dispose()
        {
            // Disposes whatever table ResultsDT holds at this point, which is still the caller's
            // table when no step replaced it.
            ResultsDT.Dispose();
            loopConditionsColumns = null;
            ExcelManager.ReleaseExcel();
            GC.Collect();
        }
        /// <summary>
        /// Get formatted time string
        /// </summary>
        /// <param name="dtime"></param>
        /// <returns></returns>
        public static string GetFormattedTimeStamp(DateTime dtime)
        {
            // Gives two digits each for month, day, two-digit year, 24-hour hour, minute and
            // second with no separators, 12 digits in all; it is used in single-unit file and
            // sheet names.
            return dtime.ToString("MM") + dtime.ToString("dd") +
                          dtime.ToString("yy") + dtime.ToString("HH")
                + dtime.ToString("mm") + dtime.ToString("ss");
        }
        #endregion

        #region start to export data to Excel

        /// <summary>
        /// DisplayDataInExcelForSingleUnit -  Single zero based Sheet. All records in same sheet. 
        ///          Configurations at top of sheet, result data below.
        ///          Sheet name will be Date_Time and part of file name.
        /// </summary>
        /// <param name="sheetName">target sheet name</param>
        /// <param name="fileName"> workbook name</param>
        public void DisplayDataInExcelForSingleUnit(string sheetName, string fileName, ExcelCell configStartCell, ExcelCell dataStartCell)
        {
            try
            {
                ExcelManager.OpenExcel(false);
                OpenWorkbookArguments workbookArgs = new OpenWorkbookArguments();
                workbookArgs.Filename = fileName;
                // A new workbook is made unless the option is AppendFile and the file already
                // exists, so a missing append target is simply created.
                if (DataLoggingConfig.FileOption != SerialConfig.FileOptions.AppendFile || !File.Exists(fileName))
                {
                    workbookArgs.CreateNew = true;
                }
                else
                {
                    workbookArgs.CreateNew = false;
                }
                ExcelManager.OpenWorkBook(workbookArgs);
                // AddSheet inserts the sheet before the first existing one and selects it, so the
                // config and data inserts below land on the new sheet.
                AddSheet(sheetName);
                // GenerateSingleUnitFormat passes row 1 for configs, which take rows 1 and 2, and
                // row 4 for data, which leaves row 3 blank between them.
                InsertConfigInfo(configStartCell);
                InsertData(dataStartCell);
              
                ExcelManager.SelectWorkSheet(sheetName);
                // With column 1 this selects A1:B2, the start of the config block.
                SelectViewRange(1);
                ExcelManager.SaveCurrentWorkBook();
                // When the workbook is to stay open it is shown and released rather than closed;
                // the finally block releases again on both paths.
                if (DataLoggingConfig.OpenExcelAfterTestRun)
                {
                    ExcelManager.SetExcelVisibility(true);
                    ExcelManager.ReleaseExcel();
                }
                else
                {
                    ExcelManager.CloseExcel();
                }
                FileCreated = fileName;
            }
                
            catch (Exception e)
            {
                // The whole exception text, not only its message, is folded into the new
                // exception.
                throw new Exception("DisplayDataInExcelForSingleUnit failed, " + e);
            }
            finally
            {
                ExcelManager.ReleaseExcel();
            }
        }

        /// <summary>
        /// Select the result range to view when the file is being opened up next time.
        /// </summary>
        private void SelectViewRange(int colIndex)
        {
            try
            {
                // Selects rows 1 to 2 across colIndex and the next column; for example colIndex 1
                // gives A1:B2.
                ExcelRange rangeToView = new ExcelRange(new ExcelCell(1, colIndex), new ExcelCell(2, colIndex + 1));
                ExcelManager.SelectRangeSelect(rangeToView);
            }
            catch (Exception e)
            {
                // Failure only affects which cells are selected on reopening, so it is recorded
                // rather than thrown.
                NonCriticalErrorMessage.Append("SelectViewRange failed, " + e.Message);
            }
        }
        /// <summary>
        /// DisplayDataInExcelForAllUnitsView - Each serial records in its own sheet. 
        ///                         Sheet names will not be Date_Time. 
        ///                         All sheets will be in the same workbook.
        /// </summary>
        /// <param name="fileName">workbook name</param>
        public void DisplayDataInExcelForAllUnitsView(string fileName)
        {
            try
            {
                ExcelManager.OpenExcel(false);
                OpenWorkbookArguments workbookArgs = new OpenWorkbookArguments();
                workbookArgs.Filename = fileName;
                // Unlike the single-unit path, FileOption is not consulted: an existing output
                // file is always reopened and added to.
                if (File.Exists(fileName))
                {
                    workbookArgs.CreateNew = false;
                }
                else
                {
                    workbookArgs.CreateNew = true;
                }
                ExcelManager.OpenWorkBook(workbookArgs);
                // Default position for a fresh sheet's header row; the append branch moves it
                // below the existing data.
                ExcelCell startRow = new ExcelCell(3, 1);
                List<string> sheets = ExcelManager.GetSheetNames();

                // The group name doubles as the sheet name, so an existing sheet of that name
                // means this run may be appended to it.
                if (sheets.Contains(DataLoggingConfig.GroupName))
                {
                    ExcelManager.SelectWorkSheet(DataLoggingConfig.GroupName);
                    ExcelRange usedRange = ExcelManager.GetUsedRange();
                    // Long-wide sheets are matched by their TestName rows rather than their header
                    // row, so they take their own branch.
                    if (DataLoggingConfig.ViewType == SerialConfig.ViewTypes.AllUnitsInOneSheet &&
                        DataLoggingConfig.AllUnitsFormatOption == SerialConfig.AllUnitsFormatOptions.LongWideFormat)
                    {
                        InsertLongWideViewData(true, startRow);
                    }
                    else if (IsDataTheSame(usedRange))
                    {
                        // Appending starts on the first row after the used range, in its first
                        // column; for example a used range ending at row 20 gives row 21.
                        startRow = new ExcelCell(usedRange.EndCell.RowIndex + 1, usedRange.StartCell.ColumnIndex);
                        AppendResultData(startRow);
                    }
                    else
                    {
                        // Headers that do not match force a new group name, and therefore a new
                        // sheet, because GetNewGroupName changes DataLoggingConfig.GroupName
                        // before InsertDataForAllUnits reads it.
                        GetNewGroupName();
                        InsertDataForAllUnits(startRow);
                    }
                }
                else
                {
                    InsertDataForAllUnits(startRow);
                }
                ExcelManager.SaveCurrentWorkBook();
                if (DataLoggingConfig.OpenExcelAfterTestRun)
                {
                    ExcelManager.SetExcelVisibility(true);
                    ExcelManager.ReleaseExcel();
                }
                else
                {
                    ExcelManager.CloseExcel();
                }
                FileCreated = fileName;
            }
            catch (Exception e)
            {
                // Only the inner message is kept here, unlike the single-unit writer.
                throw new Exception("DisplayDataInExcel failed.\n " + e.Message);
            }
            finally
            {
                ExcelManager.ReleaseExcel();
            }
        }
        /// <summary>
        /// Open GroupName dialog to allow user to input new group name
        /// </summary>
        private void GetNewGroupName()
        {
            ExcelGroupName groupNameDialog = new ExcelGroupName();
            // The sheet list is read once, before any renaming, and every candidate name below is
            // checked against it.
            List<string> sheets = ExcelManager.GetSheetNames();
            // In prompt mode the dialog is shown again while the typed name is already a sheet;
            // the check looks only at the name, not at how the dialog was closed.
            if (DataLoggingConfig.PromptInvalidGroupName)
            {
                groupNameDialog.GroupName = DataLoggingConfig.GroupName;
                groupNameDialog.ShowDialog();
                while (sheets.Contains(groupNameDialog.GroupName))
                {
                    MessageBox.Show("Please choose a different group name, " + groupNameDialog.GroupName + " already existed");
                    groupNameDialog.ShowDialog();
                }
            }
            else
            {
                // Without a prompt the text "1" is appended, so "Group" becomes "Group1"; while
                // that is taken, a random suffix from 0 to 99 is tried instead.
                groupNameDialog.GroupName = (DataLoggingConfig.GroupName + 1);
                while (sheets.Contains(groupNameDialog.GroupName))
                {
                    Random random = new Random();
                    groupNameDialog.GroupName = DataLoggingConfig.GroupName + random.Next(100);
                }
            }
            // Stored back into the shared config so later sheet creation uses the new name.
            DataLoggingConfig.GroupName = groupNameDialog.GroupName;
        }
        /// <summary>
        /// Get Data Row from A Excel Sheet
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        private List<string> GetDataRowFromExcel(string colName)
        {
            try
            {
                ExcelRange usedRange = ExcelManager.GetUsedRange();
                string startCellAddress;
                string endCellAddress;

                // The RowColNumber form gives addresses such as "R3C1"; the row lies between 'R'
                // and 'C' and the column follows 'C'.
                ExcelManager.FindFirstCellWithValue(colName, CellAddressType.RowColNumber, out startCellAddress, out endCellAddress);
                if (!String.IsNullOrEmpty(startCellAddress))
                {
                    // For "R3C1" this gives row 3 and column 1, and the values are then read from
                    // row 4 down to the last used row in that column; numbers beyond Int16 throw
                    // and end in the catch.
                    int startRowIndex = Convert.ToInt16(startCellAddress.Substring(1, startCellAddress.IndexOf('C') - 1));
                    int startColIndex = Convert.ToInt16(startCellAddress.Substring(startCellAddress.IndexOf('C') + 1));
                    ExcelRange dataRange = new ExcelRange(new ExcelCell(startRowIndex + 1, startColIndex), new ExcelCell(usedRange.EndCell.RowIndex, startColIndex));
                    object[,] dataValues = ExcelManager.GetDataAsTwoDimensionalArray(dataRange);
                    List<string> list = new List<string>();
                    // foreach over a two-dimensional array visits every element, so for a
                    // single-column range this yields the column's values top to bottom.
                    foreach (object cellValue in dataValues)
                    {
                        list.Add(Convert.ToString(cellValue));
                    }
                    return list;
                }
            }
            catch (Exception e)
            {
                NonCriticalErrorMessage.Append("GetDataFromExcel failed, " + e.Message);
            }
            // A missing header or any failure yields an empty list, which then fails the list
            // comparison unless the other list is empty as well.
            return new List<string>();
        }
        /// <summary>
        /// Returns DataTable from the excel file
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        private DataTable GetDataTableFromExcel(string colName)
        {
            DataTable dtExcel = new DataTable();
            try
            {
                ExcelRange usedRange = ExcelManager.GetUsedRange();
                string startCellAddress;
                string lowerLimitAddress;
                string endCellAddress;

                ExcelManager.FindFirstCellWithValue(colName, CellAddressType.RowColNumber, out startCellAddress, out endCellAddress);
                // The LowerLimit header marks the right edge: the block runs from the named header
                // to the column just before LowerLimit, with the header row included.
                ExcelManager.FindFirstCellWithValue("LowerLimit", CellAddressType.RowColNumber, out lowerLimitAddress, out endCellAddress);

                if (!String.IsNullOrEmpty(startCellAddress) && !string.IsNullOrEmpty(lowerLimitAddress))
                {
                    int startRowIndex = Convert.ToInt16(startCellAddress.Substring(1, startCellAddress.IndexOf('C') - 1));
                    int startColIndex = Convert.ToInt16(startCellAddress.Substring(startCellAddress.IndexOf('C') + 1));
                    // For example TestName at "R3C1" and LowerLimit at "R3C6" give the range R3C1
                    // to the last used row in column 5.
                    int startEnd = Convert.ToInt16(lowerLimitAddress.Substring(lowerLimitAddress.IndexOf('C') + 1)) - 1;
                    ExcelRange dataRange = new ExcelRange(new ExcelCell(startRowIndex, startColIndex), new ExcelCell(usedRange.EndCell.RowIndex, startEnd));
                    object[,] dataValues = ExcelManager.GetDataAsTwoDimensionalArray(dataRange);
                    CreateDataTable(dtExcel, dataValues);
                    return dtExcel;
                }
            }
            catch
            {
                NonCriticalErrorMessage.Append("GetDataTableFromExcel failed.");
            }
            // An empty table is returned when either header is missing or reading fails.
            return dtExcel;
        }
        /// <summary>
        /// Create Data Table for the two dimensional array
        /// </summary>
        /// <param name="excelData"></param>
        /// <param name="colDataValues"></param>
        private void CreateDataTable(DataTable excelData, object[,] colDataValues)
        {
            // Indexes start at 1 to match the array being read; row 1 supplies the column names
            // and each later row becomes a string-valued DataRow, and a repeated header name makes
            // Columns.Add throw.
            for (int i = 1; i <= colDataValues.GetLength(1); i++)
            {
                DataColumn newColumn = new DataColumn();
                // Spaces are stripped so these names match the space-stripped ResultsDT names that
                // IsSubSetForLWView uses in its filter.
                newColumn.ColumnName = Convert.ToString(colDataValues[1, i]).Replace(" ", "");
                excelData.Columns.Add(newColumn);
            }
            for (int i = 2; i <= colDataValues.GetLength(0); i++)
            {
                DataRow newRow = excelData.NewRow();
                for (int j = 1; j <= colDataValues.GetLength(1); j++)
                {
                    newRow[j - 1] = Convert.ToString(colDataValues[i, j]);                    
                }
                excelData.Rows.Add(newRow);
            }
        }
        /// <summary>
        /// Get Data Row to test result data table
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        private List<string> GetDataRowFromDT(string colName)
        {
            try
            {
                List<string> list = new List<string>();
                foreach (DataRow dr in ResultsDT.Rows)
                {
                    // A missing column throws on the first row and ends in the catch, which yields
                    // an empty list.
                    list.Add(dr[colName].ToString());
                }
                return list;
            }
            catch (Exception e)
            {
                NonCriticalErrorMessage.Append("GetDataFromDT failed, " + e.Message);
                
            }
            return new List<string>();
            
        }
        /// <summary>
        /// Append longwide view data to an exsiting worksheet
        /// </summary>
        /// <param name="sheetExisted"></param>
        /// <param name="dataStartCell"></param>
        private void InsertLongWideViewData(bool sheetExisted, ExcelCell dataStartCell)
        {
            try
            {
                // Only DisplayDataInExcelForAllUnitsView passes true; InsertDataForAllUnits passes
                // false for a sheet that does not exist yet.
                if (sheetExisted)
                {
                    // Matching test names add this unit as one more column on the right; otherwise
                    // the data goes on a new sheet under a new group name.
                    if (IsDataTheSameForLWView())
                    {                        
                        AppendLongWideViewData(dataStartCell);
                    }
                    else
                    {
                        GetNewGroupName();
                        AddSheet(DataLoggingConfig.GroupName);
                        InsertData(dataStartCell);
                    }
                }
                else
                {
                    AddSheet(DataLoggingConfig.GroupName);
                    InsertData(dataStartCell);
                }
            }
            catch (Exception e)
            {
                throw new Exception("InsertLongWideViewData failed, " + e.Message);
            }
        }

        /// <summary>
        /// Copies only the last column of ResultsDT, the value column that GetLongWideView renames
        /// to the serial number, and writes it one column right of the used range; values line up
        /// with the sheet's rows purely by row order.
        /// </summary>
        private void AppendLongWideViewData(ExcelCell dataStartCell)
        {
            ExcelRange usedRange = ExcelManager.GetUsedRange();
            // This changes the caller's ExcelCell object as well as the local view of it.
            dataStartCell.ColumnIndex = usedRange.EndCell.ColumnIndex + 1;
            using (DataTable dt = new DataTable())
            {
                string columnName = ResultsDT.Columns[ResultsDT.Columns.Count - 1].ColumnName;
                dt.Columns.Add(columnName, ResultsDT.Columns[columnName].DataType);
                foreach (DataRow rDrow in ResultsDT.Rows)
                {
                    DataRow newRow = dt.NewRow();
                    newRow[columnName] = rDrow[columnName];
                    dt.Rows.Add(newRow);
                }
                ExcelManager.InsertDataTableUsingArray(dt, dataStartCell);
                // Covers the new column from its header down to the last used row.
                ExcelRange allResultDataRange = new ExcelRange(dataStartCell, new ExcelCell(usedRange.EndCell.RowIndex, dataStartCell.ColumnIndex));
                ExcelManager.ColumnAutoFit(allResultDataRange);
                // Only the new header cell is styled, to match the headers already on the sheet.
                ExcelManager.SetRangeFontBold(new ExcelRange(dataStartCell, dataStartCell), true);
                ExcelManager.SetRangeBackcolor(new ExcelRange(dataStartCell, dataStartCell), ConstantNames.TITLE_COLOR);
                // The filter is removed and then reapplied from the used range's first column, so
                // it spans the old columns plus the new one.
                ExcelManager.ClearAutoFilter();
                allResultDataRange.StartCell.ColumnIndex = usedRange.StartCell.ColumnIndex;
                ExcelManager.SetAutoFilter(allResultDataRange);
                if (DataLoggingConfig.EnableExcelCellColoring)
                {
                    // Colours out-of-limit values in the new column only, using the sheet's limit
                    // columns.
                    ColorParamNumValueForLWView(allResultDataRange);
                }
            }

        }
        /// <summary>
        /// Get the string value from dataTable
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private string GetStrValue(string colName, int rowIndex)
        {
            try
            {
                // Any failure, such as a bad row index or an unknown column, returns an empty
                // string.
                return ResultsDT.Rows[rowIndex][colName].ToString();
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Check if this is a subset for longwide view
        /// </summary>
        /// <returns></returns>
        private bool IsSubSetForLWView()
        {
            try
            {
                // Reads the sheet block from TestName to just before LowerLimit as a string table.
                DataTable dtFromExcel = GetDataTableFromExcel("TestName");
                // Adds an empty column named like the last ResultsDT column, the serial-number
                // value column, so the new unit's values can be put on the sheet's rows.
                DataColumn dc = new DataColumn(ResultsDT.Columns[ResultsDT.Columns.Count - 1].ColumnName);
                dc.DataType = typeof(System.String);
                dc.DefaultValue = "";
                dtFromExcel.Columns.Add(dc);
                // Distinct test names from the sheet, made a primary key so Rows.Contains can look
                // them up.
                DataTable dtFromExcelTestName = dtFromExcel.DefaultView.ToTable(true, "TestName");
                DataColumn[] key = new DataColumn[1];
                key[0] = dtFromExcelTestName.Columns[0];
                dtFromExcelTestName.PrimaryKey = key;
                DataTable dtFromResultsDt = ResultsDT.DefaultView.ToTable(true, "TestName");
                // Every test name in the new results must already be on the sheet; one unknown
                // name means this run is not a subset.
                foreach (DataRow dr in dtFromResultsDt.Rows)
                {
                    if (!dtFromExcelTestName.Rows.Contains(dr["TestName"].ToString()))
                    {
                        return false;
                    }
                }
                // Each new row must match at least one sheet row on its leading columns, which
                // number the loop-condition columns plus two.
                foreach (DataRow dr in ResultsDT.Rows)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < loopConditionsColumns.Count + 2; i++)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(" AND ");
                        }
                        string colName = ResultsDT.Columns[i].ColumnName.Replace(" ", "");
                        // Single quotes are doubled because DataTable.Select uses quoted string
                        // literals, and column names lose their spaces to match the sheet table.
                        string strValue = Convert.ToString(dr[i]).Replace("'", "''");
                        // For example this builds "TestName = 'T1' AND ParameterName = 'Vout'"
                        // with no loop columns, or adds more AND terms with them.
                        sb.Append(String.Format("{0} = '{1}'", colName, strValue));
                    }
                    DataRow[] rows = dtFromExcel.Select(sb.ToString());
                    if (rows.Length > 0)
                    {
                        foreach (DataRow r in rows)
                        {
                            // Writes the new value into each matching sheet row, so rows this run
                            // did not measure keep the empty default.
                            r[ResultsDT.Columns[ResultsDT.Columns.Count - 1].ColumnName] = dr[ResultsDT.Columns.Count - 1].ToString();
                        }
                    }
                    else
                    {
                        return false;
                    }
                    
                }
                // Replacing ResultsDT with the sheet-ordered table makes the last column that
                // AppendLongWideViewData writes line up with the sheet's existing rows.
                ResultsDT = dtFromExcel;
                return true;
            }
            catch
            {
                // Any exception, for example a missing column or an unset loopConditionsColumns,
                // counts as not a subset.
                return false;
            }
            
        }
        /// <summary>
        /// Check if the data are the same for longwide view
        /// </summary>
        /// <returns></returns>
        private bool IsDataTheSameForLWView()
        {
            try
            {
                // Long-wide data is written with its header at row 3, column 1, so a sheet made
                // that way has TestName in A3.
                string cellAddress = "$A$3";
                string strAddress;
                string endAddress;
                ExcelManager.GetCellContent(cellAddress, CellValue.Column, out strAddress, out endAddress);
                if (!string.IsNullOrEmpty(strAddress) && strAddress == "TestName")
                {
                    ExcelManager.GetUsedRange();
                    List<string> dataFromExcel = this.GetDataRowFromExcel("TestName");
                    List<string> dataFromDT = GetDataRowFromDT("TestName");
                    // An identical TestName sequence appends directly; a shorter list that is a
                    // subset is realigned by IsSubSetForLWView; anything else returns false and
                    // leads to a new group.
                    if (!CompareLists(dataFromExcel, dataFromDT))
                    {
                        if (dataFromDT.Count < dataFromExcel.Count && IsSubSetForLWView())
                        {
                            return true;
                        }
                        return false;
                    }
                    return true;
                }
                return false;
            }
            catch
            {
                NonCriticalErrorMessage.Append("IsDataTheSameForLWView failed. ");
                return false;
            }
            
        }
        /// <summary>
        /// Get string value for the limits
        /// </summary>
        /// <param name="limit"></param>
        /// <returns></returns>
        private string GetStrLimit(double limit)
        {
            try
            {
                // NaN limits become empty strings so cells for unset limits stay blank.
                if (limit.ToString() == "NaN")
                {
                    return "";
                }
                return limit.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Insert both limits and UOM for each parameter
        /// </summary>
        private void InsertLimitsAndUnits()
        {
            try
            {
                string uomAddress;
                string lowerLimitAddress;
                string upperLimitAddress;
                string endAddress;
                // The ColRowNumber form gives addresses such as "$A$5"; only the row after the
                // last '$' is used below.
                ExcelManager.FindFirstCellWithValue("UOM", CellAddressType.ColRowNumber, FindOption.Exact, out uomAddress, out endAddress);
                ExcelManager.FindFirstCellWithValue("LowerLimit", CellAddressType.ColRowNumber, FindOption.Exact, out lowerLimitAddress, out endAddress);
                ExcelManager.FindFirstCellWithValue("UpperLimit", CellAddressType.ColRowNumber, FindOption.Exact, out upperLimitAddress, out endAddress);
                if (!String.IsNullOrEmpty(uomAddress) || !string.IsNullOrEmpty(lowerLimitAddress) || !string.IsNullOrEmpty(upperLimitAddress))
                {
                    Dictionary<string, ParameterInfo> paramInfoDict = FormatFunctions.CurrentParamInfoDictionary;
                    // Three rows per parameter, lower limit, upper limit and units, in the same
                    // top-to-bottom order as the labels AddExcelTemplate writes.
                    object[,] limitUnitArray = new object[3, paramInfoDict.Keys.Count];
                    int i = 0;
                    string firstKey = null;
                    foreach (string paramName in paramInfoDict.Keys)
                    {
                        // The first key's header cell gives the starting column, so the
                        // dictionary's order must follow the order of the parameter columns on the
                        // sheet.
                        firstKey = firstKey ?? paramName;
                        ParameterInfo info = paramInfoDict[paramName];
                        limitUnitArray[0, i] = GetStrLimit(info.LowerLimit);
                        limitUnitArray[1, i] = GetStrLimit(info.UpperLimit);
                        limitUnitArray[2, i] = info.Units;
                        i++;
                    }
                    string firstAddress;
                    ExcelManager.FindFirstCellWithValue(firstKey, CellAddressType.RowColNumber, FindOption.Exact, out firstAddress, out endAddress);
                    // For example LowerLimit at "$A$5" and the first parameter header at "R6C4"
                    // put the block at row 5, column 4, filling rows 5 to 7.
                    int lowerLimitRowAddress = Convert.ToInt16(lowerLimitAddress.Substring(lowerLimitAddress.LastIndexOf("$") + 1));
                    int paramNameColIndex = Convert.ToInt16(firstAddress.Substring(firstAddress.IndexOf("C") + 1));
                    ExcelManager.InsertTwoDimensionalArray(limitUnitArray, new ExcelCell(lowerLimitRowAddress, paramNameColIndex));
                }

            }
            catch
            {
                NonCriticalErrorMessage.Append("InsertLimitsAndUnits failed. ");
                
            }
        }

        /// <summary>
        /// Used for either all units -- each unit in its own sheet format, OR for all units in one sheet -- long format
        /// </summary>
        /// <param name="dataStartCell"></param>
        private void InsertDataForAllUnits(ExcelCell dataStartCell)
        {
            // WideFormat builds a template sheet with limit labels, then inserts rows at the data
            // start, copies column-2 formulas across, clears columns that hold no measurements,
            // writes the data, and finally fills the limit and unit rows.
            if (DataLoggingConfig.AllUnitsFormatOption == SerialConfig.AllUnitsFormatOptions.WideFormat)
            {
                AddExcelTemplate();
                ExcelRange usedRange = ExcelManager.GetUsedRange();
                // Data starts on the row after the labels; for example a template used to row 10
                // gets labels on rows 11 to 13 and data from row 14.
                dataStartCell = new ExcelCell(usedRange.EndCell.RowIndex + 1, 1);
                InsertRangeForFormulasToExtend(dataStartCell);
                CopyFormulasToOtherColumns();
                ClearStatsForNonDataCols();
                InsertData(dataStartCell); 
                InsertLimitsAndUnits();
                
            }
            else if (DataLoggingConfig.AllUnitsFormatOption == SerialConfig.AllUnitsFormatOptions.LongWideFormat)
            {
                InsertLongWideViewData(false, dataStartCell);
            }
            else
            {
                // Long format and any other option write a plain sheet with its header at row 3.
                AddSheet(DataLoggingConfig.GroupName);
                InsertData(dataStartCell);
            }
            SelectViewRange(1);
        }
        /// <summary>
        /// Clear stats info from other non data columns after the first column
        /// </summary>
        private void ClearStatsForNonDataCols()
        {
            try
            {
                ExcelRange usedRange = ExcelManager.GetUsedRange();
                // The loop-condition columns sit just after UUT_SN, so for example two loop
                // columns clear Excel columns 2 and 3 over all used rows; only measurement columns
                // keep the copied formulas.
                if (loopConditionsColumns.Count > 0)
                {
                    ExcelRange sncRange = new ExcelRange(new ExcelCell(usedRange.StartCell.RowIndex, 2),
                                                          new ExcelCell(usedRange.EndCell.RowIndex, loopConditionsColumns.Count - 1 + 2));
                    ExcelManager.ClearContents(sncRange);
                }
                // Also clears the rightmost TesterConfigs.Count columns, where the config columns
                // added to ResultsDT end up; for example a used range ending at column 20 with 3
                // configs clears columns 18 to 20.
                ExcelRange resultRange = new ExcelRange(new ExcelCell(usedRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex - (TesterConfigs.Count - 1)),
                                                        new ExcelCell(usedRange.EndCell.RowIndex, usedRange.EndCell.ColumnIndex));
                ExcelManager.ClearContents(resultRange);
            }
            catch
            {
                NonCriticalErrorMessage.Append("CopyFormulaToOtherColumns failed");
            }
        }

        /// <summary>
        /// Add excel template
        /// </summary>
        private void AddExcelTemplate()
        {
            // The template path is passed as the sheet type so the new sheet is built from that
            // file; it goes before the first existing sheet.
            if (!string.IsNullOrEmpty(DataLoggingConfig.ExcelTemplate) && File.Exists(DataLoggingConfig.ExcelTemplate))
            {
                AddSheetArguments sheetArgs = new AddSheetArguments();
                sheetArgs = new AddSheetArguments();
                sheetArgs.SheetName = DataLoggingConfig.GroupName;
                sheetArgs.TypeAsString = DataLoggingConfig.ExcelTemplate;
                List<string> sheets = ExcelManager.GetSheetNames();
                sheetArgs.BeforeAsString = sheets[0].ToString();
                ExcelManager.AddSheet(sheetArgs);
                ExcelManager.SelectWorkSheet(sheetArgs.SheetName);
            }
            else
            {
                // An invalid template still yields a sheet under the group name, so the export
                // goes on without template formulas.
                AddSheet(DataLoggingConfig.GroupName);
                ErrorMessage.Append("Test Results: Excel template specified in Data Collection Configuration is not valid ");
            }
            // The three labels go in the first used column just below the used range, where
            // InsertLimitsAndUnits later finds them by exact value.
            ExcelRange range = ExcelManager.GetUsedRange();
            ExcelCell findCell = new ExcelCell(range.EndCell.RowIndex + 1, range.StartCell.ColumnIndex);
            ExcelManager.SetCellValue(findCell, "LowerLimit");
            findCell.RowIndex += 1;
            ExcelManager.SetCellValue(findCell, "UpperLimit");
            findCell.RowIndex += 1;
            ExcelManager.SetCellValue(findCell, "UOM");
        }

        /// <summary>
        /// Copy formulas to other columns
        /// </summary>
        private void CopyFormulasToOtherColumns()
        {
            try
            {
                ExcelRange usedRange = ExcelManager.GetUsedRange();
                ExcelRange oldRange = new ExcelRange(new ExcelCell(usedRange.StartCell.RowIndex, 2), 
                                                     new ExcelCell(usedRange.EndCell.RowIndex, 2));
                // Column 2's formulas are copied over the same rows into columns 2 to
                // Columns.Count + 1; for example 12 result columns fill columns 2 to 13.
                ExcelRange newRange = new ExcelRange(new ExcelCell(usedRange.StartCell.RowIndex, 2),
                                                     new ExcelCell(usedRange.EndCell.RowIndex, ResultsDT.Columns.Count + 1));
                ExcelManager.CopyRange(oldRange, newRange);
            }
            catch
            {
                NonCriticalErrorMessage.Append("CopyFormulaToOtherColumns failed");
            }
        }
        /// <summary>
        /// Add new sheet
        /// </summary>
        /// <param name="sheetName"></param>
        private static void AddSheet(string sheetName)
        {
            // Needs the workbook to have at least one sheet, since sheets[0] is the insertion
            // anchor; the new sheet is selected afterwards.
            AddSheetArguments sheetArgs = new AddSheetArguments();
            sheetArgs.SheetName = sheetName;
            List<string> sheets = ExcelManager.GetSheetNames();
            sheetArgs.BeforeAsString = sheets[0].ToString();
            ExcelManager.AddSheet(sheetArgs);
            ExcelManager.SelectWorkSheet(sheetArgs.SheetName);
        }
        /// <summary>
        /// Insert formulars so that the results can caculate when data are inserted
        /// </summary>
        private void InsertRangeForFormulasToExtend(ExcelCell startCell)
        {
            try
            {
                // Spans Rows.Count + 1 rows, one header row plus one per data row, across every
                // result column; for example 50 rows starting at row 14 cover rows 14 to 64.
                ExcelRange rangeToInsert = new ExcelRange(new ExcelCell(startCell.RowIndex, 1),
                                                            new ExcelCell(ResultsDT.Rows.Count + startCell.RowIndex, ResultsDT.Columns.Count));
                ExcelManager.SelectRangeAndInsert(rangeToInsert);
            }
            catch (Exception e)
            {
                NonCriticalErrorMessage.Append("InsertRangeForFormulasToExtend failed " + e.Message);
            }
        }

        /// <summary>
        ///  Color parameters in red when NumValue is under lower limit or above upper limit. 
        /// </summary>
        private void ColorParamNumValue(ExcelRange dataRange)
        {
            // A null range skips colouring without error.
            if (dataRange == null)
            {
                return;
            }
            try
            {
                string numValueAddress, lowerLimitAddress, upperLimitAddress, numResultAddress, charResultAddress, endAddress;
                ExcelManager.FindFirstCellWithValue("NumValue", CellAddressType.ColRowNumber, out numValueAddress, out endAddress);
                ExcelManager.FindFirstCellWithValue("LowerLimit", CellAddressType.ColRowNumber, out lowerLimitAddress, out endAddress);
                ExcelManager.FindFirstCellWithValue("UpperLimit", CellAddressType.ColRowNumber, out upperLimitAddress, out endAddress);
                ExcelManager.FindFirstCellWithValue("TestResult", CellAddressType.ColRowNumber, out numResultAddress, out endAddress);
                ExcelManager.FindFirstCellWithValue("ParamResult", CellAddressType.ColRowNumber, out charResultAddress, out endAddress);

                // Missing headers throw, and because InsertData and AppendResultData do not catch,
                // the whole export fails.
                if (!string.IsNullOrEmpty(numValueAddress) && !string.IsNullOrEmpty(lowerLimitAddress)
                   && !string.IsNullOrEmpty(upperLimitAddress) && !string.IsNullOrEmpty(numResultAddress))
                {
                    string firstColIndexAddress;
                    ExcelManager.FindFirstCellWithValue("NumValue", CellAddressType.RowColNumber, out firstColIndexAddress, out endAddress);
                    // The second lookup gives the NumValue column number used to build the range
                    // that gets the formatting.
                    int colIndex = Convert.ToInt16(firstColIndexAddress.Substring(firstColIndexAddress.IndexOf('C') + 1));
                    ExcelRange range = new ExcelRange(new ExcelCell(dataRange.StartCell.RowIndex, colIndex), new ExcelCell(dataRange.EndCell.RowIndex, colIndex));
                    // "$F$3" becomes "F" and then the range's first row is added, so the
                    // references are relative and Excel shifts them for each row; for example
                    // "OR(F3>E3,F3<D3)" with limits in D and E.
                    numValueAddress = numValueAddress.Substring(1, numValueAddress.LastIndexOf("$") - 1) + dataRange.StartCell.RowIndex;
                    upperLimitAddress = upperLimitAddress.Substring(1, upperLimitAddress.LastIndexOf("$") - 1) + dataRange.StartCell.RowIndex;
                    lowerLimitAddress = lowerLimitAddress.Substring(1, lowerLimitAddress.LastIndexOf("$") - 1) + dataRange.StartCell.RowIndex;
                    numResultAddress = numResultAddress.Substring(1, numResultAddress.LastIndexOf("$") - 1) + dataRange.StartCell.RowIndex;
                    string outOfLimits = String.Format("OR({0}>{1},{2}<{3})", numValueAddress, upperLimitAddress, numValueAddress, lowerLimitAddress);
                    // Rows marked Passed but outside limits get Salmon and rows marked Failed and
                    // outside limits get Red; a blank NumValue is never coloured.
                    string passedRule = String.Format("=AND(AND({0}=\"{1}\", {2}),NOT(ISBLANK({3})))", numResultAddress, "Passed", outOfLimits, numValueAddress);
                    string failedRule = String.Format("=AND(AND({0}=\"{1}\", {2}),NOT(ISBLANK({3})))", numResultAddress, "Failed", outOfLimits, numValueAddress);
                    ExcelManager.SetConditionalFormatting(range, FormattingRuleType.UsingExpression, passedRule, Color.Black, Color.Salmon);
                    ExcelManager.SetConditionalFormatting(range, FormattingRuleType.UsingExpression, failedRule, Color.Black, Color.Red);
                }
                else
                {
                    throw new ArgumentException("Can't find LowerLimit, UpperLimit, NumValue or TestResult column from the provided dataRange.");
                }

            }
            catch (Exception e)
            {
                throw new ExcelException(String.Format("ColorParamNumValue failed, {0}, {1}", e.Message, e.Source));
            }
        }
        /// <summary>
        ///  ColorParamNumValueForLWView, Color NumValue in Red for failed results
        /// </summary>
        private void ColorParamNumValueForLWView(ExcelRange dataRange)
        {
            if (dataRange == null)
            {
                return;
            }
            try
            {
                string lowerLimitAddress, upperLimitAddress, numResultAddress, endAddress;
                ExcelManager.FindFirstCellWithValue("LowerLimit", CellAddressType.ColRowNumber, out lowerLimitAddress, out endAddress);
                ExcelManager.FindFirstCellWithValue("UpperLimit", CellAddressType.ColRowNumber, out upperLimitAddress, out endAddress);
                // The value is the range's last column on the first row below the header; for
                // example start row 3 and end column 7 give "R4C7", which becomes "$G$4" and then
                // the relative "G4".
                numResultAddress = String.Format("R{0}C{1}", dataRange.StartCell.RowIndex + 1, dataRange.EndCell.ColumnIndex);
                numResultAddress = ExcelManager.ConvertCellAddress(numResultAddress, CellAddressType.RowColNumber, CellAddressType.ColRowNumber);
                if (!string.IsNullOrEmpty(numResultAddress) && !string.IsNullOrEmpty(lowerLimitAddress)
                   && !string.IsNullOrEmpty(upperLimitAddress))
                {
                    // The header row is left out so only values are coloured.
                    ExcelRange range = new ExcelRange(new ExcelCell(dataRange.StartCell.RowIndex + 1, dataRange.EndCell.ColumnIndex),
                        new ExcelCell(dataRange.EndCell.RowIndex, dataRange.EndCell.ColumnIndex));
                    numResultAddress = numResultAddress.Replace("$", "");
                    upperLimitAddress = upperLimitAddress.Substring(1, upperLimitAddress.LastIndexOf("$") - 1) + (dataRange.StartCell.RowIndex + 1);
                    lowerLimitAddress = lowerLimitAddress.Substring(1, lowerLimitAddress.LastIndexOf("$") - 1) + (dataRange.StartCell.RowIndex + 1);
                    // Unlike ColorParamNumValue, this colours any out-of-limit value red whatever
                    // its pass or fail state.
                    string outOfLimits = String.Format("=OR({0}>{1},{2}<{3})", numResultAddress, upperLimitAddress, numResultAddress, lowerLimitAddress);
                    ExcelManager.SetConditionalFormatting(range, FormattingRuleType.UsingExpression, outOfLimits, Color.Black, Color.Red);
                }
                else
                {
                    throw new ArgumentException("Can't find LowerLimit, UpperLimit,or NumValue column from the provided dataRange.");
                }

            }
            catch (Exception e)
            {
                throw new ExcelException(String.Format("ColorParamNumValue failed, {0}, {1}", e.Message, e.Source));
            }
        }
        /// <summary>
        /// Insert data to certain cell
        /// </summary>
        /// <param name="startCell"></param>
        private void InsertData(ExcelCell startCell)
        {
            // The table is written with its header row at startCell, which is why the header
            // styling below uses that row.
            ExcelManager.InsertDataTableUsingArray(ResultsDT, startCell);
            ExcelRange usedRange = ExcelManager.GetUsedRange();
            // Data is taken to start in column 1, so the last data column equals the column count.
            ExcelRange dataRange = new ExcelRange(startCell, new ExcelCell(usedRange.EndCell.RowIndex, ResultsDT.Columns.Count));            
            ExcelManager.SetAutoFilter(dataRange);
            if (DataLoggingConfig.EnableExcelCellColoring)
            {
                // Of the views that reach this point, only the long all-units format gets NumValue
                // colouring here; single-unit views get none.
                if (DataLoggingConfig.ViewType == SerialConfig.ViewTypes.NoExcelLogging ||
                    (DataLoggingConfig.ViewType == SerialConfig.ViewTypes.AllUnitsInOneSheet && DataLoggingConfig.AllUnitsFormatOption
                    == SerialConfig.AllUnitsFormatOptions.LongFormat))
                {
                    ColorParamNumValue(dataRange);
                }
            }
            // Long-wide sheets colour their value column by the limit columns instead.
            if (DataLoggingConfig.EnableExcelCellColoring &&
                DataLoggingConfig.ViewType == SerialConfig.ViewTypes.AllUnitsInOneSheet && DataLoggingConfig.AllUnitsFormatOption
                    == SerialConfig.AllUnitsFormatOptions.LongWideFormat)
            {
                ColorParamNumValueForLWView(dataRange);
            }
            ExcelRange boldRange = new ExcelRange();
            // A copy of the start cell is used so widening this range cannot shift the data
            // range's corner.
            boldRange.StartCell = dataRange.StartCell.Copy();
            boldRange.EndCell = new ExcelCell(boldRange.StartCell.RowIndex, dataRange.EndCell.ColumnIndex);
            ExcelManager.SetRangeFontBold(boldRange, true);
            ExcelManager.SetRangeBackcolor(boldRange, ConstantNames.TITLE_COLOR);
            ExcelManager.ColumnAutoFit(boldRange);
            // Applied only when the results contain a TreeFileName column.
            SetColumnWidth("TreeFileName", 40);
        }

        /// <summary>
        /// Append new results below the existing data of the sheet
        /// </summary>
        /// <param name="startCell"></param>
        private void AppendResultData(ExcelCell startCell)
        {
            // WideFormat inserts empty rows first, as for a fresh sheet, before the data is
            // written.
            if (DataLoggingConfig.AllUnitsFormatOption == SerialConfig.AllUnitsFormatOptions.WideFormat)
            {
                InsertRangeForFormulasToExtend(startCell);
            }
            // This write includes a header row that repeats the sheet's header, so that row is
            // deleted next and the data moves up to start at startCell.
            ExcelManager.InsertDataTableUsingArray(ResultsDT, startCell);
            ExcelRange usedRange = ExcelManager.GetUsedRange();
            ExcelRange dataRange = new ExcelRange(startCell, new ExcelCell(usedRange.EndCell.RowIndex, ResultsDT.Columns.Count));
            // For example, appending at row 21 puts the header on row 21 and data from row 22, and
            // deleting row 21 moves the data up to start there.
            ExcelManager.DeleteEntireRow(startCell.RowIndex, true);
            ExcelManager.ColumnAutoFit(dataRange);
            if (DataLoggingConfig.EnableExcelCellColoring)
            {
                if (DataLoggingConfig.ViewType == SerialConfig.ViewTypes.NoExcelLogging ||
                    (DataLoggingConfig.ViewType == SerialConfig.ViewTypes.AllUnitsInOneSheet && DataLoggingConfig.AllUnitsFormatOption
                    == SerialConfig.AllUnitsFormatOptions.LongFormat))
                {
                    ColorParamNumValue(dataRange);
                }
            }
            // Leaves A1:B2 selected for the next time the file is opened.
            SelectViewRange(1);
        }

        /// <summary>
        /// Set the width of a column if the results contain it
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="width"></param>
        private void SetColumnWidth(string colName, int width)
        {
            if (ResultsDT.Columns.Contains(colName))
            {
                int colIndex = ResultsDT.Columns.IndexOf(colName);
                // DataTable ordinals start at 0 and sheet columns at 1, with data taken to start
                // in column 1.
                ExcelManager.SetColumnWidth(colIndex + 1, width);
            }
        }

        /// <summary>
        /// Insert Config info ath thte top
        /// </summary>
        /// <param name="configStartCell"></param>
        private void InsertConfigInfo(ExcelCell configStartCell)
        {
            // Row 0 of the array holds names and row 1 holds values, so the names become the top
            // row and are styled as headers.
            ExcelManager.InsertTwoDimensionalArray((object[,])TwoDimArrayConfigs(), configStartCell);
            ExcelRange usedRange = ExcelManager.GetUsedRange();
            ExcelRange configRange = new ExcelRange();
            // The sheet is newly added, so its used range is just the config block and its first
            // row is the names row.
            configRange.StartCell = usedRange.StartCell.Copy();
            configRange.EndCell = new ExcelCell(configRange.StartCell.RowIndex, usedRange.EndCell.ColumnIndex);
            ExcelManager.SetRangeFontBold(configRange, true);
            ExcelManager.ColumnAutoFit(usedRange);
            ExcelManager.SetRangeBackcolor(configRange, ConstantNames.TITLE_COLOR);
        }
        /// <summary>
        /// Insert two dim array congifs
        /// </summary>
        /// <returns></returns>
        public string[,] TwoDimArrayConfigs()
        {
            // Two rows by one column per config: names on top, values below.
            string[,] arrayConfigs = new string[2, TesterConfigs.Count];
            try
            {
                for (int i = 0; i < TesterConfigs.Count; i++)
                {
                    arrayConfigs[0, i] = ((TesterConfigurationInfo)TesterConfigs[i]).Name;
                    // UUT_SN always shows the serial given to the constructor, not the value in
                    // the config entry.
                    if (((TesterConfigurationInfo)TesterConfigs[i]).Name == "UUT_SN")
                    {
                        arrayConfigs[1, i] = serialNo;
                    }
                    else
                    {
                        arrayConfigs[1, i] = ((TesterConfigurationInfo)TesterConfigs[i]).Value;
                    }
                }
            }
            catch (Exception e)
            {
                // A non-TesterConfigurationInfo entry ends the loop here, and the partly filled
                // array is still returned.
                NonCriticalErrorMessage.Append("ConvertToTwoDimArray failed, " + e.Message);
            }
            return arrayConfigs;

        }

        #endregion

        #region helper methods
        /// <summary>
        /// Generate data in single sheet format
        /// </summary>
        public void GenerateSingleUnitFormat()
        {
            string SheetName;
            string ExcelWorkbookName;
            // Both checks either return true or throw, so reaching these lines always leads to the
            // write.
            if (GetFileNameForSingleUnit(out SheetName, out ExcelWorkbookName))
            {
                if (IsDirectoryValid(ExcelWorkbookName))
                {
                    ExcelCell configStartCell = new ExcelCell(1, 1);
                    // Configs fill rows 1 and 2 and data headers start at row 4.
                    ExcelCell dataStartCell = new ExcelCell(4, 1);
                    DisplayDataInExcelForSingleUnit(SheetName, ExcelWorkbookName, configStartCell, dataStartCell);
                }
            }

        }
        /// <summary>
        /// Get file name hepler
        /// </summary>
        /// <param name="fName"></param>
        /// <returns></returns>
        private string GetFileName(string fName)
        {
            FileInfo fi = new FileInfo(fName);
            // A path ending in a separator has no file name and throws.
            if (string.IsNullOrEmpty(fi.Name))
            {
                throw new Exception(String.Format("File Name {0} is invalid.", fi.FullName));
            }
            // ".xlsx" already contains ".xls", so only a name without ".xls" gets ".xlsx"
            // appended; for example "results" becomes "results.xlsx".
            if (!fi.Name.Contains(".xls") && !fi.Name.Contains(".xlsx"))
            {
                fName += ".xlsx";
            }
            return fName;
        }
        /// <summary>
        /// Generate all units format  
        /// </summary>
        public void GenerateAllUnitsFormat()
        {
            try
            {
                // Either returns true, creating the folder if needed, or throws, so the write
                // always follows when no exception occurs.
                if (IsDirectoryValid(DataLoggingConfig.OutputFile))
                {

                    AddConfigColumnsToResultsDT();
                    DisplayDataInExcelForAllUnitsView(GetFileName(DataLoggingConfig.OutputFile));
                }
            }
            catch (Exception e)
            {
                throw new Exception("GenerateAllUnitsFormat failed, " + e.Message);
            }
        }
        /// <summary>
        /// Add Config infomation to Results DT
        /// </summary>
        private void AddConfigColumnsToResultsDT()
        {
            try
            {
                // Skipped for long-wide data, whose last column must stay the per-unit value
                // column that AppendLongWideViewData copies.
                if (DataLoggingConfig.ViewType != SerialConfig.ViewTypes.AllUnitsInOneSheet ||
                    DataLoggingConfig.AllUnitsFormatOption != SerialConfig.AllUnitsFormatOptions.LongWideFormat)
                {

                    foreach (TesterConfigurationInfo config in TesterConfigs)
                    {
                        DataColumn dc = new DataColumn();
                        dc.ColumnName = config.Name;
                        if (config.Name == "UUT_SN")
                        {
                            // The DefaultValue fills the column for every existing row when it is
                            // added, so each result row carries the config value.
                            dc.DefaultValue = serialNo;
                        }
                        else
                        {
                            dc.DefaultValue = config.Value.ToString();
                        }
                        dc.DataType = typeof(System.String);
                        // A column that already has this name is left as it is.
                        if (!ResultsDT.Columns.Contains(dc.ColumnName))
                        {
                            ResultsDT.Columns.Add(dc);
                        }

                    }
                    // UUT_SN is moved first because GetDataColFromExcel finds the header row of an
                    // existing sheet by that value.
                    if (ResultsDT.Columns.Contains("UUT_SN"))
                    {
                        ResultsDT.Columns["UUT_SN"].SetOrdinal(0);
                    }
                }
            }
            catch (Exception e)
            {
                NonCriticalErrorMessage.Append("AddConfigColumnsToResultsDT failed, " + e.Message);
            }
        }

        private void GetData(bool wideView)
        {
            if (wideView && ResultsDT != null && ResultsDT.Rows.Count > 0)
            {
                // The copy is reshaped into a new table that replaces ResultsDT, and the copy is
                // disposed once that is done.
                using (DataTable resultsDTCopy = ResultsDT.Copy())
                {
                    GetWideView(resultsDTCopy);
                    RemoveColumn("UOM");
                    RemoveColumn("TestResult");
                    RemoveColumn("ParamResult");
                }
            }
            else if (!wideView && ResultsDT != null && ResultsDT.Rows.Count > 0)
            {
                // Narrow view drops the array columns directly from the current table.
                RemoveColumn("ArrayParamCharResult");
                RemoveColumn("ArrayLowerLimit");
                RemoveColumn("ArrayResult");
                RemoveColumn("ArrayUpperLimit");
                RemoveColumn("ArrayParamIndex");
                RemoveColumn("Array Param Name");
            }
            // Loop conditions are split out of ScnValue before that column is removed; UUT_SN is
            // dropped here because the all-units path adds it again from the config list.
            ParseLoopConditions("ScnValue");
            RemoveColumn("ScnValue");
            RemoveColumn("UUT_SN");
            RemoveColumn("SessionDataRID");
            ReOrganizeColsIndex(wideView);
        }

        /// <summary>
        /// Remove a column if it exits
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        private void RemoveColumn(string colName)
        {
            try
            {
                if (ResultsDT.Columns.Contains(colName))
                {
                    ResultsDT.Columns.Remove(colName);
                }
            }
            catch (Exception e)
            {
                NonCriticalErrorMessage.Append("RemoveColumn failed, " + e.Message);
            }
        }
        /// <summary>
        /// Check if directory is valid
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool IsDirectoryValid(string fileName)
        {
            string dirName = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(dirName))
            {
                try
                {
                    // A bare file name gives an empty directory name, which CreateDirectory
                    // rejects, so it ends in the DirectoryNotFoundException.
                    Directory.CreateDirectory(dirName);
                }
                catch (Exception e)
                {
                    throw new DirectoryNotFoundException("\n Error exporting to excel - Error creating output directory" + e.Message);
                }
            }
            return true;
        }
        /// <summary>
        /// Parse loop conditions for specified queue
        /// </summary>
        private void ParseLoopConditions(string loopConditionName)
        {
            string err = "";
            // Returns the reshaped table and fills loopConditionsColumns through the ref argument;
            // reported errors are noted but do not stop the export.
            ResultsDT = MelvaTo.FormatFunctions.ParseLoopConditions(ResultsDT,
                                            loopConditionName, false, ref loopConditionsColumns, ref err);
            if (err.Length > 0)
            {
                NonCriticalErrorMessage.Append(String.Format("Error parsing loop conditions - {0}", err));
            }
        }
        /// <summary>
        /// Put columns in order
        /// </summary>
        /// <param name="wideView"></param>
        private void ReOrganizeColsIndex(bool wideView)
        {
            if (wideView)
            {
                int indexCnt = 0;
                // Wide view puts the loop-condition columns first, in list order.
                foreach (string colName in loopConditionsColumns)
                {
                    SetColumnIndex(colName, indexCnt);
                    indexCnt++;
                }
                // Each call moves a column to the end, so these three finish in the order UOM,
                // TestResult, ParamResult; a column that is absent is only noted.
                SetColumnIndex("UOM", ResultsDT.Columns.Count - 1);
                SetColumnIndex("TestResult", ResultsDT.Columns.Count - 1);
                SetColumnIndex("ParamResult", ResultsDT.Columns.Count - 1);
            }
            else
            {
                // Narrow view keeps the first two columns in front and places loop columns from
                // ordinal 2; for example two loop columns land at ordinals 2 and 3.
                int indexCnt = 2;
                foreach (string colName in loopConditionsColumns)
                {
                    SetColumnIndex(colName, indexCnt);
                    indexCnt++;
                }
            }
        }
        /// <summary>
        /// Setting column index
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="newIndex"></param>
        private void SetColumnIndex(string colName, int newIndex)
        {
            try
            {
                // An unknown column makes the indexer return null, and SetOrdinal then throws into
                // the catch.
                ResultsDT.Columns[colName].SetOrdinal(newIndex);
            }
            catch
            {
                NonCriticalErrorMessage.Append(String.Format("SetColumnIndex for {0} failed, ", colName));
            }
        }
        /// <summary>
        /// Get data in wideview
        /// </summary>
        /// <param name="resultsDTCopy"></param>
        private void GetWideView(DataTable resultsDTCopy)
        {
            // The array parameter name replaces the scalar one, so the wide view is built on array
            // parameter names.
            resultsDTCopy.Columns.Remove("ParameterName");
            resultsDTCopy.Columns["Array Param Name"].ColumnName = "ParameterName";
            resultsDTCopy.Columns.Remove("SessionDataRID");
            // SessionDataRID is replaced by an integer column set to 0 for every row.
            DataColumn dc = new DataColumn("SessionDataRID", typeof(System.Int32));
            dc.DefaultValue = 0;
            resultsDTCopy.Columns.Add(dc);
            FormatFunctions.ResetViews();
            FormatArgs formatArgs = new FormatArgs();
            formatArgs.DataSource = resultsDTCopy;
            formatArgs.EnableColumnSelection = false;
            formatArgs.IgnoreLimits = false;
            formatArgs.IgnoreLoopConditions = false;
            formatArgs.IncludeParamRunTimeLimits = false;
            formatArgs.IsQMTDatabase = false;
            formatArgs.SelectedFormatOption = FormatFunctions.FormatOptions.WideProgramView;
            bool bColumnsCanceled = false;
            string errorMessage = null;
            ResultsDT = FormatFunctions.GetDataInExpandedOrWideView(ref formatArgs, out errorMessage, out bColumnsCanceled);
            // Only an empty error string counts as success; a null table or any other error text
            // throws.
            if (ResultsDT == null || errorMessage != "")
            {
                throw new Exception("Error retrieving wide view");
            }
        }

        /// <summary>
        /// If character value exists, put it in the numeric value column
        /// </summary>
        private void MergeParamResults()
        {
            try
            {
                // NumValue is rebuilt as a string column, copied row by row as text, so character
                // values can be stored in it.
                using (DataTable resultsDTCopy = ResultsDT.Copy())
                {
                    resultsDTCopy.Columns.Remove("NumValue");
                    DataColumn dc = new DataColumn("NumValue", typeof(System.String));
                    resultsDTCopy.Columns.Add(dc);
                    string numValueColName = "NumValue";
                    for (int i = 0; i < ResultsDT.Rows.Count; i++)
                    {
                        resultsDTCopy.Rows[i][numValueColName] = ResultsDT.Rows[i][numValueColName].ToString();
                    }
                    ResultsDT = resultsDTCopy;
                }
                //merge
                foreach (DataRow dr in ResultsDT.Rows)
                {
                    // An empty NumValue with a non-empty CharValue takes the CharValue text;
                    // DBNull reads as an empty string here.
                    if (string.IsNullOrEmpty(dr["NumValue"].ToString()) && !string.IsNullOrEmpty(dr["CharValue"].ToString()))
                    {
                        dr["NumValue"] = dr["CharValue"].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                NonCriticalErrorMessage.Append("MergeParamResults failed, " + e.Message);
            }
        }
        /// <summary>
        /// Get long wide format
        /// </summary>
        private void GetLongWideView()
        {
            // Loop columns are placed from ordinal 2 before the leading columns are set below.
            ParseLoopConditions("ScnValue");
            ReOrganizeColsIndex(false);
            if (DataLoggingConfig.ShowCharValue)
            {
                MergeParamResults();
            }
            RemoveColumn("UUT_SN");
            RemoveColumn("ScnValue");
            RemoveColumn("CharValue");
            RemoveColumn("SessionDataRID");
            RemoveColumn("TestResult");
            RemoveColumn("ParamResult");
            RemoveColumn("ArrayParamCharResult");
            RemoveColumn("ArrayLowerLimit");
            RemoveColumn("ArrayResult");
            RemoveColumn("ArrayUpperLimit");
            RemoveColumn("ArrayParamIndex");
            RemoveColumn("Array Param Name");
            // TestName is moved to the front after ParameterName, so TestName ends first and
            // ParameterName second.
            SetColumnIndex("ParameterName", 0);
            SetColumnIndex("TestName", 0);
            SetColumnIndex("UOM", ResultsDT.Columns.Count - 1);
            // UOM and then NumValue are moved last, so NumValue becomes the final column.
            SetColumnIndex("NumValue", ResultsDT.Columns.Count - 1);
            // The value column is headed by the serial number, so each unit appended to a
            // long-wide sheet adds a column named after its serial.
            ResultsDT.Columns["NumValue"].ColumnName = serialNo;
        }


        /// <summary>
        /// Get new sheet name
        /// </summary>
        /// <param name="SheetName"></param>
        /// <param name="ExcelWorkbookName"></param>
        /// <returns></returns>
        private bool GetFileNameForSingleUnit(out string SheetName, out string ExcelWorkbookName)
        {
            ExcelWorkbookName = DataLoggingConfig.ExcelFileName;
            SheetName = "Default";
            try
            {
                string formattedTime = GetFormattedTimeStamp(DateTime.Now);
                // Without append, every run gets a new file named serial_timestamp.xlsx in
                // FileLocation; with append, the configured file is used with its extension
                // ensured.
                if (DataLoggingConfig.FileOption != SerialConfig.FileOptions.AppendFile)
                {
                    string Directory = DataLoggingConfig.FileLocation;
                    string xlFilename = serialNo + "_" + formattedTime + ".xlsx";
                    ExcelWorkbookName = Path.Combine(Directory, xlFilename);
                    SheetName = serialNo + "_" + formattedTime;
                }
                else
                {
                    ExcelWorkbookName = GetFileName(DataLoggingConfig.ExcelFileName);
                    SheetName = serialNo + "_" + formattedTime;
                }
                // For example "SN42_" plus 12 digits is 17 characters; longer names are cut to the
                // sheet-name limit.
                if (SheetName.Length > ConstantNames.EXCEL_SHEETNAME_LENGTH)
                {
                    SheetName = SheetName.Substring(0, ConstantNames.EXCEL_SHEETNAME_LENGTH);
                }
                return true;
            }
            catch
            {
                // Any failure is replaced by this generic message, and the original exception is
                // dropped.
                throw new Exception("\nError creating sheet name. ");
            }
        }
        /// <summary>
        /// Defermine if all the data are the same comprare both cols and rows
        /// </summary>
        /// <param name="usedRange"></param>
        /// <returns></returns>
        private bool IsDataTheSame(ExcelRange usedRange)
        {
            try
            {
                List<string> colDataFromExcel = GetDataColFromExcel();
                List<string> colDataFromDT = GetDataColFromDT();
                if (!CompareLists(colDataFromExcel, colDataFromDT))
                {
                    // Padding is tried only for WideFormat when ResultsDT has fewer columns than
                    // the sheet's header row.
                    if (colDataFromDT.Count < colDataFromExcel.Count && DataLoggingConfig.AllUnitsFormatOption == SerialConfig.AllUnitsFormatOptions.WideFormat)
                    {
                        DataTable dtCopy = ResultsDT.Copy();
                        for (int i = 0; i < colDataFromExcel.Count; i++)
                        {
                            // Each sheet column missing from ResultsDT is added empty at the
                            // sheet's position; for example sheet [UUT_SN, A, B, C] and table
                            // [UUT_SN, A, C] gain B at ordinal 2.
                            if (!ResultsDT.Columns.Contains(colDataFromExcel[i].ToString()))
                            {
                                DataColumn dc = new DataColumn(colDataFromExcel[i].ToString());
                                ResultsDT.Columns.Add(dc);
                                ResultsDT.Columns[dc.ColumnName].SetOrdinal(i);
                            }
                            // More columns than the sheet has means ResultsDT holds columns the
                            // sheet lacks, so the original table is restored and the match fails.
                            if (ResultsDT.Columns.Count > colDataFromExcel.Count)
                            {
                                ResultsDT = dtCopy.Copy();
                                return false;
                            }
                        }
                        colDataFromDT = GetDataColFromDT();
                        if (CompareLists(colDataFromExcel, colDataFromDT))
                        {
                            return true;
                        }
                        // When the padded columns still differ in order or names, the unpadded
                        // table is restored.
                        ResultsDT = dtCopy.Copy();
                    }
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception counts as a mismatch, which leads to a new group sheet.
                NonCriticalErrorMessage.Append("IsDataTheSame failed, " + e.Message);
            }
            return false;
        }
        /// <summary>
        /// Get data cols from datatable
        /// </summary>
        /// <returns></returns>
        private List<string> GetDataColFromDT()
        {
            try
            {
                List<string> list = new List<string>();
                foreach (DataColumn dc in ResultsDT.Columns)
                {
                    list.Add(dc.ColumnName);
                }
                return list;
            }
            catch (Exception e)
            {
                NonCriticalErrorMessage.Append("GetDataFromDT failed, " + e.Message);

            }
            return new List<string>();
        }
        /// <summary>
        /// Get data cols from excel
        /// </summary>
        /// <returns></returns>
        private List<string> GetDataColFromExcel()
        {
            try
            {
                ExcelRange usedRange = ExcelManager.GetUsedRange();
                string startCellAddress;
                string endCellAddress;
                // UUT_SN marks the header row of an all-units sheet because
                // AddConfigColumnsToResultsDT puts it first.
                ExcelManager.FindFirstCellWithValue("UUT_SN", CellAddressType.ColRowNumber, FindOption.Exact, out startCellAddress, out endCellAddress);
                if (!String.IsNullOrEmpty(startCellAddress))
                {
                    // For example "$A$3" gives row 3, and the header row is then read from column
                    // 1 to the last used column.
                    int startRowIndex = Convert.ToInt16(startCellAddress.Substring(startCellAddress.LastIndexOf('$') + 1));
                    ExcelCell startCell = new ExcelCell(startRowIndex, 1);
                    ExcelCell endCell = new ExcelCell(startRowIndex, usedRange.EndCell.ColumnIndex);
                    ExcelRange range = new ExcelRange(startCell, endCell);
                    object[,] dataValues = ExcelManager.GetDataAsTwoDimensionalArray(range);
                    List<string> list = new List<string>();
                    foreach (object cellValue in dataValues)
                    {
                        list.Add(Convert.ToString(cellValue));
                    }
                    return list;
                }
            }
            catch (Exception e)
            {
                NonCriticalErrorMessage.Append("GetDataColFromExcel failed, " + e.Message);
            }
            return new List<string>();

        }
        /// <summary>
        /// Compare two lists
        /// </summary>
        /// <param name="list1"></param>
        /// <param name="list2"></param>
        /// <returns></returns>
        private bool CompareLists(List<string> list1, List<string> list2)
        {
            // Lists must match in length and in order, and each entry is compared
            // case-sensitively.
            if (list1.Count != list2.Count)
            {
                return false;
            }
            for (int i = 0; i < list1.Count; i++)
            {
                if (!list1[i].Equals(list2[i]))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

    }
}
