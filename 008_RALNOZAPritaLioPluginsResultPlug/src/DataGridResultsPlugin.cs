/*
 * Receives tabular query results from the host, reformats them on background workers into the
 * layout chosen in the settings, shows them in a grid when a UI is present, and can export them to
 * CSV or Excel files. Data arrives through MessageFromPritaLio into reportDataView.
 * ProcessQueryData then runs FormatData on a worker, and FormatData writes formattedDataView. The
 * completion handler loads the grid and calls ExportData, which reads formattedDataView.
 * Command-line switches set export flags, output paths and the view type on the shared settings
 * object before data is processed. In executable mode, the empty-data, formatting-error and
 * export-completion paths ask the host to close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using static RALNOZA.QDM.Libraries.DBAccessLibrary.DataAccessManager;
using RALNOZA.PritaLio.PritaLioInterface;
using MelvaTo;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    /// <summary>
    /// The MEF Export attribute lets composition discover this class as a ResultsPlugin.
    /// </summary>
    [Export(typeof(ResultsPlugin))]
    public class DataGridResultsPlugin : ResultsPlugin
    {
        /// <summary>
        /// Key under which the serialized settings are written on SaveConfig and read back on
        /// LoadConfig.
        /// </summary>
        private const string ExportSettingsConfigName = "DataGridExportSettings";

        #region Recognised Options

        /// <summary>
        /// Command-line switches, matched exactly and case-sensitively by the switch in
        /// ParseCommandLineArgs; each one's value is fetched with
        /// CommonFunctions.GetCommandLineValue.
        /// </summary>
        public const string GridResultCSVFormatOption = "-csv";
        public const string GridResultExcelOption = "-excel";
        public const string GridResultViewTypeOption = "-viewtype";

        #endregion Recongnised Options

        /// <summary>
        /// Label of the query that produced the current data. FormatData compares it with "General
        /// information" and "Test results", and the parametric-data request requires "General
        /// information".
        /// </summary>
        public string QueryType
        {
            get
            {
                return queryType;
            }
            set
            {
                queryType = value;

                // The value is pushed to the control only in StandAloneUI mode and only when it is
                // non-empty. Reading DataGridResultUI here builds the control on first access.
                if (PritaLioInterface.Constants.PritaLioMode == PritaLioModes.StandAloneUI && this.DataGridResultUI != null && !string.IsNullOrEmpty(queryType))
                    this.DataGridResultUI.SetQueryType(queryType);
            }
        }

        /// <summary>
        /// Current export flags, output options and view format, shared with the UI control as its
        /// data context; LoadConfig and SetDefaultValues replace it with a new instance.
        /// </summary>
        private DataGridResultPluginSettings dataGridResultPluginSettings = new DataGridResultPluginSettings();

        /// <summary>
        /// The getter rebuilds the settings if the field is null, and both that path and the setter
        /// subscribe the new instance's ObjectChanged to the relay handler.
        /// </summary>
        public DataGridResultPluginSettings GridPluginSettings
        {
            get
            {
                if (this.dataGridResultPluginSettings == null)
                {
                    this.dataGridResultPluginSettings = new DataGridResultPluginSettings();
                    this.dataGridResultPluginSettings.ObjectChanged += this.dataGridResultPluginSettings_ObjectChanged;
                }
                
                return this.dataGridResultPluginSettings;
            }
            set
            {
                this.dataGridResultPluginSettings = value;
                this.dataGridResultPluginSettings.ObjectChanged += this.dataGridResultPluginSettings_ObjectChanged;
            }
        }

        /// <summary>
        /// Plugin -> Ui stuff
        /// </summary>
        /// <param name="obj"></param>
        private void dataGridResultPluginSettings_ObjectChanged(string obj)
        {
            // Any settings change is reported to the host as CommandLineOptionsChanged; the string
            // passed with the event is not forwarded.
            PritaLioMessage pritalioMsg = new PritaLioMessage();
            pritalioMsg.MessageType = PritaLioMessageType.CommandLineOptionsChanged;
            this.MessageToPritaLio(pritalioMsg);
        }

        public override UserControl UserInterface
        {
            get
            {
                // The host receives the lazily built control, so asking for the UI creates it.
                return this.DataGridResultUI;
            }
        }

        private DataGridResultsPluginUserInterface dataGridResultUI;

        /// <summary>
        /// Built once on first access with the current settings, with three UI events wired back: a
        /// format change reformats the raw data, the parametric button runs the parametric query,
        /// and the CSV button starts an export.
        /// </summary>
        public DataGridResultsPluginUserInterface DataGridResultUI
        {
            get
            {
                if (this.dataGridResultUI == null)
                {
                    this.dataGridResultUI = new DataGridResultsPluginUserInterface(this.GridPluginSettings);
                    this.dataGridResultUI.OnDataFormatChanged += DataGridResultUI_OnDataFormatChanged;
                    this.dataGridResultUI.OnGetParametricDataClicked += DataGridResultUI_OnGetParametricDataClicked;
                    this.dataGridResultUI.OnExportToCsvClicked += dataGridResultUI_OnExportToCsvClicked;
                }
                return this.dataGridResultUI;
            }
        }

        private void dataGridResultUI_OnExportToCsvClicked()
        {
            this.ExportDataToCsv();
        }

        private void DataGridResultUI_OnGetParametricDataClicked()
        {
            // Parametric data needs general-information results and at least one selected session;
            // otherwise the user only gets a message. ToArray copies the selection, so the worker
            // does not read the UI collection while it runs.
            if (this.QueryType == "General information" && this.DataGridResultUI.SelectedSessionRidSet.Count > 0)
            {
                CancellableBackgroundWorker getParametricDataWorker = new CancellableBackgroundWorker();
                getParametricDataWorker.DoWork += getParametricDataWorker_DoWork;
                getParametricDataWorker.RunWorkerCompleted += getParametricDataWorker_RunWorkerCompleted;
                getParametricDataWorker.WorkerSupportsCancellation = true;

                // The progress window's cancel action calls AbortWorker on this worker. Status and
                // log are written before the query starts.
                PritaLioGlobalInformation.ShowProgressWindow("Getting parametric data ...", true, () => { getParametricDataWorker.AbortWorker(); });
                this.WriteStatus("Getting parametric data");
                this.WriteLog("Getting parametric data", LogType.Debug);

                getParametricDataWorker.RunWorkerAsync(this.DataGridResultUI.SelectedSessionRidSet.ToArray());
            }
            else
            {
                this.ShowMessage("Cannot get parametric data");
            }
        }

        private void getParametricDataWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            PritaLioGlobalInformation.CloseProgessWindow();
            // A cancelled run only closes the progress window and leaves the current data and grid
            // untouched.
            if (!e.Cancelled)
            {
                DataView parameterDataView = e.Result as DataView;
                if (parameterDataView != null)
                {
                    // The parametric rows replace the raw data, and QueryType becomes "Parameter
                    // results", so FormatData applies the selected layout instead of the
                    // general-information shortcut. Further parametric requests are refused until
                    // general-information data arrives again.
                    this.reportDataView = parameterDataView;

                    this.QueryType = "Parameter results";

                    this.ProcessQueryData();
                }
                else
                {
                    this.WriteStatus("No parametric data found");
                    this.WriteLog("Error getting parametric data or no parametric data found", LogType.Debug);
                }
            }
        }

        private void getParametricDataWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // e.Result stays null when there are no session RIDs or the query returns no rows,
            // which the completion handler reports as no parametric data.
            string[] sessionRidArray = e.Argument as string[];
            if (sessionRidArray != null && sessionRidArray.Length > 0)
            {
                QueryParameters queryParameters = new QueryParameters();
                // The RIDs are joined into one comma list, for example ["12","15"] becomes
                // "12,15", and serialized as XML. Single quotes in the XML are doubled so it fits
                // inside the quoted T-SQL literal passed to the stored procedure.
                queryParameters.SessionDataRIDs = string.Join(",", sessionRidArray);
                var query = "EXECUTE RunCustomQueryv4 'Parametric Query' ," + "'" + queryParameters.ToXml(false).Replace("'", "''") + "'";

                DataTable dt = this.GetSQLDataTable(CommandType.Text, query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    e.Result = dt.DefaultView;
                }
            }
        }

        /// <summary>
        /// Sets the static DataAccessor's timeout, server and database from the host's global
        /// information on every call, then runs the command as a stored procedure or as text. It
        /// returns the first table of the result set, or null when no data set, no tables, or
        /// another CommandType is given.
        /// </summary>
        private DataTable GetSQLDataTable(CommandType type, string query)
        {
            DataSet ds = null;
            DataTable dt = null;

            DataAccessor.CommandTimeout = 5000;
            DataAccessor.ServerName = PritaLioGlobalInformation.ServerName;
            DataAccessor.DatabaseName = PritaLioGlobalInformation.DatabaseName;

            if (type == CommandType.StoredProcedure)
            {
                ds = DataAccessor.RunStoredProcedure(query);
            }
            else if (type == CommandType.Text)
            {
                ds = DataAccessor.RunQuery(query);
            }

            if (ds != null && ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }

            return dt;
        }

        /// <summary>
        /// Reformats from the raw reportDataView rather than from formattedDataView, so switching
        /// layouts always starts from the unformatted rows.
        /// </summary>
        private void DataGridResultUI_OnDataFormatChanged()
        {
            //format raw data if format is changed
            this.ProcessQueryData();
        }

        #region Constructors and destructors

        public DataGridResultsPlugin()
        {
            this.PluginName = "Grid results";
        }

        #endregion Constructors and destructors

        string excelTempFilePath = string.Empty;
        string csvTempFilePath = string.Empty;

        public override void MessageFromPritaLio(PritaLioMessage msg)
        {
            // Base handling runs first; a null message is then ignored.
            base.MessageFromPritaLio(msg);

            if (msg != null)
            {
                switch (msg.MessageType)
                {
                    case PritaLioMessageType.LoadConfig:
                        // Only a non-blank stored string replaces the settings. The raw and
                        // formatted data are cleared first, and the UI is rebound to the new
                        // settings object afterwards.
                        string configString = this.Configuration.GetConfigurationValue(ExportSettingsConfigName);
                        if (!String.IsNullOrWhiteSpace(configString))
                        {
                            this.ResetQueryData();
                            this.GridPluginSettings = CommonFunctions.DeserializeString<DataGridResultPluginSettings>(configString);
                            this.ResetUserInterface();
                        }
                        break;
                    case PritaLioMessageType.SaveConfig:
                        // Stores the current settings as a serialized string under
                        // ExportSettingsConfigName.
                        this.Configuration.AddNewConfiguration(ExportSettingsConfigName, CommonFunctions.SerializeToString<DataGridResultPluginSettings>(this.GridPluginSettings));
                        break;
                    case PritaLioMessageType.SetDefaultValues:
                        this.ResetQueryData();
                        // Defaults follow the same clear, replace and rebind order as LoadConfig.
                        this.GridPluginSettings = new DataGridResultPluginSettings();
                        this.ResetUserInterface();
                        break;
                    case PritaLioMessageType.GetMyDataType:
                        //request from pritalio to send data format 
                        //datagridplugin expects tabular data        
                        msg.Data = PritaLioDataTypes.TabularData;
                        break;
                    case PritaLioMessageType.DataFromPlugins:
                        // QueryType is cleared before each dataset, so a label from the previous
                        // query does not survive when the arguments carry no "QueryType" entry.
                        this.QueryType = null; //Resetting

                        this.reportDataView = msg.GetDataInType<DataView>();
                        if (msg.Arguments != null)
                        {
                            var msgArgs = msg.Arguments;
                            if (msgArgs.ContainsKey("QueryType"))
                            {
                                this.QueryType = msgArgs["QueryType"].ToString();
                            }
                        }

                        // Only a non-empty view is formatted. A null or zero-row view clears the
                        // grid, and in executable mode it ends the run because nothing remains to
                        // export.
                        if (this.reportDataView != null && this.reportDataView.Count > 0)
                        {
                            this.WriteLog("Received " + this.reportDataView.Count + "  rows from query plugin", LogType.Debug);
                            this.WriteStatus("Processing data from user query...");
                            this.ProcessQueryData();
                        }
                        else
                        {
                            this.ResetGrid();

                            this.WriteLog("No data found to process", LogType.Debug);
                            this.WriteStatus("No data to process");

                            //close pritalio
                            if (Constants.PritaLioMode == PritaLioModes.ExecutableMode)
                                CommonFunctions.ClosePritaLioInCommandLineMode();
                        }
                        break;
                    case PritaLioMessageType.NewQueryInputReceived:
                        // A new query input discards both views and empties the grid, so stale
                        // rows are not shown or exported.
                        this.ResetQueryData();
                        this.ResetGrid();
                        break;
                    case PritaLioMessageType.CommandLineInputReceived:
                        // The cast expects Arguments to be a Dictionary<string, object> holding
                        // the "cmd" entry read in LoadCommandLineArgsConfig.
                        LoadCommandLineArgsConfig((Dictionary<string, object>)msg.Arguments);
                        break;
                    case PritaLioMessageType.GetHelpForPlugins:
                        ShowHelp(DataGridPluginHelpFile.CommandLineHelpFile);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Both views are cleared together so an export cannot pick up formatted rows from an
        /// earlier dataset.
        /// </summary>
        private void ResetQueryData()
        {
            this.reportDataView = null;
            this.formattedDataView = null;
        }

        private void ProcessQueryData()
        {
            // Formatting and grid loading can take long on large data, so the work runs on a
            // cancellable worker behind a progress window. An empty or missing dataset just clears
            // the grid.
            if (this.reportDataView != null && this.reportDataView.Count > 0)
            {
                //processing and formatting in a background worker
                //its important to do it in background as loading of data into grid is time consuming
                CancellableBackgroundWorker formatAndLoadDataInBackgroundWorker = new CancellableBackgroundWorker();
                // Both handlers are attached before RunWorkerAsync so the completion handler
                // cannot be missed.
                formatAndLoadDataInBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
                formatAndLoadDataInBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);

                formatAndLoadDataInBackgroundWorker.WorkerSupportsCancellation = true;

                PritaLioGlobalInformation.ShowProgressWindow("Formatting data ...", true, () => { formatAndLoadDataInBackgroundWorker.AbortWorker(); });
                this.WriteLog("Formatting data in " + this.dataGridResultPluginSettings.CurrentDataFormat, LogType.Debug);
                this.WriteStatus("Formatting data in " + this.dataGridResultPluginSettings.CurrentDataFormat);

                formatAndLoadDataInBackgroundWorker.RunWorkerAsync();
            }
            else
            {
                this.ResetGrid();
            }
        }

        private void ResetGrid()
        {
            // Grid operations happen only in StandAloneUI mode, so headless runs never touch the
            // control.
            if (PritaLioInterface.Constants.PritaLioMode == PritaLioModes.StandAloneUI && this.DataGridResultUI != null)
            {
                this.DataGridResultUI.ResetGrid();
            }
        }

        private void ResetUserInterface()
        {
            if (PritaLioInterface.Constants.PritaLioMode == PritaLioModes.StandAloneUI && this.DataGridResultUI != null)
            {
                // Rebinding the data context is needed after the settings object is replaced,
                // because the control still holds the previous instance.
                this.DataGridResultUI.SetDataContext(this.GridPluginSettings);
                this.DataGridResultUI.ResetGrid();
            }
        }

        /// <summary>
        /// Occurs after background worker operation completes
        /// Loads Data in grid for headless and standalone mode and exports to excel for headless mode if auto export to excel property is enabled.
        /// </summary>
        /// <param name="sender">The <see cref="System.ComponentModel.BackgroundWorker">System.ComponentModel.BackgroundWorker</see> that raised the event.</param>
        /// <param name="e">The event data. <see cref="System.ComponentModel.RunWorkerCompletedEventArgs">RunWorkerCompletedEventArgs</see></param>
        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            PritaLioGlobalInformation.CloseProgessWindow();
            // On success the grid is loaded before exporting, and both use formattedDataView. An
            // error is reported and, in executable mode, closes the host. A cancellation only
            // closes the progress window.
            if (!e.Cancelled && e.Error == null)
            {
                this.ShowDataInGrid();
                this.ExportData();
            }
            else if (e.Error != null)
            {
                this.WriteStatus("Error formatting data: " + e.Error.Message);
                this.WriteLog("Error formatting data: " + e.Error.Message, LogType.Debug);

                //close pritalio
                if (Constants.PritaLioMode == PritaLioModes.ExecutableMode)
                    CommonFunctions.ClosePritaLioInCommandLineMode();
            }

            //calling Garbage Collecter in case of large dataset for reclaiming memory
            GC.Collect();
        }

        private void ExportData()
        {
            // CSV takes priority over Excel. CSV export runs in any mode, while Excel export runs
            // only in executable mode, on a plain BackgroundWorker with no progress window or
            // cancellation.
            if (this.GridPluginSettings.ExportToCsv) //Export to csv
            {
                this.ExportDataToCsv();
            }
            else if (this.GridPluginSettings.ExportToExcel && PritaLioInterface.Constants.PritaLioMode == PritaLioModes.ExecutableMode)
            {
                //Export to excel in headlless mode
                this.WriteLog("Exporting data to excel", LogType.Debug);
                this.WriteStatus("Exporting data to excel");

                BackgroundWorker excelExporter = new BackgroundWorker();
                excelExporter.DoWork += new DoWorkEventHandler(this.excelExporter_DoWork);
                excelExporter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.excelExporter_RunWorkerCompleted);
                excelExporter.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Called both after formatting and from the UI's CSV button, so it exports whatever
        /// formattedDataView currently holds.
        /// </summary>
        private void ExportDataToCsv()
        {
            this.WriteLog("Exporting data to csv", LogType.Debug);
            this.WriteStatus("Exporting data to csv");

            CancellableBackgroundWorker csvExporter = new CancellableBackgroundWorker();
            csvExporter.DoWork += new DoWorkEventHandler(this.csvExporter_DoWork);
            csvExporter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.csvExporter_RunWorkerCompleted);
            csvExporter.WorkerSupportsCancellation = true;

            PritaLioGlobalInformation.ShowProgressWindow("Exporting data to csv", true, () => { csvExporter.AbortWorker(); });
            csvExporter.RunWorkerAsync();
        }

        private void csvExporter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            PritaLioGlobalInformation.CloseProgessWindow();
            if (!e.Cancelled && e.Error == null)
            {
                // After a successful export in StandAloneUI mode, the generated file is opened by
                // starting a process with its path as FileName; a failure to open is only
                // reported.
                if (!string.IsNullOrEmpty(this.csvTempFilePath) && PritaLioInterface.Constants.PritaLioMode == PritaLioModes.StandAloneUI)
                {
                    //Open explorer
                    try
                    {
                        Process proc = new Process();
                        proc.StartInfo.FileName = this.csvTempFilePath;
                        proc.Start();
                    }
                    catch (Exception ex)
                    {
                        this.WriteStatus("Error opening csv file : " + ex.Message);
                        this.WriteLog("Error opening csv file : " + ex.Message, LogType.Debug);
                    }
                }

                this.WriteStatus("Data exported to csv");
            }
            else if (e.Error != null)
            {
                this.WriteStatus("Error exporting data to csv: " + e.Error.Message);
                this.WriteLog("Error exporting data to csv: " + e.Error.Message, LogType.Debug);
            }

            //calling Garbage Collecter in case of large dataset for reclaiming memory
            GC.Collect();

            //close pritalio
            if (Constants.PritaLioMode == PritaLioModes.ExecutableMode)
            {
                // In executable mode the host is asked to close whatever the outcome. The file
                // location is reported only for a successful, uncancelled export.
                CommonFunctions.ClosePritaLioInCommandLineMode();

                if (!e.Cancelled && e.Error == null)
                    this.WriteStatus("Csv file generated at: " + this.csvTempFilePath);
            }
        }

        private void csvExporter_DoWork(object sender, DoWorkEventArgs e)
        {
            DataExporter dtExporter = new DataExporter();

            // StandAloneUI mode takes a fresh path from GetTempOutputFilePath on every export.
            // Executable mode keeps the path set by the -csv switch and falls back to a temporary
            // path only when that path is empty.
            if (PritaLioInterface.Constants.PritaLioMode == PritaLioModes.StandAloneUI)
                this.csvTempFilePath = CommonFunctions.GetTempOutputFilePath("csv");
            else if (PritaLioInterface.Constants.PritaLioMode == PritaLioModes.ExecutableMode && string.IsNullOrEmpty(this.csvTempFilePath))
                this.csvTempFilePath = CommonFunctions.GetTempOutputFilePath("csv");

            dtExporter.ExportToCsv(this.csvTempFilePath, this.formattedDataView.ToTable(), true);
        }

        /// <summary>
        /// Excel exporter do work, exports the formatted data in a background worker
        /// </summary>
        /// <param name="sender">The <see cref="object">object</see>sender of the event</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void excelExporter_DoWork(object sender, DoWorkEventArgs e)
        {
            DataExporter dtExporter = new DataExporter();

            // Keeps the path set by the -excel switch and requests a temporary output path only
            // when that path is empty.
            if (string.IsNullOrEmpty(this.excelTempFilePath))
                this.excelTempFilePath = CommonFunctions.GetTempOutputFilePath("csv");

            dtExporter.ExportToExcel(this.excelTempFilePath, this.formattedDataView.ToTable());
        }

        /// <summary>
        /// Finish Excel exporter background process
        /// </summary>
        /// <param name="sender">The <see cref="object">object</see>sender of the event</param>
        /// <param name="e">RunWorkerCompletedEventArgs</param>
        private void excelExporter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The generated file is opened only in StandAloneUI mode; in executable mode the host
            // is asked to close and the output path is reported.
            if (!string.IsNullOrEmpty(this.excelTempFilePath) && PritaLioInterface.Constants.PritaLioMode == PritaLioModes.StandAloneUI)
            {
                //Open explorer
                try
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = this.excelTempFilePath;
                    proc.Start();
                }
                catch (Exception ex)
                {
                    this.WriteLog("Error opening output file: " + ex.Message, LogType.Debug);
                    this.WriteStatus("Error opening output file: " + ex.Message);
                }
            }

            this.WriteStatus("Data exported to excel");

            //calling Garbage Collecter in case of large dataset for reclaiming memory
            GC.Collect();

            //close pritalio
            if (Constants.PritaLioMode == PritaLioModes.ExecutableMode)
            {
                CommonFunctions.ClosePritaLioInCommandLineMode();

                this.WriteStatus("Output file generated at: " + this.excelTempFilePath);
            }
        }

        /// <summary>
        /// Shows data in grid if datagridUI is loaded
        /// </summary>
        private void ShowDataInGrid()
        {
            // Runs on the completion handler rather than the worker, so the control is filled from
            // the thread that started formatting. Nothing is loaded when SkipGrid is set.
            if (PritaLioInterface.Constants.PritaLioMode == PritaLioModes.StandAloneUI && !this.GridPluginSettings.SkipGrid)
            {
                this.WriteLog("Loading data in grid with " + this.formattedDataView.Count + " rows", LogType.Debug);
                this.WriteStatus("Loading data in grid");

                this.DataGridResultUI.ResetGrid();
                this.DataGridResultUI.LoadDataInGrid(this.formattedDataView);

                this.WriteLog("Loaded data with " + this.formattedDataView.Count + " rows", LogType.Debug);
                this.WriteStatus("Loaded data with " + this.formattedDataView.Count + " rows");
            }
        }

        /// <summary>
        /// BackgroundWorker to format data
        /// </summary>
        /// <param name="sender">The <see cref="object">object</see>sender of the event</param>
        /// <param name="e">DoWorkEventArgs</param>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The field is passed by reference, so FormatData reads the raw rows from it and
            // publishes its result in formattedDataView for the completion handler.
            FormatData(ref this.reportDataView);
        }

        /// <summary>
        /// Format data dynamically based on the option selected in UI
        /// </summary>
        /// <param name="reportDataView"></param>
        private void FormatData(ref DataView reportDataView)
        {
            MelvaTo.FormatArgs formatArgs = new MelvaTo.FormatArgs();
            string errorMessage = "";
            bool userCancelled = false;
            DataTable reportDataTable = new DataTable();
            // Formatting works on a copy made with ToTable, so reportDataView keeps the raw rows
            // for later reformatting.
            reportDataTable = reportDataView.ToTable();

            List<string> testSetList = new List<string>();
            List<string> loopConditions = new List<string>();

            //ALWAYS Parse Run Title and TestSetName regardless of formatted option (Bug 69029 - Grid Plugin - Feature dev - including Test Set Name)
            reportDataTable = FormatFunctions.ParseRunTitle(reportDataTable, true, out testSetList, out errorMessage);

            //no furhter formatting for general report
            //121401 - Style the General Information query output, as a Vertical table.
            if (this.QueryType == "General information")
            {
                this.formattedDataView = reportDataTable.DefaultView;
                return;
            }

            // "Test results", or the NoFormat setting, only splits loop conditions. Every other
            // format hands the table to FormatFunctions through formatArgs.DataSource.
            if (this.QueryType == "Test results" || this.dataGridResultPluginSettings.CurrentDataFormat == FormatTypes.NoFormat)
            {
                reportDataTable = FormatFunctions.ParseLoopConditions(reportDataTable, true, out loopConditions, out errorMessage);
            }
            else
            {
                formatArgs.DataSource = reportDataTable;
                if (this.GridPluginSettings.CurrentDataFormat == FormatTypes.LongView) //LongView
                {
                    reportDataTable = FormatFunctions.GetDataInLongView(ref formatArgs, out errorMessage, ref userCancelled);
                }
                else if (this.GridPluginSettings.CurrentDataFormat == FormatTypes.LongWideView)
                {
                    reportDataTable = FormatFunctions.GetDataInLongWideView(ref formatArgs, out errorMessage, out userCancelled);
                }
                else if (this.GridPluginSettings.CurrentDataFormat == FormatTypes.WideView)
                {
                    // The wide view first parses loop conditions into the data source with the
                    // false flag, then uses the expanded/wide formatter with the Extended option
                    // and IgnoreLoopConditions set.
                    formatArgs.DataSource = FormatFunctions.ParseLoopConditions(reportDataTable, false, out loopConditions, out errorMessage);
                    formatArgs.SelectedFormatOption = FormatFunctions.FormatOptions.Extended; //bug 188727, fix issue with DGP not giving user option to expand wide table
                    formatArgs.IgnoreLoopConditions = true;
                    reportDataTable = FormatFunctions.GetDataInExpandedOrWideView(ref formatArgs, out errorMessage, out userCancelled);
                }
                else if (this.GridPluginSettings.CurrentDataFormat == FormatTypes.Extended) //Expanded
                {
                    // The expanded view calls the same formatter as the wide view, but with
                    // formatArgs left at its default option and unparsed loop conditions.
                    reportDataTable = FormatFunctions.GetDataInExpandedOrWideView(ref formatArgs, out errorMessage, out userCancelled);
                }
                else if (this.GridPluginSettings.CurrentDataFormat == FormatTypes.StatisticsView) //Statistics
                {
                    reportDataTable = FormatFunctions.GetDataInLongWideViewWithStatistics(ref formatArgs, out errorMessage, out userCancelled);
                }
            }

            // An unrecognised format value falls through all branches, leaving the table as it was
            // after the parsing steps above.
            this.formattedDataView = reportDataTable.DefaultView;
        }

        #region Command Line Methods

        /// <summary>
        /// Load and check command line arguments
        /// </summary>
        /// <param name="cmdArgsMsg">Command line arguments</param>
        private void LoadCommandLineArgsConfig(Dictionary<string, object> cmdArgsMsg)
        {
            // The "cmd" entry may be any enumerable; each item is converted with ToString to build
            // the argument list.
            List<string> cmdLineArgsList = ((System.Collections.IEnumerable)cmdArgsMsg["cmd"]).Cast<object>().Select(x => x.ToString()).ToList();
            bool retVal = false;
            bool exportToCSV = false;
            Dictionary<string, object> d = new Dictionary<string, object>();
            try
            {
                d.Add("PluginObject", this.PluginName);
                // Parsing happens only when validation reports a requested export. A successful
                // parse selects this plugin and a failed one unselects it, each through a message
                // that carries the plugin name under "PluginObject". When no export is requested,
                // the selection state is left unchanged.
                exportToCSV = this.ValidateMandatoryCommandLineArgs(cmdLineArgsList);
                if (exportToCSV)
                {
                    retVal = this.ParseCommandLineArgs(cmdLineArgsList);
                    if (retVal)
                    {
                        base.IsSelected = true;
                        PritaLioMessage msg = new PritaLioMessage();
                        msg.Arguments = d;
                        msg.MessageType = PritaLioMessageType.SelectPlugin; //185207 - Minimize command line options window
                        MessageToPritaLio(msg);
                    }
                    else
                    {
                        base.IsSelected = false;
                        PritaLioMessage msg = new PritaLioMessage();
                        msg.Arguments = d;
                        msg.MessageType = PritaLioMessageType.UnSelectPlugin;
                        MessageToPritaLio(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised by validation, parsing or messaging are shown to the user
                // instead of propagating to the host.
                this.ShowMessage("Error Loading Parameters in " + this.PluginName + " Verify and reenter parameters " + "\n" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Validates Mandatory command line arguments
        /// </summary>
        /// <param name="cmdLineArgsList">Mandatory command line arguments</param>
        /// <returns>Success or failure</returns>
        private bool ValidateMandatoryCommandLineArgs(List<string> cmdLineArgsList)
        {
            bool exportToCSV = false;
            string resultsOfExcel = string.Empty;
            string resultsOfCsv = string.Empty;

            // Returns true when a -csv or -excel switch is present or the settings already enable
            // that export; CSV is checked first. The values read here are kept only in locals.
            if (cmdLineArgsList.Contains(GridResultCSVFormatOption) || this.GridPluginSettings.ExportToCsv) // (Bug 69256 - DGP Command Line Parsing Fix for DGP Single Argument)
            {
                resultsOfCsv = CommonFunctions.GetCommandLineValue(GridResultCSVFormatOption, cmdLineArgsList);
                exportToCSV = true;
            }
            else if (cmdLineArgsList.Contains(GridResultExcelOption) || this.GridPluginSettings.ExportToExcel) // (Bug 69256 - DGP Command Line Parsing Fix for DGP Single Argument)
            {
                resultsOfExcel = CommonFunctions.GetCommandLineValue(GridResultExcelOption, cmdLineArgsList);
                exportToCSV = true;
            }

            return exportToCSV;
        }

        /// <summary>
        /// Parse command line arguments specific to the plugins
        /// </summary>
        /// <param name="cmdLineArgsList">Command line arguments</param>
        /// <returns>Success or failure status</returns>
        private bool ParseCommandLineArgs(List<string> cmdLineArgsList)
        {
            bool pSts = true;
            string csv = string.Empty;
            string xls = string.Empty;
            string viewType = string.Empty;
            string compareResult = string.Empty;
            bool isFound;

            // Each recognised switch is handled in list order. Value tokens fall to the default
            // branch, and after a failed view type the loop returns at its next iteration.
            foreach (string cmdLineArg in cmdLineArgsList)
            {
                if (!pSts)
                    return pSts;

                switch (cmdLineArg)
                {
                    case GridResultCSVFormatOption:
                        this.GridPluginSettings.ExportToCsv = true;
                        csv = CommonFunctions.GetCommandLineValue(GridResultCSVFormatOption, cmdLineArgsList);
                        try
                        {
                            // The output folder is created if it is missing. If the directory
                            // cannot be derived or created, the path is cleared, so the export
                            // later falls back to a temporary path.
                            if (!Directory.Exists(Path.GetDirectoryName(csv)))
                                Directory.CreateDirectory(Path.GetDirectoryName(csv));
                            this.csvTempFilePath = csv;
                        }
                        catch (Exception)
                        {
                            this.csvTempFilePath = "";
                        }

                        break;

                    case GridResultExcelOption:
                        this.GridPluginSettings.ExportToExcel = true;
                        xls = CommonFunctions.GetCommandLineValue(GridResultExcelOption, cmdLineArgsList);
                        try
                        {
                            if (!Directory.Exists(Path.GetDirectoryName(xls)))
                                Directory.CreateDirectory(Path.GetDirectoryName(xls));
                            this.excelTempFilePath = xls;
                        }
                        catch (Exception)
                        {
                            this.excelTempFilePath = "";
                        }
                        break;

                    case GridResultViewTypeOption:
                        viewType = CommonFunctions.GetCommandLineValue(GridResultViewTypeOption, cmdLineArgsList);

                        compareResult = string.Empty;
                        // The view type is matched case-insensitively against the keys of
                        // DataFormats, and the stored key spelling is kept. For example, if a key
                        // is "Wide", the argument "WIDE" sets CurrentDataFormat to "Wide".
                        isFound = CompareStringIgnoreCase(viewType, out compareResult, GridPluginSettings.DataFormats);
                        if (isFound)
                        {
                            GridPluginSettings.CurrentDataFormat = compareResult;
                        }
                        else
                        {
                            // An unknown view type fails the whole parse, which leads
                            // LoadCommandLineArgsConfig to unselect the plugin.
                            pSts = false;
                            this.WriteLog("View type " + viewType + " is not supported", LogType.Debug);
                        }
                        break;

                    default:                       
                        break;
                }
            }

            return pSts;
        }

        /// <summary>
        /// Custom string compare to check case mismatch
        /// </summary>
        /// <param name="sKey"></param>
        /// <param name="selectedVal"></param>
        /// <param name="querySettingsType"></param>
        /// <returns></returns>
        private bool CompareStringIgnoreCase(string sKey, out string selectedVal, System.Collections.IDictionary querySettingsType)
        {
            bool isFound = false;
            selectedVal = string.Empty;
            // The OrdinalIgnoreCase dictionary maps each key to itself so a lookup returns the
            // original casing. Keys that differ only in case make Add throw, and a null sKey makes
            // ContainsKey throw.
            Dictionary<string, string> customStr = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (object key in querySettingsType.Keys)
            {
                customStr.Add(key.ToString(), key.ToString());
            }
            if (customStr.ContainsKey(sKey))
            {
                isFound = true;
                selectedVal = customStr[sKey];
            }
            return isFound;
        }

        #endregion Command Line Methods
        /// <summary>
        /// Raw rows as received from the query or parametric worker; they are only replaced or
        /// cleared, never formatted in place.
        /// </summary>
        private DataView reportDataView;
        /// <summary>
        /// Output of FormatData, read by the grid loader and both exporters.
        /// </summary>
        private DataView formattedDataView;

        private string queryType;
    }
}
