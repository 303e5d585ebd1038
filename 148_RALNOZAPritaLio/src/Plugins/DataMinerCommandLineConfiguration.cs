namespace RALNOZA.PritaLio.Plugins
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RALNOZA.PritaLio.PritaLioInterface;
    using System.Xml;
    using System.Xml.Serialization;
    using System.IO;

    /// <summary>
    /// The DataMinerConfiguration Class.
    /// This class describes data miner configuration.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [XmlType(AnonymousType = true)]
    public class DataMinerCommandLineConfiguration : BindableObject
    {
        #region Fields

        // attribute variables
        private string groupDiscriminatorName;  // Field name of the DataElement to use as a plot group discriminator
        private string chartDiscriminatorName;  // Field name of the DataElement to use as a chart discriminator
        private string sheetDiscriminatorName;  // Field name of the DataElement to use as a sheet discriminator

        // Sheet Options
        private bool skipDetailedUnitPlots;  // Skip creation of detailed unit plots
        private bool skipStatsColumns;  // Skip statistic columns on the unit worksheets
        private bool suppressStatisticsPlot;  // Suppress the summary sheet statistics chart
        private bool suppressUnitDetailsPlot;  // Suppress the unit detail plot
        private bool suppressUnitPlots;  // Don't create any unit plots
        private bool suppressLegends;  // Don't create any legends
        private bool suppressDistributionOverlays;  // Don't overlay normal distribution lines on histograms
        private bool suppressHistogramBins;  // Don't create histogram bin values
        private bool cycleColors;  // Cycle colors.
        // Other Graph Options
        private bool showLimitUnits;  // Append measurement limit system unit specifier to measurement name on chart axes

        // attribute variables
        private bool showLimitOnScatterPlots;  // Option to draw the display limit bounding box on the Unit Details scatter plot
        private bool includeUnitsInLegend;  // Include a column with the DataElement measurement units 
        private bool includeInvalidResults;  // Include In process results
        private bool grabFormatDescriptorFromSonar;  // Get the format descriptor data from sonar

        // Summary Sheet Options
        private bool reducedSummary; // Summary sheet contains less formatting for limits and product
        private bool failureAnalysis; // Generates summary sheet built around unit-level failure modes
        private bool allFailureAnalysis; // When failure analisys is on include the full range of atributes
        private bool staticStatsColumns;  // Uses static stat formulas for statistic columns and does not generate Last row.
        private bool showSerialNumberInChartData;
        private bool drawLinesForUnitDataPoints;
        private bool grabLimitDescriptorFromSonar;
        private string sonarSql;
        private bool suppressCustomLimitLegends;   // Don't create Custom limit legends below Unit Details scatter plot
        private bool getFormatDescriptorFromDatabase;
        private bool isAutoFromDescriptorFromDatabaseEnabled;

        // new features
        private bool suppressAverageSeries;
        private bool enableVerboseLoggingMode;

        private string limitFile;  //If specified, limits are read from this xml file.
        private string limitTypes;
        private bool isTemporaryOutputFile;
        private string outputFile;
        private string validateFormatDescriptor = null;
        private PowerPointConfig pptConfig = null;

        // Plugin Specific properties
        private string formatDescriptorFilePath;
        private string inputPluginName;
        #endregion

        #region Properties

        public string GroupDiscriminatorName
        {
            get { return this.groupDiscriminatorName; }
            set
            {
                if (this.groupDiscriminatorName == value) return;
                this.groupDiscriminatorName = value; 
                OnPropertyChanged("GroupDiscriminatorName");
            }
        }

        public string ChartDiscriminatorName
        {
            get { return this.chartDiscriminatorName; }
            set
            {
                if (this.chartDiscriminatorName == value) return;
                this.chartDiscriminatorName = value;
                OnPropertyChanged("ChartDiscriminatorName");
            }
        }

        public string SheetDiscriminatorName
        {
            get { return this.sheetDiscriminatorName; }
            set
            {
                if (this.sheetDiscriminatorName == value) return;
                this.sheetDiscriminatorName = value;
                OnPropertyChanged("SheetDiscriminatorName");
            }
        }

        /// <summary>
        /// Gets or sets if to skip the unit detail plots.
        /// </summary>
        public bool SkipDetailedUnitPlots
        {
            get { return this.skipDetailedUnitPlots; }
            set
            {
                if (this.skipDetailedUnitPlots == value) return;
                this.skipDetailedUnitPlots = value;
                OnPropertyChanged("SkipDetailedUnitPlots");
            }
        }

        /// <summary>
        /// Gets or sets if to skip the stats columns on the unit sheets.
        /// </summary>
        public bool SkipStatsColumns
        {
            get { return this.skipStatsColumns; }
            set
            {
                if (this.skipStatsColumns == value) return;
                this.skipStatsColumns = value;
                OnPropertyChanged("SkipStatsColumns");
            }
        }

        /// <summary>
        /// Gets or sets if to suppress statistics plot.
        /// </summary>
        public bool SuppressStatisticsPlot
        {
            get { return this.suppressStatisticsPlot; }
            set
            {
                if (this.suppressStatisticsPlot == value) return;
                this.suppressStatisticsPlot = value;
                OnPropertyChanged("SuppressStatisticsPlot");
            }
        }

        /// <summary>
        /// Gets or sets if to suppress the unit details plot.
        /// </summary>
        public bool SuppressUnitDetailsPlot
        {
            get { return this.suppressUnitDetailsPlot; }
            set
            {
                if (this.suppressUnitDetailsPlot == value) return;
                this.suppressUnitDetailsPlot = value;
                OnPropertyChanged("SuppressUnitDetailsPlot");
            }
        }

        /// <summary>
        /// Gets or sets if to suppress unit plots.
        /// </summary>
        public bool SuppressUnitPlots
        {
            get { return this.suppressUnitPlots; }
            set
            {
                if (this.suppressUnitPlots == value) return;
                this.suppressUnitPlots = value;
                OnPropertyChanged("SuppressUnitPlots");
            }
        }

        /// <summary>
        /// Gets or sets if to suppress legends.
        /// </summary>
        public bool SuppressLegends
        {
            get { return this.suppressLegends; }
            set
            {
                if (this.suppressLegends == value) return;
                this.suppressLegends = value;
                OnPropertyChanged("SuppressLegends");
            }
        }

        /// <summary>
        /// Gets or sets if to suppress the overlay of the normal distribution.
        /// </summary>
        public bool SuppressDistributionOverlays
        {
            get { return this.suppressDistributionOverlays; }
            set
            {
                if (this.suppressDistributionOverlays == value) return;
                this.suppressDistributionOverlays = value;
                OnPropertyChanged("SuppressDistributionOverlays");
            }
        }

        /// <summary>
        /// Gets or sets if to suppress the display of histogram bin values
        /// </summary>
        public bool SuppressHistogramBins
        {
            get { return this.suppressHistogramBins; }
            set
            {
                if (this.suppressHistogramBins == value) return;
                this.suppressHistogramBins = value;
                OnPropertyChanged("SuppressHistogramBins");
            }
        }

        /// <summary>
        /// To turn on color cycling for chart series
        /// </summary>
        public bool CycleColors
        {
            get { return this.cycleColors; }
            set
            {
                if (this.cycleColors == value) return;
                this.cycleColors = value;
                OnPropertyChanged("CycleColors");
            }
        }

        /// <summary>
        /// Gets or sets if to show unit of measure in parenthesis at the end of the chart axis labels.
        /// </summary>
        public bool ShowLimitUnits
        {
            get { return this.showLimitUnits; }
            set
            {
                if (this.showLimitUnits == value) return;
                this.showLimitUnits = value;
                OnPropertyChanged("ShowLimitUnits");
            }
        }

        /// <summary>
        /// Gets or sets if to show the display limit bounding box on the unit detail scatter plot.
        /// </summary>
        public bool ShowLimitOnScatterPlots
        {
            get { return this.showLimitOnScatterPlots; }
            set
            {
                if (this.showLimitOnScatterPlots == value) return;
                this.showLimitOnScatterPlots = value;
                OnPropertyChanged("ShowLimitOnScatterPlots");
            }
        }

        /// <summary>
        /// Gets or sets if to show measurement unit in the chart data columns.
        /// </summary>
        public bool IncludeUnitsInLegend
        {
            get { return this.includeUnitsInLegend; }
            set
            {
                if (this.includeUnitsInLegend == value) return;
                this.includeUnitsInLegend = value;
                OnPropertyChanged("IncludeUnitsInLegend");
            }
        }

        /// <summary>
        /// Gets or sets if to include invalid results.
        /// </summary>
        public bool IncludeInvalidResults
        {
            get { return this.includeInvalidResults; }
            set
            {
                if (this.includeInvalidResults == value) return;
                this.includeInvalidResults = value;
                OnPropertyChanged("IncludeInvalidResults");
            }
        }

        /// <summary>
        /// Gets or sets if get the format descriptor data from sonar.
        /// </summary>
        public bool GrabFormatDescriptorFromSonar
        {
            get { return this.grabFormatDescriptorFromSonar; }
            set
            {
                if (this.grabFormatDescriptorFromSonar == value) return;
                this.grabFormatDescriptorFromSonar = value;
                OnPropertyChanged("GrabFormatDescriptorFromSonar");
            }
        }

        /// <summary>
        /// Gets or sets if summary sheet contains less formatting for limits and product.
        /// </summary>
        public bool ReducedSummary
        {
            get { return this.reducedSummary; }
            set
            {
                if (this.reducedSummary == value) return;
                this.reducedSummary = value;
                OnPropertyChanged("ReducedSummary");
            }
        }

        /// <summary>
        /// Gets or sets if summary sheet is built around unit-level failure modes.
        /// </summary>
        public bool FailureAnalysis
        {
            get { return this.failureAnalysis; }
            set
            {
                if (this.failureAnalysis == value) return;
                this.failureAnalysis = value;
                OnPropertyChanged("FailureAnalysis");
            }
        }

        /// <summary>
        /// Gets or sets if failure analysis includes the full range of attributes.
        /// </summary>
        public bool AllFailureAnalysis
        {
            get { return this.allFailureAnalysis; }
            set
            {
                if (this.allFailureAnalysis == value) return;
                this.allFailureAnalysis = value;
                OnPropertyChanged("AllFailureAnalysis");
            }
        }

        /// <summary>
        /// Gets or sets if summary sheet contains static stats columns.
        /// </summary>
        public bool StaticStatsColumns
        {
            get { return this.staticStatsColumns; }
            set
            {
                if (this.staticStatsColumns == value) return;
                this.staticStatsColumns = value;
                OnPropertyChanged("StaticStatsColumns");
            }
        }

        /// <summary>
        /// Gets or sets if the serial number is shown in the chart data.
        /// </summary>
        public bool ShowSerialNumberInChartData
        {
            get { return this.showSerialNumberInChartData; }
            set
            {
                if (this.showSerialNumberInChartData == value) return;
                this.showSerialNumberInChartData = value;
                OnPropertyChanged("ShowSerialNumberInChartData");
            }
        }

        /// <summary>
        /// Indicates whether to draw lines for the unit data points in line charts.
        /// </summary>
        public bool DrawLinesForUnitDataPoints
        {
            get { return this.drawLinesForUnitDataPoints; }
            set
            {
                if (this.drawLinesForUnitDataPoints == value) return;
                this.drawLinesForUnitDataPoints = value;
                OnPropertyChanged("DrawLinesForUnitDataPoints");
            }
        }

        /// <summary>
        /// Gets or sets if get the Limit data from Sonar.
        /// </summary>
        public bool GrabLimitDescriptorFromSonar
        {
            get { return this.grabLimitDescriptorFromSonar; }
            set
            {
                if (this.grabLimitDescriptorFromSonar == value) return;
                this.grabLimitDescriptorFromSonar = value;
                OnPropertyChanged("GrabLimitDescriptorFromSonar");
            }
        }

        /// <summary>
        /// Gets or sets the Sonar query.
        /// </summary>
        public string SonarSql
        {
            get { return this.sonarSql; }
            set
            {
                if (this.sonarSql == value) return;
                this.sonarSql = value;
                OnPropertyChanged("SonarSql");
            }
        }

        /// <summary>
        /// Gets or sets if creation of legends after the line chart is suppressed.
        /// </summary>
        public bool SuppressCustomLimitLegends
        {
            get { return this.suppressCustomLimitLegends; }
            set          
            {
                if (this.suppressCustomLimitLegends == value) return;
                this.suppressCustomLimitLegends = value;
                OnPropertyChanged("SuppressCustomLimitLegends");
            }
        }

        /// <summary>
        /// Gets or sets if to get the format descriptor from the database.
        /// </summary>
        public bool GetFormatDescriptorFromDatabase
        {
            get { return this.getFormatDescriptorFromDatabase; }
            set
            {
                if (this.getFormatDescriptorFromDatabase == value) return;
                this.getFormatDescriptorFromDatabase = value;
                OnPropertyChanged("GetFormatDescriptorFromDatabase");
            }
        }

        /// <summary>
        /// Gets or sets is the auto from descriptor read from databases enabled.
        /// </summary>
        public bool IsAutoFromDescriptorFromDatabaseEnabled
        {
            get { return this.isAutoFromDescriptorFromDatabaseEnabled; }
            set
            {
                if (this.isAutoFromDescriptorFromDatabaseEnabled == value) return;
                this.isAutoFromDescriptorFromDatabaseEnabled = value;
                OnPropertyChanged("IsAutoFromDescriptorFromDatabaseEnabled");
            }
        }

        // new features
        public bool SuppressAverageSeries
        {
            get { return this.suppressAverageSeries; }
            set
            {
                if (this.suppressAverageSeries == value) return;
                this.suppressAverageSeries = value;
                OnPropertyChanged("SuppressAverageSeries");
            }
        }

        public bool EnableVerboseLoggingMode
        {
            get { return this.enableVerboseLoggingMode; }
            set
            {
                if (this.enableVerboseLoggingMode == value) return;
                this.enableVerboseLoggingMode = value;
                OnPropertyChanged("EnableVerboseLoggingMode");
            }
        }

        /// <summary>
        /// Gets or sets the display limit file path (xml).
        /// </summary>
        public string LimitFile
        {
            get { return this.limitFile; }
            set
            {
                if (this.limitFile == value) return;
                this.limitFile = value;
                OnPropertyChanged("LimitFile");
            }
        }

        public string LimitTypes
        {
            get { return this.limitTypes; }
            set
            {
                if (this.limitTypes == value) return;
                this.limitTypes = value;
                OnPropertyChanged("LimitTypes");
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether is temporary output file.
        /// </summary>
        [XmlIgnore]
        public bool IsTemporaryOutputFile
        {
            get
            {
                return this.isTemporaryOutputFile;
            }

            set
            {
                this.isTemporaryOutputFile = value;
                OnPropertyChanged("IsTemporaryOutputFile");
            }
        }

        /// <summary>
        /// Gets or sets the output file.
        /// </summary>
        public string OutputFile
        {
            get { return this.outputFile; }
            set
            {
                if (this.outputFile == value) return;
                this.outputFile = value;
                OnPropertyChanged("OutputFile");
            }
        }

        /// <summary>
        /// Gets or sets the validate format descriptor.
        /// </summary>
        public string ValidateFormatDescriptor
        {
            get { return this.validateFormatDescriptor; }
            set
            {
                if (this.validateFormatDescriptor == value) return;
                this.validateFormatDescriptor = value;
                OnPropertyChanged("ValidateFormatDescriptor");
            }
        }

        /// <summary>
        /// Gets or sets the power point config.
        /// </summary>
        public PowerPointConfig PPTConfig
        {
            get
            {
                // The config is created lazily and registered as a child, so every caller gets the
                // same attached instance, and CanRunDataMiner and GenerateCommandLineOptions never
                // see null.
                if (this.pptConfig == null)
                {
                    this.pptConfig = new PowerPointConfig();
                    this.Children.Add(this.pptConfig);
                    this.pptConfig.Parent = this;
                }

                return this.pptConfig;
            }
            set
            {
                if (this.pptConfig == value) return;
                // The old config is detached before the new one is attached. A null value would
                // fail when Parent is set on it.
                this.Children.Remove(this.pptConfig);
                this.pptConfig = value;
                this.Children.Add(this.pptConfig);
                this.pptConfig.Parent = this;
                OnPropertyChanged("PPTConfig");
            }
        }


        public string FormatDescriptorFilePath
        {
            get { return this.formatDescriptorFilePath; }
            set
            {
                if (this.formatDescriptorFilePath == value) return;
                this.formatDescriptorFilePath = value;
                OnPropertyChanged("FormatDescriptorFilePath");
            }
        }

        public string InputPluginName
        {
            get { return this.inputPluginName; }
            set
            {
                if (this.inputPluginName == value) return;
                this.inputPluginName = value;
                OnPropertyChanged("InputPluginName");
            }
        }
        #endregion Properties

        /// <summary>
        /// GroupFilesToString matches this exact string to decide which items are passed without a
        /// group switch.
        /// </summary>
        private readonly string defaultGroupName = "<Default group>";
        private FileSystemItemsGroupingCollection groupingCollection = new FileSystemItemsGroupingCollection();

        #region Methods

        public DataMinerCommandLineConfiguration()
        {
        }

        /// <summary>
        /// Not serialized, so the input files are not part of the saved XML.
        /// </summary>
        [XmlIgnore]
        public FileSystemItemsGroupingCollection GroupingCollection
        {
            get
            {
                return groupingCollection;
            }

            set
            {
                this.groupingCollection = value;
            }
        }

        /// <summary>
        /// Builds the full argument string for the report generator: grouped input paths first,
        /// then the options, then the format descriptor switch. The -f switch is added only when
        /// the descriptor is not taken from Sonar and no validation run is requested. If the result
        /// is longer than Constants.MaxLimitForCommandLineArgs, it is built again with the data
        /// files copied into a single folder, so that one folder path replaces many file paths.
        /// </summary>
        public string CommandLineArguments()
        {
            
            string commandLineArgs = string.Empty;
            string arguments = GroupFilesToString(this.GroupingCollection);
            string dataMinerOptions = GenerateCommandLineOptions();

            if (!this.GrabFormatDescriptorFromSonar && String.IsNullOrEmpty(this.ValidateFormatDescriptor))
            {
                dataMinerOptions = dataMinerOptions + " -f " + this.FormatFilePathString(FormatDescriptorFilePath);
            }

            commandLineArgs = arguments + dataMinerOptions;

            // Only the length of the finished string is checked. The rebuilt string from
            // ReFormatCommandLineArguments is returned without a second length check.
            if (commandLineArgs.Length > Constants.MaxLimitForCommandLineArgs)
            {

                commandLineArgs = this.ReFormatCommandLineArguments(commandLineArgs, this.GroupingCollection);
            }

            return commandLineArgs;
        }

        /// <summary>
        /// Copies every FileItem into a new folder under Constants.TempFolderPath, named after the
        /// current time to the second. Each group then keeps its own FolderItems and gains one
        /// recursive FolderItem that points at the copied files. Two runs within the same second
        /// share the folder, and File.Copy overwrites with the same name.
        /// </summary>
        private string ReFormatCommandLineArguments(string commandLineArgs, FileSystemItemsGroupingCollection groupingCollection)
        {
            string datafilesPath = Path.Combine(Constants.TempFolderPath, "Run" + DateTime.Now.ToString("_MM_dd_yy_hh_mm_ss").ToString());
            string dataFileName = string.Empty;
            string arguments = string.Empty;
            string dataMinerOptions = GenerateCommandLineOptions();

            if (!Directory.Exists(Constants.TempFolderPath))
            {
                Directory.CreateDirectory(Constants.TempFolderPath);
            }

            if (!Directory.Exists(datafilesPath))
            {
                Directory.CreateDirectory(datafilesPath);
            }

            // This flag is reset for each group, so only a group that holds a file receives its
            // own copy folder.
            bool isCopied = false;
            FileSystemItemsGroupingCollection reFormatedgroupingCollection = new FileSystemItemsGroupingCollection();
            for (int i = 0; i < groupingCollection.FileSystemItemsGroupList.Count; i++)
            {
                if (groupingCollection.FileSystemItemsGroupList[i].FileSystemItemsList.Count > 0)
                {
                    isCopied = false;
                    //All folder items will be place in reformateGroup
                    //All data files will be placed in the default group in the format of command line args
                    FileSystemItemsGroup reformatedGroup = new FileSystemItemsGroup() { GroupName = groupingCollection.FileSystemItemsGroupList[i].GroupName };
                    foreach (FileSystemItem dataMiItem in groupingCollection.FileSystemItemsGroupList[i].FileSystemItemsList)
                    {
                        if (dataMiItem is FolderItem)
                        {
                            reformatedGroup.FileSystemItemsList.Add(dataMiItem);
                        }
                    }

                    for (int j = 0; j < groupingCollection.FileSystemItemsGroupList[i].FileSystemItemsList.Count; j++)
                    {
                        //Process all the data files to copy to new location
                        if (groupingCollection.FileSystemItemsGroupList[i].FileSystemItemsList[j] is FileItem)
                        {
                            // The name is taken after the last backslash. Each file is copied into
                            // its own subfolder of the group's copy folder, so files with the same
                            // name from different source folders are all kept.
                            dataFileName = groupingCollection.FileSystemItemsGroupList[i].FileSystemItemsList[j].FullPath.Substring(groupingCollection.FileSystemItemsGroupList[i].FileSystemItemsList[j].FullPath.LastIndexOf('\\') + 1);
                            string copyFolderPath = Path.Combine(datafilesPath, i.ToString(), j.ToString());
                            Directory.CreateDirectory(copyFolderPath);
                            dataFileName = Path.Combine(copyFolderPath, dataFileName);
                            File.Copy(groupingCollection.FileSystemItemsGroupList[i].FileSystemItemsList[j].FullPath, dataFileName, true);
                            isCopied = true;
                        }
                    }

                    if (isCopied)
                    {
                        //Add the new Folder Item which contains all the data files in it.
                        reformatedGroup.FileSystemItemsList.Add(new FolderItem() { FullPath = Path.Combine(datafilesPath, i.ToString()), IncludeSubFolders = true });
                    }

                    // Empty groups are dropped here, which matches GroupFilesToString skipping
                    // them anyway.
                    reFormatedgroupingCollection.FileSystemItemsGroupList.Add(reformatedGroup);
                }
            }
        
            arguments = GroupFilesToString(reFormatedgroupingCollection);

            // Unlike CommandLineArguments, this check does not look at ValidateFormatDescriptor.
            // In validation mode the rebuilt string can therefore carry a -f switch that the short
            // form would leave out.
            if (!GrabFormatDescriptorFromSonar)
            {
                dataMinerOptions = dataMinerOptions + " -f " + this.FormatFilePathString(FormatDescriptorFilePath);
            }

            commandLineArgs = arguments + dataMinerOptions;

            return commandLineArgs;
        }

        /// <summary>
        /// Items in the group named defaultGroupName are passed without a group switch and with
        /// duplicate paths removed. Items in any other group are prefixed with "-g &lt;name&gt;",
        /// and recursive folders also get "-r". A group name with a space is quoted, so it stays
        /// one argument. Example: a group named A holding a recursive folder C:\d gives
        /// ` -r -g A "C:\d"`, a group named A B ` -r -g "A B" "C:\d"`.
        /// </summary>
        private string GroupFilesToString(FileSystemItemsGroupingCollection groupingCollection)
        {
            string arg = string.Empty;

            foreach (FileSystemItemsGroup tMGroup in groupingCollection.FileSystemItemsGroupList)
            {
                if (tMGroup.FileSystemItemsList.Count > 0)
                {
                    if (tMGroup.GroupName == this.defaultGroupName)
                    {
                        // This fragment gets a leading space after earlier text, so the first
                        // default-group path is kept apart from whatever came before it in arg.
                        arg += (arg.Length > 0 ? " " : string.Empty) + DataMinerItemListToString(tMGroup.FileSystemItemsList);
                    }
                    else
                    {
                        foreach (FileSystemItem dataMinerItem in tMGroup.FileSystemItemsList)
                        {
                            if (dataMinerItem is FolderItem)
                            {
                                FolderItem folderItem = (FolderItem)dataMinerItem;
                                if (folderItem.IncludeSubFolders)
                                {
                                    arg += " -r -g " + this.FormatGroupNameString(tMGroup.GroupName) + " " + this.DataMinerFileItemToCommandLineString(dataMinerItem);
                                }
                                else
                                {
                                    arg += " -g " + this.FormatGroupNameString(tMGroup.GroupName) + " " + this.DataMinerFileItemToCommandLineString(dataMinerItem);
                                }
                            }
                            else
                            {
                                arg += " -g " + this.FormatGroupNameString(tMGroup.GroupName) + " " + this.DataMinerFileItemToCommandLineString(dataMinerItem);
                            }
                        }
                    }
                }
            }

            return arg;
        }

        private string FormatGroupNameString(string groupName)
        {
            return groupName.Contains(" ") ? this.FormatFilePathString(groupName) : groupName;
        }

        private string DataMinerFileItemToCommandLineString(FileSystemItem dataMinerItem)
        {
            string filePath = string.Empty;
            filePath = this.FormatFilePathString(dataMinerItem.FullPath);
            return filePath;
        }

        /// <summary>
        /// Wraps the path in double quotes without escaping them. A null path gives an empty quoted
        /// pair "".
        /// </summary>
        private string FormatFilePathString(string filePath)
        {
            filePath = "\"" + filePath + "\"";
            return filePath;
        }
        /// <summary>
        /// Duplicate check: the list stores formatted strings, such as quoted paths or "-r"
        /// prefixes, but it is compared with the raw FullPath. The check therefore never matches,
        /// and duplicates are not removed.
        /// </summary>
        private string DataMinerItemListToString(IEnumerable<FileSystemItem> dataMinerItemsList)
        {
            List<string> cmdLineStringList = new List<string>();
            List<string> paths = new List<string>();

            foreach(FileSystemItem dataMinerItem in dataMinerItemsList)
            {
                if (!paths.Contains(dataMinerItem.FullPath))
                {
                    paths.Add(dataMinerItem.FullPath);
                    if (dataMinerItem is FolderItem)
                    {
                        FolderItem folderItem = (FolderItem)dataMinerItem;
                        if (folderItem.IncludeSubFolders)
                        {
                            cmdLineStringList.Add(" -r " + DataMinerFileItemToCommandLineString(dataMinerItem));
                        }
                        else
                        {
                            cmdLineStringList.Add(DataMinerFileItemToCommandLineString(dataMinerItem));
                        }
                    }
                    else
                    {
                        cmdLineStringList.Add(DataMinerFileItemToCommandLineString(dataMinerItem));
                    }
                }
            }

            return string.Join(" ", cmdLineStringList.ToArray());
        }

        /// <summary>
        /// The order here is the order the options appear on the command line. Each helper returns
        /// its text with a leading space, or an empty string when the option is off or empty, so
        /// the pieces can be joined without separators.
        /// </summary>
        private string GenerateCommandLineOptions()
        {
            string options = string.Empty;
            // With Sonar limits on, the limit file is left out. LimitTypes is then sent with
            // -autoLD instead of with -l.
            if(!this.GrabLimitDescriptorFromSonar)
            {
                options += this.StringFilePathAndOptionToCmdLine(LimitFile, LimitTypes, "l");
            }

           
            options +=  this.StringFilePathToCommandLine(OutputFile, "o");
            options += this.StringToCommandLine(GroupDiscriminatorName, "gd");
            options += this.StringToCommandLine(ChartDiscriminatorName, "cd");
            options += this.StringToCommandLine(SheetDiscriminatorName, "sd");
            options +=  this.BoolToCommandLine(this.SkipDetailedUnitPlots, "skipDetail");
            options +=  this.BoolToCommandLine(this.SkipStatsColumns, "skipStatsColumns");
            options +=  this.BoolToCommandLine(this.SuppressStatisticsPlot, "ss");
            options +=  this.BoolToCommandLine(this.SuppressUnitDetailsPlot, "sud");
            options +=  this.BoolToCommandLine(this.SuppressUnitPlots, "sup");
            options +=  this.BoolToCommandLine(this.SuppressLegends, "sl");
            options +=  this.BoolToCommandLine(this.SuppressDistributionOverlays, "so");
            options +=  this.BoolToCommandLine(this.SuppressHistogramBins, "shb");
            options += this.BoolToCommandLine(this.CycleColors, "cup");
            options +=  this.BoolToCommandLine(this.ShowLimitUnits, "lup");
            options += this.BoolToCommandLine(this.ShowLimitOnScatterPlots, "lsp");
            options +=  this.BoolToCommandLine(this.IncludeUnitsInLegend, "ul");
            options +=  this.BoolToCommandLine(this.GrabFormatDescriptorFromSonar, "autoFD");
            options +=  this.BoolToCommandLine(this.GrabLimitDescriptorFromSonar, "autoLD", this.LimitTypes);
            options += this.StringToCommandLine(this.SonarSql, "sql");
            options +=  this.BoolToCommandLine(this.ReducedSummary, "reducedsummary");
            options +=  this.BoolToCommandLine(this.FailureAnalysis, "failureanalysis");
            options +=  this.BoolToCommandLine(this.AllFailureAnalysis, "allfailureanalysis");
            options +=  this.BoolToCommandLine(this.StaticStatsColumns, "staticstatscolumns");
            options += this.BoolToCommandLine(this.ShowSerialNumberInChartData, "suutid");
            options += this.BoolToCommandLine(this.DrawLinesForUnitDataPoints, "dup");
            options +=  this.BoolToCommandLine(this.SuppressAverageSeries, "sa");
            options +=  this.BoolToCommandLine(this.IncludeInvalidResults, "inv");
            options +=  this.BoolToCommandLine(this.EnableVerboseLoggingMode, "d");
            options +=  this.BoolToCommandLine(this.SuppressCustomLimitLegends, "scl");
            options +=  this.StringFilePathToCommandLine(ValidateFormatDescriptor, "v");
            options +=  this.StringToCommandLine(InputPluginName, "inputplugin");

            // Output files are opened automatically only in Standard mode, and only when the slide
            // export is off. Reading PPTConfig here creates and attaches a default
            // PowerPointConfig if none exists yet.
            if (Constants.PritaLioMode == PritaLioModes.GUI)
            {
                if(!this.PPTConfig.Export)
                {
                    options +=this.BoolToCommandLine(true, "openoutfiles");
                }
            }

            return options;
        }

        /// <summary>
        /// Converts given file path or option to command line input based on non empty values provided.
        /// </summary>
        /// <param name="filePath">File Path.</param>
        /// <param name="option">Option.</param>
        /// <returns>Built arg string.</returns>
        private string StringFilePathToCommandLine(string filePath, string option)
        {
            if (!String.IsNullOrEmpty(filePath))
            {
                return String.Format(" -{0} \"{1}\"", option, filePath);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts given file path and additional option to command line input based on non empty values provided.
        /// </summary>
        /// <param name="filePath">File Path.</param>
        /// <param name="additionalOption">Additional Option.</param>
        /// <param name="command">Option.</param>
        /// <returns>Built Arg String.</returns>
        private string StringFilePathAndOptionToCmdLine(string filePath, string additionalOption, string command)
        {
            // LimitTypes is sent only together with a limit file. Without a file path, nothing is
            // emitted even if types are set. Example: "C:\l.xml" with "A,B" gives ` -l "C:\l.xml"
            // "A,B"`.
            if (!String.IsNullOrEmpty(filePath))
            {
                if(!string.IsNullOrEmpty(additionalOption))
                {
                    return String.Format(" -{0} \"{1}\" \"{2}\"", command, filePath, additionalOption);
                }
                else
                {
                    return String.Format(" -{0} \"{1}\"", command, filePath);    
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts given bool value along with option and additional option to command line if the given boolean value is true.
        /// </summary>
        /// <param name="isEnabled">Bool value</param>
        /// <param name="option">Option.</param>
        /// <param name="additionalOption">Additional Option.</param>
        /// <returns>Built Arg string.</returns>
        private string BoolToCommandLine(bool isEnabled, string option, string additionalOption)
        {
            // With a value, the result has no trailing space, for example ` -autoLD "X"`. Without
            // one, it is ` -autoLD ` with a trailing space.
            if (isEnabled)
            {
                if (!String.IsNullOrEmpty(additionalOption))
                {
                    return String.Format(" -{0} \"{1}\"", option, additionalOption);
                }

                return String.Format(" -{0} ", option);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts given value along with option to command line input.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="option">Option to be used.</param>
        /// <returns>Built arg string.</returns>
        private string StringToCommandLine(string value, string option)
        {
            // Only the sql option is quoted, and only when it contains a space and neither starts
            // nor ends with a quote or apostrophe. Other values, such as discriminator names or
            // the plugin name, are inserted as they are, so a space in one of them splits the
            // argument.
            if (!String.IsNullOrEmpty(value))
            {
                if(option == "sql" && value.Contains(" "))
                {
                    if(!(value.StartsWith("\"") || value.StartsWith("'")))
                    {
                        if(!(value.EndsWith("\"") || value.EndsWith("'")))
                        {
                            value = "\"" + value + "\"";
                        }
                    }
                }

                return String.Format(" -{0} {1}", option, value);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts given bool value along with option to command line if the given boolean value is true.
        /// </summary>
        /// <param name="isEnabled">Bool Value.</param>
        /// <param name="option">Option to be used.</param>
        /// <returns>Built arg string.</returns>
        private string BoolToCommandLine(bool isEnabled, string option)
        {
            if (isEnabled)
            {
                return String.Format(" -{0} ", option);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The write data miner configuration.
        /// </summary>
        /// <param name="commandLineConfig">
        /// The command line config.
        /// </param>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        public static void WriteDataMinerCommandLineConfiguration(DataMinerCommandLineConfiguration commandLineConfig, string filePath)
        {
            // Clearing the change state after the write marks the object as matching the saved
            // file. If Serialize throws, the state stays changed.
            Serialize(commandLineConfig, filePath);
            commandLineConfig.ResetChange();
            commandLineConfig.HasObjectChanged = false;
        }

        /// <summary>
        /// Serializing the config.
        /// </summary>
        /// <param name="commandLineConfig">
        /// The command line config.
        /// </param>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        protected static void Serialize(DataMinerCommandLineConfiguration commandLineConfig, string filePath)
        {
            // If Serialize throws, the writer is not closed, and the file can stay locked until it
            // is finalized. Fields marked XmlIgnore, such as GroupingCollection and
            // IsTemporaryOutputFile, are not saved, so a reloaded configuration has an empty
            // grouping collection.
            XmlSerializer writer = new XmlSerializer(commandLineConfig.GetType());
            StreamWriter xmlWriter = new StreamWriter(filePath);
            writer.Serialize(xmlWriter, commandLineConfig);
            xmlWriter.Close();
        }

        /// <summary>
        /// The read data miner configuration.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <returns>
        /// The read data miner configuration.
        /// </returns>
        public static DataMinerCommandLineConfiguration ReadDataMinerCommandLineConfiguration(string filePath)
        {
            // Returns null when the file does not exist. A malformed file throws from Deserialize,
            // and the readers are then left unclosed.
            DataMinerCommandLineConfiguration dataMinerConfig = null;

            if (File.Exists(filePath))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(DataMinerCommandLineConfiguration));
                StreamReader xmlReader = new StreamReader(filePath);
                // DTDs are refused and no external resolver is used, so the file cannot pull in
                // outside entities or resources while it is read.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                XmlReader safeReader = XmlReader.Create(xmlReader, readerSettings);
                object deserializedObject = xmlSerializer.Deserialize(safeReader);
                safeReader.Close();
                xmlReader.Close();
                dataMinerConfig = deserializedObject as DataMinerCommandLineConfiguration;
            }

            return dataMinerConfig;
        }

        /// <summary>
        /// Counts the items of every kind, so a folder counts as one file, whatever it contains.
        /// </summary>
        private int GetDataFilesCount()
        {
            int numberOfFiles = 0;

            foreach (FileSystemItemsGroup dataMinerGroup in this.GroupingCollection.FileSystemItemsGroupList)
            {
                numberOfFiles += dataMinerGroup.FileSystemItemsList.Count;
            }

            return numberOfFiles;
        }

        /// <summary>
        /// A run is possible in three cases: there are input items or a Sonar query, together with
        /// a format descriptor path or Sonar descriptors; or there is a slide export whose source
        /// file exists; or there is a validation-only run. Reading PPTConfig creates it if it is
        /// missing.
        /// </summary>
        public bool CanRunDataMiner()
        {
            if ((this.GetDataFilesCount() > 0 || !string.IsNullOrEmpty(this.SonarSql)) && (!String.IsNullOrWhiteSpace(this.FormatDescriptorFilePath) || this.GrabFormatDescriptorFromSonar))
            {
                return true;
            }
            else if(this.PPTConfig.Export && File.Exists(this.PPTConfig.SourceFile))
            {
                return true;
            }
            else if(!string.IsNullOrEmpty(this.ValidateFormatDescriptor))
            {
                return true;
            }    
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Turns off the boolean switches covered by this assignment chain and clears SonarSql.
        /// Discriminator names, file paths, LimitTypes, SuppressCustomLimitLegends, the database
        /// descriptor flags and PPTConfig are left as they are.
        /// </summary>
        public void ResetSwitches()
        {
            this.SkipDetailedUnitPlots = this.SkipStatsColumns = this.SuppressStatisticsPlot = this.SuppressHistogramBins = this.SuppressUnitDetailsPlot = this.SuppressUnitPlots = this.SuppressLegends = this.SuppressDistributionOverlays = this.CycleColors = this.ShowLimitUnits = this.ShowLimitOnScatterPlots = this.IncludeUnitsInLegend = this.IncludeInvalidResults = this.GrabFormatDescriptorFromSonar = this.GrabLimitDescriptorFromSonar = this.ReducedSummary = this.FailureAnalysis = this.AllFailureAnalysis = this.StaticStatsColumns = this.DrawLinesForUnitDataPoints = this.ShowSerialNumberInChartData = this.SuppressAverageSeries = this.EnableVerboseLoggingMode = false;
            this.SonarSql = string.Empty;
        }
        #endregion Methods
    }
}
