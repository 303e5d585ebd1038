/*
 * Holds a results plugin that saves and restores one flag through the shared configuration, a text
 * logger that appends timestamped lines to one file, and the interfaces and enums that plugins
 * share. ResultsPlugin passes each host message to BasePlugin first, then on save writes
 * CanProcessMessages as text and on load parses it back, raising PropertyChanged only when the
 * value differs. TextLogger makes the log folder on demand and serializes writes through one
 * process-wide semaphore. Many enum members are aliases that share a numeric value, so comparisons
 * and switches match by value rather than by name.
 */
namespace RALNOZA.PritaLio.PritaLioInterface
{
    public class ResultsPlugin : BasePlugin, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false until a LoadConfiguration message or a caller sets it.
        /// </summary>
        private bool canProcessMessages;
        /// <summary>
        /// Starts true, and unlike CanProcessMessages its setter raises no PropertyChanged.
        /// </summary>
        private bool isAuthenticated = true;

        public ResultsPlugin()
        {
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool IsAuthenticated
        {
            get { return isAuthenticated; }
            set { isAuthenticated = value; }
        }

        public bool CanProcessMessages
        {
            get { return canProcessMessages; }
            set
            {
                // Assigning the current value returns early, so loading a stored "True" while
                // already true fires no notification.
                if (canProcessMessages == value)
                {
                    return;
                }
                canProcessMessages = value;
                OnPropertyChanged("CanProcessMessages");
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the check and the call cannot leave a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public override void MessageFromPritaLio(PritaLioMessage msg)
        {
            // The base handler runs before the null check, so it also receives null messages.
            base.MessageFromPritaLio(msg);
            if (msg == null)
            {
                return;
            }

            // Aliases such as ConfigRequest and GetCurrentConfiguration share this value and take
            // the same branch.
            if (msg.MessageType == PritaLioMessageType.SaveConfiguration)
            {
                // bool.ToString gives "True" or "False", which bool.TryParse on load reads back.
                Configuration.AddNewConfiguration("CanProcessMessages", CanProcessMessages.ToString());
                return;
            }

            if (msg.MessageType == PritaLioMessageType.LoadConfiguration)
            {
                string storedValue = Configuration.GetConfigurationValue("CanProcessMessages");
                bool parsedValue = CanProcessMessages;
                // When the stored value is missing or unparsable, TryParse writes false into
                // parsedValue, so the flag becomes false rather than keeping the initial value
                // taken from the property.
                bool.TryParse(storedValue, out parsedValue);
                CanProcessMessages = parsedValue;
            }
        }
    }

    public class TextLogger : ILogger
    {
        /// <summary>
        /// Static with a count of one, so every TextLogger instance shares it and only one write
        /// touches the file at a time.
        /// </summary>
        private static readonly System.Threading.Semaphore logLock = new System.Threading.Semaphore(1, 1);

        public TextLogger()
        {
        }

        public void StartNewLog()
        {
            // Only makes sure the folder exists; it neither creates nor empties the log file.
            string logFilePath = System.IO.Path.Combine(Constants.CommandLineModeLogFolderPath, "Log_PritaLio.txt");
            string logFolder = System.IO.Path.GetDirectoryName(logFilePath);
            if (!System.IO.Directory.Exists(logFolder))
            {
                System.IO.Directory.CreateDirectory(logFolder);
            }
        }

        public void WriteLog(string message, LogType logType)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }

            string logFilePath = System.IO.Path.Combine(Constants.CommandLineModeLogFolderPath, "Log_PritaLio.txt");
            System.Text.StringBuilder entry = new System.Text.StringBuilder();
            // The hh and tt specifiers give a 12-hour clock with an AM/PM marker, and the spaces
            // separate hour, minute, second and milliseconds.
            entry.Append(System.DateTime.Now.ToString("dd-MMM-yyyy hh mm ss fff tt") + " : ");
            // A line reads as the timestamp, " : ", " Message - ", the log type, a colon, then the
            // message, e.g. "<timestamp> :  Message - Error:disk full".
            entry.Append(string.Concat(new object[] { " Message - ", logType, ":", message }));

            try
            {
                logLock.WaitOne();
                System.IO.StreamWriter writer;
                // On first write the folder may not exist either, so StartNewLog runs before
                // CreateText.
                if (!System.IO.File.Exists(logFilePath))
                {
                    StartNewLog();
                    writer = System.IO.File.CreateText(logFilePath);
                }
                else
                {
                    writer = System.IO.File.AppendText(logFilePath);
                }
                writer.WriteLine(entry.ToString());
                // Closing flushes the line to disk before the semaphore is released to the next
                // writer.
                writer.Close();

                // The console echo comes after the file write, so if that write throws, the catch
                // swallows it and the error is not printed.
                if (logType == LogType.Error && Constants.PritaLioMode == PritaLioModes.CommandLine)
                {
                    System.Console.WriteLine("\n" + message);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Releasing in finally keeps a failed write from leaving the semaphore held and
                // blocking later writes.
                logLock.Release();
            }
        }
    }

    public interface ILogger
    {
        void StartNewLog();
        void WriteLog(string message, LogType logType);
    }

    public interface IObjectChanged
    {
        void Changed(string changedFieldName);
        void ResetChange();
        void EstablishParentChildRelationship();
        IObjectChanged Parent { get; set; }
        bool HasObjectChanged { get; set; }
        System.Collections.Generic.List<IObjectChanged> Children { get; set; }
        event System.Action<string> ObjectChanged;
    }

    public interface IResultExport
    {
        string ExportType { get; set; }
        string FileType { get; set; }
        string FilePath { get; set; }
        void Initialize();
        void Export(System.Data.DataTable dataTable);
        void Close();
    }

    public interface ITestData
    {
        System.Collections.Generic.List<string> TestNames { get; }
        System.Collections.Generic.List<string> ParameterNames { get; }
        System.Collections.Generic.List<string> LoopConditionNames { get; }
    }

    public interface IXmlSerializationCallback
    {
        void OnXmlDeserialization();
    }

    /// <summary>
    /// Info and IMainLog alias Notification, so the values run Warning 0, Error 1, Notification 2,
    /// Debug 3, CommandLevel 4.
    /// </summary>
    public enum LogType
    {
        Warning,
        Error,
        Notification,
        Info = Notification,
        IMainLog = Notification,
        Debug,
        CommandLevel,
    }

    /// <summary>
    /// Only members without an assignment take a new value, so InitializePlugin is 0,
    /// LoadConfiguration 1, SaveConfiguration 2, and each alias equals the member it names.
    /// </summary>
    public enum PritaLioMessageType
    {
        InitializePlugin,
        Initialize = InitializePlugin,
        LoadConfiguration,
        LoadConfig = LoadConfiguration,
        LoadSettings = LoadConfiguration,
        OnLoaded = LoadConfiguration,
        SaveConfiguration,
        SaveConfig = SaveConfiguration,
        StoreConfiguration = SaveConfiguration,
        GetCurrentConfiguration = SaveConfiguration,
        ConfigRequest = SaveConfiguration,
        ResetConfiguration,
        ResetConfig = ResetConfiguration,
        SetDefaultValues = ResetConfiguration,
        ResetWorkspace = ResetConfiguration,
        ConfigurationChanged,
        ConfigChanged = ConfigurationChanged,
        PluginSettingsModified = ConfigurationChanged,
        SelectionChanged = ConfigurationChanged,
        CommandLineOptionsChanged = ConfigurationChanged,
        DataMessage,
        DataMessageToPlugins,
        GetQueryData,
        GetData = GetQueryData,
        DataRetrieval = GetQueryData,
        QueryData,
        ProcessCompleted = QueryData,
        QueryComplete = QueryData,
        Completed = QueryData,
        StartReport,
        IntializeResults = StartReport,
        DataHandler = StartReport,
        GetMyDataType = StartReport,
        GenerateReport,
        HandleResult = GenerateReport,
        DataFromPlugins = GenerateReport,
        DataGeneric = GenerateReport,
        DataForPlugin = GenerateReport,
        ProcessingMessage,
        StatusUpdate = ProcessingMessage,
        DatabaseChanged,
        NewQueryInputReceived = DatabaseChanged,
        DoneProcessingMessage,
        ClosePlugin,
        Close = ClosePlugin,
        LoadCommandLineArgsConfig,
        OverrideConfigCmdArgs = LoadCommandLineArgsConfig,
        CommandLineModeArguments = LoadCommandLineArgsConfig,
        CommandLineInputReceived = LoadCommandLineArgsConfig,
        LoadCommandLineArgsConfigComplete,
        CommandLineParameters = LoadCommandLineArgsConfigComplete,
        CommandLinePluginSuccess = LoadCommandLineArgsConfigComplete,
        SelectPlugin = LoadCommandLineArgsConfigComplete,
        SelectQueryPluginCmdMode,
        CommandLineArgs = SelectQueryPluginCmdMode,
        CommandLineModeSelectedPlugins = SelectQueryPluginCmdMode,
        ErrorProcessingCmdLineArgs,
        InvalidCommandLineArguments = ErrorProcessingCmdLineArgs,
        CommandLinePluginFailure = ErrorProcessingCmdLineArgs,
        UnSelectPlugin = ErrorProcessingCmdLineArgs,
        ShowHelpInCmdMode,
        ShowCommandHelp = ShowHelpInCmdMode,
        ShowCommandLineHelp = ShowHelpInCmdMode,
        GetHelpForPlugins = ShowHelpInCmdMode,
        ShowHelp = ShowHelpInCmdMode
    }

    /// <summary>
    /// GUI is 0 and CommandLine is 1; every other name is an alias of one of them, which is what
    /// TextLogger compares against.
    /// </summary>
    public enum PritaLioModes
    {
        GUI,
        CommandLine,
        UI = GUI,
        UIMode = GUI,
        Local = GUI,
        Normal = GUI,
        Native = GUI,
        GUIMode = GUI,
        StandAloneUI = GUI,
        Command = CommandLine,
        CommandLineMode = CommandLine,
        ExecutableMode = CommandLine
    }

    public enum SerializationTypes
    {
        Xml,
        Binary,
        DataContractSerializer
    }
}
