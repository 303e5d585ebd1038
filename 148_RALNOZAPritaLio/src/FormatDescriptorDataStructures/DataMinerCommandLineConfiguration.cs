/*
 * Holds the settings for one run of the data-mining tool, turns them into its command-line
 * argument string, and saves and loads the same object as XML. Each setting is a bindable property
 * whose setter raises a change notice. CommandLineArguments joins three parts in order: the
 * grouped input files from GroupingCollection, the options built by GenerateCommandLineOptions,
 * and a quoted -f format descriptor path, which is left out when Sonar supplies the format
 * descriptor. CanRunDataMiner decides whether a run has enough input. The static Write and Read
 * methods serialize every property not marked XmlIgnore.
 */
using RALNOZA.PritaLio.PritaLioInterface;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    /// <summary>
    /// The root element is the class name with no namespace. BindableObject supplies
    /// OnPropertyChanged, Children, Parent and the change tracking that is reset after a save.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class DataMinerCommandLineConfiguration : BindableObject
    {
        /// <summary>
        /// Backing fields for the properties below. Each notifying setter except
        /// IsTemporaryOutputFile's compares before storing, so assigning the current value is a
        /// no-op and raises no notice.
        /// </summary>
        private string groupDiscriminatorName;
        private bool generateUnitSummary;
        private bool skipDetailedUnitPlots;
        private bool skipStatsColumns;
        private bool suppressStatisticsPlot;
        private bool suppressUnitDetailsPlot;
        private bool suppressUnitPlots;
        private bool suppressLegends;
        private bool suppressDistributionOverlays;
        private bool cycleColors;
        private bool showLimitUnits;
        private bool showLimitOnScatterPlots;
        private bool includeUnitsInLegend;
        private bool includeInvalidResults;
        private bool grabFormatDescriptorFromSonar;
        private bool reducedSummary;
        private bool failureAnalysis;
        private bool staticStatsColumns;
        private bool showSerialNumberInChartData;
        private bool drawLinesForUnitDataPoints;
        private bool grabLimitDescriptorFromSonar;
        private bool getFormatDescriptorFromDatabase;
        private bool isAutoFromDescriptorFromDatabaseEnabled;
        private string limitFile;
        private bool isTemporaryOutputFile;
        private string outputFile;
        private PowerPointConfig pptConfig;
        private string formatDescriptorFilePath;

        /// <summary>
        /// Written as -gd followed by the value without quotes; a null or empty name leaves the
        /// switch out.
        /// </summary>
        public string GroupDiscriminatorName
        {
            get
            {
                return this.groupDiscriminatorName;
            }
            set
            {
                if (this.groupDiscriminatorName == value)
                    return;
                this.groupDiscriminatorName = value;
                OnPropertyChanged("GroupDiscriminatorName");
            }
        }

        /// <summary>
        /// Each bool switch with a flag maps to one entry in GenerateCommandLineOptions; for
        /// example, this one becomes -generateSummary. False writes nothing.
        /// </summary>
        public bool GenerateUnitSummary
        {
            get
            {
                return this.generateUnitSummary;
            }
            set
            {
                if (this.generateUnitSummary == value)
                    return;
                this.generateUnitSummary = value;
                OnPropertyChanged("GenerateUnitSummary");
            }
        }

        public bool SkipDetailedUnitPlots
        {
            get
            {
                return this.skipDetailedUnitPlots;
            }
            set
            {
                if (this.skipDetailedUnitPlots == value)
                    return;
                this.skipDetailedUnitPlots = value;
                OnPropertyChanged("SkipDetailedUnitPlots");
            }
        }

        public bool SkipStatsColumns
        {
            get
            {
                return this.skipStatsColumns;
            }
            set
            {
                if (this.skipStatsColumns == value)
                    return;
                this.skipStatsColumns = value;
                OnPropertyChanged("SkipStatsColumns");
            }
        }

        public bool SuppressStatisticsPlot
        {
            get
            {
                return this.suppressStatisticsPlot;
            }
            set
            {
                if (this.suppressStatisticsPlot == value)
                    return;
                this.suppressStatisticsPlot = value;
                OnPropertyChanged("SuppressStatisticsPlot");
            }
        }

        public bool SuppressUnitDetailsPlot
        {
            get
            {
                return this.suppressUnitDetailsPlot;
            }
            set
            {
                if (this.suppressUnitDetailsPlot == value)
                    return;
                this.suppressUnitDetailsPlot = value;
                OnPropertyChanged("SuppressUnitDetailsPlot");
            }
        }

        public bool SuppressUnitPlots
        {
            get
            {
                return this.suppressUnitPlots;
            }
            set
            {
                if (this.suppressUnitPlots == value)
                    return;
                this.suppressUnitPlots = value;
                OnPropertyChanged("SuppressUnitPlots");
            }
        }

        public bool SuppressLegends
        {
            get
            {
                return this.suppressLegends;
            }
            set
            {
                if (this.suppressLegends == value)
                    return;
                this.suppressLegends = value;
                OnPropertyChanged("SuppressLegends");
            }
        }

        public bool SuppressDistributionOverlays
        {
            get
            {
                return this.suppressDistributionOverlays;
            }
            set
            {
                if (this.suppressDistributionOverlays == value)
                    return;
                this.suppressDistributionOverlays = value;
                OnPropertyChanged("SuppressDistributionOverlays");
            }
        }

        public bool CycleColors
        {
            get
            {
                return this.cycleColors;
            }
            set
            {
                if (this.cycleColors == value)
                    return;
                this.cycleColors = value;
                OnPropertyChanged("CycleColors");
            }
        }

        public bool ShowLimitUnits
        {
            get
            {
                return this.showLimitUnits;
            }
            set
            {
                if (this.showLimitUnits == value)
                    return;
                this.showLimitUnits = value;
                OnPropertyChanged("ShowLimitUnits");
            }
        }

        public bool ShowLimitOnScatterPlots
        {
            get
            {
                return this.showLimitOnScatterPlots;
            }
            set
            {
                if (this.showLimitOnScatterPlots == value)
                    return;
                this.showLimitOnScatterPlots = value;
                OnPropertyChanged("ShowLimitOnScatterPlots");
            }
        }

        public bool IncludeUnitsInLegend
        {
            get
            {
                return this.includeUnitsInLegend;
            }
            set
            {
                if (this.includeUnitsInLegend == value)
                    return;
                this.includeUnitsInLegend = value;
                OnPropertyChanged("IncludeUnitsInLegend");
            }
        }

        public bool IncludeInvalidResults
        {
            get
            {
                return this.includeInvalidResults;
            }
            set
            {
                if (this.includeInvalidResults == value)
                    return;
                this.includeInvalidResults = value;
                OnPropertyChanged("IncludeInvalidResults");
            }
        }

        /// <summary>
        /// When true, three things change: GenerateCommandLineOptions writes -autoFD,
        /// CommandLineArguments leaves out -f and FormatDescriptorFilePath, and CanRunDataMiner no
        /// longer needs files or a format path.
        /// </summary>
        public bool GrabFormatDescriptorFromSonar
        {
            get
            {
                return this.grabFormatDescriptorFromSonar;
            }
            set
            {
                if (this.grabFormatDescriptorFromSonar == value)
                    return;
                this.grabFormatDescriptorFromSonar = value;
                OnPropertyChanged("GrabFormatDescriptorFromSonar");
            }
        }

        public bool ReducedSummary
        {
            get
            {
                return this.reducedSummary;
            }
            set
            {
                if (this.reducedSummary == value)
                    return;
                this.reducedSummary = value;
                OnPropertyChanged("ReducedSummary");
            }
        }

        public bool FailureAnalysis
        {
            get
            {
                return this.failureAnalysis;
            }
            set
            {
                if (this.failureAnalysis == value)
                    return;
                this.failureAnalysis = value;
                OnPropertyChanged("FailureAnalysis");
            }
        }

        public bool StaticStatsColumns
        {
            get
            {
                return staticStatsColumns;
            }
            set
            {
                if (this.staticStatsColumns == value)
                    return;
                this.staticStatsColumns = value;
                OnPropertyChanged("StaticStatsColumns");
            }
        }

        public bool ShowSerialNumberInChartData
        {
            get
            {
                return showSerialNumberInChartData;
            }
            set
            {
                if (showSerialNumberInChartData == value)
                {
                    return;
                }
                showSerialNumberInChartData = value;
                OnPropertyChanged("ShowSerialNumberInChartData");
            }
        }

        public bool DrawLinesForUnitDataPoints
        {
            get
            {
                return drawLinesForUnitDataPoints;
            }
            set
            {
                if (this.drawLinesForUnitDataPoints == value)
                {
                    return;
                }
                drawLinesForUnitDataPoints = value;
                OnPropertyChanged("DrawLinesForUnitDataPoints");
            }
        }

        /// <summary>
        /// Adds -autoLD but does not suppress -l, so a set LimitFile is still passed alongside it.
        /// </summary>
        public bool GrabLimitDescriptorFromSonar
        {
            get
            {
                return this.grabLimitDescriptorFromSonar;
            }
            set
            {
                if (this.grabLimitDescriptorFromSonar == value)
                    return;
                this.grabLimitDescriptorFromSonar = value;
                OnPropertyChanged("GrabLimitDescriptorFromSonar");
            }
        }

        /// <summary>
        /// Null writes no -startDate switch; a value is written month first as MM/dd/yyyy. Nullable
        /// == compares both presence and value, so clearing a set date still notifies.
        /// </summary>
        public DateTime? StartDate
        {
            get { return startDate; }
            set { if (startDate == value) return; startDate = value; OnPropertyChanged("StartDate"); }
        }
        /// <summary>
        /// Same handling as StartDate, written under -endDate.
        /// </summary>
        public DateTime? EndDate
        {
            get { return endDate; }
            set { if (endDate == value) return; endDate = value; OnPropertyChanged("EndDate"); }
        }

        /// <summary>
        /// Saved with the other settings, but ResetSwitches clears neither this flag nor the one
        /// below.
        /// </summary>
        public bool GetFormatDescriptorFromDatabase
        {
            get { return getFormatDescriptorFromDatabase; }
            set { if (getFormatDescriptorFromDatabase == value) return; getFormatDescriptorFromDatabase = value; OnPropertyChanged("GetFormatDescriptorFromDatabase"); }
        }

        public bool IsAutoFromDescriptorFromDatabaseEnabled
        {
            get { return isAutoFromDescriptorFromDatabaseEnabled; }
            set { if (isAutoFromDescriptorFromDatabaseEnabled == value) return; isAutoFromDescriptorFromDatabaseEnabled = value; OnPropertyChanged("IsAutoFromDescriptorFromDatabaseEnabled"); }
        }

        public string LimitFile
        {
            get
            {
                return limitFile;
            }
            set
            {
                if (limitFile == value)
                {
                    return;
                }
                limitFile = value;
                OnPropertyChanged("LimitFile");
            }
        }

        /// <summary>
        /// Marked XmlIgnore, so it is never saved or restored. Its setter notifies on every
        /// assignment, even of the same value.
        /// </summary>
        [XmlIgnore]
        public bool IsTemporaryOutputFile
        {
            get
            {
                return isTemporaryOutputFile;
            }
            set
            {
                isTemporaryOutputFile = value;
                OnPropertyChanged("IsTemporaryOutputFile");
            }
        }

        /// <summary>
        /// Passed as -o with the path in double quotes; a null or empty path leaves the option out.
        /// </summary>
        public string OutputFile
        {
            get
            {
                return outputFile;
            }
            set
            {
                if (outputFile == value)
                {
                    return;
                }
                outputFile = value;
                string ignoredString = Path.ChangeExtension(outputFile, ".xlsx");

                OnPropertyChanged("OutputFile");
            }
        }

        /// <summary>
        /// The getter creates a PowerPointConfig on first read and registers it as a child with
        /// this object as parent, so reading it never yields null. CanRunDataMiner reads it and so
        /// creates one as a side effect. The setter removes the old child from Children before
        /// attaching the new one.
        /// </summary>
        public PowerPointConfig PPTConfig
        {
            get
            {
                if (pptConfig == null)
                {
                    pptConfig = new PowerPointConfig();
                    Children.Add(pptConfig);
                    pptConfig.Parent = this;
                }
                return this.pptConfig;
            }
            set
            {
                if (this.pptConfig == value)
                    return;
                Children.Remove(pptConfig);
                pptConfig = value;
                Children.Add(pptConfig);
                pptConfig.Parent = this;
                OnPropertyChanged("PPTConfig");
            }
        }

        /// <summary>
        /// Quoted and passed as -f by CommandLineArguments unless GrabFormatDescriptorFromSonar is
        /// set. When it is blank, CanRunDataMiner requires one of the other sources.
        /// </summary>
        public string FormatDescriptorFilePath
        {
            get { return formatDescriptorFilePath; }
            set
            {
                if (formatDescriptorFilePath == value)
                    return;
                formatDescriptorFilePath = value;
                string ignoredString = Path.ChangeExtension(formatDescriptorFilePath, ".xml");

                OnPropertyChanged("FormatDescriptorFilePath");
            }
        }

        /// <summary>
        /// Starts as an empty collection so the argument builders can iterate it before any file is
        /// added. It is XmlIgnore, so the file groups are not part of the saved configuration, and
        /// its setter raises no change notice.
        /// </summary>
        private FileSystemItemsGroupingCollection groupingCollection = new FileSystemItemsGroupingCollection();
        /// <summary>
        /// Items in a group with exactly this name are written as bare paths with no -g switch; the
        /// == comparison is ordinal and case-sensitive.
        /// </summary>
        readonly string defaultGroupName = "<Default group>";
        private DateTime? startDate = null;
        private DateTime? endDate = null;

        [XmlIgnore]
        public FileSystemItemsGroupingCollection GroupingCollection
        {
            get { return groupingCollection; }
            set { groupingCollection = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. The field initializers create
        /// the empty grouping collection and null dates, and pptConfig stays null until PPTConfig
        /// is read.
        /// </summary>
        public DataMinerCommandLineConfiguration()
        {
        }

        /// <summary>
        /// Example: a default-group file C:\a.csv, OutputFile out.xlsx, CycleColors on and format
        /// path fd.xml give a leading space, the quoted C:\a.csv, -o with the quoted out.xlsx,
        /// -cup, two spaces, then -f with the quoted fd.xml. A null format path still appends -f
        /// followed by an empty pair of quotes.
        /// </summary>
        public string CommandLineArguments()
        {
            string command = string.Empty;
            string commandLine = GroupFilesToString(GroupingCollection);
            string options = GenerateCommandLineOptions();
            if (!GrabFormatDescriptorFromSonar)
            {
                options += " -f " + FormatFilePathString(FormatDescriptorFilePath);
            }
            command = commandLine + options;
            return command;
        }

        /// <summary>
        /// Walks the groups in list order. Default-group items go through DataMinerItemListToString
        /// as one space-separated run. Each item of any other group is written on its own as -g,
        /// the group name, then the quoted path, so a named group of two files repeats -g twice and
        /// its folders carry no -r.
        /// </summary>
        private string GroupFilesToString(FileSystemItemsGroupingCollection groupingCollection)
        {
            string commandLine = string.Empty;

            // Empty groups add nothing. A group name containing a space is quoted, so it stays one
            // argument.
            foreach (var group in groupingCollection.FileSystemItemsGroupList)
            {
                if (group.FileSystemItemsList.Count > 0)
                {
                    var itemList = DataMinerItemListToString(group.FileSystemItemsList);
                    if (group.GroupName == defaultGroupName)
                    {
                        commandLine += " " + DataMinerItemListToString(group.FileSystemItemsList);
                    }
                    else
                    {
                        group.FileSystemItemsList.ForEach(dataMinerItem => commandLine += " -g " + (group.GroupName.Contains(" ") ? FormatFilePathString(group.GroupName) : group.GroupName) + " " + DataMinerFileItemToCommandLineString(dataMinerItem));
                    }
                }
            }
            return commandLine;
        }

        /// <summary>
        /// Every file or folder path on the command line comes through here and is wrapped in
        /// double quotes, so a path with spaces stays one argument.
        /// </summary>
        private string DataMinerFileItemToCommandLineString(FileSystemItem dataMinerItem)
        {
            return FormatFilePathString(dataMinerItem.FullPath);
        }

        /// <summary>
        /// Adds double quotes at both ends without escaping anything inside; a null string becomes
        /// an empty quoted pair.
        /// </summary>
        private string FormatFilePathString(string filePath)
        {
            return "\"" + filePath + "\"";
        }

        /// <summary>
        /// Produces one entry per item and joins them with single spaces. Example: the file
        /// C:\a.csv plus a folder C:\d with IncludeSubFolders give the quoted C:\a.csv and then -r
        /// with the quoted C:\d.
        /// </summary>
        private string DataMinerItemListToString(IEnumerable<FileSystemItem> dataMinerItemsList)
        {
            List<string> fileList = new List<string>();

            foreach (FileSystemItem dataMinerItem in dataMinerItemsList)
            {
                if (!fileList.Contains(dataMinerItem.FullPath))
                {
                    // Only a FolderItem carries IncludeSubFolders. Any other FileSystemItem, and a
                    // folder without that flag, becomes a bare quoted path.
                    if (dataMinerItem is FolderItem)
                    {
                        FolderItem folder = (FolderItem)dataMinerItem;
                        if (folder.IncludeSubFolders)
                        {
                            fileList.Add(" -r " + DataMinerFileItemToCommandLineString(dataMinerItem));
                        }
                        else
                        {
                            fileList.Add(DataMinerFileItemToCommandLineString(dataMinerItem));
                        }
                    }
                    else
                    {
                        fileList.Add(DataMinerFileItemToCommandLineString(dataMinerItem));
                    }
                }
            }
            // The caller adds the space that separates this from what was built before.
            return string.Join(" ", fileList.ToArray());
        }

        /// <summary>
        /// Builds the option tail in a fixed order: limit and output paths, group discriminator,
        /// display switches, date range, then the Sonar and report switches. Each helper returns an
        /// empty string for an unset value, so only set options appear, each starting with a space.
        /// </summary>
        private string GenerateCommandLineOptions()
        {
            string options = string.Empty;
            options += StringFilePathToCommandLine(LimitFile, "l");
            options += StringFilePathToCommandLine(OutputFile, "o");
            options += StringToCommandLine(GroupDiscriminatorName, "gd");
            options += BoolToCommandLine(GenerateUnitSummary, "generateSummary");
            options += BoolToCommandLine(SkipDetailedUnitPlots, "skipDetail");
            options += BoolToCommandLine(SkipStatsColumns, "skipStatsColumns");
            options += BoolToCommandLine(SuppressStatisticsPlot, "ss");
            options += BoolToCommandLine(SuppressUnitDetailsPlot, "sud");
            options += BoolToCommandLine(SuppressUnitPlots, "sup");
            options += BoolToCommandLine(SuppressLegends, "sl");
            options += BoolToCommandLine(SuppressDistributionOverlays, "so");
            options += BoolToCommandLine(CycleColors, "cup");
            options += BoolToCommandLine(ShowLimitUnits, "lup");
            options += BoolToCommandLine(ShowLimitOnScatterPlots, "lsp");
            options += BoolToCommandLine(IncludeUnitsInLegend, "ul");

            options += DateTimeToCommandLine(StartDate, "startDate");
            options += DateTimeToCommandLine(EndDate, "endDate");

            options += BoolToCommandLine(GrabFormatDescriptorFromSonar, "autoFD");
            options += BoolToCommandLine(GrabLimitDescriptorFromSonar, "autoLD");
            options += BoolToCommandLine(ReducedSummary, "reducedsummary");
            options += BoolToCommandLine(FailureAnalysis, "failureanalysis");
            options += BoolToCommandLine(StaticStatsColumns, "staticstatscolumns");
            options += BoolToCommandLine(ShowSerialNumberInChartData, "suutid");
            options += BoolToCommandLine(DrawLinesForUnitDataPoints, "dup");
            return options;
        }

        /// <summary>
        /// Used for -l and -o. For example, option o with out.xlsx gives a space, -o, a space and
        /// the path in double quotes. Null or empty gives nothing.
        /// </summary>
        private string StringFilePathToCommandLine(string filePath, string option)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                return string.Format(" -{0} \"{1}\"", option, filePath);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same shape as StringFilePathToCommandLine, but the value is written without quotes.
        /// </summary>
        private string StringToCommandLine(string value, string option)
        {
            if (!string.IsNullOrEmpty(value))
            {
                return string.Format(" -{0} {1}", option, value);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Flag-only switch. The format leaves a trailing space, so two set flags in a row end up
        /// separated by two spaces.
        /// </summary>
        private string BoolToCommandLine(bool isEnabled, string option)
        {
            if (isEnabled)
            {
                return string.Format(" -{0} ", option);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Null writes nothing; otherwise it writes the option name and the date part only, because
        /// the format drops the time of day.
        /// </summary>
        private string DateTimeToCommandLine(DateTime? dateTimeValue, string option)
        {
            if (dateTimeValue != null)
            {
                // The format is fixed, and the invariant culture keeps the "/" separator a slash.
                return string.Format(" -{0} {1}", option, ((DateTime)dateTimeValue).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the file first, then clears the change tracking so the object reads as
        /// unmodified. If Serialize throws, the reset lines never run and the object keeps its
        /// changed state.
        /// </summary>
        public static void WriteDataMinerCommandLineConfiguration(DataMinerCommandLineConfiguration commandLineConfig, string filePath)
        {
            DataMinerCommandLineConfiguration.Serialize(commandLineConfig, filePath);
            commandLineConfig.ResetChange();
            commandLineConfig.HasObjectChanged = false;
        }

        /// <summary>
        /// Uses the runtime type, so a subclass instance is written with its own members. The
        /// StreamWriter creates or overwrites the file at filePath, and XmlIgnore members such as
        /// GroupingCollection and IsTemporaryOutputFile are left out.
        /// </summary>
        protected static void Serialize(DataMinerCommandLineConfiguration commandLineConfig, string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(commandLineConfig.GetType());
            StreamWriter streamWriter = new StreamWriter(filePath);
            serializer.Serialize(streamWriter, commandLineConfig);
            streamWriter.Close();
        }

        /// <summary>
        /// Returns null when no file exists at filePath; a malformed file makes Deserialize throw.
        /// The reader settings reject DTDs and resolve no external resources. Members marked
        /// XmlIgnore keep their constructor values, so GroupingCollection comes back empty.
        /// </summary>
        public static DataMinerCommandLineConfiguration ReadDataMinerCommandLineConfiguration(string filePath)
        {
            DataMinerCommandLineConfiguration commandLineConfig = null;
            if (File.Exists(filePath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(DataMinerCommandLineConfiguration));
                StreamReader streamReader = new StreamReader(filePath);
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                object savedObject = serializer.Deserialize(XmlReader.Create(streamReader, readerSettings));
                streamReader.Close();
                commandLineConfig = savedObject as DataMinerCommandLineConfiguration;
            }
            return commandLineConfig;
        }

        /// <summary>
        /// Counts list entries across all groups: empty groups add zero, and a folder counts as one
        /// entry, not as the files inside it.
        /// </summary>
        private int GetDataFilesCount()
        {
            int files = 0;
            foreach (var group in GroupingCollection.FileSystemItemsGroupList)
            {
                files += group.FileSystemItemsList.Count;
            }
            return files;
        }

        /// <summary>
        /// Returns false only when the input is incomplete and no fallback applies. Incomplete
        /// means no entries in any group or a blank format descriptor path; the fallbacks are Sonar
        /// supplying the format descriptor, or a PowerPoint export whose SourceFile exists.
        /// Example: zero files, a blank path, GrabFormatDescriptorFromSonar false and Export false
        /// give false; setting GrabFormatDescriptorFromSonar to true gives true, even with zero
        /// files.
        /// </summary>
        public bool CanRunDataMiner()
        {
            if (GetDataFilesCount() <= 0 || string.IsNullOrWhiteSpace(FormatDescriptorFilePath))
            {
                if (!GrabFormatDescriptorFromSonar && !(PPTConfig.Export == true && File.Exists(PPTConfig.SourceFile)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets every bool that has a command-line flag, plus IncludeInvalidResults, to false
        /// through its setter, so each one that was true raises its own change notice. The two
        /// database flags, the paths, the dates and the groups are left as they are.
        /// </summary>
        public void ResetSwitches()
        {
            GenerateUnitSummary = SkipDetailedUnitPlots = SkipStatsColumns = SuppressStatisticsPlot = SuppressUnitDetailsPlot = SuppressUnitPlots = SuppressLegends = SuppressDistributionOverlays = CycleColors = ShowLimitUnits = ShowLimitOnScatterPlots = IncludeUnitsInLegend = IncludeInvalidResults = GrabFormatDescriptorFromSonar = GrabLimitDescriptorFromSonar = ReducedSummary = FailureAnalysis = StaticStatsColumns = DrawLinesForUnitDataPoints = ShowSerialNumberInChartData = false;
        }
    }
}
