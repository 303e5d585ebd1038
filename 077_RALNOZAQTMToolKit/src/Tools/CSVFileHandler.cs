using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMDotNetKernelInterface.Environment;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;

namespace RALNOZA.QTMToolKit.Tools
{
    /// <summary>
    /// Tool to create CSV files, write rows to CSV files and read the data in a CSV file
    /// </summary>
    [QTMTestClass]
    public class CSVFileHandler : QSPRTest
    {
        /// <summary>
        /// State kept between steps. csvAllRows and currRow are set by OpenCSVFile and read by
        /// GetNextRowData.
        /// </summary>
        string[] csvAllRows;
        int currRow;
        string csvFileName;
        string errorMsg;

        /// <summary>
        /// Constructor to create and initialize the CSV Test object
        /// </summary>
        /// <param name="qsprEnv"></param>
        public CSVFileHandler(QSPREnvironment qsprEnv)
            : base(qsprEnv)
        {
        }

        /// <summary>
        /// Name of the CSV file
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "OpenCSVFile,GetRowColIndex," +
            "GetCellValueUsingColumnName,GetCellValue,GetCellValueFromKey" , DisplayHint = DisplayHints.FILE, Description = "Name of the CSV file.")]
        public string CSVFileName
        {
            get { return csvFileName; }
            set { csvFileName = value; }
        }

        /// <summary>
        /// Error Message if any
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "OpenCSVFile,GetNextRowData,GetRowColIndex," +
            "GetCellValueUsingColumnName,GetCellValue,GetCellValueFromKey")]
        public string ErrorMsg
        {
            get { return errorMsg; }
            set { errorMsg = value; }
        }
        
        /// <summary>
        /// Open a CSVFile and keeps the contents available for further reading from other tests
        /// </summary>
        /// <param name="skipHeader"></param>
        /// <returns></returns>
        [QTMTest(Description = "Opens a CSVFile and keeps the contents available for furhter reading from other tests" , CanAddToTestPlan = true)]
        public bool OpenCSVFile(bool skipHeader)
        {
            errorMsg = "";
            try
            {
                // The whole file is loaded into memory. currRow starts at 1 when the header is
                // skipped, otherwise at 0.
                csvAllRows = File.ReadAllLines(csvFileName);
                currRow = 0;
                if (skipHeader)
                    currRow = 1;
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
        }
        
        /// <summary>
        ///  Reads the data from Start to EndCol as a string. Call OpenCSVFile test first.
        ///  Also returns a bool that indicates if there is more data or not.
        ///  Col and Row index starts with 0
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="endCol"></param>
        /// <param name="gotoNextRow"></param>
        /// <param name="data"></param>
        /// <param name="nextRowAvilable"></param>
        /// <returns></returns>
        [QTMTest(Description = "Reads the data from Start to EndCol as a string. Call OpenCSVFile test first. Also returns a bool that indicates if there is more data or not. Col and Row index starts with 0", CanAddToTestPlan = true)]
        public bool GetNextRowData(int startCol, int endCol, bool gotoNextRow, out string data, out bool nextRowAvilable)
        {
            data = "";
            errorMsg = "";
            nextRowAvilable = false;            
            try
            {
                if (csvAllRows == null)
                {
                    errorMsg = "Make sure there is a CSV file open using OpenCSVFile test";
                    return false;
                }
                string[] splitStr;
                int index;

                // Reading past the last row still returns true, with empty data and errorMsg set.
                // Callers must check nextRowAvilable or errorMsg to detect the end.
                if (csvAllRows.GetLength(0) > currRow)
                {
                    splitStr = SplitCSVWithQuotes (csvAllRows[currRow]);

                    // The row is split before the index moves, so data always comes from the row
                    // that was current on entry.
                    if (gotoNextRow)
                    {                        
                        currRow++;
                    }

                    // Both start and end columns are inclusive. For example, fields a,b,c,d with
                    // start 1 and end 2 give "b,c". The do-while takes one field even when endCol
                    // is less than startCol.
                    index = startCol;
                    do
                    {
                        if (splitStr.Length <= index)
                            break;
                        data = data + splitStr[index++] + ",";
                    }
                    while (index <= endCol);

                    // Removes the separator added after the last field taken.
                    if (data.EndsWith(","))
                        data = data.Remove(data.LastIndexOf(','));

                    if (csvAllRows.GetLength(0) > currRow)
                        nextRowAvilable = true;
                }
                else
                    errorMsg = "Data not available for the given row.";

                return true;
            }
            catch(Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }

        }

        /// <summary>
        /// Creates a CSVfile based on the input Data Table
        /// </summary>
        /// <param name="dataTable">Data Table</param>
        /// <param name="csvFileName">Name of the CSV file to be created</param>
        /// <param name="includeColNames">Include Column names to CSV file</param>
        /// <returns>false if an exception occured</returns>
        [QTMTest(Description="Creates a CSVfile based on the input Data Table",CanAddToTestPlan=true)]
        public bool CreateACSVFile(DataTable dataTable, string csvFileName, bool includeColNames)
        {
            // A null table fails without any debug message.
            if (dataTable == null)
                return false;
            
            try
            {
                Env.DebugMessage.Write("CreateCSVFile", " Column count " + dataTable.Columns.Count);

                // An existing file is overwritten. The writer is not closed if a later write
                // throws.
                StreamWriter stw = File.CreateText(csvFileName);
                int colCnt = dataTable.Columns.Count;

                if (includeColNames)
                {
                    // Write Column names
                    for (int i = 0; i < colCnt-1; i++)
                    {
                        stw.Write(dataTable.Columns[i].ColumnName + ",");
                    }
                    stw.Write(dataTable.Columns[colCnt-1].ColumnName + "\r\n");
                }

                // write datatable contents
                foreach(DataRow row in dataTable.Rows)
                {
                    for (int i = 0; i < colCnt - 1; i++)
                    {
                        string val = row[i].ToString();
                        // A value is quoted only when it contains a comma. Quotes already inside
                        // the value are written unchanged.
                        if (val.Contains(","))
                            val = '\"' +  val + '\"';
                        stw.Write(val + ",");
                    }
                    string data = row[colCnt - 1].ToString();
                    if (data.Contains(","))
                        data = '\"' + data + '\"';

                    stw.Write(data + "\r\n");
                }
                stw.Flush();
                stw.Close();
            }
            catch (Exception ex)
            {
                Env.DebugMessage.Write("CreateCSVFile", ex.Message);
                return false;

            }
            return true;
        }

        /// <summary>
        /// Appends the comma separated string as a new row to a CSV file
        /// </summary>
        /// <param name="commaSepString">Comma Separated string to be appended. Do not include '\r' or '\n' characters in this string, since these will be trimmed.</param>
        /// <param name="csvFileName">CSV File to which the data needs to be appended</param>
        /// <returns>False, if the specified file does not exist or an exception occured.</returns>
        [QTMTest(Description = "Appends a comma separated string as a new row in the specified CSV filename.", CanAddToTestPlan = true)]
        [QTMParameter(ArgumentName = "CommaSepString", Description = "The comma separate string to append as a new row")]
        [QTMParameter(ArgumentName = "CsvFileName", Description = "The name of the CSV file to append the row to")]
        public bool AppendCsvRow(string CommaSepString, string CsvFileName)
        {
            try
            {
                if (File.Exists(CsvFileName))
                {
                    // Check if the previous line contain newline character.
                    // Do not use ReadAllLines since it will not throw an error if the last line ends in a newline character
                    string lastLine = File.ReadAllText(CsvFileName);
                    string appendData = CommaSepString + Environment.NewLine;
                    // For example, if the file ends in "x,y" with no newline, "a,b" is written as
                    // a newline followed by "a,b" and another newline, so rows never run together.
                    if (!lastLine.EndsWith(Environment.NewLine))
                    {
                        appendData = Environment.NewLine + appendData;
                    }
                    File.AppendAllText(CsvFileName, appendData);
                }
                else
                {
                    Env.DebugMessage.Write("Error", "Failed to append Csv row, the file does not exist: " + CsvFileName);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Env.DebugMessage.Write("AppendCsvRow", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns Row and column index (0 based index) from a CSV file based on Column Name and Row value
        /// </summary>
        /// <param name="csvColumnName"></param>
        /// <param name="csvRowValue"></param>
        /// <param name="csvRowNo"></param>
        /// <param name="csvColNo"></param>
        /// <returns></returns>
        [QTMTest(Description = "Returns Row and column index (0 based index) from a CSV file based on Column Name and Row value", CanAddToTestPlan = true)]
        public bool GetRowColIndex(string csvColumnName, string csvRowValue, out int csvRowNo, out int csvColNo)
        {
            // -9999 marks "not found" in both outputs until the search succeeds.
            csvRowNo = csvColNo = -9999;
            errorMsg = "";
            try
            {
                // Remove any extra spaces around the column and row name
                csvColumnName = csvColumnName.Trim();
                csvRowValue = csvRowValue.Trim();

                // Row 0 is taken as the header. An empty file throws IndexOutOfRangeException,
                // which is reported as false.
                string[] allRows = System.IO.File.ReadAllLines(csvFileName);
                string [] headerStrs = SplitCSVWithQuotes(allRows[0]);
                int index=0;
                for (index = 0; index < headerStrs.Length; index++)
                {
                    // The match is exact and case-sensitive. Header cells lose their surrounding
                    // quotes, but their spaces are not trimmed.
                    if (headerStrs[index] == csvColumnName)
                    {
                        break;
                    }
                }
                if (index >= headerStrs.Length)
                {
                    errorMsg = "Column header " + csvColumnName + " not found";
                    return false;
                }

                csvColNo = index;

                // The search starts at row 1, and the first matching row wins. The returned number
                // indexes the file lines, so the header is row 0.
                for (index = 1; index < allRows.Length; index++)
                {
                    string oneRow = allRows[index];
                    string[] splitStr = SplitCSVWithQuotes(oneRow);
                    if (splitStr.Length > csvColNo && splitStr[csvColNo] == csvRowValue)
                    {
                        break;
                    }
                }
                if (index >= allRows.Length)
                {
                    errorMsg = csvRowValue + " not found at column " + csvColNo.ToString();
                    return false;
                }

                csvRowNo = index;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns cell value from a CSV file based on Column name and row number (0 based index)
        /// </summary>
        /// <param name="csvColumnName"></param>
        /// <param name="csvRowNo"></param>
        /// <param name="csvCellValue"></param>
        /// <returns></returns>
        [QTMTest(Description = "Returns cell value from a CSV file based on Column name and row number (0 based index)", CanAddToTestPlan = true)]
        public bool GetCellValueUsingColumnName(string csvColumnName, int csvRowNo, out string csvCellValue)
        {
            csvCellValue = "";
            errorMsg = "";
            try
            {
                // Remove any extra spaces around the column name
                csvColumnName = csvColumnName.Trim();

                string[] allRows = System.IO.File.ReadAllLines(csvFileName);
                string[] headerStrs = SplitCSVWithQuotes(allRows[0]);
                int index = 0;
                                
                for (index = 0; index < headerStrs.Length; index++)
                {
                    if (headerStrs[index] == csvColumnName)
                    {
                        break;
                    }
                }
                if (index >= headerStrs.Length)
                {
                    errorMsg = "Column header " + csvColumnName + " not found";
                    return false;
                }

                // The file is read once here and the same lines are used for the lookup, so the
                // header row is counted in csvRowNo.
                return GetCellValueFromStringArray(allRows, index, csvRowNo, out csvCellValue);
            }
            catch (Exception ex)
            {
                Env.DebugMessage.Write("GetCellValueFromHeaderFromCSVFile", ex.Message);
                errorMsg = ex.Message;
                return false;
            }                        
        }

        /// <summary>
        /// Returns the cell value from a CSV file based on the Column and Row index (0 based index)
        /// </summary>
        /// <param name="csvColNo"></param>
        /// <param name="csvRowNo"></param>
        /// <param name="csvCellValue"></param>
        /// <returns></returns>
        [QTMTest(Description = "Returns the cell value from a CSV file based on the Column and Row index (0 based index)", CanAddToTestPlan = true)]
        public bool GetCellValue(int csvColNo, int csvRowNo, out string csvCellValue)
        {
            csvCellValue = "";
            errorMsg = "";
            try
            {
                string[] allRows = System.IO.File.ReadAllLines(csvFileName);
                
                return GetCellValueFromStringArray(allRows, csvColNo, csvRowNo, out csvCellValue);
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;                
                return false;
            }            
        }

        private bool GetCellValueFromStringArray(string[] rows, int colNo, int rowNo, out string cellValue)
        {
            cellValue = "";
            errorMsg = "";
            try
            {
                // A negative rowNo or colNo throws inside the try block and is reported as false.
                if (rows.Length <= rowNo)
                {
                    errorMsg = "Row " + rowNo.ToString() + " not found ";
                    return false;
                }

                string[] splitStr = SplitCSVWithQuotes (rows[rowNo]);

                if (splitStr.Length > colNo)
                    cellValue = splitStr[colNo];
                else
                {
                    errorMsg = "Column " + colNo.ToString() + " not found ";
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }

            return true;  
        }

        /// <summary>
        /// For the given Column name, the function finds the row in which the key value is present.
        /// For the same row, finds the column in which the ValueColumnName is found and gets the cell value.
        /// </summary>
        /// <param name="csvKeyColumnName">Column name to be searched for the key</param>
        /// <param name="csvKeyValue">value to be found in the search column</param>
        /// <param name="csvValueColumnName">Cell value that needs to be found at the corresponding row</param>
        /// <param name="cellValue">Value of the cell at specified csvValueColumnName for the row for which the csvKeyValue is found at csvKeyColumnName</param>
        /// <returns></returns>
         [QTMTest(Description = "For the given Column name, the function finds the row in which the key value is present. For the same row, finds the column in which the ValueColumnName is found and gets the cell value.", CanAddToTestPlan = true)]
        public bool GetCellValueFromKey(string csvKeyColumnName, string csvKeyValue, string csvValueColumnName, out string cellValue)
         {
            cellValue = "";
            errorMsg = "";
           
            int val;
            int rNo;
            
            // The key column index is not needed after the search. Each of the two calls reads the
            // file again.
            if (GetRowColIndex(csvKeyColumnName, csvKeyValue, out rNo, out val) == true)
            {                
                if (GetCellValueUsingColumnName(csvValueColumnName, rNo, out cellValue) == true)
                    return true;
            }

            return false;
         }

         /// <summary>
         /// Splits comma separate strings with quotes
         /// </summary>
         /// <param name="rowData"></param>
         /// <returns></returns>
         [QTMTest(CanAddToTestPlan = true)]
         public string[] SplitCSVWithQuotes(string rowData)
         {                                    
                // Regex to return string.
                Regex csvSplit = new Regex("\"[^\"\\r\\n]*\"|'[^'\\r\\n]*'|[^,\\r\\n]*");                
                Match match = csvSplit.Match(rowData);
                
                // ArrayList to store split values
                ArrayList items = new ArrayList();
                
                // String to trim extra quotes
                string quotes = "'\"";
                while (match.Success)
                {
                    // Only matches that start a field (at the row start or right after a comma)
                    // are kept, so empty fields stay. For example, "a,,c" gives a, "" and c.
                    if (match.Index == 0 || rowData[match.Index - 1] == ',')
                    {
                        // Add the matching value to an Arraylist
                        items.Add(match.Value.Trim(quotes.ToCharArray()));
                    }
                    // Search for the next match
                    match = match.NextMatch();
                }
                // Create the new array    
                string[] values = new string[items.Count];
                for (int i = 0; i < items.Count; i++)
                {
                    values[i] = items[i].ToString();
                }
                return values;
         }
    }
}
