/*
 * Provides a query plugin that lets PritaLio gather data files and folders into named groups and
 * apply data filters. It returns either those groups or one flattened table of their parsed rows.
 * PritaLio drives it through MessageFromPritaLio: OnLoaded restores the grouping collection and
 * filter manager from serialized configuration, GetCurrentConfiguration writes them back, and
 * GetData runs the parse on a cancellable background worker whose completion handler reports
 * QueryComplete. The grouping collection and filter manager are shared by the UI, the query path
 * and the command-line path. Replacing either one through its property attaches the handler that
 * tells PritaLio the selection changed. In command-line mode the argument list is validated, then
 * parsed into groups and filters, and success or failure is reported back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.PritaLio.PritaLioInterface;
 
namespace RALNOZA.PritaLio.Plugins.QueryPlugins
{
    /// <summary>
    /// The MEF Export attribute registers the class under the QueryPlugin contract, so a
    /// composition container importing QueryPlugin can discover it.
    /// </summary>
    [Export(typeof(QueryPlugin))]
    public class FileFolderQueryPlugin : QueryPlugin
    {
        #region fields
        /// <summary>
        /// These are command-line switches. ParseCommandLineArgs reads -g as a group name followed
        /// by paths, -r as turning on subfolder inclusion for later paths, and -datafilter as a
        /// filter definition. ValidateCommandLineArgs also accepts -sql on its own as enough.
        /// </summary>
        public const string FileFolderDataFileOption = "-d";
        public const string FileFolderGroupDataFilesOption = "-g";
        public const string FileFolderGroupRecussiveFilesOption = "-r";
        private const string FileFolderDataFilterOption = "-datafilter";
        public const string FileFolderSonarSql = "-sql";


        private FileFolderQueryPluginUserInterface fileFolderUI;
        private FileSystemItemsGroupingCollection fileFolderGroupingColl;
        private DataFilterManager dataFilterManager;
        /// <summary>
        /// The worker is recreated on each GetData request. worker_DoWork and
        /// CreateTempGroupingCollection read its CancellationPending flag, and GetFlatData hands it
        /// to the converters.
        /// </summary>
        private CancellableBackgroundWorker queryDataWorker;

        /// <summary>
        /// These are the configuration keys under which the grouping collection and filter manager
        /// are stored as serialized strings. GetCurrentConfiguration writes them and
        /// LoadConfiguration reads them back.
        /// </summary>
        readonly string serializedGroupCollectionKey = "GroupingCollection";
        readonly string serializedFilterManagerKey = "FilterManager";
        #endregion

        #region Properties

        /// <summary>
        /// Creates the grouping collection on first read, so callers never see null before a
        /// configuration has been loaded.
        /// </summary>
        public FileSystemItemsGroupingCollection FileSystemItemsGroupingColl
        {
            get
            {
                if (fileFolderGroupingColl == null)
                {
                    fileFolderGroupingColl = new FileSystemItemsGroupingCollection();
                    // The handler is attached whenever a collection is created or assigned, so
                    // edits in the restored or reset instance still reach PritaLio.
                    fileFolderGroupingColl.ObjectChanged += FileFolderGroupingCollection_ObjectChanged;
                }
                return fileFolderGroupingColl;
            }
            set
            {
                fileFolderGroupingColl = value;
                // Assigning a collection attaches the handler to the new instance, which is how
                // deserialized and reset collections stay wired to PritaLio.
                fileFolderGroupingColl.ObjectChanged += FileFolderGroupingCollection_ObjectChanged;
            }
        }

        /// <summary>
        /// Creates the filter manager lazily in the same way as the grouping property. The setter
        /// attaches FilterManager_ObjectChanged to each assigned instance, including deserialized
        /// ones.
        /// </summary>
        public DataFilterManager FilterManager
        { 
            get
            {
                if (dataFilterManager == null)
                {
                    dataFilterManager = new DataFilterManager();
                    dataFilterManager.ObjectChanged += FilterManager_ObjectChanged;
                }
                return dataFilterManager;
            }
            set
            {
                dataFilterManager = value;
                dataFilterManager.ObjectChanged += FilterManager_ObjectChanged;
            }
        }

        void FilterManager_ObjectChanged(string propertyName)
        {
            // Only these two property names change whether a query is possible, so other filter
            // edits send no message to PritaLio.
            if (propertyName == "FilterCollection" || propertyName == "IsSelected")
            {
                // messaging pritalio about the change as selection will be enabled/disabled
                this.MessageToPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.SelectionChanged });
            }
        }
       
        /// <summary>
        /// Unlike the filter handler, this one forwards a change of any property in the grouping
        /// collection.
        /// </summary>
        void FileFolderGroupingCollection_ObjectChanged(string propertyName)
        {
            // messaging pritalio about the change as selection will be enabled/disabled
            this.MessageToPritaLio(new PritaLioMessage() { MessageType = PritaLioMessageType.SelectionChanged });
        }
        #endregion


        /// <summary>
        /// Called on OnLoaded. It restores each object from its serialized string when one is
        /// stored, or falls back to a fresh default, then pushes both into the UI. The group key is
        /// tested with IsNullOrEmpty while the filter key uses IsNullOrWhiteSpace, so a
        /// whitespace-only filter entry resets the manager but a whitespace-only group entry is
        /// handed to the deserializer.
        /// </summary>
        private void LoadConfiguration()
        {
            // So that we dont have to load the configuration all the time when the collection is present
            if(!String.IsNullOrEmpty(Configuration.GetConfigurationValue(serializedGroupCollectionKey)))
                FileSystemItemsGroupingColl = CommonFunctions.DeserializeString<FileSystemItemsGroupingCollection>(Configuration.GetConfigurationValue(serializedGroupCollectionKey));
            else
                ResetGroupingCollection();

            if(!string.IsNullOrWhiteSpace(Configuration.GetConfigurationValue(serializedFilterManagerKey)))
                FilterManager = CommonFunctions.DeserializeString<DataFilterManager>(Configuration.GetConfigurationValue(serializedFilterManagerKey));
            else
                ResetFilterManager();

            // initialize context for ui elements based on the folder item collection
            InitializeDataContext();
        }

        public override UserControl UserInterface
        {
            get { return FileFolderUI; }
        }

        /// <summary>
        /// The UI is created on first access with whichever collection and filter manager exist at
        /// that moment. Later replacements reach the UI only through InitializeDataContext.
        /// </summary>
        public FileFolderQueryPluginUserInterface FileFolderUI
        {
            get
            {
                // load only on demand
                if (this.fileFolderUI == null)
                    this.fileFolderUI = new FileFolderQueryPluginUserInterface(FileSystemItemsGroupingColl, FilterManager);
                return fileFolderUI;
            }
        }

        public FileFolderQueryPlugin()
            : base()
        {
            // The same name is compared against the command-line query plugin value in
            // SelectQueryPluginCmdMode and sent as PluginObject in command-line results.
            PluginName = "File Folder Query";
        }

        /// <summary>
        /// All messages from Main window are received here first
        /// </summary>
        /// <param name="msg"></param>
        public override void MessageFromPritaLio(PritaLioMessage msg)
        {
            // The base handler runs before the switch and receives the message even when it is
            // null.
            base.MessageFromPritaLio(msg);
            if (msg != null)
            {
                switch (msg.MessageType)
                {
                    // Stores the current state under the two keys that LoadConfiguration reads
                    // back on OnLoaded.
                    case PritaLioMessageType.GetCurrentConfiguration:
                        // serialize all datafile/folder items and pass to ui
                        this.Configuration.AddNewConfiguration(this.serializedGroupCollectionKey, CommonFunctions.SerializeToString(FileSystemItemsGroupingColl));
                        this.Configuration.AddNewConfiguration(this.serializedFilterManagerKey, CommonFunctions.SerializeToString(FilterManager));
                        break;
                    case PritaLioMessageType.OnLoaded:
                        LoadConfiguration();
                        break;

                    // Replaces both objects with defaults, relying on the property setters to
                    // attach the change handlers, and then rebinds the UI to the new instances.
                    case PritaLioMessageType.ResetWorkspace:
                        ResetGroupingCollection();
                        ResetFilterManager();
                        InitializeDataContext();
                        break;

                    // A new worker is built for each request and gets the message as its argument.
                    // The progress window's cancel action only requests cancellation;
                    // worker_DoWork and CreateTempGroupingCollection are where that request is
                    // checked.
                    case PritaLioMessageType.GetData:
                        GC.Collect();
                        this.queryDataWorker = new CancellableBackgroundWorker();
                        this.queryDataWorker.DoWork += worker_DoWork;
                        this.queryDataWorker.RunWorkerCompleted += worker_RunWorkerCompleted;
                        this.queryDataWorker.WorkerSupportsCancellation = true;
                        PritaLioGlobalInformation.ShowProgressWindow("Parsing data...", true, new Action(() => this.queryDataWorker.CancelAsync()), false);
                        this.queryDataWorker.RunWorkerAsync(msg);
                        break;

                    case PritaLioMessageType.CommandLineModeSelectedPlugins:
                        // Arguments must be a dictionary whose cmd entry is a string sequence; any
                        // other shape makes these casts throw.
                        List<string> selectedPlugins = ((IEnumerable<string>)((Dictionary<string, object>)msg.Arguments)["cmd"]).Cast<object>().Select(x => x.ToString()).ToList();
                        SelectQueryPluginCmdMode(selectedPlugins);
                        break;

                    case PritaLioMessageType.CommandLineModeArguments:
                        LoadCommandLineArgsConfig(msg);
                        break;
                    case PritaLioMessageType.ShowCommandLineHelp:
                        ShowHelp(FileFolderPluginHelpFile.CommandLineHelpFile);
                        break;
                    
                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Marks the plugin as selected when the arguments hold both the config-file switch and a
        /// query-plugin value equal to PluginName. It never clears IsSelected, so when those
        /// conditions fail it returns whatever selection state already exists.
        /// </summary>
        private bool SelectQueryPluginCmdMode(List<string> cmdMessage )
        {
            if (cmdMessage.Contains(Constants.CommandLineModeConfigfileArg))
            {                
                string selectedQueryPlugin = string.Empty;
                // load the query plugins
                if (cmdMessage.Contains(Constants.CommandLineModeQueryPlugin))
                {
                    selectedQueryPlugin = CommonFunctions.GetCommandLineValue(Constants.CommandLineModeQueryPlugin, cmdMessage, -1);
                    if (selectedQueryPlugin == this.PluginName)
                    {
                        this.IsSelected = true;
                    }
                }
            }
            return IsSelected;
        }

        /// <summary>
        /// Runs after worker_DoWork returns. It closes the progress window and always reports
        /// QueryComplete, whether the run finished or was cancelled.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            object resultData = null;
            Dictionary<string, object> dataArgs = new Dictionary<string, object>();
            // A cancelled run still sends QueryComplete, but with null Data and no QueryType, so
            // PritaLio can close the query without using any result.
            if (!e.Cancelled)
            {
                resultData = e.Result;
                dataArgs.Add("QueryType", "Parameter results");
            }
            PritaLioGlobalInformation.CloseProgessWindow();
            this.MessageToPritaLio(new PritaLioMessage() { Data = resultData, MessageType = PritaLioMessageType.QueryComplete, Arguments = dataArgs });
            GC.Collect();
        }

        /// <summary>
        /// Cancellation is checked only after ProcessGetQueryMessage returns. A cancelled request
        /// therefore still runs the parse, or breaks out of it early, and any result it produced is
        /// thrown away.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            PritaLioMessage msg = e.Argument as PritaLioMessage;
            object result = ProcessGetQueryMessage(msg);
            if (this.queryDataWorker.CancellationPending)
            {
                e.Cancel = true;
                result = null;
            }
            e.Result = result;
        }

        /// <summary>
        /// Chooses the result by the requested data type. For FileFolderCollection, a temporary
        /// collection of regenerated files is built when any filter value is selected or the data
        /// is QTM; only unfiltered non-QTM data returns the live grouping collection itself.
        /// TabularData parses every file of every group into one filtered table and returns its
        /// DefaultView. Any other request type, and any exception, yields null.
        /// </summary>
        private object ProcessGetQueryMessage(PritaLioMessage msg)
        {
            object resultData = null;
            string dataRequest = msg.GetDataInType<string>();
            try
            {
                if (dataRequest == PritaLioDataTypes.FileFolderCollection)
                {
                    if (HasFiltering())
                    {
                        if (FileSystemItemsGroupingColl.IsQtmData)
                        {
                            resultData = CreateTempGroupingCollection(true);
                        }
                        else
                        {
                            resultData = CreateTempGroupingCollection(true);
                        }
                    }
                    else
                    {
                        if (FileSystemItemsGroupingColl.IsQtmData)
                        {
                            resultData = CreateTempGroupingCollection(false);
                        }
                        else
                        {
                            resultData = FileSystemItemsGroupingColl;
                        }
                    }
                    WriteStatus("Parsed suite files");
                }
                else if (dataRequest == PritaLioDataTypes.TabularData)
                {
                    WriteStatus("Parsing data files...");
                    // Files from all groups are merged into one list, so the table carries no
                    // grouping. An empty list shows a message instead of parsing.
                    List<FileItem> listOfFiles = FileSystemItemsGroupingColl.GetFiles();
                    if (listOfFiles.Count > 0)
                    {
                        DataTable resultTable = GetFlatData(listOfFiles, FilterData);
                        resultData = resultTable.DefaultView;
                        WriteStatus("Parsed " + listOfFiles.Count.ToString() + " files");
                    }
                    else
                    {
                        resultData = null;
                        ShowMessage("No files selected to parse");
                        WriteStatus("No files selected to parse");
                    }
                }
                else
                {
                    resultData = null;
                }
            }
            catch (Exception ex)
            {
                ShowMessage("Error parsing data:" + ex.ToString());
                resultData = null;
            }
            return resultData;
        }

        /// <summary>
        /// Selects the converter by IsQtmData, which AddFiles and AddFolder set from the kind of
        /// data file they find. The worker is passed along with the optional row filter.
        /// </summary>
        private DataTable GetFlatData(List<FileItem> listOfFiles, Func<DataTable, DataTable> filterData = null)
        {
            DataTable resultTable = null;
            if (!FileSystemItemsGroupingColl.IsQtmData)
                resultTable = Utilities.QTMToSUITEXmlConvertor.ConvertSuiteFilesToDataTable(listOfFiles, filterData, this.queryDataWorker);
            else
                resultTable = Utilities.QTMToSUITEXmlConvertor.ConvertQtmDataToDataTable(listOfFiles, filterData, this.queryDataWorker);
            return resultTable;
        }

        /// <summary>
        /// Returns true when at least one filter has at least one selected value. For example, two
        /// filters with nothing selected plus one filter with a single selected value gives true.
        /// </summary>
        private bool HasFiltering()
        {
            bool hasFilters = false;
            FilterManager.FilterCollection.ForEach(filter => hasFilters |= (filter.FilterValues.Any(val => val.IsSelected)));
            return hasFilters;
        }

        /// <summary>
        /// Narrows the rows one filter at a time. A row must match one selected value of every
        /// filter that has a selection, so values within a filter combine as OR and separate
        /// filters combine as AND. For example, TestName values A and B plus GlobalResult FAIL keep
        /// rows whose TestName is A or B and whose GlobalResult is Failed. A null or empty table,
        /// or a null or empty filter collection, is returned unchanged.
        /// </summary>
        private DataTable FilterData(DataTable tbl)
        {
            if (tbl != null)
            {
                if (tbl.Rows.Count > 0)
                {
                    IEnumerable<DataRow> rows = tbl.AsEnumerable();
                    if (FilterManager.FilterCollection != null)
                    {
                        if (FilterManager.FilterCollection.Count > 0)
                        {
                            foreach (var filter in FilterManager.FilterCollection)
                            {
                                if (filter.FilterValues.Where(filterVal => filterVal.IsSelected == true).Count() > 0)
                                {
                                    if (filter.FilterName == "TestName" || filter.FilterName == "ParameterName")
                                    {
                                        // TestName and ParameterName filters compare each selected
                                        // value for exact equality with the column of the same
                                        // name.
                                        var query = rows.Where(row => filter.FilterValues.Where(val => val.IsSelected).Any(val =>
                                                                            row.Field<string>(filter.FilterName) == val.FilterValue));
                                        rows = query.ToList();
                                    }
                                    else if (filter.FilterName == "GlobalResult" || filter.FilterName == "TestResult")
                                    {
                                        // Convert Suite results to QuickSPR results
                                        List<string> selectedFilterVals = new List<string>();
                                        // Selected values use the FAIL and PASS spellings while
                                        // the table holds Failed and Passed, so each selected
                                        // value is translated before the comparison.
                                        filter.FilterValues.Where(val => val.IsSelected).ForEach(val => selectedFilterVals.Add(ConvertSuiteResultToQSPRResult(val.FilterValue)));
                                        // Filter results now
                                        var query = rows.Where(row => selectedFilterVals.Any(val => row.Field<string>(filter.FilterName) == val));
                                        rows = query.ToList();
                                    }
                                    else
                                    {
                                        // Any other filter name is searched for inside the
                                        // ScnValue column. The pattern matches Name__Value
                                        // followed by "_ _", or Name__Value at the very end of the
                                        // string. With filter Temp and value 25, a ScnValue ending
                                        // in Temp__25 or containing Temp__25_ _ is kept.
                                        var query = rows.Where(row => filter.FilterValues.Where(val => val.IsSelected).Any(val =>
                                                Regex.IsMatch(row.Field<string>("ScnValue"), string.Format("{0}__{1}_ _|{0}__{1}$", filter.FilterName, val.FilterValue))));
                                        rows = query.ToList();
                                    }
                                }
                            }
                            // reset the results back to the data table
                            if (rows != null && rows.Count() > 0)
                            {
                                // CopyToDataTable throws on an empty sequence. That is why an
                                // empty, columnless DataTable replaces the table when no rows
                                // survive.
                                tbl = rows.CopyToDataTable();
                            }
                            else
                            {
                                tbl = new DataTable();
                            }
                        }
                    }
                }
            }
            return tbl;
        }

        /// <summary>
        /// The comparison is case-sensitive: only exactly FAIL and PASS are translated, and any
        /// other value, such as fail, is returned as given.
        /// </summary>
        private string ConvertSuiteResultToQSPRResult(string suiteResult)
        {
            if (suiteResult == "FAIL")
                return "Failed";
            else if (suiteResult == "PASS")
                return "Passed";
            return suiteResult;
        }

        /// <summary>
        /// Parses each group separately, through FilterData when asked, and writes the rows out as
        /// files in the temporary folder. It then builds a parallel collection of groups that point
        /// at those files. A pending cancellation stops the loop before the next group and returns
        /// the groups finished so far, which worker_DoWork then discards.
        /// </summary>
        private FileSystemItemsGroupingCollection CreateTempGroupingCollection(bool filterData)
        {
            FileSystemItemsGroupingCollection coll = new FileSystemItemsGroupingCollection();
            foreach (var group in FileSystemItemsGroupingColl.FileSystemItemsGroupList)
            {
                if (queryDataWorker.CancellationPending)
                    break;
                List<FileItem> listOfFiles = group.GetFiles();
                DataTable resultTable = null;
                if (filterData)
                {
                    resultTable = GetFlatData(listOfFiles, FilterData);
                }
                else
                {
                    resultTable = GetFlatData(listOfFiles);
                }
                // Each group's parsed rows are written out as new files in the PritaLio temporary
                // folder. The new group keeps the original group name but lists only those files.
                string tempFolder = CommonFunctions.GetPritaLioTemporaryDirectoryPath();
                // Each pass writes to the same temporary folder and keeps only the paths returned
                // for this group's table.
                List<string> files = Utilities.QTMToSUITEXmlConvertor.ConvertTabularDataToFiles(resultTable, tempFolder);
                FileSystemItemsGroup newGroup = new FileSystemItemsGroup() { GroupName = group.GroupName };
                files.ForEach(suiteFile => newGroup.FileSystemItemsList.Add(new FileItem() { FullPath = suiteFile }));
                coll.FileSystemItemsGroupList.Add(newGroup);
            }
            return coll;
        }

        private void ResetGroupingCollection()
        {
            // The setter attaches the change handler before the default group is added, so PritaLio
            // hears about the reset.
            FileSystemItemsGroupingColl = new FileSystemItemsGroupingCollection();
            FileSystemItemsGroupingColl.AddDefaultGroup();
        }

        /// <summary>
        /// The setter attaches the filter change handler to the new manager, so later filter edits
        /// still reach PritaLio.
        /// </summary>
        private void ResetFilterManager()
        {
            FilterManager = new DataFilterManager();
        }

        /// <summary>
        /// In any mode other than Normal this method neither creates nor updates the UI.
        /// </summary>
        private void InitializeDataContext()
        {
            if (Constants.PritaLioMode == PritaLioModes.Normal)
            {         
                // Update the UI With the collection
                FileFolderUI.GroupingCollection = FileSystemItemsGroupingColl;
                FileFolderUI.FilterManager = FilterManager;
                FileFolderUI.SetDataContext();
            }
        }

        #region CommandLineModeFunctions

        /// <summary>
        /// Reads the cmd argument list, validates it, parses it into groups and filters, and
        /// reports CommandLinePluginSuccess or CommandLinePluginFailure together with the plugin
        /// name. Invalid arguments send no message at all. Any exception from validation or
        /// parsing, such as a path that doesn't exist, is shown as a message and no failure report
        /// is sent.
        /// </summary>
        private void LoadCommandLineArgsConfig(PritaLioMessage msg)
        {
            List<string> cmdLineArgsList = ((IEnumerable)((Dictionary<string, object>)msg.Arguments)["cmd"]).Cast<object>().Select(x => x.ToString()).ToList();
            // parse the cmd line args
            bool parserResult = false;
            bool argsValid = false;
            Dictionary<string, object> pluginDataArgs = new Dictionary<string, object>();
            try
            {
                // Validate Mandatory input parameters
                // Validate data files/ data folder exists or not. Assuming they are mandatory
                argsValid = ValidateCommandLineArgs(cmdLineArgsList);
                if (argsValid)
                {
                    parserResult = ParseCommandLineArgs(cmdLineArgsList);
                    // Send the data plugin object
                    pluginDataArgs.Add("PluginObject", PluginName);
                    if (parserResult)
                    {
                        IsSelected = true;
                        this.MessageToPritaLio(new PritaLioMessage() { Arguments = pluginDataArgs, MessageType = PritaLioMessageType.CommandLinePluginSuccess });
                    }
                    else
                    {
                        IsSelected = false;
                        this.MessageToPritaLio(new PritaLioMessage() { Arguments = pluginDataArgs, MessageType = PritaLioMessageType.CommandLinePluginFailure });
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage("Error Loading Parameters in " + PluginName + " Verify and reenter parameters \n" 
                            + ex.Message.ToString());

            }           
        }

        /// <summary>
        /// Arguments pass when they contain -g, -r or -sql, when the second element is an existing
        /// file or folder that does not start with -, or when SelectQueryPluginCmdMode accepts
        /// them. Because || short-circuits, SelectQueryPluginCmdMode, which can set IsSelected,
        /// runs only when every earlier test fails.
        /// </summary>
        private bool ValidateCommandLineArgs(List<string> cmdLineArgsList)
        {
            bool argsValid = false;
            if(cmdLineArgsList.Contains(FileFolderGroupDataFilesOption) ||
                cmdLineArgsList.Contains(FileFolderGroupRecussiveFilesOption) ||
                (  (!cmdLineArgsList[1].StartsWith("-")) && (System.IO.File.Exists(cmdLineArgsList[1]) || System.IO.Directory.Exists(cmdLineArgsList[1])  ))
                || cmdLineArgsList.Contains(FileFolderSonarSql)
                || SelectQueryPluginCmdMode(cmdLineArgsList)
              )
            {
                argsValid = true;
            }
            return argsValid;
        }

        /// <summary>
        /// Walks the arguments left to right, keeping a current group name, a recursive flag and a
        /// flag that allows paths to be read, and stops at the first group whose files fail to
        /// load. -g consumes the next argument as the group name, -r turns on subfolder inclusion
        /// for later groups, and -datafilter adds a filter with all its values selected. Any other
        /// switch except -cmd blocks the following paths until one of those three switches appears.
        /// </summary>
        private bool ParseCommandLineArgs(List<string> cmdLineArgsList)
        {
            bool argsLoaded = true;
            List<string> grpFiles;
            string grpName = string.Empty;
            string filterName = string.Empty;
            List<string> filterValues = new List<string>();
            bool addToDirectory = false;
            bool validDirectory = true;

            for (int i = 0; i < cmdLineArgsList.Count; i++)
            {
                if (argsLoaded == true)
                {
                    switch (cmdLineArgsList[i])
                    {
                        case FileFolderGroupDataFilesOption:
                            grpName = cmdLineArgsList[++i];
                            validDirectory = true;
                            break;

                        case FileFolderGroupRecussiveFilesOption:
                            addToDirectory = true;
                            validDirectory = true;
                            break;
                        case FileFolderDataFilterOption:
                            filterName = CommonFunctions.GetCommandLineValueForDataFilters(i, cmdLineArgsList, out filterValues);
                            DataFilter filter = new DataFilter();
                            filter.FilterName = filterName;
                            foreach (var value in filterValues)
                            {
                                filter.FilterValues.Add(new FilterVal() { IsSelected = true, FilterValue = value });
                            }
                            FilterManager.FilterCollection.Add(filter);
                            validDirectory = true;
                            break;
                        default:
                            if (!(cmdLineArgsList[i].StartsWith("-")) && (validDirectory != false))
                            {
                                grpFiles = new List<string>(); ;
                                // Collects consecutive non-switch arguments into one group and
                                // leaves i on the last one consumed, so the outer loop resumes at
                                // the next switch. Trace with -g G a b -r: a and b are added, i
                                // stops at b, and -r is read next. The final argument is added
                                // only when -f appears somewhere in the list; otherwise the scan
                                // stops on it without adding it.
                                for (int j = i; j < cmdLineArgsList.Count; j++)
                                {
                                    if (j == (cmdLineArgsList.Count - 1) && !cmdLineArgsList.Contains("-f"))
                                    {
                                        i = j;
                                        break;
                                    }
                                    if (cmdLineArgsList[j].StartsWith("-"))
                                    {
                                        i = j - 1;
                                        break;
                                    }
                                    grpFiles.Add(cmdLineArgsList[j]);
                                    i = j;
                                }
                                argsLoaded = AddGroupFiles(grpName, grpFiles, addToDirectory);
                            }
                            else if (cmdLineArgsList[i] != "-cmd")
                            {
                                    validDirectory = false;
                            }
                            break;
                    }
                }
                else
                {
                    return argsLoaded;
                }
            }
            return argsLoaded;
        }
        
        /// <summary>
        /// Puts the loaded items into a group. With no group name and no groups yet, a default
        /// group is created and given the items; with a name, a new group is appended. With no name
        /// while groups already exist, the items are not stored. The return value reflects only
        /// whether every path was valid.
        /// </summary>
        private bool AddGroupFiles(string groupName, List<string> fileFolderList, bool isRecurssive)
        {           
            ObservableCollection<FileSystemItem> groupFiles = new ObservableCollection<FileSystemItem>();
            bool result = false;

            //add data files to the collection
            result = AddFoldersAndFiles(fileFolderList.ToArray(), true, groupFiles, isRecurssive);
            if (FileSystemItemsGroupingColl.FileSystemItemsGroupList != null && FileSystemItemsGroupingColl.FileSystemItemsGroupList.Count == 0 && String.IsNullOrEmpty(groupName))
            {
                FileSystemItemsGroupingColl.AddDefaultGroup();
                FileSystemItemsGroupingColl.FileSystemItemsGroupList[0].FileSystemItemsList = groupFiles;
            }
            else if (!String.IsNullOrEmpty(groupName))
            {
                FileSystemItemsGroupingColl.FileSystemItemsGroupList.Add(new FileSystemItemsGroup() { FileSystemItemsList = groupFiles, GroupName = groupName });
            }   
            return result;
        }
          
        /// <summary>
        /// Splits the paths into folders and files by their attributes, adds both kinds to coll,
        /// and returns false if any of them was rejected. File.GetAttributes throws for a path that
        /// doesn't exist, so such a path ends the whole call.
        /// </summary>
        private bool AddFoldersAndFiles(string[] files, bool addingDataFiles, ObservableCollection<FileSystemItem> coll, bool includeSubFolder)
        {
            
            int errCount = 0;
            List<string> dirs = new List<string>();
            List<string> filesList = new List<string>();

            foreach (string path in files)
            {
                FileAttributes attr = System.IO.File.GetAttributes(path);
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    dirs.Add(path);
                else
                    filesList.Add(path);
            }

            if (filesList.Count > 0)
            {
                errCount += AddFiles(filesList.ToArray(), true, coll);
            }

            if (dirs.Count > 0)
            {
                foreach (var dir in dirs)
                {
                    errCount += AddFolder(coll, dir, includeSubFolder);
                }
            }
            
            
            if (errCount > 0)
                return false;
            
            return true;
        }

        // Add files to the collection. If file is a suite file, it checks for the file extension
        private int AddFiles(string[] sourceFiles, bool addingDataFiles, ObservableCollection<FileSystemItem> coll)
        {
            // Data files are sorted by content type. A QSPR file sets IsQtmData to false and a QTM
            // file sets it to true, so the last valid file decides the flag for the whole
            // collection; adding a QSPR file and then a QTM file leaves it true. Any other file is
            // logged, counted as invalid and left out of coll.
            List<string> invalidFiles = new List<string>();
            foreach (string sourceFile in sourceFiles)
            {
                if (addingDataFiles)
                {
                    // Addings data files 
                    if (Utilities.QTMToSUITEXmlConvertor.IsQsprFile(sourceFile))
                    {
                        coll.Add(new FileItem() { FullPath = sourceFile });
                        FileSystemItemsGroupingColl.IsQtmData = false;
                    }
                    else if (CommonFunctions.IsQtmFile(sourceFile))
                    {

                            coll.Add(new FileItem() { FullPath = sourceFile, IsSuiteFile = false });
                            FileSystemItemsGroupingColl.IsQtmData = true;
                    }
                    else
                    {
                        // Invalid data file
                        invalidFiles.Add(sourceFile);                        
                        WriteLog("Invalid data file " + sourceFile + " Parsing skipped", LogType.Warning);
                    }
                }
                else
                {
                    // Validating mapping file
                    if (CommonFunctions.IsFormatDescriptorFile(sourceFile))
                    {
                        coll.Add(new FileItem() { FullPath = sourceFile });
                    }
                    else
                    {
                        // Invalid mapping file
                        invalidFiles.Add(sourceFile);
                        WriteLog("Invalid Format descriptor file " + sourceFile + " Parsing skipped", LogType.Warning);
                    }
                }
            }

            //Return number invalid of files
            return invalidFiles.Count;
        }

        /// <summary>
        /// Returns zero when the folder was added and a non-zero count when it is not an existing
        /// directory. Every file found under the folder is scanned, and any QTM file among them
        /// sets IsQtmData to true; this method never sets the flag to false.
        /// </summary>
        private int AddFolder(ObservableCollection<FileSystemItem> coll, string dir, bool includeSubFolder)
        {           
            List<string> invalidDirectories = new List<string>();
            DirectoryInfo folder = null;

            try
            {
                folder = new DirectoryInfo(dir);
            }
            catch (ArgumentException)
            {
                invalidDirectories.Add(dir);
            }
            if (!Directory.Exists(folder.FullName))
            {
                invalidDirectories.Add(dir);
            }

            if (invalidDirectories.Count == 0)
            {
                List<FileInfo> allFiles = new List<FileInfo>();
                allFiles = CommonFunctions.GetFiles(folder, true);
                foreach (var file in allFiles)
                {
                    if (CommonFunctions.IsQtmFile(file.FullName.ToString()))
                    {
                        FileSystemItemsGroupingColl.IsQtmData = true;
                    }
                }

                FolderItem folderItem = new FolderItem() { FullPath = folder.FullName };
                var newFolderItem = folderItem;
                // With subfolders included, the folder item goes into the collection's default
                // group when one exists, bypassing coll. Otherwise, or when subfolders are not
                // included, it goes into coll.
                if (includeSubFolder)
                {
                    newFolderItem.IncludeSubFolders = true;
                    if (FileSystemItemsGroupingColl.HasDefaultGroup)
                    {
                        FileSystemItemsGroupingColl.FileSystemItemsGroupList.Where(grp => grp.GroupName == FileSystemItemsGroupingColl.DefaultGroupName).First().FileSystemItemsList.Add(newFolderItem);
                    }
                    else
                    {
                        coll.Add(newFolderItem);
                    }
                }
                else
                {
                    coll.Add(newFolderItem);
                }
            }
            return invalidDirectories.Count;
        }

        #endregion

    }
}
