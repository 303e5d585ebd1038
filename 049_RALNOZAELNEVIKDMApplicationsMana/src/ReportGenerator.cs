using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataProcessor;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.DM.ApplicationsManager
{
    /// <summary>
    /// Runs a data mining job: the input plugin reads the sources, the auto descriptor and pre
    /// transformation plugins shape them, the descriptor processors work the runs through the format
    /// descriptors and an output plugin writes the report
    /// </summary>
    public class ReportGenerator
    {
        private PluginManager pluginManager = new PluginManager();
        private FormatDescriptorCollection formatDescColl = new FormatDescriptorCollection();
        private LimitDescriptorCollection limitDescColl = new LimitDescriptorCollection();
        private InputPlugin inputPlugin;
        private FileSystemItemsGroupingCollection sourceGroups;
        private List<Tuple<string, List<string>>> dataGroupingCollection;
        private bool isGetAllParams;
        private InputData inputData;
        private List<string> enabledChartTypes = new List<string>();

        public ReportGenerator()
            : this(null)
        {
        }

        /// <summary>
        /// Loads the plugins of the folder (the default plugins folder when null)
        /// </summary>
        public ReportGenerator(string pluginsFolderPath)
        {
            ReportSettingsInfo = new ReportSettings();
            LoggerList = new List<ILogger>();
            pluginManager.LoadPlugins(pluginsFolderPath);
            pluginManager.SetLogger(WriteLog);
            pluginManager.InitializePlugins();
        }

        public ReportSettings ReportSettingsInfo { get; set; }

        public List<ILogger> LoggerList { get; set; }

        public string ReportEnviornment { get; set; }

        public string ServicePluginVersion { get; set; }

        #region Descriptors

        public void LoadDescriptor(string filePath)
        {
            FormatDescriptor fd = FormatDescriptor.ReadFormatDescriptor(filePath);
            formatDescColl.FormatDescriptors.Add(fd);
            WriteLog("Loaded format descriptor " + filePath, LogType.Information);
        }

        public void LoadDescriptor(List<string> filePaths)
        {
            filePaths.ForEach(LoadDescriptor);
        }

        public void LoadLimitDescriptor(string limitFilePath)
        {
            ReportSettingsInfo.LimitFilePath = limitFilePath;
            limitDescColl.LimitDescriptors.Add(LimitDefinition.ReadLimitDescriptor(limitFilePath));
            WriteLog("Loaded limit descriptor " + limitFilePath, LogType.Information);
        }

        #endregion Descriptors

        #region Source data

        /// <summary>
        /// Picks the input plugin by its name
        /// </summary>
        public void SetInputFormat(string inputFormatType)
        {
            inputPlugin = pluginManager.InputPluginsList.Find(plugin => plugin.PluginName == inputFormatType);
            if (inputPlugin == null)
                WriteLog("Input plugin " + inputFormatType + " not found", LogType.Error);
        }

        /// <summary>
        /// Sources are read when the report is generated
        /// </summary>
        public void LoadSourceData(FileSystemItemsGroupingCollection groupingCollection, bool isGetAllParams, List<Tuple<string, List<string>>> dataGroupingCollection)
        {
            sourceGroups = groupingCollection;
            this.isGetAllParams = isGetAllParams;
            this.dataGroupingCollection = dataGroupingCollection;
            inputData = null;
        }

        public void LoadSourceData(List<string> filePathsList)
        {
            LoadSourceData(FileSystemItemsGroupingCollection.CreateDefaultGroupCollection(filePathsList), false, null);
        }

        /// <summary>
        /// Data already read (by a live builder) takes the place of the sources
        /// </summary>
        public void LoadSourceData(InputData data)
        {
            sourceGroups = null;
            inputData = data;
        }

        /// <summary>
        /// The auto descriptor plugins find the data files for the query of the settings
        /// </summary>
        public void LoadAutoSourceData()
        {
            List<string> files = new List<string>();
            foreach (AutoDescriptorPlugin plugin in pluginManager.AutoDescriptorPluginsList.Where(plugin => plugin.CanUsePlugin()))
            {
                try
                {
                    files.AddRange(plugin.GetDataFiles(ReportSettingsInfo.SonarSql));
                }
                catch (NotImplementedException)
                {
                    WriteLog(plugin.PluginName + " finds no data files", LogType.Warning);
                }
            }
            LoadSourceData(files);
        }

        public void EnableChartTypes(List<string> chartTypes)
        {
            enabledChartTypes = chartTypes ?? new List<string>();
        }

        /// <summary>
        /// Reads the sources through the input plugin once, with the descriptors the auto
        /// descriptor plugins add, then applies the pre transformation plugins
        /// </summary>
        private InputData GetInputData()
        {
            if (inputData != null)
                return inputData;
            if (sourceGroups == null || sourceGroups.GetFiles().Count == 0)
            {
                WriteLog("No source data loaded", LogType.Error);
                return null;
            }
            if (inputPlugin == null)
            {
                WriteLog("No input plugin set", LogType.Error);
                return null;
            }
            inputPlugin.ReportSettingsInfo = ReportSettingsInfo;
            if (!inputPlugin.CanParseData(sourceGroups))
            {
                WriteLog(inputPlugin.PluginName + " cannot read the source data", LogType.Error);
                return null;
            }
            if (ReportSettingsInfo.AutoFormatDescriptor || ReportSettingsInfo.AutoLimitDescriptor)
                LoadAutoDescriptors();
            if (formatDescColl.FormatDescriptors.Count == 0)
            {
                WriteLog("No format descriptor loaded", LogType.Error);
                return null;
            }

            inputData = inputPlugin.GetInputData(sourceGroups, formatDescColl, limitDescColl, isGetAllParams);
            if (inputData == null)
                return null;

            if (!string.IsNullOrEmpty(ReportSettingsInfo.PreTransformExpressions))
            {
                foreach (PreDataTransformationPlugin plugin in pluginManager.PreDatatransformationPluginList)
                {
                    if (plugin.CanUsePlugin(ReportSettingsInfo.PreTransformExpressions))
                    {
                        InputData transformed = plugin.ApplyPreTransformCalculations(inputData, ReportSettingsInfo.PreTransformExpressions);
                        if (transformed != null)
                            inputData = transformed;
                    }
                }
            }

            foreach (TestRunInfo run in GetTestRuns(inputData))
            {
                foreach (OutputParamInfo param in run.ParamsDict.Values.OfType<OutputParamInfo>())
                    param.SaveParamFailedState();
            }
            return inputData;
        }

        /// <summary>
        /// Asks the auto descriptor plugins for the descriptors of each source file's libraries
        /// </summary>
        private void LoadAutoDescriptors()
        {
            List<AutoDescriptorPlugin> plugins = pluginManager.AutoDescriptorPluginsList.Where(plugin => plugin.CanUsePlugin()).ToList();
            HashSet<string> loaded = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (FileSystemItem file in sourceGroups.GetFiles())
            {
                foreach (string dllName in inputPlugin.GetDllNames(file.FullPath).Where(name => !string.IsNullOrEmpty(name)))
                {
                    foreach (AutoDescriptorPlugin plugin in plugins)
                    {
                        foreach (var descriptors in plugin.GetAutoDescriptor(dllName, file.FullPath, inputPlugin.GetTestNames, ReportSettingsInfo.FailureAnalysis).Values)
                        {
                            if (ReportSettingsInfo.AutoFormatDescriptor && !string.IsNullOrEmpty(descriptors.Item1) && loaded.Add(descriptors.Item1))
                                LoadDescriptor(descriptors.Item1);
                            if (ReportSettingsInfo.AutoLimitDescriptor && !string.IsNullOrEmpty(descriptors.Item2) && loaded.Add(descriptors.Item2))
                                LoadLimitDescriptor(descriptors.Item2);
                        }
                    }
                }
            }
        }

        private static List<TestRunInfo> GetTestRuns(InputData data)
        {
            return data.TestInfoDict.Values.SelectMany(testInfo => testInfo.TestRunsList).ToList();
        }

        #endregion Source data

        #region Report

        /// <summary>
        /// Writes the report of all format descriptors through the named output plugin
        /// </summary>
        public void GenerateReport(string outputType, string outputFilePath, bool clearInputData)
        {
            OutputPlugin outputPlugin = FindOutputPlugin(outputType);
            if (outputPlugin == null)
                return;

            List<DescriptorAppliedData> reportData = GenerateDescriptorAppliedData();
            if (reportData.Count > 0)
            {
                DescriptorAppliedData descriptorData = reportData[0];
                reportData.Skip(1).ForEach(data => descriptorData.OutputGroupSetList.AddRange(data.OutputGroupSetList));
                outputPlugin.OutputPath = outputFilePath;
                outputPlugin.OutputType = outputType;
                outputPlugin.GenerateReport(descriptorData, ReportSettingsInfo);
            }

            if (clearInputData)
                inputData = null;
        }

        /// <summary>
        /// The data of each format descriptor, by descriptor file name, after the output plugin
        /// worked it
        /// </summary>
        public Dictionary<string, DescriptorAppliedData> GenerateOutputDataAfterPluginProcessing(string outputType)
        {
            Dictionary<string, DescriptorAppliedData> outputData = new Dictionary<string, DescriptorAppliedData>();
            OutputPlugin outputPlugin = FindOutputPlugin(outputType);
            if (outputPlugin == null)
                return outputData;

            List<DescriptorAppliedData> reportData = GenerateDescriptorAppliedData();
            for (int i = 0; i < reportData.Count; i++)
            {
                outputPlugin.GenerateOutputDataAfterPluginProcessing(reportData[i], ReportSettingsInfo);
                string key = formatDescColl.FormatDescriptors[i].FileName;
                outputData[string.IsNullOrEmpty(key) ? i.ToString() : key] = reportData[i];
            }
            return outputData;
        }

        private OutputPlugin FindOutputPlugin(string outputType)
        {
            OutputPlugin outputPlugin = pluginManager.OutputPluginsList.Find(plugin => plugin.PluginName == outputType);
            if (outputPlugin == null)
                WriteLog("Output plugin " + outputType + " not found", LogType.Error);
            return outputPlugin;
        }

        private List<DescriptorAppliedData> GenerateDescriptorAppliedData()
        {
            List<DescriptorAppliedData> reportData = new List<DescriptorAppliedData>();
            InputData data = GetInputData();
            if (data == null)
                return reportData;

            List<TestRunInfo> testRuns = GetTestRuns(data);
            foreach (FormatDescriptor loadedFd in formatDescColl.FormatDescriptors)
            {
                // Grouping renames the descriptor's tests, so it works on a copy
                string formatDescriptorContent = loadedFd.GetFormatDescriptorString();
                FormatDescriptor fd = FormatDescriptor.ReadFormatDescriptorFromString(formatDescriptorContent);
                fd.ApplyFileGrouping(sourceGroups);
                fd.ApplyDataGrouping(dataGroupingCollection);
                fd.ApplyPrefixGrouping(ReportSettingsInfo);

                DescriptorAppliedData descriptorData = new DescriptorAppliedData
                {
                    FormatDescriptorContent = formatDescriptorContent,
                    Version = ServicePluginVersion,
                    ReportEnviornment = ReportEnviornment,
                    UnitInfoDict = data.UnitInfoDict,
                    GlobalExcelDisplayProperties = fd.GlobalExcelDisplayProperties
                };
                foreach (OutputGroupSetDescriptor sheet in fd.OutputGroupSet.Where(sheet => sheet.IsChecked != false))
                {
                    List<DiscGroup> sheetGroups = (sheet.Discriminator1.Count > 0 || sheet.Filter.Count > 0)
                        ? DataProcessorUtils.GetFilteredSourceData(sheet, testRuns, sheet.sort, true)
                        : new List<DiscGroup> { new DiscGroup { GrpName = string.Empty, TestItems = testRuns } };
                    foreach (DiscGroup sheetGroup in sheetGroups)
                    {
                        OutputGroupSet outputGroupSet = new OutputGroupSet { Name = string.IsNullOrEmpty(sheetGroup.GrpName) ? sheet.Name : sheet.Name + " : " + sheetGroup.GrpName };
                        foreach (GroupSetDescriptor chart in sheet.GroupSetDescCollection.Where(chart => chart.IsChecked != false))
                        {
                            OutputGroup outputGroup = ProcessChart(chart, sheetGroup.TestItems);
                            if (outputGroup != null && outputGroup.OutputDataList.Count > 0)
                                outputGroupSet.OutputGroupList.Add(outputGroup);
                        }
                        if (outputGroupSet.OutputGroupList.Count > 0)
                            descriptorData.OutputGroupSetList.Add(outputGroupSet);
                    }
                }
                reportData.Add(descriptorData);
            }
            return reportData;
        }

        /// <summary>
        /// Works the runs through the processor of the chart descriptor's kind
        /// </summary>
        private OutputGroup ProcessChart(GroupSetDescriptor chart, List<TestRunInfo> testRuns)
        {
            string chartType = chart.GetType().Name;
            if (enabledChartTypes.Count > 0 && !enabledChartTypes.Contains(chartType))
                return null;

            IDescriptorProcessor processor;
            if (chart is HistogramOutputGroupDescriptor)
                processor = new HistogramDescriptorProcessor();
            else if (chart is ScatterOutputGroupDescriptor)
                processor = new ScatteredDescriptorProcessor();
            else if (chart is MultiDimensionOutputGroupDescriptor)
                processor = new MultiDimensionDescriptorProcessor();
            else
            {
                WriteLog("No data processor for " + chartType + " '" + chart.Name + "'", LogType.Warning);
                return null;
            }
            return processor.ProcessDescriptorData(ReportSettingsInfo, chart, testRuns);
        }

        #endregion Report

        private void WriteLog(string message, LogType logType)
        {
            if (logType == LogType.Verbose && !ReportSettingsInfo.EnableVerboseLoggingMode)
                return;
            if (LoggerList != null)
                LoggerList.ForEach(logger => logger.WriteLog(message, logType));
        }
    }
}
