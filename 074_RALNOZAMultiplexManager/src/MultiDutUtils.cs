/*
 * Builds a CSV table of multiplexer routing rows from the XML configuration file and then hands
 * that table to a test plan one row at a time. CreateCSVFile finds and deserializes the
 * configuration into cfg, turns each DUT segment of each routing entry into a row, and writes the
 * rows to a fixed CSV path. ReadCSVFile loads that same path into csvAllRows and resets the
 * currRow cursor. Each later GetNextRowData call reads the row at the cursor and publishes its 16
 * fields as global variables. The calls must come in that order, because the two fields are shared
 * and only ReadCSVFile sets them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMDotNetKernelInterface.Environment;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Data;
using System.Threading;


namespace RALNOZA.MultiplexManager
{
    /// <summary>
    /// A test class whose public QTM-attributed methods are exposed to the test plan. The CSV
    /// cursor fields keep their values between those calls on the same instance.
    /// </summary>
    [QTMTestClass]
    public class MultiDutUtils : QSPRTest
    {
        /// <summary>
        /// Every line of the CSV file, header included, as loaded by ReadCSVFile; it stays null
        /// until that test has run once.
        /// </summary>
        private string[] csvAllRows;
        /// <summary>
        /// Index into csvAllRows of the next line GetNextRowData will read. It is 1 after
        /// ReadCSVFile when the header is skipped, otherwise 0.
        /// </summary>
        private int currRow;
        /// <summary>
        /// Deserialized configuration, set by DeserializeConfigFile and read only through the
        /// CfgFile property.
        /// </summary>
        private ConfigurationFile cfg;

        public MultiDutUtils(QSPREnvironment qsprEnv)
            : base(qsprEnv)
        {
        }

        /// <summary>
        /// Returns false on any failure: no configuration file found, the wrong driver on the first
        /// multiplexer, an entry with no DUT segment, an exception, or a failed CSV write.
        /// </summary>
        [QTMTest(Description = "Get data in MM file to format a CSV file", CanAddToTestPlan = true)]
        public bool CreateCSVFile()
        {
            try
            {
                //loads MM file
                string fileName = "";

                // The global variable is tried first. The two fixed install paths are searched
                // only if it is unset or names a file that does not exist.
                Env.GlobalVariable.GetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", out fileName);
                if (!File.Exists(fileName))
                {
                    fileName = "C:\\Program Files (x86)\\Talvavan\\ELBERIA\\Databases\\MultiplexManagerConfigFile.xml";
                    if (!File.Exists(fileName))
                    {
                        fileName = "C:\\Program Files\\Talvavan\\ELBERIA\\Databases\\MultiplexManagerConfigFile.xml";
                        if (!File.Exists(fileName))
                        {
                            Env.DebugMessage.Write("Error", "Not found Databases\\MultiplexManagerConfigFile.xml");
                            return false;
                        }
                    }
                    // Stores the path that was found so that later calls find it directly through
                    // the global variable.
                    Env.GlobalVariable.SetGlobalVariable("MULTIPLEX_MANAGER_CONFIG_FILE", fileName);
                }

                // Throws if the XML cannot be read or deserialized. The outer catch turns that
                // into a logged false result.
                DeserializeConfigFile(fileName);

                // Only the first multiplexer in the list is checked and used below. Its driver
                // name is matched as a substring, so any path ending in that DLL name passes.
                if (CfgFile.MultiDUTConfigItems.MultiplexersSection.MultiplexerList[0].DriverDLL.Contains("MCI_EVNEZO_SCPI.dll") == false)
                {
                    Env.DebugMessage.Write("Error", "MultiplexManagerConfigFile.xml not found MCI_EVNEZO_SCPI.dll configured");
                    Env.DebugMessage.Write("Debug", "MultiplexManagerConfigFile.xml not found MCI_EVNEZO_SCPI.dll configured");
                    return false;
                }

                //Create a new DataTable.
                DataTable dt = new DataTable();
                // The column order is a contract: GetNextRowData reads fields back by position 0
                // to 15. Inserting or moving a column here shifts every global variable it sets.
                dt.Columns.Add("INDEX", System.Type.GetType("System.String"));
                dt.Columns.Add("DUT_INDEX", System.Type.GetType("System.String"));
                dt.Columns.Add("GSM", System.Type.GetType("System.String"));
                dt.Columns.Add("CDMA", System.Type.GetType("System.String"));
                dt.Columns.Add("WCDMA", System.Type.GetType("System.String"));
                dt.Columns.Add("TDSCDMA", System.Type.GetType("System.String"));
                dt.Columns.Add("LTE", System.Type.GetType("System.String"));
                dt.Columns.Add("PORT_STRING", System.Type.GetType("System.String"));
                dt.Columns.Add("CALDB_TX_PATH_ID", System.Type.GetType("System.String"));
                dt.Columns.Add("CALDB_RX_PATH_ID", System.Type.GetType("System.String"));
                dt.Columns.Add("CALDB_TX_CONFIG_NAME", System.Type.GetType("System.String"));
                dt.Columns.Add("CALDB_RX_CONFIG_NAME", System.Type.GetType("System.String"));
                dt.Columns.Add("PORTS", System.Type.GetType("System.String"));
                dt.Columns.Add("MULTIPLEXER", System.Type.GetType("System.String"));
                dt.Columns.Add("BANDS", System.Type.GetType("System.String"));
                dt.Columns.Add("FTMRFTestSupported", System.Type.GetType("System.String"));
                // INDEX runs across all routing entries, not per entry. For example, with two
                // entries of two DUT segments each, the rows get INDEX 1 to 4 and DUT_INDEX 1, 2,
                // 1, 2.
                int index = 0;

                //create data in table format
                foreach (ROUTING_CONFIG r in CfgFile.MultiDUTConfigItems.MultiplexersSection.MultiplexerList[0].RoutingList)
                {
                    //break up the string into multiple strings using the DUT as a delimiter
                    string[] dut_ports = FormatString4CSV(r.Routing_Config).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    int dutCount = dut_ports.Length;
                    // An empty Routing_Config becomes "DONTCARE" and still gives one segment. Only
                    // a value made of semicolons alone reaches this return, and it abandons the
                    // whole table, so no CSV is written.
                    if (dutCount < 1) return false;//should have atleast one DUT
                    //now for each dut string create a row
                    for (int i = 0; i < dutCount; i++)
                    {
                        DataRow dr = dt.NewRow();
                        // INDEX is incremented before the BT/WLAN/GNSS filter below. Skipped rows
                        // therefore leave gaps in the INDEX sequence.
                        index++;
                        dr["INDEX"] = index.ToString();
                        dr["DUT_INDEX"] = (i + 1).ToString();
                        // Ports are matched by substring, except that CDMA is not matched inside
                        // "WCDMA" or "TDSCDMA". A WWAN_ANT entry marks every technology.
                        if (r.Ports.Contains("WWAN_ANT") == false)
                        {
                            dr["GSM"] = r.Ports.Contains("GSM") == true ? "1" : "0";

                            // Example: for "C0_WCDMA_TX0,C0_CDMA_RX0" the first CDMA is preceded
                            // by W and rejected, but the second follows "_", so CDMA is set to
                            // "1".
                            dr["CDMA"] = Regex.IsMatch(r.Ports, "(?<!W|TDS)CDMA") == true ? "1" : "0";

                            dr["WCDMA"] = r.Ports.Contains("WCDMA") == true ? "1" : "0";

                            dr["TDSCDMA"] = r.Ports.Contains("TDSCDMA") == true ? "1" : "0";

                            dr["LTE"] = r.Ports.Contains("LTE") == true ? "1" : "0";
                        }
                        else
                        {
                            dr["GSM"] = "1";

                            dr["CDMA"] = "1";

                            dr["WCDMA"] = "1";

                            dr["TDSCDMA"] = "1";

                            dr["LTE"] = "1";
                        }
                        // Each row keeps only its own DUT segment, trimmed of line breaks and
                        // tabs. The remaining columns repeat the routing entry's shared values for
                        // every DUT.
                        dr["PORT_STRING"] = dut_ports[i];
                        dr["CALDB_TX_PATH_ID"] = r.Tx_Cal_Path_Number;
                        dr["CALDB_RX_PATH_ID"] = r.Rx_Cal_Path_Number;
                        dr["CALDB_TX_CONFIG_NAME"] = FormatString4CSV(r.Tx_Cal_Path_Config_Name);
                        dr["CALDB_RX_CONFIG_NAME"] = FormatString4CSV(r.Rx_Cal_Path_Config_Name);
                        dr["PORTS"] = r.Ports;
                        dr["MULTIPLEXER"] = "1";
                        dr["BANDS"] = FormatString4CSV(r.Bands);
                        // Here the same WWAN_ANT test that set every technology flag decides
                        // whether the row is marked as FTM RF test capable.
                        dr["FTMRFTestSupported"] = r.Ports.Contains("WWAN_ANT") == true ? "1" : "0";
                        // The row is built in full but is added only when the ports name none of
                        // the three excluded technologies. Otherwise it is dropped.
                        if (r.Ports.Contains("BT") == false && r.Ports.Contains("WLAN") == false && r.Ports.Contains("GNSS") == false) //fix for BT and Wifi Script
                            dt.Rows.Add(dr);
                    }
                }

                //write csv 
                if (!CreateACSVFile(dt, "C:\\talvavan\\mm.csv", true))
                    return false;
                // Returns true only when the CSV write succeeded.
                return true;
            }
            catch (Exception ex)
            {
                Env.DebugMessage.Write("Error", "Exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads from the same fixed path that CreateCSVFile writes, so that test must have
        /// produced the file first.
        /// </summary>
        [QTMTest(Description = "Opens a CSVFile and keeps the contents available for further reading for other tests", CanAddToTestPlan = true)]
        public bool ReadCSVFile(bool skipHeader)
        {

            try
            {
                csvAllRows = File.ReadAllLines("C:\\talvavan\\mm.csv");
                // Reopening resets the cursor, so a second call restarts iteration from the top.
                currRow = 0;
                if (skipHeader)
                {
                    currRow = 1;
                }

                // At least two lines are required, a header plus one data row, whether or not
                // skipHeader is set.
                if (csvAllRows.Length < 2)
                {
                    Env.DebugMessage.Write("Error", "CSV file lack wanted information.");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Env.DebugMessage.Write("Error", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// If gotoNextRow is false the cursor stays put, and repeated calls republish the same row.
        /// </summary>
        [QTMTest(Description = "Call ReadCSVFile test first.", CanAddToTestPlan = true)]
        public bool GetNextRowData(bool gotoNextRow, out string data, out bool nextRowAvilable)
        {
            data = "";
            string error = "";
            nextRowAvilable = false;
            try
            {
                if (csvAllRows == null)
                {
                    error = "Make sure there is a CSV file open using ReadCSVFile test";
                    return false;
                }
                // Past the last line the method logs a debug message and still returns true, with
                // nextRowAvilable left false. Callers should stop looping on that flag rather than
                // on the return value.
                if (csvAllRows.GetLength(0) > currRow)
                {
                    string[] tempData = SplitCSVWithQuotes(csvAllRows[currRow]);
                    Env.DebugMessage.Write("Log", csvAllRows[currRow], System.Diagnostics.TraceLevel.Verbose);
                    // The cursor moves before the availability check below, so nextRowAvilable
                    // describes the line after the one just read.
                    if (gotoNextRow)
                    {
                        currRow++;
                    }

                    // A line with fewer than 16 fields, such as a short or blank line, publishes
                    // nothing but still advances the cursor.
                    if (tempData.Length > 15)//Needs atleast 16 elements
                    {
                        Env.GlobalVariable.SetGlobalVariable("INDEX", tempData[0]);
                        Env.GlobalVariable.SetGlobalVariable("DUT_INDEX", tempData[1]);
                        Env.GlobalVariable.SetGlobalVariable("GSM", tempData[2]);
                        Env.GlobalVariable.SetGlobalVariable("CDMA", tempData[3]);
                        Env.GlobalVariable.SetGlobalVariable("WCDMA", tempData[4]);
                        Env.GlobalVariable.SetGlobalVariable("TDSCDMA", tempData[5]);
                        Env.GlobalVariable.SetGlobalVariable("LTE", tempData[6]);
                        Env.GlobalVariable.SetGlobalVariable("PORT_STRING", tempData[7]);
                        Env.GlobalVariable.SetGlobalVariable("CALDB_TX_PATH_ID", tempData[8]);
                        Env.GlobalVariable.SetGlobalVariable("CALDB_RX_PATH_ID", tempData[9]);
                        Env.GlobalVariable.SetGlobalVariable("CALDB_TX_CONFIG_NAME", tempData[10]);
                        Env.GlobalVariable.SetGlobalVariable("CALDB_RX_CONFIG_NAME", tempData[11]);
                        Env.GlobalVariable.SetGlobalVariable("PORTS", tempData[12]);
                        Env.GlobalVariable.SetGlobalVariable("MULTIPLEXER", tempData[13]);
                        Env.GlobalVariable.SetGlobalVariable("BANDS", tempData[14]);
                        Env.GlobalVariable.SetGlobalVariable("FTMRFTestSupported", tempData[15]);
                        // A fixed 200 ms pause, taken only after the variables have been
                        // published.
                        Thread.Sleep(200);
                    }

                    if (csvAllRows.GetLength(0) > currRow)
                    {
                        nextRowAvilable = true;
                    }
                }
                else
                {
                    error = "Data not available for the given row.";
                    Env.DebugMessage.Write("Debug", error);
                }

                return true;
            }
            catch (Exception ex)
            {
                Env.DebugMessage.Write("Debug", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Always succeeds and has no side effects, so the test plan can use it as a branch point
        /// inside a loop.
        /// </summary>
        [QTMTest(Description = "Branch in loop usage, do nothing", CanAddToTestPlan = true)]
        public bool BranchNode()
        {
            return true;
        }
        #region Local Functions

        /// <summary>
        /// Used for every text field written to the CSV. The result is never empty, so no CSV cell
        /// made by CreateCSVFile is blank for these columns.
        /// </summary>
        private string FormatString4CSV(string inPara)
        {
            // Trim runs first and the Replace calls only afterwards. For example, " B1,\r\n\tB3 "
            // becomes "B1,B3", and an input of only whitespace becomes "" and then "DONTCARE". A
            // null input throws here.
            inPara = inPara.Trim().Replace("\r", "").Replace("\n", "").Replace("\t", "");
            if (string.IsNullOrEmpty(inPara))
                inPara = "DONTCARE";

            return inPara;
        }

        #region Properties

        /// <summary>
        /// A plain accessor over cfg with no validation; DeserializeConfigFile is its only writer.
        /// </summary>
        private ConfigurationFile CfgFile
        {
            get
            {
                return cfg;
            }
            set
            {
                cfg = value;
            }
        }

        #endregion
        #region privateMethods

        /// <summary>
        /// Replaces any earlier configuration on each call. On failure it leaves CfgFile null and
        /// rethrows to the caller.
        /// </summary>
        private void DeserializeConfigFile(string configFileName)
        {
            // Cleared before loading so that a failed load cannot leave the previous file's
            // configuration in place.
            CfgFile = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationFile));
                // Opened read-only with FileShare.Read, so other readers may hold the file open at
                // the same time.
                FileStream fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                CfgFile = (ConfigurationFile)serializer.Deserialize(fs);
                fs.Close();
                fs = null;
                if (CfgFile == null)
                {
                    throw new Exception("Deserialization of " + configFileName + "failed!\n");
                }
                else
                {
                    Env.DebugMessage.Write("Debug", "Multiplex Manager Config File: " + configFileName);
                }
            }
            catch (Exception ex)
            {
                // Cleared again because the exception may come after a partial assignment. The
                // rethrow hands the error to CreateCSVFile's catch.
                CfgFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// Overwrites csvFileName if it exists. Lines end in CRLF and cells are separated by
        /// commas, and the method returns false on a null table or any I/O error.
        /// </summary>
        private bool CreateACSVFile(DataTable dataTable, string csvFileName, bool includeColNames)
        {
            if (dataTable == null) return false;
            StreamWriter sw = null;
            int iColCount, i;
            try
            {
                Env.DebugMessage.Write("Debug", " Column count " + dataTable.Columns.Count);
                //create a new file
                sw = File.CreateText(csvFileName);
                iColCount = dataTable.Columns.Count;
                if (includeColNames)
                {
                    // All but the last column name are followed by a comma, and the last is
                    // followed by the line break. A table with zero columns would index -1 here
                    // and fall into the catch.
                    for (i = 0; i < iColCount - 1; i++)
                    {
                        sw.Write(dataTable.Columns[i].ColumnName + ",");
                    }
                    sw.Write(dataTable.Columns[iColCount - 1].ColumnName + "\r\n");
                }

                string tempData;
                foreach (DataRow dr in dataTable.Rows)
                {
                    for (i = 0; i < iColCount - 1; i++)
                    {
                        tempData = dr[i].ToString();
                        // A cell holding a comma or colon is wrapped in double quotes, so
                        // SplitCSVWithQuotes later returns it as a single field with the quotes
                        // stripped.
                        if (tempData.Contains(",") || tempData.Contains(":"))
                            tempData = "\"" + tempData + "\"";
                        sw.Write(tempData + ",");
                    }
                    //final cell needs formatting
                    tempData = dr[iColCount - 1].ToString();
                    // The last column is quoted only for commas, not for colons.
                    if (tempData.Contains(","))
                        tempData = "\"" + tempData + "\"";
                    sw.Write(tempData + "\r\n");
                }
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                Env.DebugMessage.Write("Error", ex.Message);
                return false;
            }


            return true;
        }

        /// <summary>
        /// csvRows[0] must be the header line, and csvRowNo indexes csvRows directly, so row 0 is
        /// the header itself and data starts at 1.
        /// </summary>
        [QTMTest(Description = "Returns cell value from a CSV file based on Column name and row number (0 based index)", CanAddToTestPlan = false)]
        public bool GetCellValueUsingColumnName(string[] csvRows, string csvColumnName, int csvRowNo, out string csvCellValue)
        {
            csvCellValue = "";
            try
            {
                csvColumnName = csvColumnName.Trim();
                // The header is split with the same parser as the data rows, so quoted header
                // names are compared without their quotes.
                String[] headerNames = SplitCSVWithQuotes(csvRows[0]);

                int csvColNo = 0;
                for (csvColNo = 0; csvColNo < headerNames.Length; csvColNo++)
                {
                    // The comparison is exact and case-sensitive. Only the requested name is
                    // trimmed, not the header cells.
                    if (headerNames[csvColNo] == csvColumnName)
                    {
                        break;
                    }
                }
                if (csvColNo >= headerNames.Length)
                {
                    string message = "Column header " + csvColumnName + " not found";
                    return false;
                }
                else
                {
                    // The column number found in the header is applied to the chosen row. A row
                    // with fewer fields than that number makes the lookup return false.
                    return GetCellValueFromStringArray(csvRows, csvColNo, csvRowNo, out csvCellValue);
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                Env.DebugMessage.Write("GetCellValueFromHeaderFromCSVFile", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Splits one line into fields and keeps commas that sit inside quotes as part of the
        /// field.
        /// </summary>
        private string[] SplitCSVWithQuotes(string rowData)
        {
            // Matches a double quoted field, a single quoted field or a plain field up to the next comma
            Regex CSVParser = new Regex("\"[^\"\\r\\n]*\"|'[^'\\r\\n]*'|[^,\\r\\n]*");
            Match fieldMatch = CSVParser.Match(rowData);
            List<string> fields = new List<string>();
            char[] quoteChars = "'\"".ToCharArray();

            /* Keep the matches that start a field (at the row start or right after a comma), so
               empty fields stay, and strip the quotation marks around them */
            while (fieldMatch.Success)
            {
                // The plain alternative can also match empty text, including at the position of a
                // comma. Example: for "a,,b" the match "a" at 0 is kept, the empty match at 1
                // (after "a") is dropped, the empty match at 2 (after ",") is kept as "", and "b"
                // at 3 is kept, giving ["a","","b"].
                if (fieldMatch.Index == 0 || rowData[fieldMatch.Index - 1] == ',')
                {
                    // Trim removes every leading and trailing quote character of either kind, so a
                    // plain field such as 'x" also loses its quote marks.
                    fields.Add(fieldMatch.Value.Trim(quoteChars));
                }
                fieldMatch = fieldMatch.NextMatch();
            }
            return fields.ToArray();
        }
        /// <summary>
        /// Splits only the requested row, returns its colNo-th field, and reports any lookup
        /// failure as false rather than an exception.
        /// </summary>
        private bool GetCellValueFromStringArray(string[] rows, int colNo, int rowNo, out string cellValue)
        {
            cellValue = "";
            try
            {
                // A rowNo equal to rows.Length passes this check. Indexing then throws, and the
                // catch below returns false.
                if (rows.Length < rowNo)
                {
                    string error = "Row " + rowNo.ToString() + " not found ";
                    return false;
                }

                // Fields are counted the same way as the header in GetCellValueUsingColumnName, so
                // column numbers taken from the header line up.
                String[] rowData = SplitCSVWithQuotes(rows[rowNo]);
                if (rowData.Length > colNo)
                {
                    cellValue = rowData[colNo];
                }
                else
                {
                    string error = "Column " + colNo.ToString() + " not found ";
                    return false;
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                return false;
            }
            return true;
        }


        #endregion
        #endregion
    }
}
