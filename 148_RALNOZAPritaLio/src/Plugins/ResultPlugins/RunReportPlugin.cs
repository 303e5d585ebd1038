/*
 * Connects report generation to PritaLio as an exported results plugin. It answers host messages,
 * keeps a report configuration and starts a DataMinerCommandLine run for the files PritaLio hands
 * over. The configuration comes from the plugin's panel or from command-line tokens parsed in
 * LoadCommandLineArgsConfig. It is stored in, and restored from, the host configuration as
 * serialized strings under two keys. On HandleResult the run works on the object returned by
 * ObjectCopier.GetCopy. CreateConfiguration adds the file grouping and a format descriptor path to
 * it, and RunDataMiner adds an output path before handing it to DataMinerCommandLine. The
 * configuration's ObjectChanged event is wired to send CommandLineOptionsChanged back to PritaLio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;

using RALNOZA.ELNEVIK.DM.DataStructures;
using FileSystemItemsGroupingCollection = RALNOZA.PritaLio.PritaLioInterface.FileSystemItemsGroupingCollection;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.QDM.Libraries.DBAccessLibrary;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.PritaLio.Utilities;
using Constants = RALNOZA.PritaLio.PritaLioInterface.Constants;
using LogType = RALNOZA.PritaLio.PritaLioInterface.LogType;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    ///// <summary>
    ///// Run Report Exports as Plugin
    ///// </summary>
    [Export(typeof(ResultsPlugin))]
    public class RunReportPlugin : ResultsPlugin
    {
        #region Command Line Arguments

        /// <summary>
        /// Option tokens matched by the switch in ParseCommandLineArgs. Matching is exact and
        /// case-sensitive, so a token such as "-SkipDetail" matches no case and falls to the
        /// default branch. Options that take a value (-f, -o, -l, -ppt, -cd, -sd, -gd, -v, -sql,
        /// -autoLD, -xlstoppt, -inputplugin) read it through CommonFunctions.GetCommandLineValue.
        /// The others only set a boolean on the configuration to true.
        /// </summary>
        public const string GenerateReportPowerPointOption = "-ppt";
        public const string GenerateReportFormatDescriptorOption = "-f";
        public const string GenerateReportOutputFile = "-o";
        public const string GenerateReportLimitFile = "-l";
        public const string GenerateReportGroupDiscriminatorName = "-gd";
        public const string GenerateReportChartDiscriminatorName = "-cd";
        public const string GenerateReportSheetDiscriminatorName = "-sd";
        /// <summary>
        /// Together with -f, the -v, -xlstoppt and -autoFD tokens also decide in
        /// ValidateMandatoryCommandLineArgs whether parsing is attempted at all, even when no
        /// format descriptor path is given.
        /// </summary>
        public const string GenerateReportValidateFormatDescriptor = "-v";
        public const string GenerateReportSkipDetailedUnitPlots = "-skipDetail";
        public const string GenerateReportSkipStatsColumns = "-skipStatsColumns";
        public const string GenerateReportSuppressStatisticsPlot = "-ss";
        public const string GenerateReportSuppressUnitDetailsPlot = "-sud";
        public const string GenerateReportSuppressUnitPlots = "-sup";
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
        public const string GenerateReportAutoFD = "-autoFD";
        public const string GenerateReportAutoLD = "-autoLD";
        public const string SuppressCustomLimitLegends = "-scl";
        public const string GenerateReportSonarSql = "-sql";
        public const string DataminerInputPluginName = "-inputplugin";

        #endregion

        #region Constants

        /// <summary>
        /// Keys under which the two configurations are stored in this.Configuration. They are
        /// written on SaveConfiguration and read on Initialize; a missing or empty value under a
        /// key makes the Initialize methods build defaults instead.
        /// </summary>
        private readonly string serializedRunReportPluginConfigKey = "RunReportPluginConfig";
        private readonly string serializedFormatDescriptorEditorConfigKey = "FormatDescriptorEditorConfig";

        #endregion

        #region Fields

        /// <summary>
        /// Backing field for RunReportUI, created on first access of that property, which also
        /// subscribes to its OnRunSelectedFormatDescriptor event at that moment.
        /// </summary>
        private RunReportPluginUserInterface runReportUI;
        /// <summary>
        /// Descriptor path picked directly in the panel. It is set just before a HandleResult is
        /// requested and set to null at the end of every HandleResult, so it overrides the saved
        /// path for exactly one run.
        /// </summary>
        private string tempFormatDescriptorFilePath;
        /// <summary>
        /// Backing field for CommandLineConfiguration; the getter creates a default object on first
        /// access when nothing has been assigned.
        /// </summary>
        private DataMinerCommandLineConfiguration commandLineConfiguration;

        #endregion

        #region Constructors

        public RunReportPlugin()
        {
            // PluginName also becomes the "PluginObject" value sent with SelectPlugin and
            // UnSelectPlugin in LoadCommandLineArgsConfig, and appears in its error message.
            this.PluginName = "Generate Report";
        }

        #endregion

        #region Methods

        /// <summary>
        /// Restores the static RunReportPluginUserInterface.Configuration from its saved string.
        /// Because the property is static, the restored editor settings are held at type level
        /// rather than per panel. With nothing saved, the recent-file list is cleared and the
        /// panel's editor is reset instead.
        /// </summary>
        private void InitializeFormatDescriptorEditorConfiguration()
        {
            if (!string.IsNullOrEmpty(this.Configuration.GetConfigurationValue(serializedFormatDescriptorEditorConfigKey)))
            {
                RunReportPluginUserInterface.Configuration = CommonFunctions.DeserializeString<FormatDescriptorEditorConfiguration>(this.Configuration.GetConfigurationValue(serializedFormatDescriptorEditorConfigKey));
            }
            else
            {
                this.ResetFormatDescriptorEditorConfiguration();
            }

        }
        /// <summary>
        /// Restores the report configuration from its saved string. Assigning through the property
        /// attaches the change handler, and InitializeDataContext rebinds the panel to the new
        /// object. With nothing saved, a fresh default configuration goes through the same two
        /// steps.
        /// </summary>
        private void InitializeCommandLineConfiguration()
        {
            if (!string.IsNullOrEmpty(this.Configuration.GetConfigurationValue(serializedRunReportPluginConfigKey)))
            {
                this.CommandLineConfiguration = CommonFunctions.DeserializeString<DataMinerCommandLineConfiguration>(this.Configuration.GetConfigurationValue(serializedRunReportPluginConfigKey));
                this.InitializeDataContext();
            }
            else
            {
                this.ResetCommandLineConfiguration();
            }

        }
        /// <summary>
        /// Handler for the panel's run action. It stores the chosen path first, because the
        /// HandleResult case reads it in CreateConfiguration, RunDataMiner and
        /// CreateNewFormatDescriptorWithSelectedSheetsAndCharts and clears it when finished.
        /// </summary>
        private void RunReportUI_OnRunSelectedFormatDescriptor(object sender, string filePath)
        {
            this.tempFormatDescriptorFilePath = filePath;
            this.NotifyPritaLioToRunReport();
        }
        private void NotifyPritaLioToRunReport()
        {
            // The request carries no data of its own; it only asks PritaLio for a HandleResult
            // message, which this plugin then processes in MessageFromPritaLio.
            PritaLioMessage msg = new PritaLioMessage
            {
                MessageType = PritaLioMessageType.HandleResult
            };
            this.MessageToPritaLio(msg);
        }
        public override void MessageFromPritaLio(PritaLioMessage msg)
        {
            // The base class sees every message first; a null message then ends the method without
            // further handling.
            base.MessageFromPritaLio(msg);
            if (msg != null)
            {
                switch (msg.MessageType)
                {
                    case PritaLioMessageType.Initialize:
                        // The command-line configuration is restored first. Its
                        // InitializeDataContext call creates the panel through RunReportUI, and
                        // the editor step that follows works on that panel's FdEditor.
                        this.InitializeCommandLineConfiguration();
                        this.InitializeFormatDescriptorEditorConfiguration();
                        break;
                    case PritaLioMessageType.SaveConfiguration:
                        // A generated temporary output path is blanked before saving. The restored
                        // configuration then has no OutputFile, so CreateOutputFilePath makes a
                        // new temporary path on the next run instead of reusing the old one.
                        if (this.CommandLineConfiguration.IsTemporaryOutputFile)
                        {
                            this.CommandLineConfiguration.OutputFile = string.Empty;
                        }

                        this.Configuration.AddNewConfiguration(serializedRunReportPluginConfigKey, CommonFunctions.SerializeToString<DataMinerCommandLineConfiguration>(this.CommandLineConfiguration));
                        this.Configuration.AddNewConfiguration(serializedFormatDescriptorEditorConfigKey, CommonFunctions.SerializeToString<FormatDescriptorEditorConfiguration>(RunReportPluginUserInterface.Configuration));
                        break;
                    case PritaLioMessageType.ResetWorkspace:
                        // The reset builds a default configuration. SetAutoFormatDescriptor then
                        // copies the database's auto-format-descriptor flag into it; it changes
                        // nothing when the server or database name is missing.
                        this.ResetConfiguration();
                        this.SetAutoFormatDescriptor();
                        break;
                    case PritaLioMessageType.GetMyDataType:
                        // Tells PritaLio that this plugin takes a file and folder collection.
                        msg.Data = PritaLioDataTypes.FileFolderCollection;
                        break;
                    case PritaLioMessageType.HandleResult:
                        // CreateConfiguration and RunDataMiner write run-specific values
                        // (grouping, descriptor path, input plugin name, output path) onto the
                        // object returned here, not onto the CommandLineConfiguration reference
                        // that SaveConfiguration serializes.
                        DataMinerCommandLineConfiguration commandConfig = ObjectCopier.GetCopy(this.CommandLineConfiguration) as DataMinerCommandLineConfiguration;
                        this.CreateConfiguration(msg, commandConfig);
                        // CanRunDataMiner is checked after CreateConfiguration, so a descriptor
                        // path filled in from the panel or the database already counts toward it.
                        if (commandConfig.CanRunDataMiner())
                        {
                            // Without the OpenXml library no report is attempted. GUI mode offers
                            // to open the download page, while command-line mode shows the message
                            // and closes PritaLio, because no user is there to act on it.
                            if (this.IsOpenXmlSdkInstalled())
                            {
                                this.WriteStatus("Generating report...");
                                this.RunDataMiner(commandConfig);
                                this.WriteStatus("Report generated...");
                            }
                            else
                            {
                                if (Constants.PritaLioMode == PritaLioModes.GUI)
                                {
                                    MessageBoxResult OpenXmlInstallResult = MessageBox.Show("To generate reports you need to install OpenXml SDK from Microsoft website.\n" + "Press OK to open download page. Once downloaded and installed please re run the report again.\nPress CANCEL to cancel running this report.", "OpenXml SDK Installation", MessageBoxButton.OKCancel);

                                    if (OpenXmlInstallResult == MessageBoxResult.OK)
                                    {
                                        System.Diagnostics.Process.Start("https://www.microsoft.com/en-us/download/details.aspx?id=30425");
                                    }
                                }
                                else
                                {
                                    this.ShowMessage("To generate reports you need to install OpenXml SDK from Microsoft website. \n Please go to the following URL to download OpenXml SDK : https://www.microsoft.com/en-us/download/details.aspx?id=30425");
                                    CommonFunctions.ClosePritaLioInCommandLineMode();
                                }

                            }
                        }
                        else
                        {
                            // In GUI mode the user is told and PritaLio stays open for another
                            // attempt; in command-line mode there is nothing more to do, so
                            // PritaLio is closed.
                            ShowMessage("Please check configuration settings.");
                            WriteStatus("Please check configuration settings.");

                            if (Constants.PritaLioMode == PritaLioModes.CommandLine)
                            {
                                CommonFunctions.ClosePritaLioInCommandLineMode();
                            }
                        }

                        // Cleared after every run, whether it ran or not, so a descriptor picked
                        // from the panel for one run is not picked up by the next run started from
                        // PritaLio.
                        this.tempFormatDescriptorFilePath = null;
                        break;

                    case PritaLioMessageType.CommandLineModeArguments:
                        // Arguments must be a Dictionary<string, object> holding the raw tokens
                        // under the "cmd" key; any other type makes this cast throw.
                        this.LoadCommandLineArgsConfig((Dictionary<string, object>)msg.Arguments);
                        break;

                    case PritaLioMessageType.ConfigurationChanged:
                        // The FD editor is closed only in GUI mode; in command-line mode the
                        // message is ignored.
                        if (Constants.PritaLioMode == PritaLioModes.GUI)
                        {
                            this.RunReportUI.FdEditor.CloseFDEditor();
                        }

                        break;
                    case PritaLioMessageType.DatabaseChanged:
                        // A new server or database may carry a different auto-format-descriptor
                        // setting, so the flag is read again.
                        this.SetAutoFormatDescriptor();
                        break;
                    case PritaLioMessageType.ShowHelp:
                        this.ShowHelp(RunReportPluginHelpFile.CommandLineHelpFile);

                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Looks for DocumentFormat.OpenXml.dll in the entry assembly's folder first, then at one
        /// fixed path in the global assembly cache. A copy installed anywhere else is not detected
        /// by this check.
        /// </summary>
        private bool IsOpenXmlSdkInstalled()
        {
            string iAssemblyLocation = System.Reflection.Assembly.GetEntryAssembly().Location;
            string iOpenXmlPath = Path.Combine(Path.GetDirectoryName(iAssemblyLocation), "DocumentFormat.OpenXml.dll");
            if (File.Exists(iOpenXmlPath))
            {
                return true;
            }
            else
            {
                string openXmlPath = "C:\\Windows\\Microsoft.NET\\assembly\\GAC_MSIL\\DocumentFormat.OpenXml\\v4.0_2.5.5631.0__31bf3856ad364e35\\DocumentFormat.OpenXml.dll";
                if (File.Exists(openXmlPath))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void SetAutoFormatDescriptor()
        {
            // Both names are needed to reach the database; when either is null or empty, the
            // configuration is left as it is.
            if (!string.IsNullOrEmpty(PritaLioGlobalInformation.ServerName) && !string.IsNullOrEmpty(PritaLioGlobalInformation.DatabaseName))
            {
                // The shared DataAccessManager accessor is pointed at the current server and
                // database before the properties are loaded from it.
                DataAccessManager.DataAccessor.ServerName = PritaLioGlobalInformation.ServerName;
                DataAccessManager.DataAccessor.DatabaseName = PritaLioGlobalInformation.DatabaseName;

                DataAccessManager.GetDatabaseProperties();
                CommandLineConfiguration.IsAutoFromDescriptorFromDatabaseEnabled = DataAccessManager.DatabaseProperties.AutoFormatDescriptor;
                // Always cleared here. CreateConfiguration therefore uses the database route only
                // after GetFormatDescriptorFromDatabase has been set true again, and only while
                // the flag from the line above is also true.
                CommandLineConfiguration.GetFormatDescriptorFromDatabase = false;
            }
        }
        /// <summary>
        /// Initializes the command line configuration
        /// to default
        /// </summary>
        private void ResetCommandLineConfiguration()
        {
            // Assigning through the property attaches the ObjectChanged handler to the new default
            // object.
            this.CommandLineConfiguration = new DataMinerCommandLineConfiguration();
            this.InitializeDataContext();
        }
        private void InitializeDataContext()
        {
            // Called after every replacement of CommandLineConfiguration (on restore and on
            // reset), so the panel's CommandLineConfiguration refers to the same object the plugin
            // copies for runs and serializes on save.
            this.RunReportUI.CommandLineConfiguration = this.CommandLineConfiguration;
            this.RunReportUI.SetDataContext();
        }

        /// <summary>
        /// Resets the format descriptor 
        /// editor configuration
        /// </summary>
        private void ResetFormatDescriptorEditorConfiguration()
        {
            // The recent-file list lives on the static editor configuration, so clearing it
            // affects that shared object; the editor in this plugin's panel is reset separately.
            RunReportPluginUserInterface.Configuration.ClearRecentFileList();
            this.RunReportUI.FdEditor.ResetFormatDescriptorEditor();
        }

        /// <summary>
        /// Resets the PritaLio's run report configuration to default
        /// </summary>
        private void ResetConfiguration()
        {
            // Report configuration first, then editor state; both end up at defaults, and the
            // first step recreates the panel binding.
            this.ResetCommandLineConfiguration();
            this.ResetFormatDescriptorEditorConfiguration();
        }
        /// <summary>
        /// Create filter configuration
        /// </summary>
        /// <param name="msg"></param>
        private void CreateConfiguration(PritaLioMessage msg, DataMinerCommandLineConfiguration commandConfig)
        {
            // The grouping can be null, and the code checks for that. Descriptor selection still
            // runs, since GetAutoFormatDescriptor returns null for a null grouping; only the
            // grouping and input-plugin steps are skipped.
            FileSystemItemsGroupingCollection fileSystemItemsGrouping = msg.GetDataInType<FileSystemItemsGroupingCollection>();

            // Descriptor precedence for this run: the database lookup when both flags are true,
            // even if it returns null and so blanks the path; otherwise a path picked in the
            // panel; otherwise the saved path stays.
            if (commandConfig.IsAutoFromDescriptorFromDatabaseEnabled && commandConfig.GetFormatDescriptorFromDatabase)
            {
                commandConfig.FormatDescriptorFilePath = this.GetAutoFormatDescriptor(fileSystemItemsGrouping);
            }
            else
            {
                if (!string.IsNullOrEmpty(this.tempFormatDescriptorFilePath))
                {
                    commandConfig.FormatDescriptorFilePath = this.tempFormatDescriptorFilePath;
                }
            }

            if (fileSystemItemsGrouping != null)
            {
                commandConfig.GroupingCollection = fileSystemItemsGrouping;

                // Each grouped file is checked for support with
                // CommonFunctions.IsFileTypeSupported before the counts are compared.
                var tdmlXmlFiles = from file in fileSystemItemsGrouping.GetFiles()
                                   where CommonFunctions.IsFileTypeSupported(file.FullPath)
                                   select file;

                // The input plugin is switched only when every file passes. Example: three files
                // all supported sets CsvInputPlugin, while two of three leaves the saved input
                // plugin name. An empty file list also passes, since zero equals zero.
                if (tdmlXmlFiles.Count() == fileSystemItemsGrouping.GetFiles().Count())
                {
                    commandConfig.InputPluginName = "CsvInputPlugin";
                }
            }
        }
        private string GetAutoFormatDescriptor(FileSystemItemsGroupingCollection groupingCollection)
        {
            // Only the first item of the first group is examined; its XML content supplies the key
            // for the database lookup.
            string formatDescriptorPath = null;
            string testDataPath = null;
            if (groupingCollection != null && groupingCollection.FileSystemItemsGroupList.Count > 0 && groupingCollection.FileSystemItemsGroupList[0].FileSystemItemsList.Count > 0)
            {
                testDataPath = groupingCollection.FileSystemItemsGroupList[0].FileSystemItemsList[0].FullPath;
            }
            else
            {
                // No group, or a first group with no items, gives null, which CreateConfiguration
                // then assigns as the descriptor path.
                return null;
            }

            string configData = this.GetConfigDataFromDataFile(testDataPath);

            // A null or empty key from an unreadable data file skips the database call, and null
            // is returned.
            if (!string.IsNullOrEmpty(configData))
            {
                formatDescriptorPath = this.GetFormatDescriptorFromDatabase(configData);
            }

            return formatDescriptorPath;

        }
        /// <summary>
        /// Gets the full path name of formatdescriptor file
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        private string GetFormatDescriptorFromDatabase(string configData)
        {
            // Returns null when the table is null or has no rows, and also when any exception
            // occurs; the exception message is logged first.
            string formatDescriptorPath = null;
            try
            {
                // The stored procedure is called as a text command with the XML key as its single
                // string argument. Single quotes in the key are doubled so it stays inside one SQL
                // string literal; for example a'b becomes 'a''b'.
                string query = "Execute GetFormatDescriptorDetails '" + configData.Replace("'", "''") + "'";
                System.Data.DataTable dataTable = this.GetSQLDataTable(System.Data.CommandType.Text, query);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // Only the first column of the first row is used; any further rows or columns
                    // are ignored.
                    formatDescriptorPath = dataTable.Rows[0][0].ToString();
                }
            }
            catch (Exception exp)
            {
                this.WriteLog("Error getting formatdescriptor details from database:" + exp.Message, LogType.CommandLevel);
                return null;
            }

            return formatDescriptorPath;
        }

        /// <summary>
        /// Connect to the database and run the given query 
        /// to retrieve the resulting table
        /// </summary>
        /// <param name="type"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        private System.Data.DataTable GetSQLDataTable(System.Data.CommandType type, string query)
        {
            // The shared accessor is pointed at the global server and database before each query,
            // with CommandTimeout 5000 in whatever unit the accessor uses.
            System.Data.DataSet dataSet = null;
            System.Data.DataTable dataTable = null;
            DataAccessManager.DataAccessor.CommandTimeout = 5000;
            DataAccessManager.DataAccessor.ServerName = PritaLioGlobalInformation.ServerName;
            DataAccessManager.DataAccessor.DatabaseName = PritaLioGlobalInformation.DatabaseName;
            // Only StoredProcedure and Text are handled. Any other command type leaves the data
            // set null, so null is returned.
            if (type == System.Data.CommandType.StoredProcedure)
            {
                dataSet = DataAccessManager.DataAccessor.RunStoredProcedure(query);
            }
            else if (type == System.Data.CommandType.Text)
            {
                dataSet = DataAccessManager.DataAccessor.RunQuery(query);
            }

            // A null data set, or one with no tables, gives null. Otherwise only the first table
            // is returned.
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                dataTable = dataSet.Tables[0];
            }

            return dataTable;
        }
        private string GetConfigDataFromDataFile(string dataFilePath)
        {
            System.Xml.XPath.XPathDocument xmlDoc;
            // DTDs are skipped and no resolver is set, so the reader fetches no external resources
            // while loading the data file.
            System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings
            {
                DtdProcessing = System.Xml.DtdProcessing.Ignore,
                XmlResolver = null
            };
            // Only XmlException is caught here and turned into a logged null. Other errors from
            // opening the file pass to the caller.
            try
            {
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(dataFilePath, readerSettings))
                {
                    xmlDoc = new System.Xml.XPath.XPathDocument(reader);
                }
            }
            catch (System.Xml.XmlException exp)
            {
                this.WriteLog("Error reading data file " + dataFilePath + ":" + exp.Message, LogType.CommandLevel);
                return null;
            }
            System.Xml.XPath.XPathNavigator navigatorObject = xmlDoc.CreateNavigator();

            // Multiple matches are joined with commas. No match leaves that part null.
            List<string> tester = CommonFunctions.GetValuesFromXQuery(navigatorObject, "//Tester/Name");
            string testerId = null;
            if (tester != null && tester.Count > 0)
            {
                testerId = string.Join(",", tester.ToArray());
            }

            List<string> versions = CommonFunctions.GetValuesFromXQuery(navigatorObject, "//SWConfigInfo/Versions/DI/N");
            string treeVersions = null;
            if (versions != null && versions.Count > 0)
            {
                treeVersions = string.Join(",", versions.ToArray());
            }

            List<string> fileNames = CommonFunctions.GetValuesFromXQuery(navigatorObject, "/source/TestCollection/Image/Filename");
            string treeName = null;
            if (fileNames != null && fileNames.Count > 0)
            {
                treeName = string.Join(",", fileNames.ToArray());
            }

            // Example: testers T1 and T2, no version nodes, one image file named a.bin gives
            // <Root><TesterID>T1,T2</TesterID><SuiteLibrary></SuiteLibrary><TreeName>a.bin</TreeName></Root>.
            // A null part is formatted as an empty element.
            return string.Format("<Root><TesterID>{0}</TesterID><SuiteLibrary>{1}</SuiteLibrary><TreeName>{2}</TreeName></Root>", testerId, treeVersions, treeName);

        }
        /// <summary>
        /// Reconciles the run's descriptor with the GUI editor, narrows the descriptor to its
        /// selected sheets and charts, then runs DataMinerCommandLine once. In a PowerPoint export
        /// with no source file, that single run also produces the spreadsheet used as the source.
        /// </summary>
        private void RunDataMiner(DataMinerCommandLineConfiguration commandConfig)
        {
            // The editor checks apply only in GUI mode and only when the run was not started from
            // a descriptor picked in the panel.
            if (Constants.PritaLioMode == PritaLioModes.GUI && string.IsNullOrWhiteSpace(this.tempFormatDescriptorFilePath))
            {
                // The run's descriptor is the file open in the editor. Unsaved edits are saved
                // only when the user answers Yes; otherwise the version on disk is used.
                if (commandConfig.FormatDescriptorFilePath == RunReportUI.FdEditor.CurrentFormatDescriptorFilePath)
                {
                    if (this.RunReportUI.FdEditor.FormatDescriptorObj.HasObjectChanged)
                    {
                        MessageBoxResult result = MessageBox.Show("An updated version of the current format descriptor is open in the FD Editor. Do you want to save the updated version and use that for report generation?", "Run Report", MessageBoxButton.YesNo);
                        if (result == MessageBoxResult.Yes)
                        {
                            this.RunReportUI.SaveCurrentlyEditedFormatDescriptor();
                        }
                    }
                }
                else if (this.RunReportUI.FormatDescriptorEditorExpander.IsExpanded)
                {
                    // Reached when the run's descriptor differs from the editor's file and the
                    // editor is expanded. A Yes also stores the editor's file in the saved
                    // CommandLineConfiguration. The lines below save pending edits and point this
                    // run at the editor's file whatever the answer.
                    MessageBoxResult result = MessageBox.Show("Do you want to set the current format descriptor : " + this.RunReportUI.FdEditor.CurrentFormatDescriptorFilePath + " as the format descriptor to run for report generation?", "Run Report", MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.Yes)
                    {
                        this.CommandLineConfiguration.FormatDescriptorFilePath = this.RunReportUI.FdEditor.CurrentFormatDescriptorFilePath;
                    }

                    if (this.RunReportUI.FdEditor.FormatDescriptorObj.HasObjectChanged)
                    {
                        this.RunReportUI.SaveCurrentlyEditedFormatDescriptor();
                    }
                    commandConfig.FormatDescriptorFilePath = this.RunReportUI.FdEditor.CurrentFormatDescriptorFilePath;
                }
            }

            // Always replaced here: by the panel path, by a filtered temporary copy of the
            // descriptor, or by string.Empty when there is no path at all.
            commandConfig.FormatDescriptorFilePath = CreateNewFormatDescriptorWithSelectedSheetsAndCharts(commandConfig.FormatDescriptorFilePath);

            if (commandConfig.PPTConfig.Export)
            {
                // With no source file given, the spreadsheet report is produced first at the
                // output path. That path is recorded as the PowerPoint source and flagged
                // temporary, and one DataMinerCommandLine run receives both settings.
                if (string.IsNullOrWhiteSpace(commandConfig.PPTConfig.SourceFile))
                {
                    if (commandConfig.CanRunDataMiner())
                    {
                        this.CreateOutputFilePath(commandConfig);

                        commandConfig.PPTConfig.SourceFile = commandConfig.OutputFile;
                        commandConfig.PPTConfig.IsTemporarySourceFile = true;
                        DataMinerCommandLine commandLine = new DataMinerCommandLine
                        {
                            CommandLineConfigurationInfo = commandConfig
                        };
                        commandLine.OnDataMinerOutput += this.commandLine_OnOutput;
                        commandLine.Run();

                    }
                    else
                    {
                        this.ShowMessage("A report cannot be generated please check all configuration settings");
                    }
                }
                else
                {
                    // With a source file already given (from -xlstoppt), this method only checks
                    // that the file exists.
                    if (!File.Exists(commandConfig.PPTConfig.SourceFile))
                    {
                        this.ShowMessage("Excel Source File is not found.");
                        this.WriteStatus("Excel Source File not found");
                    }
                }
            }
            else
            {
                // Plain report: an output path is made sure of, then one run starts, with its
                // output lines routed through commandLine_OnOutput.
                if (commandConfig.CanRunDataMiner())
                {
                    this.CreateOutputFilePath(commandConfig);
                    DataMinerCommandLine commandLine = new DataMinerCommandLine
                    {
                        CommandLineConfigurationInfo = commandConfig
                    };
                    commandLine.OnDataMinerOutput += this.commandLine_OnOutput;
                    commandLine.Run();
                }
                else
                {
                    this.ShowMessage("A report cannot be generated please check all configuration settings");
                }
            }

        }

        private void e2p_cmdLineModeCompleted()
        {
            if (Constants.PritaLioMode == PritaLioModes.CommandLine)
            {
                CommonFunctions.ClosePritaLioInCommandLineMode();
            }
        }

        private string CreateNewFormatDescriptorWithSelectedSheetsAndCharts(string formatDescriptorFilePath)
        {
            // Stays string.Empty when there is neither a panel path nor an input path, and that
            // value is what gets returned.
            string currentformatDescriptorFilePath = string.Empty;

            if (!string.IsNullOrWhiteSpace(this.tempFormatDescriptorFilePath))
            {

                // A descriptor picked in the panel is used as it stands, without reducing it to
                // the selected sheets and charts.
                currentformatDescriptorFilePath = this.tempFormatDescriptorFilePath;
            }
            else if (!string.IsNullOrEmpty(formatDescriptorFilePath))
            {
                FormatDescriptor tempFormatDescriptorObject = FormatDescriptor.ReadFormatDescriptor(formatDescriptorFilePath);
                // The descriptor is read, reduced by CreateSelectedDescriptorsFormatDescriptor,
                // and written to PritaLio's temporary directory under its own FileName. Two
                // descriptors with the same FileName therefore write to the same temporary path.
                tempFormatDescriptorObject = FormatDescriptor.CreateSelectedDescriptorsFormatDescriptor(tempFormatDescriptorObject);

                string tempFormatDescriptorPath = Path.Combine(CommonMethods.GetPritaLioTemporaryDirectoryPath(), tempFormatDescriptorObject.FileName);

                FormatDescriptor.WriteToTemporaryFile(tempFormatDescriptorObject, tempFormatDescriptorPath);
                currentformatDescriptorFilePath = tempFormatDescriptorPath;
            }


            return currentformatDescriptorFilePath;

        }
        private void commandLine_OnOutput(object sender, string outputMessage)
        {
            // Every line is logged; in command-line mode it is also shown as status, since no
            // panel is there to show progress.
            this.WriteLog(outputMessage, LogType.CommandLevel);
            if (Constants.PritaLioMode == PritaLioModes.CommandLine)
            {
                this.WriteStatus(outputMessage);
            }
        }
        public void CreateOutputFilePath(DataMinerCommandLineConfiguration commandConfig)
        {
            // A temporary .xlsx path is made only when the run has no output file and the plugin's
            // CommandLineConfiguration has no -v value. Example: an empty OutputFile with an empty
            // ValidateFormatDescriptor gets a temporary path, while any -v value leaves OutputFile
            // empty.
            if (string.IsNullOrWhiteSpace(commandConfig.OutputFile) && string.IsNullOrEmpty(this.CommandLineConfiguration.ValidateFormatDescriptor))
            {
                commandConfig.OutputFile = CommonMethods.GetTempOutputFilePath("xlsx");
                // When no temporary path can be obtained, OutputFile stays null,
                // IsTemporaryOutputFile stays false, and the user is asked for an explicit path.
                if (commandConfig.OutputFile == null)
                {
                    this.ShowMessage("Problems accessing C:\\temp. Please provide an Output File Path.");
                    return;
                }

                commandConfig.IsTemporaryOutputFile = true;
            }
        }
        private void LoadCommandLineArgsConfig(Dictionary<string, object> cmdArgsMsg)
        {
            // Each token under "cmd" is turned into a string with ToString before matching,
            // whatever type the host stored.
            var cmdLineArgsList = ((System.Collections.IEnumerable)cmdArgsMsg["cmd"]).Cast<object>().Select(x => x.ToString()).ToList();

            bool createDrConfigResult = false;
            bool isDRAvailable = false;

            Dictionary<string, object> PlugInInfo = new Dictionary<string, object>();
            PlugInInfo.Add("PluginObject", this.PluginName);

            // Validation runs outside the try block. When it returns false, neither SelectPlugin
            // nor UnSelectPlugin is sent, and the plugin's selection state stays as it was.
            isDRAvailable = this.ValidateMandatoryCommandLineArgs(cmdLineArgsList);
            try
            {
                if (isDRAvailable)
                {
                    createDrConfigResult = this.ParseCommandLineArgs(cmdLineArgsList);
                    if (createDrConfigResult)
                    {
                        // A parse that succeeds selects this plugin and asks PritaLio to activate it.
                        // A failed parse deactivates it.
                        this.IsSelected = true;
                        this.CanProcessMessages = true;

                        // For spreadsheet-to-slide conversion or validation, PritaLio is told to skip
                        // the query plugins.
                        if (cmdLineArgsList.Contains(ExcelToPowerpoint) || cmdLineArgsList.Contains(GenerateReportValidateFormatDescriptor))
                        {
                            PlugInInfo.Add("ResultPluginMessage", "IgnoreQueryPlugins");
                        }

                        PritaLioMessage pritalioMsg = new PritaLioMessage
                        {
                            Arguments = PlugInInfo,
                            MessageType = PritaLioMessageType.SelectPlugin
                        };
                        this.MessageToPritaLio(pritalioMsg);
                    }
                    else
                    {
                        this.IsSelected = false;
                        this.CanProcessMessages = false;

                        PritaLioMessage pritalioMsg = new PritaLioMessage
                        {
                            Arguments = PlugInInfo,
                            MessageType = PritaLioMessageType.UnSelectPlugin
                        };
                        this.MessageToPritaLio(pritalioMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse exception is only shown to the user; no message is sent, and IsSelected
                // and CanProcessMessages keep whatever values they had.
                this.ShowMessage("Error Loading Parameters in " + this.PluginName + " Verify and reenter parameters \n" + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Decides whether the tokens name a format descriptor source. In order, it accepts: -f
        /// with a usable path; a last token that is an existing file and does not start with "-"; a
        /// descriptor path already in the configuration; or -xlstoppt, -v or -autoFD anywhere.
        /// </summary>
        private bool ValidateMandatoryCommandLineArgs(List<string> cmdLineArgsList)
        {
            string valueForOption = string.Empty;

            bool value = false;
            if (cmdLineArgsList.Contains(GenerateReportFormatDescriptorOption))
            {
                // IsFilePathValid can create the descriptor's missing folder as a side effect,
                // even when the file itself does not exist.
                valueForOption = CommonFunctions.GetCommandLineValue(GenerateReportFormatDescriptorOption, cmdLineArgsList, cmdLineArgsList.IndexOf(GenerateReportFormatDescriptorOption));
                if (this.IsFilePathValid(valueForOption))
                {
                    value = true;
                }
            }
            else
            {
                // Example: for tokens -o out.xlsx fd.xml, where fd.xml exists, the last token is
                // accepted as the descriptor. An empty token list has no last element, and
                // indexing it throws.
                if (!cmdLineArgsList[cmdLineArgsList.Count - 1].StartsWith("-") && File.Exists(cmdLineArgsList[cmdLineArgsList.Count - 1]))
                {
                    valueForOption = cmdLineArgsList[cmdLineArgsList.Count - 1];
                    if (this.IsFilePathValid(valueForOption))
                    {
                        value = true;
                    }
                }
                else if (!string.IsNullOrEmpty(this.CommandLineConfiguration.FormatDescriptorFilePath))
                {
                    value = true;
                }
                else if (cmdLineArgsList.Contains(ExcelToPowerpoint))
                {
                    value = true;

                }
                else if (cmdLineArgsList.Contains(GenerateReportValidateFormatDescriptor))
                {
                    value = true;
                }
                else if (cmdLineArgsList.Contains(GenerateReportAutoFD))
                {
                    value = true;
                }
                
            }

            return value;
        }

        /// <summary>
        /// Walks the tokens once, writing each recognised option onto CommandLineConfiguration. It
        /// returns false as soon as a required path (-f, -l, the -xlstoppt source, or a trailing
        /// bare descriptor path) turns out invalid.
        /// </summary>
        private bool ParseCommandLineArgs(List<string> cmdLineArgsList)
        {
            bool createDrConfigResult = true;

            string formatDescriptorFile = string.Empty;
            string valueForOption = string.Empty;
            string chartDescriptorFile = string.Empty;
            string limitFile = string.Empty;
            string testerListCSV;
            string sheetListCSV;
            // Tracks the current token's position, values included, and is passed to
            // GetCommandLineValue so the value after that occurrence of the option is read.
            int i = 0;
            foreach (string option in cmdLineArgsList)
            {
                // After a failure, the next iteration returns at once and the remaining tokens are
                // not applied. A failure on the last token is returned after the loop.
                if (createDrConfigResult)
                {
                    switch (option)
                    {
                        // An invalid -f path fails the whole parse, unlike -o and -ppt, which only
                        // blank their path.
                        case GenerateReportFormatDescriptorOption:
                            formatDescriptorFile = CommonFunctions.GetCommandLineValue(GenerateReportFormatDescriptorOption, cmdLineArgsList, i);
                            if (this.IsFilePathValid(formatDescriptorFile))
                            {
                                this.CommandLineConfiguration.FormatDescriptorFilePath = formatDescriptorFile;
                            }
                            else
                            {
                                createDrConfigResult = false;
                                this.WriteLog("Format descriptor path " + formatDescriptorFile + " is invalid ", LogType.CommandLevel);
                            }

                            break;
                        // An invalid -o path is not a failure: OutputFile becomes empty, and
                        // CreateOutputFilePath later supplies a temporary path.
                        case GenerateReportOutputFile:
                            valueForOption = CommonFunctions.GetCommandLineValue(GenerateReportOutputFile, cmdLineArgsList, i);
                            if (this.IsFilePathValid(valueForOption))
                            {
                                this.CommandLineConfiguration.OutputFile = valueForOption;
                            }
                            else
                            {
                                this.CommandLineConfiguration.OutputFile = string.Empty;
                            }
                            break;
                        // Builds a new PowerPointConfig, replacing any earlier one, including one
                        // made by -xlstoppt. Export is set even when the path is rejected and left
                        // empty.
                        case GenerateReportPowerPointOption:
                            valueForOption = CommonFunctions.GetCommandLineValue(GenerateReportPowerPointOption, cmdLineArgsList, i);

                            var pptConfig = new PowerPointConfig();
                            if (this.IsFilePathValid(valueForOption))
                            {
                                pptConfig.OutputFile = valueForOption;
                            }
                            else
                            {
                                pptConfig.OutputFile = string.Empty;
                            }

                            pptConfig.Export = true;

                            this.CommandLineConfiguration.PPTConfig = pptConfig;
                            break;
                        case GenerateReportLimitFile:
                            limitFile = CommonFunctions.GetCommandLineValue(GenerateReportLimitFile, cmdLineArgsList, i);
                            string limitFileType = string.Empty;

                            if (this.IsFilePathValid(limitFile))
                            {
                                this.CommandLineConfiguration.LimitFile = limitFile;
                                // The lookup uses index i + 1, one past the option's own position.
                                // The value is taken as LimitTypes only when it is non-empty and
                                // does not start with "-".
                                limitFileType = CommonFunctions.GetCommandLineValue(GenerateReportLimitFile, cmdLineArgsList, i + 1);
                                if (!string.IsNullOrEmpty(limitFileType) && !limitFileType.StartsWith("-"))
                                {
                                    this.CommandLineConfiguration.LimitTypes = limitFileType;
                                }
                            }
                            else
                            {
                                createDrConfigResult = false;
                                this.WriteLog("Limit descriptor path " + limitFile + " is invalid ", LogType.CommandLevel);
                            }

                            break;
                        case GenerateReportChartDiscriminatorName:
                            chartDescriptorFile = CommonFunctions.GetCommandLineValue(GenerateReportChartDiscriminatorName, cmdLineArgsList, i);

                            if (!string.IsNullOrEmpty(chartDescriptorFile))
                            {
                                // Values containing a space are wrapped in quotes unless already
                                // quoted at one end, so they survive being passed on as one
                                // argument.
                                if (chartDescriptorFile.Contains(" ") && !chartDescriptorFile.StartsWith("\"") && !chartDescriptorFile.EndsWith("\""))
                                {
                                    chartDescriptorFile = "\"" + chartDescriptorFile + "\"";
                                }
                                if (string.IsNullOrEmpty(this.CommandLineConfiguration.ChartDiscriminatorName))
                                {
                                    this.CommandLineConfiguration.ChartDiscriminatorName = chartDescriptorFile;
                                }
                                else
                                {
                                    // Repeated -cd options accumulate in one string. Example: -cd
                                    // A -cd B C gives A -cd "B C", with the second value quoted
                                    // because of its space.
                                    this.CommandLineConfiguration.ChartDiscriminatorName = this.CommandLineConfiguration.ChartDiscriminatorName + " -cd " + chartDescriptorFile;
                                }
                            }

                            break;
                        case GenerateReportSheetDiscriminatorName:
                            sheetListCSV = CommonFunctions.GetCommandLineValue(GenerateReportSheetDiscriminatorName, cmdLineArgsList, i);

                            if (!string.IsNullOrEmpty(sheetListCSV))
                            {
                                if (sheetListCSV.Contains(" ") && !sheetListCSV.StartsWith("\"") && !sheetListCSV.EndsWith("\""))
                                {
                                    sheetListCSV = "\"" + sheetListCSV + "\"";
                                }
                                if (string.IsNullOrEmpty(this.CommandLineConfiguration.SheetDiscriminatorName))
                                {
                                    this.CommandLineConfiguration.SheetDiscriminatorName = sheetListCSV;
                                }
                                else
                                {
                                    // Repeated -sd options are joined the same way as -cd, with "
                                    // -sd " between values.
                                    this.CommandLineConfiguration.SheetDiscriminatorName = this.CommandLineConfiguration.SheetDiscriminatorName + " -sd " + sheetListCSV;
                                }
                            }

                            break;
                        case GenerateReportGroupDiscriminatorName:
                            testerListCSV = CommonFunctions.GetCommandLineValue(GenerateReportGroupDiscriminatorName, cmdLineArgsList, i);

                            if (!string.IsNullOrEmpty(testerListCSV))
                            {
                                if (testerListCSV.Contains(" ") && !testerListCSV.StartsWith("\"") && !testerListCSV.EndsWith("\""))
                                {
                                    testerListCSV = "\"" + testerListCSV + "\"";
                                }
                                if (string.IsNullOrEmpty(this.CommandLineConfiguration.GroupDiscriminatorName))
                                {
                                    this.CommandLineConfiguration.GroupDiscriminatorName = testerListCSV;
                                }
                                else
                                {
                                    // Repeated -gd options are joined the same way, with " -gd "
                                    // between values.
                                    this.CommandLineConfiguration.GroupDiscriminatorName = this.CommandLineConfiguration.GroupDiscriminatorName + " -gd " + testerListCSV;
                                }
                            }

                            break;
                        case GenerateReportSkipDetailedUnitPlots:
                            // Flag options only ever set true. A flag already true in the
                            // configuration stays true, whatever the tokens say.
                            this.CommandLineConfiguration.SkipDetailedUnitPlots = true;
                            break;
                        case GenerateReportSkipStatsColumns:
                            this.CommandLineConfiguration.SkipStatsColumns = true;
                            break;
                        case GenerateReportSuppressStatisticsPlot:
                            this.CommandLineConfiguration.SuppressStatisticsPlot = true;
                            break;
                        case GenerateReportSuppressUnitDetailsPlot:
                            this.CommandLineConfiguration.SuppressUnitDetailsPlot = true;
                            break;
                        case GenerateReportSuppressUnitPlots:
                            this.CommandLineConfiguration.SuppressUnitPlots = true;
                            break;
                        case GenerateReportSuppressLegends:
                            this.CommandLineConfiguration.SuppressLegends = true;
                            break;
                        case GenerateReportSuppressDistributionOverlays:
                            this.CommandLineConfiguration.SuppressDistributionOverlays = true;
                            break;
                        case GenerateReportSuppressHistogramBins:
                            this.CommandLineConfiguration.SuppressHistogramBins = true;
                            break;
                        case GenerateReportCycleColors:
                            this.CommandLineConfiguration.CycleColors = true;
                            break;
                        case GenerateReportShowLimitUnits:
                            this.CommandLineConfiguration.ShowLimitUnits = true;
                            break;
                        case GenerateReportShowLimitOnScatterPlots:
                            this.CommandLineConfiguration.ShowLimitOnScatterPlots = true;
                            break;
                        case GenerateReportIncludeUnitsInLegend:
                            this.CommandLineConfiguration.IncludeUnitsInLegend = true;
                            break;
                        case GenerateReportReducedSummary:
                            this.CommandLineConfiguration.ReducedSummary = true;
                            break;
                        case GenerateReportFailureAnalysis:
                            this.CommandLineConfiguration.FailureAnalysis = true;
                            break;
                        case GenerateReportAllFailureAnalysis:
                            this.CommandLineConfiguration.AllFailureAnalysis = true;
                            break;
                        case GenerateReportStaticStatsColumns:
                            this.CommandLineConfiguration.StaticStatsColumns = true;
                            break;
                        case GenerateReportShowSerialNumberInChartData:
                            this.CommandLineConfiguration.ShowSerialNumberInChartData = true;
                            break;
                        case GenerateReportDrawLinesForUnitDataPoints:
                            this.CommandLineConfiguration.DrawLinesForUnitDataPoints = true;
                            break;
                        case GenerateReportSuppressAverage:
                            this.CommandLineConfiguration.SuppressAverageSeries = true;
                            break;
                        case GenerateReportEnableVerboseLogging:
                            this.CommandLineConfiguration.EnableVerboseLoggingMode = true;
                            break;
                        case GenerateReportAutoFD:
                            // Also stops the default branch from treating the last token as the
                            // descriptor path, as long as -autoFD appears before that token.
                            this.CommandLineConfiguration.GrabFormatDescriptorFromSonar = true;
                            break;
                        case GenerateReportAutoLD:
                            this.CommandLineConfiguration.GrabLimitDescriptorFromSonar = true;
                            // The value after -autoLD is optional; a following option token, or no
                            // value at all, leaves LimitTypes unchanged.
                            string limitTypes = CommonFunctions.GetCommandLineValue(GenerateReportAutoLD, cmdLineArgsList, i);

                            if (!string.IsNullOrEmpty(limitTypes) && !limitTypes.StartsWith("-"))
                            {
                                this.CommandLineConfiguration.LimitTypes = limitTypes;
                            }
                            break;
                        case GenerateReportSonarSql:
                            this.CommandLineConfiguration.SonarSql = CommonFunctions.GetCommandLineValue(GenerateReportSonarSql, cmdLineArgsList, i);
                            break;
                        case SuppressCustomLimitLegends:
                            this.CommandLineConfiguration.SuppressCustomLimitLegends = true;
                            break;
                        case GenerateReportValidateFormatDescriptor:
                            // Any non-empty -v value also stops CreateOutputFilePath from making a
                            // temporary output file.
                            this.CommandLineConfiguration.ValidateFormatDescriptor = CommonFunctions.GetCommandLineValue(GenerateReportValidateFormatDescriptor, cmdLineArgsList, i);
                            break;
                        case ExcelToPowerpoint:

                            string powerPointInputExcelPath = string.Empty;
                            string powerPointOutputPath = string.Empty;
                            string powerPointTemplatePath = string.Empty;



                            var powerPointConfigDetails = new PowerPointConfig();
                            powerPointInputExcelPath = CommonFunctions.GetCommandLineValue(ExcelToPowerpoint, cmdLineArgsList, i);
                            // The output path is looked up by passing the source path where the
                            // other cases pass the option token. The template path is looked up
                            // the same way, from the output path.
                            powerPointOutputPath = CommonFunctions.GetCommandLineValue(powerPointInputExcelPath, cmdLineArgsList, i);
                            powerPointTemplatePath = CommonFunctions.GetCommandLineValue(powerPointOutputPath, cmdLineArgsList, i);
                            if (this.IsFilePathValid(powerPointInputExcelPath))
                            {
                                powerPointConfigDetails.SourceFile = powerPointInputExcelPath;
                                powerPointConfigDetails.Export = true;

                                if (this.IsFilePathValid(powerPointOutputPath))
                                {
                                    powerPointConfigDetails.OutputFile = powerPointOutputPath;
                                }

                                // The template is taken only when its extension is exactly
                                // ".pptx". The comparison is case-sensitive, so ".PPTX" is
                                // ignored.
                                if (!string.IsNullOrEmpty(powerPointTemplatePath) && Path.GetExtension(powerPointTemplatePath) == ".pptx")
                                {
                                    powerPointConfigDetails.TemplateFile = powerPointTemplatePath;
                                }

                                this.CommandLineConfiguration.PPTConfig = powerPointConfigDetails;
                            }
                            else
                            {
                                createDrConfigResult = false;
                                this.WriteLog("Powerpoint source path " + powerPointInputExcelPath + " is invalid ", LogType.CommandLevel);

                            }

                            break;
                        case DataminerInputPluginName:
                            this.CommandLineConfiguration.InputPluginName = CommonFunctions.GetCommandLineValue(DataminerInputPluginName, cmdLineArgsList, i);
                            break;
                        default:
                            // A token no case matches becomes the descriptor path only when it is
                            // the last token, no -f value was read, and -autoFD was not seen. It
                            // then has to exist, or the parse fails.
                            if (option == cmdLineArgsList[cmdLineArgsList.Count - 1] && string.IsNullOrEmpty(formatDescriptorFile) && !this.CommandLineConfiguration.GrabFormatDescriptorFromSonar)
                            {
                                if (File.Exists(option))
                                {
                                    formatDescriptorFile = option;
                                    this.CommandLineConfiguration.FormatDescriptorFilePath = option;
                                    createDrConfigResult = true;
                                }
                                else
                                {
                                    createDrConfigResult = false;
                                    this.WriteLog("No valid format descriptor path specified.", LogType.CommandLevel);
                                }
                            }
                            break;
                    }
                    i++;
                }
                else
                {
                    return createDrConfigResult;
                }
            }

            return createDrConfigResult;
        }
        private bool IsFilePathValid(string filePath)
        {
            // Returns true for a bare file name such as report.xlsx, whose directory part is
            // empty, or for a path whose folder exists. A missing folder is created and also
            // returns true. Any exception, for example an illegal path, returns false.
            bool value = false;
            try
            {
                string directoryName = Path.GetDirectoryName(filePath);
                if (directoryName == string.Empty || Directory.Exists(directoryName))
                {
                    value = true;
                }
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    value = true;
                }
            }
            catch (Exception)
            {
                value = false;
            }
            return value;
        }
        #endregion

        #region Properties
        public override System.Windows.Controls.UserControl UserInterface
        {
            // The host shows whatever RunReportUI returns, so asking for the interface also
            // creates the panel on first use.
            get { return this.RunReportUI; }
        }
        public RunReportPluginUserInterface RunReportUI
        {
            get
            {
                // The panel is created with the configuration current at that moment, and the run
                // handler is subscribed only here, so it is attached once per panel.
                if (this.runReportUI == null)
                {
                    this.runReportUI = new RunReportPluginUserInterface(this.CommandLineConfiguration);
                    this.runReportUI.OnRunSelectedFormatDescriptor += this.RunReportUI_OnRunSelectedFormatDescriptor;
                }
                return this.runReportUI;
            }
        }

        /// <summary>
        /// Stores the configuration
        /// of the DataMinerCommandLine
        /// </summary>
        public DataMinerCommandLineConfiguration CommandLineConfiguration
        {
            get
            {
                // On first access a default configuration is created and given the change handler,
                // so edits reach PritaLio even before any restore or reset.
                if (this.commandLineConfiguration == null)
                {
                    this.commandLineConfiguration = new DataMinerCommandLineConfiguration();
                    this.commandLineConfiguration.ObjectChanged += (string propertyName) => { this.commandLineConfiguration_ObjectChanged(propertyName); };
                }
                return this.commandLineConfiguration;
            }
            set
            {
                this.commandLineConfiguration = value;
                // Every object assigned here gets the change handler, so edits to any
                // configuration cause PritaLio to rebuild the command string.
                this.commandLineConfiguration.ObjectChanged += (string propertyName) => { this.commandLineConfiguration_ObjectChanged(propertyName); };
            }
        }
        /// <summary>
        /// event handler notfiying
        /// pritalio of the current plugin configuration change
        /// so pritalio can generate the command line
        /// </summary>
        /// <param name="propertyName">name of property changed in the pluginconfiguration class</param>
        private void commandLineConfiguration_ObjectChanged(string propertyName)
        {
            // The message carries no property name, so PritaLio receives the same notification for
            // any change and rebuilds the whole command line.
            PritaLioMessage msg = new PritaLioMessage
            {
                MessageType = PritaLioMessageType.CommandLineOptionsChanged
            };
            MessageToPritaLio(msg);
        }
        #endregion
    }
}
