/*
 * Converts a test log XML file into a CSV table, and renames or copies such logs, as two test
 * steps for the QTM host. GenerateSUITEDataInCSVFormat picks the newest log whose file name holds
 * the serial number and loads it through a QsprConvertor set up with fixed values and the
 * loop-condition text. It then reshapes the table with FormatFunctions, drops unwanted columns and
 * writes a header plus one escaped line per row. RenameSUITELogFileToFormattedName uses the same
 * newest-file search and lets the converter supply the new name. Both steps catch every exception
 * and report failure through their bool result and ErrorMessage. Helpers that read and write a
 * name-to-hex-code mapping file and build '#'-separated report names sit alongside.
 */
namespace RALNOZA.QTMToolKit.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using RALNOZA.QTMDotNetKernelInterface;
    using RALNOZA.QTMDotNetKernelInterface.Environment;
    using MelvaTo;
    using System.Collections;

    //SUITE data specific libraries
    using RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary;

    [QTMTestClass]
    public class DataFormatGenerator : QSPRTest
    {
        /// <summary>
        /// Column names of the parametric data table the converter produces; within this class they
        /// name the columns that RemoveExtraCsvColumns drops before the CSV is written.
        /// ExtHyperLink is the only constant whose name differs from its value.
        /// </summary>
        public static class ParamtericDataTableColumns
        {
            public const string SessionDataRID = "SessionDataRID";
            public const string UUT_SN = "UUT_SN";
            public const string MCN = "MCN";
            public const string TreeID = "TreeID";
            public const string TesterID = "TesterID";
            public const string TestName = "TestName";
            public const string ParameterName = "ParameterName";
            public const string LowerLimit = "LowerLimit";
            public const string NumValue = "NumValue";
            public const string UpperLimit = "UpperLimit";
            public const string CharValue = "CharValue";
            public const string ExtHyperLink = "Link";
            public const string UOM = "UOM";
            public const string TestResult = "TestResult";
            public const string StartTime = "StartTime";
            public const string StopTime = "StopTime";
            public const string VisitNum = "VisitNum";
            public const string GlobalResult = "GlobalResult";
            public const string DvtFlag = "DvtFlag";
            public const string ScnValue = "ScnValue";
            public const string ArrayParamIndex = "ArrayParamIndex";
            public const string ArrayLowerLimit = "ArrayLowerLimit";
            public const string ArrayResult = "ArrayResult";
            public const string ArrayUpperLimit = "ArrayUpperLimit";
            public const string ArrayParamCharResult = "ArrayParamCharResult";
            public const string RunTitle = "RunTitle";
            public const string PassFail = "PassFail";
            public const string LastVisit = "LastVisit";
            public const string WorkStation = "WorkStation";
        }

        /// <summary>
        /// Largest test code GetTestCodeMapping has parsed so far; it only grows and is never
        /// reset, so it carries over between mapping files read by the same instance.
        /// </summary>
        private int maxTestCode;

        /// <summary>
        /// Separator used to split and join the lines of the test code mapping file
        /// </summary>
        private char csvSeperator = ',';

        public DataFormatGenerator(QSPREnvironment qsprEnv) : base(qsprEnv)
        {
        }

        /// <summary>
        /// Joins the six parts with '#' and appends '.rpt'; the start time becomes eight date
        /// digits followed by hour, minute and second in parentheses, so a start at 14:05:09 ends
        /// that part with '(140509)'.
        /// </summary>
        private string GenerateReportFileName(string TestFlag, string serialNumber, string testBench, DateTime startDateTime, string SlotNumber, string ScenarioVersion)
        {
            string ReportFileName = string.Format("{0}#{1}#{2}#{3}#{4}#{5}.rpt", TestFlag, serialNumber, testBench, startDateTime.ToString("yyyyMMdd(HHmmss)"), SlotNumber, ScenarioVersion);
            return ReportFileName;
        }

        /// <summary>
        /// Reads 'name,code' lines with the code in hexadecimal, the format WriteTestCodeMapping
        /// produces, and returns a name-to-code dictionary; a missing file gives an empty
        /// dictionary. Empty fields are dropped before counting, so 'Vbat,,001F' still maps Vbat to
        /// 31. Lines with one or three fields, or with a code that is not plain hex such as '0x1F',
        /// are skipped.
        /// </summary>
        private Dictionary<string, int> GetTestCodeMapping(string TestMappingFilePath)
        {
            Dictionary<string, int> TestCodeMapping = new Dictionary<string, int>();
            if (File.Exists(TestMappingFilePath))
            {
                using (StreamReader csvFileReader = new StreamReader(TestMappingFilePath))
                {
                    while (!csvFileReader.EndOfStream)
                    {
                        string testmapLine = csvFileReader.ReadLine();

                        string[] testmapLineItems = testmapLine.Split(new char[] { this.csvSeperator }, StringSplitOptions.RemoveEmptyEntries);
                        if (testmapLineItems.Length == 2)
                        {
                            int testCode;
                            if (int.TryParse(testmapLineItems[1], NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out testCode))
                            {
                                if (this.maxTestCode < testCode)
                                {
                                    maxTestCode = testCode;
                                }

                                // Add throws ArgumentException on a repeated name, which ends the
                                // whole read; maxTestCode has already been raised for that line.
                                TestCodeMapping.Add(testmapLineItems[0], testCode);
                            }
                        }
                    }
                }
            }
            return TestCodeMapping;
        }


        /// <summary>
        /// Overwrites the mapping file with one 'name,code' line per entry, the code written as at
        /// least four upper-case hex digits (31 becomes '001F'), so GetTestCodeMapping can read it
        /// back.
        /// </summary>
        private void WriteTestCodeMapping(Dictionary<string, int> testCodeMapping, string TestMappingFilePath)
        {
            try
            {
                // Write the string to a file.
                using (StreamWriter csvFileWriter = new StreamWriter(TestMappingFilePath, false))
                {
                    foreach (KeyValuePair<string, int> eachTestMapping in testCodeMapping)
                    {
                        csvFileWriter.WriteLine(eachTestMapping.Key + this.csvSeperator + eachTestMapping.Value.ToString("X4"));
                    }
                }
            }
            catch (System.Exception)
            {
                Thread.Sleep(5000);
                this.WriteTestCodeMapping(testCodeMapping, TestMappingFilePath);
            }
        }

        /// <summary>
        /// Returns the full path of the most recently written '.xml' file in the folder whose name
        /// contains the serial number, or null when none matches; an empty serial number matches
        /// every XML file, and a missing folder makes GetFiles throw.
        /// </summary>
        private string GetQsprLogFilePath(string SerialNumber, string QSPRLogFolderPath)
        {
            DirectoryInfo qsprLogFolder = new DirectoryInfo(QSPRLogFolderPath);
            FileInfo[] qsprFileMatches = qsprLogFolder.GetFiles("*" + SerialNumber + "*.xml");

            //Find the latest log file that contains serial number specified
            string qsprLogFilePath = null;
            if (qsprFileMatches.Length > 0)
            {
                // The comparer sorts oldest first, so the last element is the newest; files with
                // equal write times end up in no defined order.
                Array.Sort(qsprFileMatches, new FileLastWriteTimeComparer());
                qsprLogFilePath = qsprFileMatches[qsprFileMatches.Length - 1].FullName;
            }
            return qsprLogFilePath;
        }


        private class FileLastWriteTimeComparer : IComparer<FileInfo>
        {
            public int Compare(FileInfo x, FileInfo y)
            {
                return x.LastWriteTime.CompareTo(y.LastWriteTime);
            }
        }


        /// <summary>
        /// Returns the whole text of the loop-conditions file, or an empty string when the path is
        /// blank or the file does not exist, which is how a blank parameter reaches the converter.
        /// </summary>
        private string GetQSPRLoopConditions(string QSPRFilePath)
        {
            string loopConditions = "";
            if (File.Exists(QSPRFilePath))
            {
                using (StreamReader csvFileReader = new StreamReader(QSPRFilePath))
                {
                    loopConditions = csvFileReader.ReadToEnd();
                }
            }
            return loopConditions;
        }

        /// <summary>
        /// Maps the first row's GlobalResult to PASS when it equals 'passed' in any letter case, to
        /// FAIL for any other value including an empty one, and to UNKNOWN for a null or empty
        /// table. It throws if the column is missing, so it must run before RemoveExtraCsvColumns
        /// drops GlobalResult.
        /// </summary>
        private string GetUnitResult(DataTable qsprData)
        {
            string unitPassFail = "UNKNOWN";
            if (qsprData != null && qsprData.Rows.Count > 0)
            {
                string unitResult = qsprData.Rows[0]["GlobalResult"].ToString();
                if (unitResult.ToLower() == "passed")
                {
                    unitPassFail = "PASS";
                }
                else
                {
                    unitPassFail = "FAIL";
                }
            }
            return unitPassFail;
        }


        /// <summary>
        /// Sets the converter's identity fields to fixed text and this machine's name; only the
        /// loop-condition text differs between calls.
        /// </summary>
        private void ConfigureQSPRConvertor(QsprConvertor qsprConvertor, string qsprLoopConditions)
        {
            ////setting QSPR convertor parameters
            qsprConvertor.Database = "NO DB";
            
            //To include additional qspr data records (like ArrayCharResult column info etc.) use 6; 
            qsprConvertor.ExtendedData = 0;

            //Any text conditions passed here will appear in the datatable under the "LoopConditions" column. Use this to differentiate between various loops run within a single QSPR file
            qsprConvertor.LoopConditions = qsprLoopConditions;
            qsprConvertor.MCN = "NA";
            qsprConvertor.RegisteredMachine = Environment.MachineName;
            qsprConvertor.Server = "No Server";
            qsprConvertor.TesterID = "QSPR";
            qsprConvertor.TreeID = "-1";
            qsprConvertor.TreeType = "DVT";
            qsprConvertor.Workstation = Environment.MachineName;
        }


        /// <summary>
        /// Reads StartTime and StopTime from the first row using the current culture; either value
        /// stays DateTime.MinValue when the table is null or empty or when its text does not parse.
        /// </summary>
        private static void GetStartStopDateTime(DataTable qsprData, out DateTime startDateTime, out DateTime stopDateTime)
        {
            startDateTime = DateTime.MinValue;
            stopDateTime = DateTime.MinValue;

            if (qsprData != null && qsprData.Rows.Count > 0)
            {
                DateTime.TryParse(qsprData.Rows[0]["StartTime"].ToString(), out startDateTime);
                DateTime.TryParse(qsprData.Rows[0]["StopTime"].ToString(), out stopDateTime);
            }
        }
        
        /// <summary>
        /// Writes the newest log for the serial number as a CSV in CSVFileFolderPath, named after
        /// the log: 'Run42.xml' becomes 'Run42.csv', or 'Run42_P.csv' with appendPassFailInfo. The
        /// steps run in this order: read loop conditions, configure the converter, load the log,
        /// split loop conditions into columns, long-view formatting, read dates and result, then
        /// drop columns and write. Any exception stops the step, puts the full exception text in
        /// ErrorMessage and returns false.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input,
        ArgumentName = "ErrorMessage",
        Description = "Information on any error during CSV file creation")]
        [QTMParameter(IOType = ParameterIOType.Input,
             ArgumentName = "SerialNumber",
             Description = "Serial number")]
                [QTMParameter(IOType = ParameterIOType.Input,
             ArgumentName = "appendPassFailInfo",
             Description = "Appends P or F at the end of file name")]
        [QTMTest(Description = "Converts the SUITE test data in to CSV file format. Place the test after the FinalizeDataLogging test where SubSys DLL are used", CanAddToTestPlan = true)]

        [QTMParameter(IOType = ParameterIOType.Input,
             ArgumentName = "SUITELogFolderPath",
             Description = "The absolute folder path to the SUITE log file generated by the Test tree")]
        [QTMParameter(IOType = ParameterIOType.Input,
             ArgumentName = "CSVFileFolderPath",
             Description = "Folder location to keep the CSV file. CSV File name is same as the XML data file name")]
        [QTMParameter(IOType = ParameterIOType.Input,
             ArgumentName = "SUITELoopConditonsFilePath",
             Description = "CSV file containing SUITE loop conditions. If left blank, all the input conditions will be treated as LoopConditions.",
             DisplayHint = DisplayHints.FILE)]
        public bool GenerateSUITEDataInCSVFormat(string SUITELogFolderPath, string CSVFileFolderPath, string SUITELoopConditonsFilePath, string SerialNumber, bool appendPassFailInfo, out string ErrorMessage)
        {
            bool ok = true;
            ErrorMessage = string.Empty;
            const bool KeepLoopConditions = false;

            try
            {
                string SUITELoopConditions = this.GetQSPRLoopConditions(SUITELoopConditonsFilePath);

                QsprConvertor qsprConvertor = new QsprConvertor();
                this.ConfigureQSPRConvertor(qsprConvertor, SUITELoopConditions);

                string SUITELogFilePath = this.GetQsprLogFilePath(SerialNumber, SUITELogFolderPath);
                
                // Read QSPR Log File InTo DataTable
                DataTable dtSUITEData = qsprConvertor.GenerateQDMFormattedData(SUITELogFilePath, false, null, null, string.Empty);
                dtSUITEData.Copy();

                // Seperating Loop Conditions
                // option below parses Loop Conditions into discrete columns.
                List<string> LoopConditonHeadings = null;
                // The returned table replaces dtSUITEData, so every later step, including the CSV
                // output, works on the parsed columns.
                dtSUITEData = FormatFunctions.ParseLoopConditions(dtSUITEData, KeepLoopConditions, out LoopConditonHeadings, out ErrorMessage);

                // Formatting the data into Long-View
                FormatArgs fa = new FormatArgs();
                fa.DataSource = dtSUITEData;
                fa.SelectedFormatOption = FormatFunctions.FormatOptions.LongView;
                {
                    bool keepOrgLoopConds = false;
                    FormatFunctions.GetDataInLongView(ref fa, out ErrorMessage, ref keepOrgLoopConds);
                }

                DateTime startDateTime;
                DateTime stopDateTime;
                GetStartStopDateTime(dtSUITEData, out startDateTime, out stopDateTime);

                //write the data into csv file
                string fileName = Path.GetFileNameWithoutExtension(SUITELogFilePath);
                string passFailUnitResult;
                if (appendPassFailInfo)
                {
                    // UNKNOWN from an empty table is written as 'F', the same as a failed unit.
                    passFailUnitResult = GetUnitResult(dtSUITEData) == "PASS" ? "P" : "F";
                    fileName = fileName + "_" +  passFailUnitResult + ".csv";
                }
                else
                {
                    fileName = fileName + ".csv";
                }

                string completeXmlFilePath = Path.Combine(CSVFileFolderPath, fileName);

                // The file is created or overwritten. Both loops below depend on
                // RemoveExtraCsvColumns running first, since removing columns changes the header
                // names and each row's ItemArray alike.
                using (StreamWriter csvFileWriter = new StreamWriter(completeXmlFilePath, false))
                {
                    //Removing extra columns before writing into csv file
                    RemoveExtraCsvColumns(dtSUITEData);
                    
                    //Write the Header line
                    for (int count = 0; count < dtSUITEData.Columns.Count; count++)
                    {
                        // Every column name, including the last, is followed by a comma, and names
                        // are written without quoting.
                        csvFileWriter.Write(dtSUITEData.Columns[count].ColumnName + ",");
                    }

                    csvFileWriter.WriteLine();

                    //Write all the data lines
                    for (int dataRowCounter = 0; dataRowCounter < dtSUITEData.Rows.Count; dataRowCounter++)
                    {
                        csvFileWriter.WriteLine(this.JoinDataWithDelimiter(dtSUITEData.Rows[dataRowCounter].ItemArray, ","));
                    }
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() keeps the type, message and stack trace, and replaces any text the
                // formatting calls left in ErrorMessage.
                ErrorMessage = ex.ToString();
    
                //return not ok to QTM
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// Copies or moves the newest log for the serial number into DestinationDirectory, which
        /// defaults to the log's own folder, under the name the converter derives from that log.
        /// When no log exists, the target already exists or any exception occurs, it sets
        /// ErrorMessage, writes that text to the 'Temp' debug channel and returns false.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "SerialNumber", Description = "Serial number")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "DeleteOriginal", Description = "Whether or not to delete the original log file", DefaultValue = "False")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "SUITELogFolderPath", Description = "The absolute folder path to the QSPR log file generated by the Test tree")]
        [QTMParameter(IOType = ParameterIOType.Input, ArgumentName = "DestinationDirectory", Description = "Optional: The directory where the log file should be moved")]
        [QTMTest(Description = "Rename the QSPR log file to a descriptive file name including the temperature and voltage. Move the test if requested.", CanAddToTestPlan = true)]
        public bool RenameSUITELogFileToFormattedName(string SUITELogFolderPath, string SerialNumber, string DestinationDirectory, bool DeleteOriginal, out string ErrorMessage)
        {
            ErrorMessage = string.Empty;
            try
            {
                string SUITELogFilePath = this.GetQsprLogFilePath(SerialNumber, SUITELogFolderPath);
                if (SUITELogFilePath == null)
                {
                    ErrorMessage = "No log file found for serial number \"" + SerialNumber + "\"";
                    this.Env.DebugMessage.Write("Temp", ErrorMessage); 
                    return false;
                }

                if (DestinationDirectory == null || DestinationDirectory.Length == 0)
                {
                    DestinationDirectory = Path.GetDirectoryName(SUITELogFilePath);
                }

                if (!Directory.Exists(DestinationDirectory))
                {
                    // CreateDirectory also builds any missing parent folders.
                    Directory.CreateDirectory(DestinationDirectory);
                }

                QsprConvertor qsprConvertor = new QsprConvertor();
                
                string targetFileName = qsprConvertor.GetFormattedXmlName(SUITELogFilePath);
                string destinationFullPath = Path.Combine(DestinationDirectory, targetFileName);
                // Existing files are never overwritten: if the converter's name equals the current
                // name and no destination was given, the target is the log itself and the step
                // fails here.
                if (File.Exists(destinationFullPath))
                {
                    ErrorMessage = "Target file \"" + destinationFullPath + "\" already exists";
                    this.Env.DebugMessage.Write("Temp", ErrorMessage);
                    return false;
                }

                // File.Move removes the source log, while File.Copy leaves it where
                // GetQsprLogFilePath will keep finding it.
                if (DeleteOriginal)
                {
                    File.Move(SUITELogFilePath, destinationFullPath);
                }
                else
                {
                    File.Copy(SUITELogFilePath, destinationFullPath);
                }

                this.Env.DebugMessage.Write("Temp", "Success: \"" + destinationFullPath + "\"");
                return true;
            }
            catch (Exception ex)
            {
                this.Env.DebugMessage.Write("Temp", ex.ToString());
                ErrorMessage = ex.ToString();
                //return not ok to QTM
                return false;
            }
        }

        /// <summary>
        /// Removes each listed column that is present and ignores the others; the literal 'Link' is
        /// the value of ParamtericDataTableColumns.ExtHyperLink.
        /// </summary>
        private void RemoveExtraCsvColumns(DataTable dt)
        {
            string[] redundantCsvColumnNames = 
                {
                    "Link",
                    ParamtericDataTableColumns.ArrayUpperLimit,
                    ParamtericDataTableColumns.ArrayResult,
                    ParamtericDataTableColumns.ArrayParamIndex,
                    ParamtericDataTableColumns.ArrayParamCharResult,
                    ParamtericDataTableColumns.ArrayLowerLimit,
                    ParamtericDataTableColumns.SessionDataRID,
                    ParamtericDataTableColumns.MCN,
                    ParamtericDataTableColumns.TreeID,
                    ParamtericDataTableColumns.TesterID,
                    ParamtericDataTableColumns.LastVisit,
                    ParamtericDataTableColumns.RunTitle,
                    ParamtericDataTableColumns.PassFail,
                    ParamtericDataTableColumns.ScnValue,
                    ParamtericDataTableColumns.VisitNum,
                    ParamtericDataTableColumns.WorkStation,
                    ParamtericDataTableColumns.GlobalResult,
                    ParamtericDataTableColumns.DvtFlag
                };

            // Columns stay unchanged when the table is null or has no rows, so an empty log still
            // yields a header with every column.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (string colName in redundantCsvColumnNames)
                {
                    if (dt.Columns.Contains(colName))
                    {
                        dt.Columns.Remove(colName);
                    }
                }
            }
        }


        /// <summary>
        /// Builds one CSV line. Each cell goes through ToString, so DBNull values become empty
        /// fields, and is then escaped by GetCsvFormattedString; cells 5, DBNull and 'a,b' give
        /// '5,,"a,b"'.
        /// </summary>
        private string JoinDataWithDelimiter(object[] objectValues, string delimiter)
        {
            string[] commaValues = new string[objectValues.Length];
            for (int i = 0; i < objectValues.Length; i++)
            {
                commaValues[i] = this.GetCsvFormattedString(objectValues[i].ToString());
            }

            return string.Join(delimiter, commaValues);
        }


        /// <summary>
        /// Escapes one field in the usual CSV way: inner quotes are doubled first, then the field
        /// is wrapped in quotes if it holds a comma, line break or quote. For example 'say "hi"'
        /// becomes '"say ""hi"""', while 'abc' is returned unchanged.
        /// </summary>
        private string GetCsvFormattedString(string inputString)
        {
            if (inputString.Contains("\""))
            {
                //replace " by ""
                inputString = inputString.Replace("\"", "\"\"");
            }


            // Any "\n" or "\r", alone or as a pair, leaves the field quoted.
            if (inputString.Contains(",") || inputString.Contains("\n") || inputString.Contains("\r") || inputString.Contains("\""))
            {
                //enclose text in "
                inputString = "\"" + inputString + "\"";
            }

            return inputString;
        }
    }
}
