/*
 * Collects test-run messages into an in-memory DataTable that a WPF data grid displays, and
 * exports those rows to Excel and CSV files when logging is switched off or when a button is
 * clicked. Messages arrive either as typed MsgData through ProcessMessage or as plain strings
 * through OnGenericParamMessage, which feeds OnGenericMessage. OnGenericMessage builds one MsgData
 * per test and hands finished results to OnTestResult, and row generation runs through
 * TestData.GenerateData on the UI thread. Settings live in the static DataLoggingConfig, which is
 * shared with TestData, and round-trip as parallel name/value lists through PlugInConfigInfo. Unit
 * start rebuilds the grid table and records tester configuration, and unit end appends stop time
 * and result, switches logging off and saves the grid layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RALNOZA.QTMInterface;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.ZaldaLin.Libraries.ExcelLibrary;
using System.IO;
using QsprMiscShared.Utilities;
using RALNOZA.QsprShared.Dialogs;
using RALNOZA.PritaLio.Plugins.ResultPlugins;
using System.Threading;
using System.Windows.Threading;
using RALNOZA.QTMSecurity;
using System.Diagnostics;
using System.Data.Common;
using System.Xml.Serialization;

namespace RALNOZA.TestResultsLite
{
    public partial class TestResultsLite : UserControl
    {
        #region Methods

        /// <summary>
        /// Setting keys that the PlugInConfigInfo getter writes and its setter's switch matches.
        /// The string value, not the constant's name, is what gets stored, so changing any string
        /// stops previously saved configurations from being read back for that setting.
        /// </summary>
        private const string ENABLEGRID = "EnableGrid";
        private const string ENABLEEXCELLOG = "EnableExcelLog";
        private const string PROMPTINVALIDGROUPNAME = "PromptInvalidExcelMap";
        private const string SHOWCHARVALUE = "ShowCharValue";
        private const string EXCELFILENAME = "ExcelFileName";
        private const string XML_FILE_PATH = "XmlFilePath";
        private const string WRITE_XML = "WriteXml";
        private const string EXCELTEMPLATE = "ExcelTemplate";
        private const string FILELOCATION = "FileLocation";
        private const string GROUPNAME = "GroupName";
        private const string OUTPUTFILE = "OutputFile";
        private const string VIEWTYPE = "ViewType";
        private const string ALLUNITSFORMATOPTION = "AllUnitsFormation";
        private const string FILEOPTION = "FileOption";
        private const string ARRAY_INDEX_SEP = "::";
        private const string COLOR_EXCEL_CELLS = "ColorExcelCells";
        private const string OPEN_EXCEL_AFTER_RUN = "OpenExcelAfterTestRun";
        private const string MAX_VISIBLE_ARRAY_SIZE = "MaxVisibleArraySize";
        private const string AUTO_SCROLL_GRID = "AutoScrollGrid";
        private const string ENABLE_VISIBLE_ARRAY_SIZE = "EnableVisibleArraySize";
        private const string SHOW_TESTS_WITHOUT_PARAMETERS = "ShowTestsWithoutParameters";
        private const string SHOW_LINKED_TREE_NAME_COLUMN = "ShowLinkedTreeNameColumn";
        private const string LINES_TO_KEEP = "LinesToKeep";
        private const string WRITE_CSV = "WriteCsv";
        /// <summary>
        /// Two-column Name/Value table. InitGrid creates it and WriteConfiguration fills it with
        /// the tester configuration at unit start.
        /// </summary>
        private DataTable tTesterConfig;
        /// <summary>
        /// Forwards to TestData.DataLoggingConfig, so this control and TestData read and write one
        /// shared settings object. Assigning a new SerialConfig here replaces it for both.
        /// </summary>
        public static SerialConfig DataLoggingConfig { get { return TestData.DataLoggingConfig; } set { TestData.DataLoggingConfig = value; } }
        private DateTime testStartTime = DateTime.Now;
        /// <summary>
        /// The MsgData being assembled from generic messages between "StartTest" and "TestResult".
        /// The other generic message types dereference it, so a message arriving before any
        /// "StartTest" throws, and OnGenericMessage's catch traces it.
        /// </summary>
        private MsgData currRealTimeMsgData;
        /// <summary>
        /// TesterConfigurationInfo entries for the current unit. AddConfigForUnitStart points this
        /// at the PhoneStart payload's own list and adds entries to it, and it is later passed to
        /// GenerateData, the Excel exporter and the intermediate config file.
        /// </summary>
        private ArrayList testerConfigList = new ArrayList();
        /// <summary>
        /// Reallocated as a fresh 2 by 256 array in the constructor and again on every unit start.
        /// </summary>
        public string[,] LimitsArray;
        /// <summary>
        /// Unit name while a unit runs. It is set at unit start, may be overwritten through
        /// GenerateData's out parameter, and is cleared at unit end.
        /// </summary>
        private string strCurrUnitName = "";
        /// <summary>
        /// Keeps the unit name after strCurrUnitName is cleared, so the Excel export of a table
        /// without a UUT_SN column still has a name to save under.
        /// </summary>
        private string strLastUnitName = "";
        /// <summary>
        /// Rows shown in the grid. CreateGridTable disposes and replaces the whole table, then
        /// rebinds the grid to the new table's view.
        /// </summary>
        private DataTable tableGrid = new DataTable();
        /// <summary>
        /// Grid column settings. LoadLayout reads them from the settings file, CreateGridTable
        /// applies them, and WriteGridLayoutFile captures and saves them.
        /// </summary>
        private ParameterViewUISettings uiSettings = new ParameterViewUISettings();
        /// <summary>
        /// The same instance is returned by every PlugInConfigInfo get, with new name and value
        /// lists attached each time.
        /// </summary>
        ConfigInfo configInfo = new ConfigInfo();
        /// <summary>
        /// True when at least one tester configuration entry has PartOfUnitID set. It decides
        /// whether the grid's leading columns come from those entries or are a single UUT_SN
        /// column.
        /// </summary>
        public static bool TesterConfigHasSerialNumber { get { return TestData.TesterConfigHasSerialNumber; } set { TestData.TesterConfigHasSerialNumber = value; } }
        private int FileNumber;
        /// <summary>
        /// This queue and the mutex below are both replaced with fresh instances each time
        /// ClearGrid runs.
        /// </summary>
        private Queue messageQueue = new Queue();
        private Mutex mutMessageQueue = new Mutex(false);
        /// <summary>
        /// Acquired and then released at once when the "Exit" menu message is handled.
        /// </summary>
        private Mutex mutex = new Mutex(false);

        /// <summary>
        /// The settings file must be loaded before CreateGridTable, because building the table
        /// reads ShowLinkedTreeNameColumn to decide whether the linked-tree column is added.
        /// </summary>
        public TestResultsLite()
        {
            this.InitializeComponent();

            DataLoggingConfig = new SerialConfig();
            LimitsArray = new string[2, 256];

            // load DataLoggingConfig form File
            DataLoggingConfig = ConfigurationUI.LoadDataLogConfigFile();

            // Start Dataset section.
            CreateGridTable("");
        }

        /// <summary>
        /// Converts the settings to and from two parallel ArrayLists, where index i of the names
        /// list pairs with index i of the values list. Every value is carried as a string.
        /// </summary>
        public ConfigInfo PlugInConfigInfo
        {
            get
            {
                // The lists are rebuilt on each get, but they are attached to the same configInfo
                // field object, so a reference returned by an earlier get now carries the new
                // lists.
                configInfo.PlugInName = "UltraResults";
                ArrayList arPlugInConfigNames = new ArrayList();
                ArrayList arPlugInConfigValues = new ArrayList();

                arPlugInConfigNames.Add(ENABLEGRID);
                // bool.ToString gives "True" or "False", which the setter's Boolean.Parse and
                // Convert.ToBoolean both accept.
                arPlugInConfigValues.Add(DataLoggingConfig.EnableGrid.ToString());

                arPlugInConfigNames.Add(ENABLEEXCELLOG);
                arPlugInConfigValues.Add(DataLoggingConfig.EnableExcelLog.ToString());

                arPlugInConfigNames.Add(PROMPTINVALIDGROUPNAME);
                arPlugInConfigValues.Add(DataLoggingConfig.PromptInvalidGroupName.ToString());

                arPlugInConfigNames.Add(EXCELFILENAME);
                arPlugInConfigValues.Add(DataLoggingConfig.ExcelFileName);

                arPlugInConfigNames.Add(EXCELTEMPLATE);
                arPlugInConfigValues.Add(DataLoggingConfig.ExcelTemplate);

                arPlugInConfigNames.Add(FILELOCATION);
                arPlugInConfigValues.Add(DataLoggingConfig.FileLocation);

                arPlugInConfigNames.Add(GROUPNAME);
                arPlugInConfigValues.Add(DataLoggingConfig.GroupName);

                arPlugInConfigNames.Add(OUTPUTFILE);
                arPlugInConfigValues.Add(DataLoggingConfig.OutputFile);

                arPlugInConfigNames.Add(VIEWTYPE);
                // Enums are written by member name. The setter turns the name back into the enum
                // with Enum.Parse, for example "NoExcelLogging".
                arPlugInConfigValues.Add(DataLoggingConfig.ViewType.ToString());


                arPlugInConfigNames.Add(ALLUNITSFORMATOPTION);
                arPlugInConfigValues.Add(DataLoggingConfig.AllUnitsFormatOption.ToString());

                arPlugInConfigNames.Add(FILEOPTION);
                arPlugInConfigValues.Add(DataLoggingConfig.FileOption.ToString());

                arPlugInConfigNames.Add(COLOR_EXCEL_CELLS);
                arPlugInConfigValues.Add(DataLoggingConfig.EnableExcelCellColoring.ToString());

                arPlugInConfigNames.Add(OPEN_EXCEL_AFTER_RUN);
                arPlugInConfigValues.Add(DataLoggingConfig.OpenExcelAfterTestRun.ToString());

                arPlugInConfigNames.Add(MAX_VISIBLE_ARRAY_SIZE);
                arPlugInConfigValues.Add(DataLoggingConfig.MaxVisibleArraySize.ToString());

                arPlugInConfigNames.Add(AUTO_SCROLL_GRID);
                arPlugInConfigValues.Add(DataLoggingConfig.AutoScrollGrid.ToString());

                arPlugInConfigNames.Add(ENABLE_VISIBLE_ARRAY_SIZE);
                arPlugInConfigValues.Add(DataLoggingConfig.EnableVisibleArraySize.ToString());

                arPlugInConfigNames.Add(SHOW_TESTS_WITHOUT_PARAMETERS);
                arPlugInConfigValues.Add(DataLoggingConfig.ShowTestsWithoutParameters.ToString());

                arPlugInConfigNames.Add(SHOWCHARVALUE);
                arPlugInConfigValues.Add(DataLoggingConfig.ShowCharValue.ToString());

                arPlugInConfigNames.Add(XML_FILE_PATH);
                arPlugInConfigValues.Add(DataLoggingConfig.XmlPath);

                arPlugInConfigNames.Add(WRITE_XML);
                arPlugInConfigValues.Add(DataLoggingConfig.WriteXml.ToString());

                arPlugInConfigNames.Add(SHOW_LINKED_TREE_NAME_COLUMN);
                arPlugInConfigValues.Add(DataLoggingConfig.ShowLinkedTreeNameColumn.ToString());

                arPlugInConfigNames.Add(LINES_TO_KEEP);
                // Stored as text, either "ALL" or a row count. WriteData interprets it when it
                // trims old rows.
                arPlugInConfigValues.Add(DataLoggingConfig.LinesToKeep.ToString());

                arPlugInConfigNames.Add(WRITE_CSV);
                arPlugInConfigValues.Add(DataLoggingConfig.EnableCSVLog.ToString());

                configInfo.PlugInConfigValues = arPlugInConfigValues;
                configInfo.PlugInConfigNames = arPlugInConfigNames;

                return configInfo;
            }
            // Clears the grid, adopts the given ConfigInfo and starts from a new SerialConfig, so
            // any setting missing from the names list keeps the SerialConfig default. For example,
            // names [EnableGrid, ViewType] with values ["False", "NoExcelLogging"] turn the grid
            // off, set the view type and leave everything else at its default.
            set
            {
                try
                {
                    ClearGrid();

                    configInfo = value;

                    ArrayList arPlugInConfigValues = configInfo.PlugInConfigValues;
                    ArrayList arPlugInConfigNames = configInfo.PlugInConfigNames;

                    // Position in the values list, kept in step with the names loop. Each matched
                    // case advances it by one.
                    int i = new int();
                    i = 0;
                    DataLoggingConfig = new SerialConfig();
                    foreach (string strTmp in arPlugInConfigNames)
                    {
                        switch (strTmp)
                        {
                            case ENABLEGRID:
                                // Boolean.Parse throws on null or non-boolean text. The empty
                                // catch below then ends the loop, so settings read before the
                                // failure stay applied and the rest stay at their defaults.
                                DataLoggingConfig.EnableGrid = System.Boolean.Parse((string)arPlugInConfigValues[i]);
                                ++i;
                                break;

                            case ENABLEEXCELLOG:
                                DataLoggingConfig.EnableExcelLog = System.Boolean.Parse((string)arPlugInConfigValues[i]);
                                ++i;
                                break;

                            case PROMPTINVALIDGROUPNAME:
                                DataLoggingConfig.PromptInvalidGroupName = System.Boolean.Parse((string)arPlugInConfigValues[i]);
                                ++i;
                                break;

                            case SHOWCHARVALUE:
                                DataLoggingConfig.ShowCharValue = System.Boolean.Parse((string)arPlugInConfigValues[i]);
                                ++i;
                                break;

                            case EXCELFILENAME:
                                DataLoggingConfig.ExcelFileName = (string)arPlugInConfigValues[i];
                                ++i;
                                break;

                            case XML_FILE_PATH:
                                DataLoggingConfig.XmlPath = (string)arPlugInConfigValues[i];
                                ++i;
                                break;

                            case WRITE_XML:
                                DataLoggingConfig.WriteXml = Convert.ToBoolean(arPlugInConfigValues[i]);
                                ++i;
                                break;

                            case EXCELTEMPLATE:
                                DataLoggingConfig.ExcelTemplate = (string)arPlugInConfigValues[i];
                                ++i;
                                break;

                            case FILELOCATION:
                                DataLoggingConfig.FileLocation = (string)arPlugInConfigValues[i];
                                ++i;
                                break;

                            case GROUPNAME:
                                DataLoggingConfig.GroupName = (string)arPlugInConfigValues[i];
                                ++i;
                                break;

                            case OUTPUTFILE:
                                DataLoggingConfig.OutputFile = (string)arPlugInConfigValues[i];
                                ++i;
                                break;

                            case VIEWTYPE:
                                // Enum.Parse also accepts a numeric string. Any text that matches
                                // neither a member name nor a number throws, which stops the loop
                                // as described above.
                                DataLoggingConfig.ViewType = (SerialConfig.ViewTypes)Enum.Parse(typeof(SerialConfig.ViewTypes), arPlugInConfigValues[i].ToString());
                                ++i;
                                break;

                            case ALLUNITSFORMATOPTION:
                                DataLoggingConfig.AllUnitsFormatOption = (SerialConfig.AllUnitsFormatOptions)Enum.Parse(typeof(SerialConfig.AllUnitsFormatOptions), arPlugInConfigValues[i].ToString());
                                ++i;
                                break;

                            case FILEOPTION:
                                DataLoggingConfig.FileOption = (SerialConfig.FileOptions)Enum.Parse(typeof(SerialConfig.FileOptions), arPlugInConfigValues[i].ToString());
                                ++i;
                                break;
                            case COLOR_EXCEL_CELLS:
                                DataLoggingConfig.EnableExcelCellColoring = Convert.ToBoolean(arPlugInConfigValues[i].ToString());
                                i++;
                                break;
                            case OPEN_EXCEL_AFTER_RUN:
                                DataLoggingConfig.OpenExcelAfterTestRun = Convert.ToBoolean(arPlugInConfigValues[i].ToString());
                                i++;
                                break;
                            case MAX_VISIBLE_ARRAY_SIZE:
                                // Int32.Parse throws on text such as "abc" or on a value outside
                                // the int range.
                                DataLoggingConfig.MaxVisibleArraySize = Int32.Parse(arPlugInConfigValues[i].ToString());
                                i++;
                                break;
                            case AUTO_SCROLL_GRID:
                                DataLoggingConfig.AutoScrollGrid = Convert.ToBoolean(arPlugInConfigValues[i].ToString());
                                i++;
                                break;
                            case ENABLE_VISIBLE_ARRAY_SIZE:
                                DataLoggingConfig.EnableVisibleArraySize = Convert.ToBoolean(arPlugInConfigValues[i].ToString());
                                i++;
                                break;
                            case SHOW_TESTS_WITHOUT_PARAMETERS:
                                DataLoggingConfig.ShowTestsWithoutParameters = Convert.ToBoolean(arPlugInConfigValues[i].ToString());
                                i++;
                                break;
                            case SHOW_LINKED_TREE_NAME_COLUMN:
                                DataLoggingConfig.ShowLinkedTreeNameColumn = Convert.ToBoolean(arPlugInConfigValues[i].ToString());
                                i++;
                                break;
                            case LINES_TO_KEEP:
                                // Kept as raw text. Only WriteData decides whether it means "ALL"
                                // or a count.
                                DataLoggingConfig.LinesToKeep = arPlugInConfigValues[i].ToString();
                                i++;
                                break;
                            case WRITE_CSV:
                                DataLoggingConfig.EnableCSVLog = Convert.ToBoolean(arPlugInConfigValues[i].ToString());
                                i++;
                                break;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        void QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
        {
            try
            {
                switch (e.UserAccessLevel)
                {
                    case AccessLevel.Engineer:
                        break;

                    case AccessLevel.Technician:
                        break;

                    case AccessLevel.Operator:
                        break;
                }
            }
            catch
            {
            }
        }

        private bool loggingStarted = false;
        /// <summary>
        /// Set to false when OnUnitEnd begins and back to true when it finishes, including after an
        /// exception, so a caller can check whether unit-end saving has completed.
        /// </summary>
        public bool IsSafeToExit = false;

        /// <summary>
        /// Acts only on transitions. Turning logging on just sets the flag. Turning it off while it
        /// is on exports to Excel and then to CSV, so setting false twice in a row exports only
        /// once.
        /// </summary>
        private bool EnableLogging
        {
            get { return loggingStarted; }
            set
            {
                if (value)
                {
                    if (!loggingStarted)
                    {
                        loggingStarted = true;
                    }
                }
                else
                {
                    if (loggingStarted)
                    {
                        loggingStarted = false;
                        // Each export checks its own setting and its row count, and marshals
                        // itself to the UI thread with a synchronous Invoke, so both files are
                        // written before this setter returns.
                        SaveDataToExcel();
                        SaveDataToCSV();
                    }
                }
            }
        }

        private void HandleStartLog()
        {
            EnableLogging = true;
        }

        private void HandleEndLog()
        {
            EnableLogging = false;
        }

        /// <summary>
        /// Reads the "SN" global variable. It returns "NA" when the variable is missing or its text
        /// is empty, so callers always get a non-empty value for MsgData and for the CSV file name.
        /// </summary>
        private string GetCurrentSerialNumber()
        {
            object serialNumberObject = GlobalInformation.GetGlobalVariable("SN");
            if (serialNumberObject == null || string.IsNullOrEmpty(serialNumberObject.ToString()))
            {
                return "NA";
            }
            return serialNumberObject.ToString();
        }

        /// <summary>
        /// Handles a string-typed message sequence: "StartTest", then any number of "StartLoop" and
        /// "OutputParam", then "TestResult". "OnStartLog" and "OnEndLog" switch logging on and off.
        /// Unknown types are ignored, and exceptions are only traced.
        /// </summary>
        public void OnGenericMessage(string messageType, GenericTestData data)
        {
            try
            {
                // Read for every message, but only "StartTest" uses it.
                string sn = GetCurrentSerialNumber();
                switch (messageType)
                {
                    case "StartTest":
                        currRealTimeMsgData = new MsgData();
                        currRealTimeMsgData.TestFullPath = data.TestFullPath;
                        currRealTimeMsgData.SerialNumber = sn;
                        currRealTimeMsgData.LoopDetails = "";
                        break;

                    case "StartLoop":
                        // Loop details build up as "name__value" pairs joined by "_ _", the same
                        // format CreateGridTable splits. For example, loops Temp=25 and then
                        // Volt=3 give "Temp__25_ _Volt__3". The else branch turns null into an
                        // empty string before appending.
                        if (!string.IsNullOrEmpty(currRealTimeMsgData.LoopDetails))
                        {
                            currRealTimeMsgData.LoopDetails += "_ _";
                        }
                        else
                        {
                            currRealTimeMsgData.LoopDetails = "";
                        }

                        currRealTimeMsgData.LoopDetails += data.LoopParamName + "__" + data.LoopParamValue;
                        break;

                    case "OutputParam":
                        // ParamResult is created on the first output parameter, and later output
                        // messages for the same test append their values to it.
                        if (currRealTimeMsgData.ParamResult == null)
                        {
                            currRealTimeMsgData.ParamResult = new ArrayList();
                        }
                        ((ArrayList)currRealTimeMsgData.ParamResult).AddRange(data.ParamValues);
                        break;

                    case "TestResult":
                        // The comparison is case-sensitive. Any text other than exactly "Passed",
                        // including null, records the test as failed.
                        if (data.TestResult != "Passed")
                        {
                            currRealTimeMsgData.Result = TestResult.Failed;
                        }
                        else
                        {
                            currRealTimeMsgData.Result = TestResult.Passed;
                        }
                        // OnTestResult queues WriteData with a reference to this object. A later
                        // "StartTest" assigns a new MsgData, so messages for the next test do not
                        // change the queued one.
                        OnTestResult(currRealTimeMsgData);
                        break;

                    case "OnStartLog":
                        HandleStartLog();
                        break;

                    case "OnEndLog":
                        // When logging was on, this triggers the Excel and CSV exports through
                        // EnableLogging.
                        HandleEndLog();
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteLine("\r\n" + DateTime.Now + " OnGenericMessage failed, Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Turns flat string arguments into a GenericTestData and forwards it under the same
        /// message type. "StartTest" uses name as the test path, "StartLoop" uses name and value,
        /// "OutputParam" builds one scalar parameter, and "TestResult" treats id "1" as passed.
        /// Other types forward an empty data object.
        /// </summary>
        public void OnGenericParamMessage(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit)
        {
            try
            {
                GenericTestData data = new GenericTestData();
                switch (messageType)
                {
                    case "StartTest":
                        data.TestFullPath = name;
                        data.Time = DateTime.Now;
                        break;

                    case "StartLoop":
                        data.LoopParamName = name;
                        data.LoopParamValue = value;
                        break;

                    case "OutputParam":
                        {
                            ParamValue p = new ParamValue();
                            p.ParamName = name;
                            p.Value = new ArrayList();
                            p.EnabledDataLogging = new ArrayList();
                            p.LL = new ArrayList();
                            p.UL = new ArrayList();

                            data.ParamValues = new List<ParamValue>();

                            int intVal = 0;
                            double dblValue = 0;
                            bool boolVal = true;
                            // The type is detected in the order int, double, bool, string. For
                            // example, "42" becomes Int, "4.2" or "1e3" becomes Double, "true"
                            // becomes Boolean and "abc" becomes String. The value itself is always
                            // stored as the original text.
                            if (Int32.TryParse(value, out intVal))
                            {
                                p.dataType = DataType.Int;
                            }
                            else if (double.TryParse(value, out dblValue))
                            {
                                p.dataType = DataType.Double;
                            }
                            else if (bool.TryParse(value, out boolVal))
                            {
                                p.dataType = DataType.Boolean;
                            }
                            else
                            {
                                p.dataType = DataType.String;
                            }

                            // Each list gets exactly one element, which matches NumElements = 1.
                            // The limits are stored as the strings passed in.
                            p.Value.Add(value);
                            p.EnabledDataLogging.Add(true);
                            p.LL.Add(lowerLimit);
                            p.UL.Add(upperLimit);

                            p.Unit = units;
                            p.NumElements = 1;
                            p.IOType = IOType.Output;
                            data.ParamValues.Add(p);
                            break;
                        }
                    case "TestResult":
                        // Only id "1" counts as passed. Any other id, including null, gives
                        // "Failed".
                        data.TestResult = (id == "1") ? "Passed" : "Failed";
                        break;
                }
                OnGenericMessage(messageType, data);
            }
            catch (Exception ex)
            {
                TraceWriter.WriteLine("\r\n" + DateTime.Now + " OnGenericParamMessage failed, Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles menu command names and always returns true. "New" also replaces the shared
        /// settings with defaults before clearing. Unrecognized names do nothing.
        /// </summary>
        public bool MenuMessages(string MenuMessage)
        {
            switch (MenuMessage)
            {
                case "New":
                    DataLoggingConfig = new SerialConfig();
                    ClearGrid();
                    break;

                case "Open":
                    ClearGrid();
                    break;

                case "Reset All":
                    ClearGrid();
                    break;

                case "Clear Test Results":
                    ClearGrid();
                    break;

                case "Exit":
                    // Blocks until the mutex can be acquired and then releases it at once. Only
                    // after that are the layout saved and Excel closed.
                    mutex.WaitOne();
                    mutex.ReleaseMutex();
                    WriteGridLayoutFile();

                    try
                    {
                        ExcelManager.CloseExcel();
                    }
                    catch (Exception exp)
                    {
                        // A failure while closing Excel is passed to WriteDataMessage and does not
                        // stop the exit handling.
                        WriteDataMessage(exp.Message);
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// Dispatches typed test messages by msgType, and unrecognized types are ignored. Handlers
        /// that have no try block of their own, such as OnUnitStart's callers, fall through to the
        /// outer catch.
        /// </summary>
        public void ProcessMessage(MsgData msgData)
        {
            try
            {
                switch (msgData.msgType)
                {
                    case TestMsgType.OnUnitStart:
                        OnUnitStart(msgData);
                        break;
                    case TestMsgType.OnUnitEnd:
                        OnUnitEnd(msgData);
                        break;
                    case TestMsgType.OnFolderEnd:
                        try
                        {
                            WriteIntermediateData();
                        }
                        catch (Exception exp)
                        {
                            WriteDataMessage("\n\non folder end  " + exp.Message);
                        }
                        break;
                    case TestMsgType.OnLoopEnd:
                        try
                        {
                            WriteIntermediateData();
                        }
                        catch (Exception exp)
                        {
                            WriteDataMessage("\non Loop  end  " + exp.Message);
                        }
                        break;
                    case TestMsgType.OnTestStart:
                        try
                        {
                            // The start time is taken from the message's own timestamp, not from
                            // the local clock.
                            testStartTime = msgData.time;
                            TraceWriter.WriteLine("Test Start: " + msgData.TestFullPath);
                        }
                        catch (Exception exp)
                        {
                            WriteDataMessage("\non test start  " + exp.Message);
                        }
                        break;

                    case TestMsgType.OnTestResult:
                        OnTestResult(msgData);
                        break;
                    case TestMsgType.OnLinkedTreeStart:                       
                        // An empty test path leaves the previous linked root name unchanged.
                        if(msgData.TestFullPath.Length > 0)
                        {
                            try
                            {
                                string PhoneConfigFileName = "";
                                // If the payload is not a PhoneStart, the file name stays empty,
                                // and Path.GetFileName("") yields an empty linked root name.
                                if (msgData.ParamResult!= null && msgData.ParamResult is PhoneStart)
                                {
                                    GetTreeFileName(((PhoneStart)msgData.ParamResult).configInfo, out PhoneConfigFileName);
                                }
                                // Only the file-name part of the configured tree path is kept. Any
                                // exception, such as invalid path characters, resets the name to
                                // empty.
                                TestData.linkedRootName = Path.GetFileName(PhoneConfigFileName);
                            }
                            catch
                            {
                                TestData.linkedRootName = "";
                            }
                        }
                        break;
                    case TestMsgType.OnLinkedTreeEnd:
                        // Clears the name set at linked-tree start.
                        TestData.linkedRootName = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                WriteDataMessage("\n" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the value of the first entry named exactly "TreeFileName", or an empty string if
        /// there is none. A null list or a non-TesterConfigurationInfo element throws inside the
        /// loop, and the exception is swallowed, leaving whatever was found up to that point.
        /// </summary>
        public void GetTreeFileName(ArrayList ConfigList, out string treeFileName)
        {
            treeFileName = "";
            try
            {
                foreach (TesterConfigurationInfo element in ConfigList)
                {
                    if (element.Name == "TreeFileName")
                    {
                        treeFileName = element.Value;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void WriteDataMessage(string message)
        {
        }

        #region GridInitialization

        /// <summary>
        /// Off the UI thread, the clear is only queued with BeginInvoke and this call returns
        /// before it happens. On the UI thread, it resets the unit names, empties the rows,
        /// recreates the configuration table, rebuilds the grid table with the default UUT_SN
        /// column and replaces the queue and mutex.
        /// </summary>
        private void ClearGrid()
        {
            if (this.InvokeRequired())
            {
                this.BeginInvoke(() =>
                {
                    ClearGrid();
                });
                return;
            }

            try
            {
                TesterConfigHasSerialNumber = false;
                strCurrUnitName = "";
                strLastUnitName = "";

                tableGrid.Rows.Clear();

                InitGrid();

                CreateGridTable("");

                mutMessageQueue = new Mutex(false);
                messageQueue = new Queue();
            }
            catch
            {
                // ignored;
            }
        }

        /// <summary>
        /// Replaces tTesterConfig with an empty Name/Value table, discarding earlier rows. Errors
        /// are reported in a message box.
        /// </summary>
        private void InitGrid()
        {
            try
            {
                tTesterConfig = new DataTable("Configuration");
                tTesterConfig.Columns.Add("Name");
                tTesterConfig.Columns.Add("Value");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Ultra Results InitGrid: " + ex.Message);
            }
        }

        private delegate void CreateGridDelegate(string strColum);

        /// <summary>
        /// The argument is a unit-ID string in the "Name__Value" pairs joined by "_ _" format, as
        /// built by GetPartOfUnitIDNameValuePairs, not a single serial number. Each pair adds a
        /// column named by its part before "__". An empty or whitespace argument gives one UUT_SN
        /// column. For example, "Station__A_ _Slot__3" gives the columns Station and Slot, followed
        /// by the fixed columns.
        /// </summary>
        private void CreateGridTable(string serialNumber)
        {
            try
            {
                if (this.InvokeRequired())
                {
                    CreateGridDelegate cg = new CreateGridDelegate(CreateGridTable);
                    // Invoke is synchronous, so the new table exists and is bound by the time a
                    // caller on another thread continues.
                    this.Dispatcher.Invoke(cg, new object[] { serialNumber });
                }
                else
                {
                    if (tableGrid != null)
                    {
                        // The old table is disposed and its reference dropped, and a collection is
                        // forced before the new table is built.
                        tableGrid.Dispose();
                    }

                    tableGrid = null;

                    GC.Collect();

                    tableGrid = new DataTable();

                    if (serialNumber.Trim() == "")
                    {
                        tableGrid.Columns.Add("UUT_SN");
                    }
                    else
                    {
                        string[] nameValueStrs = serialNumber.Split(new string[] { "_ _" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string temp in nameValueStrs)
                        {
                            try
                            {
                                string[] nameValuePair = temp.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                                // A repeated column name throws DuplicateNameException. The
                                // per-entry catch skips that entry, so only the first column with
                                // a given name is kept.
                                tableGrid.Columns.Add(nameValuePair[0]);
                            }
                            catch
                            {
                            }
                        }
                    }

                    // The fixed columns follow the unit-ID columns. The double and int columns
                    // reject non-numeric text when a row value is assigned.
                    tableGrid.Columns.Add("TestName", typeof(string));
                    tableGrid.Columns.Add("ParameterName", typeof(string));
                    tableGrid.Columns.Add("ScnValue", typeof(string));
                    tableGrid.Columns.Add("LowerLimit", typeof(string));
                    tableGrid.Columns.Add("NumValue", typeof(double));
                    tableGrid.Columns.Add("UpperLimit", typeof(string));
                    tableGrid.Columns.Add("CharValue", typeof(string));
                    tableGrid.Columns.Add("UOM", typeof(string));
                    tableGrid.Columns.Add("TestResult", typeof(string));
                    tableGrid.Columns.Add("ParamResult", typeof(string));
                    tableGrid.Columns.Add("SessionDataRID", typeof(int));
                    tableGrid.Columns.Add("ArrayParamCharResult", typeof(string));
                    tableGrid.Columns.Add("ArrayLowerLimit", typeof(double));
                    tableGrid.Columns.Add("ArrayResult", typeof(double));
                    tableGrid.Columns.Add("ArrayUpperLimit", typeof(double));
                    tableGrid.Columns.Add("ArrayParamIndex", typeof(int));
                    tableGrid.Columns.Add("Array Param Name", typeof(string));

                    if (DataLoggingConfig.ShowLinkedTreeNameColumn)
                    {
                        // GenerateData learns whether to fill this column through
                        // TestData.showLinkedTreeNameCol, which WriteData sets from the same
                        // setting.
                        tableGrid.Columns.Add("LinkedTreeName", typeof(string));
                    }

                    // Loads the saved settings before binding, so they can be applied to the new
                    // grid columns further down.
                    LoadLayout();
                    ultraGridResults.ItemsSource = tableGrid.DefaultView;

                    if (DataLoggingConfig.ShowLinkedTreeNameColumn)
                    {
                        // Indexes the grid's column collection, not the table's. If the grid has
                        // fewer than 12 columns, the exception is caught below and the saved
                        // column settings are not applied.
                        ultraGridResults.Columns[11].Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        ultraGridResults.Columns[11].Visibility = System.Windows.Visibility.Collapsed;
                    }

                    // Saved column settings are applied only when at least one column setting
                    // exists.
                    if (uiSettings.MainInputDataGridSettings != null && uiSettings.MainInputDataGridSettings.ColumnSettings.Count > 0)
                    {
                        uiSettings.MainInputDataGridSettings.LoadGridSettings(ultraGridResults);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteDataMessage("\nCreate Grid Table: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the settings path from a fixed folder, the runtime type name and ".config", so a
        /// derived control type gets its own file.
        /// </summary>
        private string GetSettingsFilePath()
        {
            return @"C:\Talvavan\QSPR\QSPRConfigurations" + "\\" + this.GetType().Name + ".config";
        }

        /// <summary>
        /// Only IOException is swallowed here. Other serialization exceptions reach the caller.
        /// </summary>
        public void SaveLayout()
        {
            try
            {
                QTMUtility.Serialize(GetSettingsFilePath(), uiSettings);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Keeps the current settings when the file is missing or cannot be deserialized. A null
        /// deserialization result is replaced with default settings.
        /// </summary>
        private void LoadLayout()
        {
            string settingsFilePath = GetSettingsFilePath();
            if (File.Exists(settingsFilePath))
            {
                try
                {
                    uiSettings = QTMUtility.Deserialize<ParameterViewUISettings>(settingsFilePath);
                    if (uiSettings == null)
                    {
                        uiSettings = new ParameterViewUISettings();
                    }
                }
                catch (Exception)
                {
                    // ignored;
                }
            }
        }

        #endregion GridInitialization

        /// <summary>
        /// Produces twelve digits: month, day, two-digit year, 24-hour hour, minute and second,
        /// each zero-padded to two digits.
        /// </summary>
        private string GetCurrentTimeStampSuffix()
        {
            DateTime time = DateTime.Now;
            string temp = time.ToString("MM")
                + time.ToString("dd") + time.ToString("yy")
                + time.ToString("HH")
                + time.ToString("mm")
                + time.ToString("ss");

            return temp;
        }

        /// <summary>
        /// Runs on the UI thread through a synchronous Invoke. It exports only when there are rows
        /// and the view type is not NoExcelLogging.
        /// </summary>
        private void SaveDataToExcel()
        {
            if (this.InvokeRequired())
            {
                this.Dispatcher.Invoke(() =>
                                {
                                    SaveDataToExcel();
                                });
                return;
            }
            TraceWriter.WriteLine("SaveDataToExcel : Saving Excel File");
            if (tableGrid != null && tableGrid.Rows.Count > 0 && DataLoggingConfig.ViewType != SerialConfig.ViewTypes.NoExcelLogging)
            {
                try
                {
                    // This takes the distinct values of UUT_SN. When unit-ID columns replace it,
                    // the whole table is exported under the unit's name.
                    DataTable individualSNs = tableGrid.Columns.Contains("UUT_SN") ? tableGrid.DefaultView.ToTable(true, "UUT_SN") : new DataTable();
                    // With a UUT_SN column, one export runs for each distinct UUT_SN value, each
                    // containing only that unit's rows. Otherwise the whole table goes out under
                    // strLastUnitName.
                    if (individualSNs.Rows.Count > 0)
                    {
                        foreach (DataRow drUUT in individualSNs.Rows)
                        {
                            // Clone copies only the schema. ImportRow then copies each matching
                            // row into that empty table.
                            DataTable data = tableGrid.Clone();
                            string serialnos = (string) drUUT["UUT_SN"];
                            // Single quotes are doubled for DataTable filter syntax, so the value
                            // SN'7 becomes the filter literal 'SN''7'.
                            string filter = string.Format("UUT_SN= '{0}' ", serialnos.Replace("'", "''"));
                            DataRow[] rows = tableGrid.Select(filter);
                            foreach (DataRow row in rows)
                                data.ImportRow(row);

                            SaveDataForEachUnit(data, serialnos);
                        }
                    }
                    else
                    {
                        SaveDataForEachUnit(tableGrid, strLastUnitName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Export to Excel");
                }
            }
        }

        /// <summary>
        /// Hands a copy of the rows, the tester configuration list, the shared settings and the
        /// unit name to ExportToExcel. Its FileCreated and ErrorMessage are read before it is
        /// disposed. An error message is shown, but the file name is still passed on.
        /// </summary>
        private void SaveDataForEachUnit(DataTable resultsData, string serialNo)
        {
            try
            {
                string FileCreated = "";
                using (ExportToExcel xlsCreator = new ExportToExcel(resultsData.Copy(), testerConfigList, DataLoggingConfig, serialNo))
                {
                    FileCreated = xlsCreator.FileCreated;
                    if (xlsCreator.ErrorMessage.ToString() != "")
                    {
                        MessageBox.Show(string.Format("{0} created with errors, {1}", DataLoggingConfig.GroupName, xlsCreator.ErrorMessage.ToString()),
                        "Export to Excel");
                    }
                }

                AddFileToExcelList(FileCreated);
            }
            catch (Exception ex)
            {
                string solution = @"Possible Solution: if Excel.exe is listed under Processes in Task Manager, end that process and click on Export to Excel again. ";
                MessageBox.Show(string.Format("\n SaveDataToExcel failed. {0} \n{1} ", ex.ToString(), solution),
                    "Errors in exporting data to Excel");
            }
        }

        private void AddFileToExcelList(string FileCreated)
        {

        }

        /// <summary>
        /// Clears the grid, switches logging on and records the unit name. When the payload carries
        /// configuration, it then sets the unit-ID flag, copies the entries into tTesterConfig,
        /// extends testerConfigList and writes the intermediate config file. Last, it rebuilds the
        /// grid table. If ParamResult is not a PhoneStart, the cast throws and the rest of unit
        /// start is skipped.
        /// </summary>
        private void OnUnitStart(MsgData msgData)
        {
            try
            {
                TraceWriter.WriteLine("Unit Start: Clear Grid");
                ClearGrid();

                // If logging is already on, this does nothing, so a unit that never ended is not
                // exported here.
                EnableLogging = true;

                strCurrUnitName = msgData.TestFullPath;

                strLastUnitName = strCurrUnitName;
                if (((PhoneStart)(msgData.ParamResult)).configInfo != null)
                {
                    // The flag is computed from the payload's entries before AddConfigForUnitStart
                    // adds its own entries to that list.
                    TesterConfigHasSerialNumber = TesterConfigHasSN(((PhoneStart)(msgData.ParamResult)).configInfo);
                    WriteConfiguration(((PhoneStart)(msgData.ParamResult)).configInfo);
                    AddConfigForUnitStart(msgData);
                    WriteIntermediateConfig();
                }

                LimitsArray = new string[2, 256];

                if (TesterConfigHasSerialNumber)
                {
                    // With unit-ID entries, those entries become the leading grid columns, for
                    // example Station and Slot, in place of UUT_SN.
                    CreateGridTable(GetPartOfUnitIDNameValuePairs(testerConfigList));
                }
                else
                {
                    CreateGridTable("");
                }

                // Queued to the UI thread. The grid then shows an empty copy while rows keep going
                // into tableGrid.
                if (!DataLoggingConfig.EnableGrid)
                {
                    this.BeginInvoke(() =>
                    {
                        DisableGrid();
                    });
                }

                TraceWriter.WriteLine("Unit Start: Done");
            }
            catch (Exception exp)
            {
                TraceWriter.WriteLine("Unit Start: " + exp.Message, "Exception");

                WriteDataMessage("\non phone start  " + exp.Message);
            }
        }

        /// <summary>
        /// The clone has the columns but no rows, so the grid shows only headers. EnableGrid
        /// rebinds the real table's view.
        /// </summary>
        private void DisableGrid()
        {
            DataTable tmp = tableGrid.Clone();
            ultraGridResults.ItemsSource = tmp.DefaultView;
        }

        private void EnableGrid()
        {
            ultraGridResults.ItemsSource = tableGrid.DefaultView;
        }

        /// <summary>
        /// Joins every PartOfUnitID entry as "Name__Value" with "_ _" between entries. For example,
        /// Station=A and Slot=3 give "Station__A_ _Slot__3". It returns an empty string when there
        /// are no such entries or when an element fails to cast.
        /// </summary>
        private string GetPartOfUnitIDNameValuePairs(ArrayList configList)
        {
            try
            {
                string nameValueList = "";

                foreach (TesterConfigurationInfo element in configList)
                {
                    if (element.PartOfUnitID)
                    {
                        if (nameValueList != "")
                        {
                            nameValueList += "_ _";
                        }
                        nameValueList += element.Name + "__" + element.Value;
                    }
                }

                return nameValueList;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns true at the first PartOfUnitID entry. It returns false for an empty list, a list
        /// with no such entry, or a cast failure.
        /// </summary>
        private bool TesterConfigHasSN(ArrayList configList)
        {
            try
            {
                foreach (TesterConfigurationInfo element in configList)
                {
                    if (element.PartOfUnitID)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        private void AddConfigForUnitStart(MsgData msgData)
        {
            // The "%" prefix makes each single-letter custom format valid on its own, so the parts
            // are not zero-padded. For example, 9:05:07 becomes "9:5:7".
            string timenow = msgData.time.ToString("%M") + "/" + msgData.time.ToString("%d") + "/" + msgData.time.ToString("%y") + " "
                             + msgData.time.ToString("%H") + ":" + msgData.time.ToString("%m") + ":" +
                             msgData.time.ToString("%s");

            testerConfigList = new ArrayList();
            // testerConfigList now refers to the payload's own list, so the additions below change
            // that list as well.
            testerConfigList = ((PhoneStart)msgData.ParamResult).configInfo;

            testerConfigList.Add(new TesterConfigurationInfo("StartTime", timenow));

            object treeNodeIDValue = GlobalInformation.GetGlobalVariable("TreeStringID");
            // Uses "-1" when the TreeStringID global is not set.
            string treeNodeID = "-1";
            if (treeNodeIDValue != null)
            {
                treeNodeID = treeNodeIDValue.ToString();
            }

            testerConfigList.Insert(0, new TesterConfigurationInfo("TreeID", treeNodeID));
            // After these inserts, the list order is UUT_SN, TreeID, the payload entries, and
            // StartTime last.
            testerConfigList.Insert(0, new TesterConfigurationInfo("UUT_SN", strCurrUnitName));
        }

        /// <summary>
        /// Appends StopTime and inserts Result at index 2, right after the UUT_SN and TreeID
        /// entries that unit start placed first. This depends on that order, and on the list
        /// holding at least two entries before the append, or Insert throws.
        /// </summary>
        private void AddConfigOnUnitEnd(MsgData msgData, string timenow)
        {
            testerConfigList.Add(new TesterConfigurationInfo("StopTime", timenow));
            testerConfigList.Insert(2, new TesterConfigurationInfo("Result", msgData.Result.ToString()));
        }

        private delegate void WriteIntermediateConfigDelegate();

        /// <summary>
        /// Marks the control as not safe to exit, adds the stop time and result to the
        /// configuration, queues the config file write, switches logging off, which exports the
        /// data, moves the unit name to strLastUnitName and saves the grid layout. Any exception is
        /// traced and shown, and the control is then marked safe to exit again.
        /// </summary>
        private void OnUnitEnd(MsgData msgData)
        {
            IsSafeToExit = false;
            try
            {
                TraceWriter.WriteLine("Unit End: Starting");

                if (FileNumber == 0)
                {
                    // Changes a FileNumber of 0 to -1 and leaves every other value as it is.
                    FileNumber = -1;
                }

                // Same unpadded "M/d/yy H:m:s" format as StartTime, for example "9:5:7" for the
                // time part.
                string timenow = msgData.time.ToString("%M") + "/" + msgData.time.ToString("%d") + "/" + msgData.time.ToString("%y") + " "
                                + msgData.time.ToString("%H") + ":" + msgData.time.ToString("%m") + ":" +
                                msgData.time.ToString("%s");

                TraceWriter.WriteLine("Unit End: Adding Config");
                AddConfigOnUnitEnd(msgData, timenow);

                TraceWriter.WriteLine("Unit End: Saving Intermediate File");
                // Queued to the UI thread, so the file is written later. By then the list already
                // holds StopTime and Result, because AddConfigOnUnitEnd ran first.
                this.BeginInvoke(() =>
                {
                    WriteIntermediateConfig();
                });

                WriteIntermediateData();

                TraceWriter.WriteLine("Unit End: Enable Logging false");
                // When logging was on, this exports to Excel and CSV synchronously before the unit
                // name is moved below.
                EnableLogging = false;

                strLastUnitName = strCurrUnitName;
                strCurrUnitName = "";

                WriteGridLayoutFile();
                TraceWriter.WriteLine("Unit End: Ending");
            }
            catch (Exception exp)
            {
                TraceWriter.WriteLine("Unit End: " + exp.Message, "Exception");

                WriteDataMessage("\n\nOnUnitEnd  " + exp.Message);
                MessageBox.Show(exp.Message);
            }

            IsSafeToExit = true;
        }

        /// <summary>
        /// Captures the grid's current column settings into uiSettings, creating the holder on
        /// first use, and serializes it to the settings file. If the grid does not exist, nothing
        /// is saved.
        /// </summary>
        private void WriteGridLayoutFile()
        {
            if (ultraGridResults != null)
            {
                if (uiSettings.MainInputDataGridSettings == null)
                {
                    uiSettings.MainInputDataGridSettings = new WPFDataGridSettings();
                }
                uiSettings.MainInputDataGridSettings.SaveGridSettings(ultraGridResults);
                SaveLayout();
            }
        }

        private delegate void WriteIntermediateDataDelegate();

        private void WriteIntermediateConfig()
        {
            // Writes the whole tester configuration list through TestData to the file named by
            // INTERMEDIATE_CONFIG_FILE.
            TestData.WriteDataToFile(testerConfigList, ConstantNames.INTERMEDIATE_CONFIG_FILE);
        }

        private void WriteIntermediateData()
        {
        }

        /// <summary>
        /// Only results that carry parameter data add rows. WriteData is queued to the UI thread,
        /// so this returns before any row exists and only the UI thread touches the table.
        /// </summary>
        private void OnTestResult(MsgData msgData)
        {
            try
            {
                TraceWriter.WriteLine("Test Result: " + msgData.TestFullPath);

                if (msgData.ParamResult != null)
                {
                    TraceWriter.WriteLine("Test Result: Writing Parameter Information");

                    {
                        this.BeginInvoke(() =>
                        {
                            WriteData(msgData);
                        });
                    }
                }
            }
            catch (Exception exp)
            {
                WriteDataMessage("\n" + exp.Message + " on Test result ");
            }
        }

        public void WriteConfiguration(ArrayList list)
        {
            DataRow newRow;

            // tTesterConfig is created by ClearGrid through InitGrid. If the first clear has not
            // run yet, it is created here.
            if (tTesterConfig == null)
            {
                InitGrid();
            }
            // Each entry becomes one Name/Value row appended to any rows already present. An
            // element that is not a TesterConfigurationInfo throws out of this method.
            foreach (TesterConfigurationInfo element in list)
            {
                newRow = tTesterConfig.NewRow();
                newRow["Name"] = element.Name;
                newRow["Value"] = element.Value;
                tTesterConfig.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Adds rows through TestData.GenerateData, which also writes the unit name back into
        /// strCurrUnitName. It then trims old rows and, when enabled, scrolls to the newest row.
        /// </summary>
        private void WriteData(MsgData msgData)
        {
            try
            {
                // Set just before GenerateData so that row generation follows the current
                // linked-tree column setting.
                TestData.showLinkedTreeNameCol = DataLoggingConfig.ShowLinkedTreeNameColumn;
                TestData.GenerateData(msgData, tableGrid, testerConfigList, DataLoggingConfig.ShowTestsWithoutParameters, out strCurrUnitName);
                TraceWriter.WriteLine("Test Result: Done Parameter Information");

                // "ALL" (trimmed, case-sensitive) keeps every row. A number keeps only the newest
                // rows, and unparsable text fails TryParse and trims nothing. For example, 105
                // rows with "100" remove rows 0 to 4, and "0" removes all rows.
                if (DataLoggingConfig.LinesToKeep.Trim() != "ALL")
                {
                    int LinesToKeep = Int32.MaxValue;
                    if (
                        Int32.TryParse(DataLoggingConfig.LinesToKeep, out LinesToKeep) &&
                        tableGrid.Rows.Count > LinesToKeep)
                    {
                        int NumLinesToDelete = tableGrid.Rows.Count - LinesToKeep;
                        // Rows are collected first and removed afterwards, because removing by
                        // index inside the loop would shift later rows down and skip them.
                        List<DataRow> LinesToDelete = new List<DataRow>();
                        for (int i = 0; i < NumLinesToDelete; i++)
                        {
                            LinesToDelete.Add(tableGrid.Rows[i]);
                        }

                        foreach (DataRow rowToDelete in LinesToDelete)
                        {
                            tableGrid.Rows.Remove(rowToDelete);
                        }
                    }
                }

                if (DataLoggingConfig.EnableGrid)
                {
                    ultraGridResults.UpdateLayout();
                    // Scrolls only when the view has rows and auto-scroll is on, and it targets
                    // the last item of the view.
                    if (tableGrid.DefaultView.Count > 0 && DataLoggingConfig.AutoScrollGrid)
                    {
                        ultraGridResults.ScrollIntoView(tableGrid.DefaultView[tableGrid.DefaultView.Count - 1]);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteDataMessage("\nWriteData failed, " + ex.Message + ex.InnerException);
            }
        }

        #endregion Methods

        /// <summary>
        /// The list is cleared in place, so every other holder of the same list, such as the
        /// PhoneStart payload from unit start, sees it empty.
        /// </summary>
        private void ClearGridResultsButton_Click(object sender, RoutedEventArgs e)
        {
            ClearGrid();
            testerConfigList.Clear();
        }

        /// <summary>
        /// Runs on the UI thread through a synchronous Invoke. It writes only when there are rows
        /// and CSV logging is on. The path is FileLocation, the serial number, "_", a twelve-digit
        /// timestamp and ".csv" joined directly, so FileLocation needs its own trailing separator.
        /// For example, serial "NA" gives "NA_" followed by the digits.
        /// </summary>
        private void SaveDataToCSV(bool showUI = false)
        {
            if (this.InvokeRequired())
            {
                this.Dispatcher.Invoke(() =>
                {
                    SaveDataToCSV(showUI);
                });
                return;
            }
            TraceWriter.WriteLine("SaveDataToCSV : Saving CSV file");
            if (tableGrid != null && tableGrid.Rows.Count > 0 && DataLoggingConfig.EnableCSVLog)
            {
                try
                {
                    string fileName = DataLoggingConfig.FileLocation + GetCurrentSerialNumber() + "_" + DateTime.Now.ToString("MMddyyHHmmss") + ".csv";
                    DataExporter exporter = new DataExporter();
                    exporter.ExportToCsv(fileName, tableGrid, true);

                    // Only the button path passes true. It confirms the file name and starts a
                    // process with the file name.
                    if (showUI)
                    {
                        MessageBox.Show("Data exported to file: " + fileName, "Export to CSV");
                        new Process { StartInfo = { FileName = fileName } }.Start();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error exporting data: " + ex.Message, "Export to CSV");
                }
            }
        }

        /// <summary>
        /// CSV logging is switched on temporarily if it was off, and turned off again afterwards.
        /// The flag records whether it was changed. Because the settings object is shared, TestData
        /// sees the temporary value while the export runs.
        /// </summary>
        private void ExportToCsvButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (tableGrid != null && tableGrid.Rows.Count > 0)
                {
                    bool originalWriteCSVValue = false;
                    if (!DataLoggingConfig.EnableCSVLog)
                    {
                        DataLoggingConfig.EnableCSVLog = true;
                        originalWriteCSVValue = true;
                    }

                    bool showUI = true;
                    SaveDataToCSV(showUI);

                    if (originalWriteCSVValue)
                    {
                        DataLoggingConfig.EnableCSVLog = false;
                    }
                }
                else
                {
                    MessageBox.Show("No Data to export", "Export to CSV");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Export to CSV failed, " + ex.ToString(), "Export to CSV");
            }
        }

        /// <summary>
        /// Same temporary-switch pattern as the CSV button: NoExcelLogging is replaced with
        /// SingleUnitView for this export and then restored.
        /// </summary>
        private void ExportToExcelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (tableGrid != null && tableGrid.Rows.Count > 0)
                {
                    bool tempChanged = false;
                    if (DataLoggingConfig.ViewType == SerialConfig.ViewTypes.NoExcelLogging)
                    {
                        DataLoggingConfig.ViewType = SerialConfig.ViewTypes.SingleUnitView;
                        tempChanged = true;
                    }

                    SaveDataToExcel();
                    if (tempChanged)
                    {
                        DataLoggingConfig.ViewType = SerialConfig.ViewTypes.NoExcelLogging;
                    }
                }
                else
                {
                    MessageBox.Show("No Data to export", "Export to Excel");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Export to Excel failed, " + ex.Message, "Export to Excel");
            }
        }

        private void ConvertIntermediateFiles_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The converter is constructed with the output file name, and its ErrorMessage
                // decides whether an error or a success message is shown.
                ConvertDataToFiles outputFileConvert = new ConvertDataToFiles(ConstantNames.OUTPUT_QTM_FORMAT_FILE);

                if (!string.IsNullOrEmpty(outputFileConvert.ErrorMessage.ToString()))
                {
                    MessageBox.Show(ConstantNames.OUTPUT_QTM_FORMAT_FILE + " generated with errors. \n" +
                    outputFileConvert.ErrorMessage.ToString(),
                    "Convert Intermediate files");
                }
                else
                {
                    MessageBox.Show(ConstantNames.OUTPUT_QTM_FORMAT_FILE + " generated successfully. ", "Convert Intermediate files");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ConvertIntermediateFiles failed, " + ex.Message, "Convert Intermediate files");
            }
        }

        private void TestResultsHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpDialog help = new HelpDialog();
            // Show opens the help window without blocking this control.
            help.Show();
        }

        /// <summary>
        /// Raised with a null sender and null arguments after the configuration dialog closes with
        /// OK.
        /// </summary>
        public event EventHandler settingChanged;

        /// <summary>
        /// Records EnableGrid before the configuration dialog opens. On OK, it raises
        /// settingChanged and rebinds the grid only if EnableGrid now differs: the real rows when
        /// enabled, an empty copy when disabled.
        /// </summary>
        private void ConfigurationsButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                bool originalEnableGridValue = DataLoggingConfig.EnableGrid;
                ConfigurationUI ui = new ConfigurationUI();
                System.Windows.Forms.DialogResult result = ui.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    if (settingChanged != null)
                    {
                        settingChanged(null, null);
                    }

                    if (DataLoggingConfig.EnableGrid != originalEnableGridValue)
                    {
                        if (DataLoggingConfig.EnableGrid)
                        {
                            EnableGrid();
                        }
                        else
                        {
                            DisableGrid();
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
