/*
 * Reads the process arguments, turns them into report settings on one shared ReportGenerator,
 * collects the named source files and folders into groups, then loads the data and writes the
 * report. Main handles the no-argument and single-argument cases itself, starts log cleanup in the
 * background, and builds the generator. It must build the generator before ParseCommandLineArgs
 * runs, because every recognised option writes into the generator's ReportSettingsInfo. Parsing
 * fills the static fields and the static groupingColl through AddGroupFiles, AddFoldersAndFiles,
 * AddFiles and AddFolder. Main then uses those values to load a descriptor, load the sources and
 * generate the output, and records the run in a SQL table unless -nolog is given.
 */
using RALNOZA.ELNEVIK.DM.ApplicationsManager;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Reflection;

namespace RALNOZA.ELNEVIK.DM.ServicePlugins.CommandLineService
{
    /// <summary>
    /// All state is static, so a process runs one parse and one report. ParseCommandLineArgs, the
    /// Add methods and Main all share the same generator, loggers and grouping collection.
    /// </summary>
    public class DataminerConsole
    {
        #region Command Line Parser

        /// <summary>
        /// ParseCommandLineArgs compares option strings with ordinal case-insensitive matching, so
        /// "-PPT" and "-ppt" are treated alike. Main compares -version, -help and /? exactly, and
        /// only when they are the sole argument.
        /// </summary>
        public const string GenerateReportPowerPointOption = "-ppt";
        /// <summary>
        /// Takes the next argument as the format descriptor path. That path must pass
        /// IsFilePathValid, or parsing stops with failure.
        /// </summary>
        public const string GenerateReportFormatDescriptorOption = "-f";
        public const string GenerateReportOutputFile = "-o";
        /// <summary>
        /// Takes the next argument as the limit descriptor path. The argument after that is read as
        /// a limit type when it does not start with "-".
        /// </summary>
        public const string GenerateReportLimitFile = "-l";
        /// <summary>
        /// Each of -gd, -cd and -sd takes a value such as "Band" or "Band:=1". Repeating one of
        /// them adds another level to the same discriminator chain instead of replacing it.
        /// </summary>
        public const string GenerateReportGroupDiscriminatorName = "-gd";
        public const string GenerateReportChartDiscriminatorName = "-cd";
        public const string GenerateReportSheetDiscriminatorName = "-sd";
        public const string GenerateReportValidateFormatDescriptor = "-v";
        public const string GenerateReportSkipDetailedUnitPlots = "-skipDetail";
        public const string GenerateReportSkipStatsColumns = "-skipStatsColumns";

        public const string GenerateReportSuppressStatisticsPlot = "-ss";
        public const string GenerateReportSuppressUnitDetailsPlot = "-sud";
        public const string GenerateReportSuppressUnitPoints = "-sup";
        public const string GenerateReportSuppressLegends = "-sl";
        public const string GenerateReportSuppressDistributionOverlays = "-so";
        public const string GenerateReportSuppressHistogramBins = "-shb";
        public const string GenerateReportCycleColors = "-cup";
        public const string GenerateReportShowLimitUnits = "-lup";
        public const string GenerateReportShowLimitOnScatterPlots = "-lsp";
        public const string GenerateReportIncludeUnitsInLegend = "-ul";
        public const string GenerateReportReducedSummary = "-reducedsummary";
        public const string GenerateReportFailureAnalysis = "-failureanalysis";
        public const string GenerateReportAllFailureAnalysis = "-allfailureanalysis";
        public const string GenerateReportStaticStatsColumns = "-staticstatscolumns";


        public const string GenerateReportShowSerialNumberInChartData = "-suutid";
        public const string GenerateReportDrawLinesForUnitDataPoints = "-dup";

        public const string GenerateReportSuppressAverage = "-sa";
        public const string GenerateReportEnableVerboseLogging = "-d";
        public const string ExcelToPowerpoint = "-xlstoppt";

        /// <summary>
        /// -g names the group for the source paths that come directly after its value. -r makes
        /// every folder added later in the scan recursive.
        /// </summary>
        public const string FileFolderGroupDataFilesOption = "-g";
        public const string FileFolderGroupRecussiveFilesOption = "-r";
        public const string IncludeInvalidResults = "-inv";
        public const string RunInSequentialMode = "-sequential";
        public const string GenerateReportVersion = "-version";

        public const string GenerateReportAutoFD = "-autoFD";
        public const string GenerateReportAutoLD = "-autoLD";
        /// <summary>
        /// When -sql is given, its value replaces file-based loading: Main calls LoadAutoSourceData
        /// instead of LoadSourceData.
        /// </summary>
        public const string SonarSqlCmdLine = "-sql";
        /// <summary>
        /// Main checks for this with an exact, case-sensitive Contains on the raw arguments, so
        /// "-NoLog" does not suppress the run log.
        /// </summary>
        public const string NoLogDataminerRun = "-nolog";
        public const string OpenOutputFiles = "-openoutfiles";

        public const string HelpOption1 = "-help";
        public const string HelpOption2 = "/?";

        public const string SupressCustomLimitLegend = "-scl";
        public const string PreTransformExpression = "-expr";

        /// <summary>
        /// GetPluginsFolderPath reads this before the generator exists, so the folder can be passed
        /// to the ReportGenerator constructor.
        /// </summary>
        public const string PluginsFolderPathCommandLineOption = "-pluginfolderpath";
        public const string OutputPluginName = "-outputPlugin";

        /// <summary>
        /// Set either by -f or by a trailing positional argument that names an existing file. Main
        /// loads it only when it is non-empty.
        /// </summary>
        static string formatDescriptor = string.Empty;
        /// <summary>
        /// Stays empty when -o is absent or its path fails validation. Either way, the empty value
        /// is passed to GenerateReport.
        /// </summary>
        static string outputFile = string.Empty;
        static string limitFile = string.Empty;
        static string chartDiscriminatorName = string.Empty;
        static string sheetDiscriminatorName = string.Empty;
        static string groupDiscriminatorName = string.Empty;
        /// <summary>
        /// Both loggers are joined to the generator's LoggerList only after parsing. Anything
        /// logged during parsing goes through these fields directly.
        /// </summary>
        static ConsoleLogger logger = new ConsoleLogger();
        static TextLogger textLogger = new TextLogger();

        /// <summary>
        /// Main assigns this before parsing. ParseCommandLineArgs and AddGroupFiles dereference it,
        /// so calling them earlier would fail.
        /// </summary>
        static ReportGenerator reportGenerator;
        /// <summary>
        /// Collects every source group found during parsing. Main hands it to LoadSourceData unless
        /// -sql is set.
        /// </summary>
        static FileSystemItemsGroupingCollection groupingColl = new FileSystemItemsGroupingCollection();
        #endregion

        public static void Main(string[] args)
        {
            // With exactly one argument, only the version and help switches produce output. Any
            // other lone argument, such as a single data file, makes Main return without building
            // a report.
            if (args.Length == 1)
            {
                if (args[0] == GenerateReportVersion)
                    WriteVersionInformation();

                if (args[0] == HelpOption1 || args[0] == HelpOption2)
                    WriteHelp();

                return;
            }


            // With no arguments, Main prints the version and then the usage text, and exits.
            if (args.Length == 0)
            {
                WriteVersionInformation();
                WriteHelp();

                return;
            }

            // Starts the log cleanup first. It runs on its own task and does not hold up report
            // generation.
            CleanupLogFolder();

            logger.WriteLog("Using dataminer.net for report generation", LogType.Information);
            textLogger.WriteLog("Using dataminer.net for report generation", LogType.Information);

            //Verify if custom plugins path is specified
            string customPluginsFolderPath = GetPluginsFolderPath(args);

            // A null or empty path means the option was absent or its folder does not exist. In
            // that case the default plugin location is used.
            if (string.IsNullOrEmpty(customPluginsFolderPath))
                reportGenerator = new ReportGenerator();
            else
            {
                logger.WriteLog("Using custom plugin folder path = " + customPluginsFolderPath, LogType.Information);
                textLogger.WriteLog("Using custom plugin folder path = " + customPluginsFolderPath, LogType.Information);
                reportGenerator = new ReportGenerator(customPluginsFolderPath);
            }

            // A false result comes only from an invalid -f or -l path. Main then stops before any
            // data is loaded or output written.
            if (!ParseCommandLineArgs(args.ToList<string>()))
                return;

            reportGenerator.LoggerList.Add(logger);
            reportGenerator.LoggerList.Add(textLogger);

            // Records the arguments joined by single spaces. For example, {"-f", "fd.xml", "data"}
            // becomes "-f fd.xml data". Quotes around paths containing spaces are not kept.
            reportGenerator.ReportEnviornment = string.Join(" ", args);
            reportGenerator.ServicePluginVersion = SharedLibrary.CommonFunctions.GetAssemblyVersion(Assembly.GetExecutingAssembly());

            // Loads the descriptor only when parsing found one. With -autoFD and no explicit path,
            // this load is skipped.
            if (!string.IsNullOrEmpty(formatDescriptor))
            {
                reportGenerator.LoadDescriptor(formatDescriptor);
            }

            // Every run reads its input through this fixed input plugin name. The command line
            // does not change it.
            reportGenerator.SetInputFormat("SuiteSchemaInputPlugin");

            // SonarSql is set only by -sql. When it is present, the grouped files collected during
            // parsing are not used.
            if (string.IsNullOrEmpty(reportGenerator.ReportSettingsInfo.SonarSql))
                reportGenerator.LoadSourceData(groupingColl, false, null);
            else
                reportGenerator.LoadAutoSourceData();

            // The run record is written on a separate task that Main does not wait for. Report
            // generation continues while the insert is in progress.
            if (!args.Contains(NoLogDataminerRun))
                Task.Factory.StartNew(() => LogDataminerRun(string.Join(" ", args), System.Reflection.Assembly.GetExecutingAssembly().Location));

            textLogger.WriteLog("Dataminer Command : " + reportGenerator.ReportEnviornment, LogType.Information);

            // If -outputPlugin gave no name, a fixed default formatter is used. The final argument
            // asks the generator to write to outputFile.
            if (string.IsNullOrEmpty(reportGenerator.ReportSettingsInfo.OutputPluginName))
                reportGenerator.GenerateReport("ExcelFormatter",outputFile, true);
            else
                reportGenerator.GenerateReport(reportGenerator.ReportSettingsInfo.OutputPluginName, outputFile, true);
        }

        /// <summary>
        /// Scans for the first -pluginfolderpath option, ignoring case, and returns the argument
        /// after it. If that folder does not exist, it returns null. Later occurrences of the
        /// option are not examined.
        /// </summary>
        private static string GetPluginsFolderPath(string[] args)
        {
            string customPluginsFolderPath = null;

            for (int i = 0; i < args.Length; i++)
            {
                if (string.Compare(args[i], PluginsFolderPathCommandLineOption, true) == 0)
                {
                    if (!Directory.Exists(args[i + 1]))
                        break;

                    customPluginsFolderPath = args[i + 1];
                    break;
                }
            }

            return customPluginsFolderPath;
        }



        /// <summary>
        /// Cleans up log files in PritaLioTemp / Logs folder
        /// </summary>
        public static void CleanupLogFolder()
        {
            // Builds the age limit from the shared interval constant. With TimeSpan(days, hours,
            // minutes, seconds), that constant counts hours.
            TimeSpan cleanUpDuration;

            // Only the Logs subfolder under the shared temp path is cleaned.
            var logDir = SharedLibrary.Constants.DefaultTempFilePath + "\\Logs";
            var cleanupTempFolder = new Action<string, TimeSpan>(CleanupPritaLioTempFolder);
            cleanUpDuration = new TimeSpan(0, SharedLibrary.Constants.LogFileCleanupInterval, 0, 0);
            // The cleanup runs as a fire-and-forget task. Its failures are logged inside
            // CleanupPritaLioTempFolder and never reach Main.
            Task.Factory.StartNew(() => cleanupTempFolder(logDir, cleanUpDuration));

        }

        /// <summary>
        /// Cleans up log file and/or temp folder depending on passed path
        /// </summary>
        /// <param name="path">Path to folder to clean up ( typically Logs folder )</param>
        /// <param name="duration">Files older than this...will be deleted</param>
        private static void CleanupPritaLioTempFolder(string path, TimeSpan duration)
        {
            try
            {
                // A missing folder is not an error: nothing is deleted.
                if (Directory.Exists(path))
                {
                    DirectoryInfo directory = new DirectoryInfo(path);

                    // Deletes a file when its last write time plus the duration is earlier than
                    // now. For example, a file written at 10:00 with a 24-hour duration qualifies
                    // after 10:00 the next day. Only files directly in the folder are checked;
                    // subfolders are left alone.
                    IEnumerable<FileInfo> filesToDelete = directory.GetFiles().Where(file => (file.LastWriteTime.Add(duration) < DateTime.Now));
                    if (filesToDelete != null && filesToDelete.Count() > 0)
                        filesToDelete.ForEach(file => file.Delete());
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a file held open by another process, is caught here and
                // written to the console logger, and the cleanup goes no further.
                logger.WriteLog(e.ToString(), LogType.Error);
            }
        }

        static void WriteVersionInformation()
        {
            // The version shown is that of the running assembly. Main also records this same value
            // as ServicePluginVersion.
            logger.WriteLog("Dataminer.net version: " + SharedLibrary.CommonFunctions.GetAssemblyVersion(Assembly.GetExecutingAssembly()), LogType.Information);
        }

        static void WriteHelp()
        {
            // The usage text is written as a single information message through the console
            // logger.
            string helpText = string.Empty;
            helpText +=
             @"
USAGE:  
    DataMiner <source>... [Options] <formatDesc> 
    DataMiner [-g <groupName> <source>]... <formatDesc> 
    DataMiner [-gd <discriminator>] <source>... <formatDesc> 
    Dataminer -r ""C:\Temp\DataFiles"" -o ""C:\Temp\OutputFile.xlsx"" -lup - sl -f ""C:\FormatDescriptor.xml""
  Options: 
    -g <groupName>         Creates groups of data. 
                           <groupName> is used to assign names to the groups 
    -gd <discriminator>    Groups data based on specified discriminator. 
                           <discriminator> can be id or id:val ( Band or Band:=1 ) 
    -cd <discriminator>    Similar to -gd, but creates new charts for each discriminated value 
    -sd <discriminator>    Similar to -gd, but creates new worksheets for each discriminated value 
    -o <output file name>  Saves the output to the specified file. 
    -openoutfiles          Opens the generated output file before dataminer exits. 
    -f <formatDesc>        Allows you to format descriptor 
    -l<LimitDesc><LimitType> Allows you to specify a limit descriptor file and optionally pick limit type 
    -autoFD                Grab FormatDescriptors automatically 
    -autoLD<LimitType>     Grab LimitDescriptors automatically and optionally pick limit type 
    -nopre                 Ignore Format Descriptor XSL Transformation before Processing 
    -ss                    Suppress statistics plot on all binned chart groups 
    -sud                   Suppress unit detail plot on all binned chart groups 
    -sup                   Suppress unit points on all binned chart groups 
    -sl                    Suppress legend on all charts 
    -so                    Suppress distribution overlays on histogram plots 
    -cup                   Cycle colors on unit data points 
    -lup                   Show limits unit data points 
    -lsp                   Show limits scatter plots 
    -suutid                Show serial number and run id in chart data tables 
    -dup                   Draw lines for unit series in line chart 
    -ul                    Unit legend - included all units in legend 
    -inv                   Include results marked ""invalid"" when processing data 
    -sa                    Suppress average series 
    -shb                   Suppress histogram bins on histogram plots 
    -failureanalysis       Show failure analysis only for condensed summary 
    -allfailureanalysis    Show failure analysis for all chart types 
    -generateSummary       Generates unit summary worksheet 
    -skipDetail            Do not generate detailed units plots 
    -skipStatsColumns      Do not include stats columns in summary tables 
    -scl                  Suppress the custom limits legends on line charts
    -expr<Operand1, Operand2, Operator>		Pre Data Transformation plugin
    -delimiter<delimiterStringInQuotes> used in conjunction with -outputPlugin CSVFormatter to specify a delimiter  Note:  When specifying a directory as a <source> argument all files in that directory will be processed.";
            logger.WriteLog(helpText, LogType.Information);
        }

        /// <summary>
        /// Logs Dataminer run to Dataminer tables
        /// </summary>
        /// <param name="commandLineArgs">Command line passed to process</param>
        /// <param name="commandPath">Directory where Dataminer was run</param>
        static void LogDataminerRun(string commandLineArgs, string commandPath)
        {
            // Each call opens its own connection and inserts one row. Nothing is read back.
            string connString = "Data Source=dbserver.example\\sql2k8;Initial Catalog=QMonDB;User ID=<db-user>;Password=<db-password>";
            string machineName = System.Environment.MachineName;
            // The timestamp is local time formatted by the current culture and sent as a string.
            // The format can therefore differ between machines.
            string dateTime = System.DateTime.Now.ToString();
            string engineName = "Dataminer.net";

            // The using block disposes the connection even if the insert throws. Such an exception
            // ends the background task rather than reaching Main.
            using (SqlConnection conn = new SqlConnection(connString))
            {
                string sql = "INSERT INTO tblDataminerRunlogs(MachineName, DataminerEngine, CommandPath, CommandLineArgs, RunDateTime) VALUES(@MachineName, @DataminerEngine, @CommandPath, @CommandLineArgs, @RunDateTime)";
                SqlCommand insertCmd = new SqlCommand(sql, conn);
                insertCmd.Parameters.AddWithValue("@MachineName", machineName);
                insertCmd.Parameters.AddWithValue("@DataminerEngine", engineName);
                // Single quotes in the path and arguments are stored as double quotes. For
                // example, C:\it's becomes C:\it"s.
                insertCmd.Parameters.AddWithValue("@CommandPath", commandPath.Replace("'", "\""));
                insertCmd.Parameters.AddWithValue("@CommandLineArgs", commandLineArgs.Replace("'", "\""));
                insertCmd.Parameters.AddWithValue("@RunDateTime", dateTime);
                conn.Open();
                insertCmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// This function will get next string in list, given currentPosition within List
        /// </summary>
        /// <param name="currentPosition">Current position in List</param>
        /// <param name="cmdLineArgsList">List of items that comprise command line arguments</param>
        /// <returns>The requested string based on current position in list ( eg : path name )</returns>
        static string GetCommandLineValue(int currentPosition, List<string> cmdLineArgsList)
        {
            // Returns the item after currentPosition, or an empty string when there is none. For
            // example, position 0 in ["-o", "r.xlsx"] gives "r.xlsx", and position 0 in ["-o"]
            // gives "". It does not check whether the next item is itself an option, so "-o -sl"
            // yields "-sl".
            string value = string.Empty;

            int arrayIndex = currentPosition + 1;

            if (arrayIndex < cmdLineArgsList.Count)
            {
                value = cmdLineArgsList[arrayIndex];
            }
            return value;
        }

        /// <summary>
        /// Checks Validity of a given file path
        /// </summary>
        /// <param name="filePath">file path to be checked for validity</param>
        /// <returns>file path validation return value</returns>
        static bool IsFilePathValid(string filePath)
        {
            // Returns true when the path's folder exists, when the path is a bare file name (the
            // current folder), or after creating the missing folder. For example,
            // "C:\out\new\r.xlsx" creates C:\out\new. The file itself need not exist. Any
            // exception, such as from a malformed path, gives false.
            bool retVal = false;
            try
            {
                // A bare file name such as "report.xlsx" has an empty directory name, which
                // stands for the current directory.
                if (Path.GetDirectoryName(filePath) == string.Empty || Directory.Exists(Path.GetDirectoryName(filePath)))
                {
                    retVal = true;

                }
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    retVal = true;
                }

            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;

        }

        /// <summary>
        /// This Method would be used when executable is called from a command prompt
        /// </summary>
        /// <param name="cmdLineArgsList">List of command line arguments passed to the executable</param>
        /// <returns>Status of operation</returns>
        static bool ParseCommandLineArgs(List<string> cmdLineArgsList)
        {
            // Becomes false only when an -f or -l path fails IsFilePathValid. The check at the top
            // of the next iteration then ends parsing.
            bool retVal = true;


            string outFile = string.Empty;
            string formatDescriptorFile = string.Empty;
            string limitDescriptorFile = string.Empty;
            string deriveDiscNameCharts = string.Empty;
            string deriveDiscNameSheets = string.Empty;
            string deriveDiscNameGroups = string.Empty;
            string groupName = string.Empty;
            // Once -r is seen, it stays set for all later source runs. Earlier runs have already
            // been added without it.
            bool recurrrsive = false;

            for (int currentIndex = 0; currentIndex < cmdLineArgsList.Count; currentIndex++)
            {
                // Every option clears the group name, so a -g name covers only the paths directly
                // after it. For example, "-g A f1 f2 -sl f3" puts f1 and f2 in group A and f3 in
                // the unnamed group. "-g A -r dir" also leaves dir unnamed.
                if (cmdLineArgsList[currentIndex].StartsWith("-"))
                {
                    groupName = string.Empty; //start of new commandline arg, clear group name
                }

                //parse command line args
                if (retVal)  //only continue parsing command line args as long as retVal is true
                {
                    if (cmdLineArgsList[currentIndex].Equals(IncludeInvalidResults, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.IncludeInvalidResults = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportFormatDescriptorOption, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The index is advanced past the value whether or not the path is valid.
                        formatDescriptorFile = GetCommandLineValue(currentIndex, cmdLineArgsList);
                        //check only once when changing it
                        if (IsFilePathValid(formatDescriptorFile))
                        {
                            formatDescriptor = formatDescriptorFile;
                        }
                        else
                        {
                            retVal = false;
                            logger.WriteLog("Format descriptor path " + formatDescriptorFile + " is invalid ", LogType.Error);

                        }
                        // Skips the consumed path so that it is not read again as a source file.
                        currentIndex++;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportOutputFile, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // An invalid output path does not fail parsing. It simply leaves
                        // outputFile empty.
                        outFile = GetCommandLineValue(currentIndex, cmdLineArgsList);
                        //check only once when changing it
                        if (IsFilePathValid(outFile))
                            outputFile = outFile;
                        else
                            outputFile = string.Empty;
                        currentIndex++;

                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportLimitFile, StringComparison.InvariantCultureIgnoreCase))
                    {
                        limitDescriptorFile = GetCommandLineValue(currentIndex, cmdLineArgsList);
                        //check only once when changing it
                        if (IsFilePathValid(limitDescriptorFile))
                        {
                            limitFile = limitDescriptorFile;
                            reportGenerator.ReportSettingsInfo.ShowCustomLimits = true;
                            // The limit descriptor is loaded during parsing, which is why the
                            // generator must already exist at this point.
                            reportGenerator.LoadLimitDescriptor(limitFile);
                            //also look at the next command line arg - its used for limit type
                            var nextCommandLineArg = GetCommandLineValue(currentIndex + 1, cmdLineArgsList);
                            if (!string.IsNullOrEmpty(nextCommandLineArg) && !nextCommandLineArg.StartsWith("-"))
                            {
                                //limit type directly passed to limit descriptor - Ex : -l"C:/temp" "oskaDetail=a;"
                                reportGenerator.ReportSettingsInfo.LimitTypes = nextCommandLineArg;
                            }
                        }
                        else
                        {
                            retVal = false;
                            logger.WriteLog("Limit descriptor path " + limitDescriptorFile + " is invalid ", LogType.Error);

                        }
                        currentIndex++;
                    }

                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportChartDiscriminatorName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        deriveDiscNameCharts = GetCommandLineValue(currentIndex, cmdLineArgsList);
                        if (!string.IsNullOrEmpty(deriveDiscNameCharts))
                        {
                            // Adds the parsed level to any chart discriminator chain built by
                            // earlier -cd options. For example, "-cd Band -cd Chan" gives Band
                            // with Chan beneath it.
                            reportGenerator.ReportSettingsInfo.ChartDiscriminator = CreateDiscriminator(reportGenerator.ReportSettingsInfo.ChartDiscriminator, deriveDiscNameCharts);
                        }

                        // An empty value is ignored, but its position is still skipped.
                        currentIndex++;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSheetDiscriminatorName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        deriveDiscNameSheets = GetCommandLineValue(currentIndex, cmdLineArgsList);
                        if (!string.IsNullOrEmpty(deriveDiscNameSheets))
                        {
                            reportGenerator.ReportSettingsInfo.SheetDiscriminator = CreateDiscriminator(reportGenerator.ReportSettingsInfo.SheetDiscriminator, deriveDiscNameSheets);
                        }

                        currentIndex++;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportGroupDiscriminatorName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        deriveDiscNameGroups = GetCommandLineValue(currentIndex, cmdLineArgsList);
                        if (!string.IsNullOrEmpty(deriveDiscNameGroups))
                        {
                            reportGenerator.ReportSettingsInfo.GroupDiscriminator = CreateDiscriminator(reportGenerator.ReportSettingsInfo.GroupDiscriminator, deriveDiscNameGroups);
                        }
                        currentIndex++;
                    }

                    #region Control Plot Settings
                    else if (cmdLineArgsList[currentIndex].Equals(SonarSqlCmdLine, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Takes the following argument as the query text, whatever it contains,
                        // and skips it.
                        reportGenerator.ReportSettingsInfo.SonarSql = cmdLineArgsList[++currentIndex];
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(OpenOutputFiles, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.OpenOutputFiles = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(SupressCustomLimitLegend, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SupressCustomLimitLegend = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(RunInSequentialMode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.RunInSequentialMode = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSkipDetailedUnitPlots, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SkipDetailedUnitPlots = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSkipStatsColumns, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SkipStatsColumns = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSuppressStatisticsPlot, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SuppressStatisticsPlot = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSuppressUnitDetailsPlot, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SuppressUnitDetailsPlot = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSuppressUnitPoints, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SuppressUnitPoints = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSuppressLegends, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SuppressLegends = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSuppressDistributionOverlays, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SuppressDistributionOverlays = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSuppressHistogramBins, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SuppressHistogramBins = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportCycleColors, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.CycleColors = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportShowLimitUnits, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.ShowLimitUnits = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportShowLimitOnScatterPlots, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.ShowLimitOnScatterPlots = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportIncludeUnitsInLegend, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.IncludeUnitsInLegend = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportReducedSummary, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.ReducedSummary = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportFailureAnalysis, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.FailureAnalysis = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportAllFailureAnalysis, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.AllFailureAnalysis = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportStaticStatsColumns, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.StaticStatsColumns = true;
                    }


                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportShowSerialNumberInChartData, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.ShowSerialNumberInChartData = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportDrawLinesForUnitDataPoints, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.DrawLinesForUnitDataPoints = true;
                    }

                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportSuppressAverage, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.SuppressAverageSeries = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportEnableVerboseLogging, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.EnableVerboseLoggingMode = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportAutoFD, StringComparison.InvariantCultureIgnoreCase))
                    {
                        reportGenerator.ReportSettingsInfo.AutoFormatDescriptor = true;
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(GenerateReportAutoLD, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // -autoLD may be followed by a limit type. A following argument counts as
                        // one only if it is not an option and not an existing file or folder, so
                        // "-autoLD data" keeps "data" as a source. The index is not advanced.
                        reportGenerator.ReportSettingsInfo.AutoLimitDescriptor = true;
                        var ldLimitType = GetCommandLineValue(currentIndex, cmdLineArgsList);
                        if (!string.IsNullOrEmpty(ldLimitType) && !ldLimitType.StartsWith("-")
                            && !File.Exists(ldLimitType) && !Directory.Exists(ldLimitType))
                        {
                            reportGenerator.ReportSettingsInfo.LimitTypes = ldLimitType;
                        }
                    }
                    #endregion

                    #region Add file or folder for grouped data
                    else if (cmdLineArgsList[currentIndex].Equals(FileFolderGroupDataFilesOption, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The name is read directly from the next position. It holds until the
                        // next option clears it.
                        groupName = cmdLineArgsList[(currentIndex + 1)];
                        currentIndex++; //increment past group name

                    }
                    else if (cmdLineArgsList[currentIndex].Equals(FileFolderGroupRecussiveFilesOption, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Takes no value. Only folders added after this point are affected.
                        recurrrsive = true;
                    }
                    #endregion
                    else if (cmdLineArgsList[currentIndex].Equals(PreTransformExpression, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The expression is stored but not skipped. On the next pass it reaches
                        // the positional branches, where it is ignored unless it names an existing
                        // file or folder.
                        var preTranformExp = GetCommandLineValue(currentIndex, cmdLineArgsList);
                        if (!string.IsNullOrEmpty(preTranformExp) && !preTranformExp.StartsWith("-"))
                        {
                            reportGenerator.ReportSettingsInfo.PreTransformExpressions = preTranformExp;
                        }
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(OutputPluginName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The plugin name is not skipped either. Any non-empty value, including
                        // one starting with "-", is accepted.
                        var outPluginName = GetCommandLineValue(currentIndex, cmdLineArgsList);
                        if (!string.IsNullOrEmpty(outPluginName))
                        {
                            reportGenerator.ReportSettingsInfo.OutputPluginName = outPluginName;
                        }
                    }
                    else if (cmdLineArgsList[currentIndex].Equals(SharedLibrary.Constants.DelimiterString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The option text and its value come from the shared library. The value is
                        // taken only when non-empty.
                        var delimiter = SharedLibrary.CommonFunctions.GetCommandLineValue(currentIndex, cmdLineArgsList);
                        if (!string.IsNullOrEmpty(delimiter))
                        {
                            reportGenerator.ReportSettingsInfo.Delimiter = delimiter;
                        }
                    }

                    else if (currentIndex == cmdLineArgsList.Count - 1 && string.IsNullOrEmpty(formatDescriptorFile)
                        && !reportGenerator.ReportSettingsInfo.AutoFormatDescriptor)
                    {
                        if (File.Exists(cmdLineArgsList[currentIndex]))
                        {
                            formatDescriptor = cmdLineArgsList[currentIndex];
                        }
                    }
                    else if (!cmdLineArgsList[currentIndex].StartsWith("-"))
                    {
                        List<string> groupFileList = new List<string>();

                        for (int startOfFileList = currentIndex; startOfFileList < cmdLineArgsList.Count; startOfFileList++)
                        {
                            if (startOfFileList == cmdLineArgsList.Count - 1 && string.IsNullOrEmpty(formatDescriptorFile)
                                && !reportGenerator.ReportSettingsInfo.AutoFormatDescriptor)
                            {
                                // Stops before the final argument so that the last-argument branch
                                // above can take it as the format descriptor.
                                currentIndex = startOfFileList - 1;
                                break;
                            }


                            else if (cmdLineArgsList[startOfFileList].StartsWith("-"))
                            {
                                // Steps back one position so that the outer loop's increment lands
                                // on this option and parses it.
                                currentIndex = startOfFileList - 1;
                                break;
                            }
                            else if (File.Exists(cmdLineArgsList[startOfFileList]) || Directory.Exists(cmdLineArgsList[startOfFileList]))
                            {
                                groupFileList.Add(cmdLineArgsList[startOfFileList]);
                            }

                        }
                        // A run with no existing paths adds no group at all.
                        if (groupFileList.Count > 0)
                        {
                            AddGroupFiles(groupName, groupFileList, recurrrsive);
                        }

                    }


                }
                else
                {
                    // Ends parsing at the first argument after a failed path check.
                    return retVal;
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method constructs discriminator based on discriminator string passed from the command line
        /// </summary>
        /// <param name="disc">discriminator object</param>
        /// <param name="discCommandLineStr">discriminator string passed from command line</param>
        /// <returns></returns>
        private static Discriminator CreateDiscriminator(Discriminator disc, string discCommandLineStr)
        {
            // Returns the chain root. That is the new level when disc is null, the unchanged disc
            // when the string gives no id, and otherwise disc with the new level appended to its
            // end.
            Discriminator returnDisc = null;
            string disID = string.Empty;
            // For example, "Band:=1" gives the id "Band" and the value "=1". The operator stays
            // part of the value.
            string disVal = ParseDiscriminatorString(discCommandLineStr, ref disID);
            if (!string.IsNullOrEmpty(disID))
            {
                returnDisc = new Discriminator();
                returnDisc.id = disID;
                if (!string.IsNullOrEmpty(disVal))
                    returnDisc.disValue = disVal;
                if (disc == null)
                {
                    disc = returnDisc;
                }
                else
                {
                    Discriminator chLst = disc;
                    // Follows only the first child at each level to reach the end of the chain. A
                    // chain built here therefore stays a single line of levels.
                    while (chLst.Discriminator1.Count > 0)
                        chLst = chLst.Discriminator1[0];

                    chLst.Discriminator1.Add(returnDisc);
                }
            }
            return disc;
        }

        /// <summary>
        /// This method parses discriminator string and returns values of discriminator
        /// </summary>
        /// <param name="discCommandLineStr">discriminator string passed from command line</param>
        /// <param name="discId">discriminator id</param>
        /// <returns>returns : discriminator value</returns>
        private static string ParseDiscriminatorString(string discCommandLineStr, ref string discId)
        {
            // Operators are tested in a fixed order, with two-character forms first. This keeps
            // ">=" from being read as ">" and "!=" from being read as "=".
            string discVal = string.Empty;
            int opIndex = -1;
            if (discCommandLineStr.Contains(">="))
            {
                opIndex = discCommandLineStr.IndexOf(">=");
            }
            else if (discCommandLineStr.Contains("<="))
            {
                opIndex = discCommandLineStr.IndexOf("<=");
            }
            else if (discCommandLineStr.Contains("!="))
            {
                opIndex = discCommandLineStr.IndexOf("!=");
            }
            else if (discCommandLineStr.Contains(":="))
            {
                // Removes every colon, not just the one in ":=". For example, "Band:=1" becomes
                // "Band=1", and "a:b:=1" becomes "ab=1".
                discCommandLineStr = discCommandLineStr.Replace(":", "");
                opIndex = discCommandLineStr.IndexOf("=");
            }
            else if (discCommandLineStr.Contains("="))
            {
                opIndex = discCommandLineStr.IndexOf("=");
            }
            else if (discCommandLineStr.Contains(">"))
            {
                opIndex = discCommandLineStr.IndexOf(">");
            }
            else if (discCommandLineStr.Contains("<"))
            {
                opIndex = discCommandLineStr.IndexOf("<");
            }
            else
            {
                // With no operator, the whole string is the id and the value stays empty. For
                // example, "Band" gives id "Band".
                discId = discCommandLineStr;
            }
            // An operator at position 0, as in "=5", leaves both id and value empty.
            // CreateDiscriminator then adds nothing.
            if (opIndex > 0)
            {
                // The value starts at the operator. For example, "Temp>=25" gives id "Temp" and
                // value ">=25".
                discVal = discCommandLineStr.Substring(opIndex, discCommandLineStr.Length - opIndex);
                discId = discCommandLineStr.Substring(0, opIndex);
            }
            return discVal;
        }

        /// <summary>
        /// add group files to source groups collection 
        /// using this method users can specify multiple groups of data files as source & extract/generate report based upon groups.
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="fileFolderList"></param>
        /// <param name="isRecurssive"></param>
        static void AddGroupFiles(string groupName, List<string> fileFolderList, bool isRecurssive)
        {
            List<FileSystemItem> listSystemItem = new List<FileSystemItem>(); ;


            // Turns the paths into file and folder items. Files come before folders, whatever
            // order they were given in.
            AddFoldersAndFiles(fileFolderList.ToArray(), true, listSystemItem, isRecurssive);

            // The first unnamed run creates the first group and gives it this run's item list.
            if (groupingColl.FileSystemItemsGroupList != null && groupingColl.FileSystemItemsGroupList.Count == 0 && string.IsNullOrEmpty(groupName))
            {
                groupingColl.FileSystemItemsGroupList.Add(new FileSystemItemsGroup());
                groupingColl.FileSystemItemsGroupList[0].FileSystemItemsList = listSystemItem;
            }
            else if (groupingColl.FileSystemItemsGroupList != null && string.IsNullOrEmpty(groupName))
            {
                FileSystemItemsGroup unnamedGroup = groupingColl.FileSystemItemsGroupList.Find(gpItem => string.IsNullOrEmpty(gpItem.GroupName));
                if (unnamedGroup != null)
                    unnamedGroup.FileSystemItemsList.AddRange(listSystemItem);
            }
            else if (!string.IsNullOrEmpty(groupName))
            {
                //check if passed group name already exists....it will be if user adds second group of MX files so add to that group
                FileSystemItemsGroup extractedItem = groupingColl.FileSystemItemsGroupList.Find(gpItem => gpItem.GroupName == groupName);
                if (extractedItem != null)
                {
                    extractedItem.FileSystemItemsList.AddRange(listSystemItem);
                }
                else
                {
                    FileSystemItemsGroup fileGroup = new FileSystemItemsGroup() { FileSystemItemsList = listSystemItem, GroupName = groupName };
                    groupingColl.FileSystemItemsGroupList.Add(fileGroup);
                }
            }
        }

        /// <summary>
        /// This methods adds all folders or all files within the folder which can be included in the group
        /// </summary>
        /// <param name="files">list of file system item including folder & files</param>
        /// <param name="addingDataFiles">flag for adding data files</param>
        /// <param name="coll">file group</param>
        /// <param name="includeSubFolder">flag for suboflder</param>
        private static void AddFoldersAndFiles(string[] files, bool addingDataFiles, List<FileSystemItem> coll, bool includeSubFolder)
        {
            List<string> filesName = new List<string>();
            List<string> folderName = new List<string>();
            foreach (string name in files)
            {
                // Callers pass only paths that already passed File.Exists or Directory.Exists, so
                // reading their attributes is expected to succeed.
                FileAttributes attr = File.GetAttributes(name);

                //detect whether its a directory or file
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    folderName.Add(name);
                else
                    filesName.Add(name);
            }
            // All files are added before any folder. Within one run, files therefore come first in
            // the item list.
            if (filesName.Count > 0)
                AddFiles(filesName.ToArray(), true, coll);
            if (folderName.Count > 0)
                foreach (string fol in folderName)
                {
                    AddFolder(coll, fol, includeSubFolder);
                }
        }

        /// <summary>
        /// This method adds the given files to the file group, 
        /// decompressing compressed files first
        /// </summary>
        /// <param name="sourceFiles">list of files to be added</param>
        /// <param name="addingDataFiles">flag for adding data file</param>
        /// <param name="coll">file group</param>
        static void AddFiles(string[] sourceFiles, bool addingDataFiles, List<FileSystemItem> coll)
        {
            foreach (string fileName in sourceFiles)
            {
                // The extension check is case-sensitive, so only lower-case ".cxml" files are
                // decompressed.
                if (Path.GetExtension(fileName) == ".cxml")
                {
                    logger.WriteLog("This file is compressed! Decompressing...", LogType.Information);
                    // The decompressed file's path is added in place of the compressed file, so
                    // later stages read the extracted data.
                    string extractPath = SharedLibrary.CommonFunctions.DecompressCXML(fileName);
                    coll.Add(new FileSystemItem()
                    {
                        FullPath = extractPath
                    });
                }
                else
                {
                    //add data files in command  line:
                    coll.Add(new FileSystemItem()
                    {
                        FullPath = fileName
                    });

                }

            }
        }

        /// <summary>
        /// add folder path in group of file
        /// </summary>
        /// <param name="coll"></param>
        static void AddFolder(List<FileSystemItem> coll, string dir, bool includeSubFolder)
        {
            logger.WriteLog("Adding Folder..", LogType.Information);
            DirectoryInfo di = new DirectoryInfo(dir);
            // A relative folder argument is resolved against the current directory, so the stored
            // path is absolute.
            FolderItem folder = new FolderItem() { FullPath = di.FullName };
            if (includeSubFolder)
            {
                folder.IncludeSubFolders = true;
                // With recursion on, the folder goes straight into the first group that has an
                // empty name, if there is one, rather than into coll. This happens even when coll
                // is being built for a named group.
                if (groupingColl.FileSystemItemsGroupList.Any(grp => string.IsNullOrEmpty(grp.GroupName)))
                {
                    groupingColl.FileSystemItemsGroupList.Where(grp => string.IsNullOrEmpty(grp.GroupName)).First().FileSystemItemsList.Add(folder);
                }
                else
                {
                    coll.Add(folder);
                }
            }
            else
            {
                // Without recursion, the folder is always added to the list being built for the
                // current run.
                coll.Add(folder);
            }
        }
    }
}
