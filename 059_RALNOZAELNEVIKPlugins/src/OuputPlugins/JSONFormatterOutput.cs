/*
 * Turns processed report data into chart-ready series and writes it out as JSON with
 * DataContractJsonSerializer. GenerateReport and GenerateOutputDataAfterPluginProcessing both run
 * ProcessOutputDataForJson first. It walks every output group set and dispatches each output item,
 * by its runtime class name, to a line, histogram, scatter or summary routine that fills the
 * item's serialized fields in place. SerializeToJsonString then turns each group set, the report
 * settings and the unit dictionary into strings and, unless asked to stay in memory, into files
 * beside OutputPath. Colours come from two fixed palettes through SetMarker, which also swaps the
 * shared markerColors field, so it has to run before markerColors is indexed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;

using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    /// <summary>
    /// The MEF Export attribute lets a composition container that imports OutputPlugin find this
    /// class and create it through its parameterless constructor.
    /// </summary>
    [Export(typeof(OutputPlugin))]
    public class JSONFormatterOutput : OutputPlugin
    {
        /// <summary>
        /// Marker shape names keyed 0 to 7; callers wrap their counters with a modulo of this
        /// count, so the ninth series group reuses key 0.
        /// </summary>
        Dictionary<int, string> markerSelection = new Dictionary<int, string>{{0,"Circle"},{1,"Diamond"},{2,"Triangle"},{3,"X"},{4,"Star"},{5,"Dash"},{6,"Plus"},{7,"Square"}};
        /// <summary>
        /// Palette currently in use, replaced by SetMarker with the small or the big palette on
        /// every call. It starts empty, so any lookup into it before the first SetMarker call
        /// throws KeyNotFoundException.
        /// </summary>
        Dictionary<int, string> markerColors = new Dictionary<int, string>();
        /// <summary>
        /// Nine-entry palette that SetMarker picks when a chart needs at most nine colours.
        /// </summary>
        Dictionary<int, string> colorSelectionSmall = new Dictionary<int, string>{{0,"#800080"},{1,"#333399"},{2,"#0000FF"},{3,"#99CCFF"},{4,"#008000"},{5,"#99CC00"},{6,"#FFCC00"},{7,"#FF6600"},{8,"#FF0000"}};
        /// <summary>
        /// Eleven-entry palette that SetMarker picks when more than nine series have to be told
        /// apart.
        /// </summary>
        Dictionary<int, string> colorSelectionBig = new Dictionary<int, string>{{0,"#666699"},{1,"#800080"},{2,"#333399"},{3,"#0000FF"},{4,"#99CCFF"},{5,"#003300"},{6,"#008000"},{7,"#99CC00"},{8,"#FFCC00"},{9,"#FF6600"},{10,"#FF0000"}};

        public JSONFormatterOutput()
        {
            this.PluginName = "JSONFormatter";
        }

        #region Overridden Methods
        /// <summary>
        /// Full report run: prepares the chart series, writes the JSON files and optionally opens
        /// their folder, logging the start, the result and the duration.
        /// </summary>
        public override void GenerateReport(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
            // Timing starts before anything else, so the elapsed time logged in the finally block
            // covers processing, serialization and opening the folder, whether they succeed or
            // not.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            OnWriteLog("Started Processing using JSON Formatter Plugin", LogType.Status);
            try
            {
                // Order matters: ProcessOutputDataForJson fills ChartSeriesList,
                // StatsChartSeriesList and the serialized tables in place on the same objects that
                // SerializeToJsonString serializes next. Swapping the two calls would serialize
                // the group sets before those fields are built.
                ProcessOutputDataForJson(descriptorData, reportSettings);
                SerializeToJsonString(descriptorData, reportSettings);
                OnWriteLog("JSON files generated at : " + OutputPath, LogType.Status);
                if (reportSettings.OpenOutputFiles)
                {
                    OnWriteLog("Opening file : " + OutputPath, LogType.Status);
                    // Process.Start is given the directory of OutputPath rather than a file, so
                    // the shell opens the folder that holds the numbered group-set files and the
                    // settings and unit files.
                    Process.Start(Path.GetDirectoryName(OutputPath));
                }
            }
            catch (Exception ex)
            {
                // A failure from either step is logged as an error here and then rethrown to the
                // caller; the finally block still logs the elapsed time.
                OnWriteLog("Error Processing in JSON formatter plugin", LogType.Error);
                throw ex;
            }
            finally
            {
                sw.Stop();
                OnWriteLog("JSON Processing: " + sw.Elapsed.ToString(), LogType.Status);
            }
        }

        /// <summary>
        /// This method will generate the output data that is chart friendly
        /// </summary>
        /// <param name="descriptorData"></param>
        /// <param name="reportSettings"></param>
        public override void GenerateOutputDataAfterPluginProcessing(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
            // Does the same preparation as GenerateReport but passes isInMemory, so
            // SerializeToJsonString only fills the serialized string fields and creates no files.
            // SerializedReportSettings and SerializedUnitInformation are still filled only when
            // OutputPath is set.
            ProcessOutputDataForJson(descriptorData, reportSettings);
            this.SerializeToJsonString(descriptorData, reportSettings, true);
        }
        #endregion 

        #region Serialize to Json string (external file to be added)
        /// <summary>
        /// Serializes the output group sets, report settings and unit information to json using DataContractJsonSerializer
        /// </summary>
        /// <param name="outputData"></param>
        /// <param name="reportSettings"></param>
        /// <param name="isInMemory"></param>
        /// <returns></returns>
        public bool SerializeToJsonString(DescriptorAppliedData outputData, ReportSettings reportSettings, bool isInMemory = false)
        {
            // One slot per group set is allocated up front, so each loop body stores its JSON
            // string at its own index i and the strings stay in group-set order.
            outputData.SerializedDescriptorAppliedData = new string[outputData.OutputGroupSetList.Count];
            // The sequential-mode flag, the range from 0 up to the group-set count and a per-index
            // body are handed to CommonFunctions.RunLoop; each body touches only its own group set
            // and array slot.
            CommonFunctions.RunLoop(reportSettings.RunInSequentialMode, 0, outputData.OutputGroupSetList.Count, (i) =>
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // A new serializer is created inside each body, so the bodies share no
                    // serializer. It writes the group set's JSON into the memory stream and leaves
                    // the stream positioned at its end.
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(OutputGroupSet));
                    ser.WriteObject(stream, outputData.OutputGroupSetList[i]);

                    StreamReader sr = new StreamReader(stream);
                    // Rewinding is required because WriteObject leaves the position at the end,
                    // where ReadToEnd would return an empty string.
                    stream.Position = 0;
                    outputData.SerializedDescriptorAppliedData[i]=sr.ReadToEnd();
                    // File output splits OutputPath into folder, base name and extension and
                    // appends the group-set index straight after the base name: an OutputPath of
                    // D:\out\report.json gives D:\out\report0.json, D:\out\report1.json and so on.
                    if (!isInMemory)
                    {
                        stream.Position = 0;

                        string fileName = String.Empty;
                        string dirPath = String.Empty;
                        string extPath = String.Empty;
                        // The Path methods throw on paths with invalid characters; in that case
                        // all three parts fall back together to a fixed base name, a fixed temp
                        // folder and .json.
                        try
                        {
                            fileName = Path.GetFileNameWithoutExtension(OutputPath);
                            dirPath = Path.GetDirectoryName(OutputPath);
                            extPath = Path.GetExtension(OutputPath);
                        }
                        catch
                        {
                            fileName = "DataminerOuputInJson";
                            dirPath = @"C:\Talvavan\PritaLio\Temp";
                            extPath = ".json";
                        }
                        // A null OutputPath does not throw but yields null parts, so these checks
                        // fill each missing part separately. With OutputPath null all three
                        // defaults apply, while a path without an extension keeps its name and
                        // folder and gets .json.
                        if (String.IsNullOrEmpty(fileName))
                        {
                            fileName = "DataminerOuputInJson";
                        }
                        if (String.IsNullOrEmpty(dirPath))
                        {
                            dirPath = @"C:\Talvavan\PritaLio\Temp";
                        }
                        if (String.IsNullOrEmpty(extPath))
                        {
                            extPath = ".json";
                        }

                        fileName = Path.Combine(dirPath, fileName + i + extPath);


                        // FileMode.Create overwrites a file of the same name from an earlier run.
                        // The whole stream buffer is written, independent of the rewound position.
                        using (FileStream file = new FileStream(fileName, FileMode.Create))
                        {
                            file.Write(stream.ToArray(), 0, stream.ToArray().Count());
                        }
                    }
                }
            });
            // Report settings and unit information are serialized only when OutputPath is set,
            // even for in-memory runs; with it null, SerializedReportSettings and
            // SerializedUnitInformation are left as they were.
            if (OutputPath != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // The settings object is serialized once for the whole report, not once per
                    // group set.
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ReportSettings));
                    ser.WriteObject(stream, reportSettings);

                    StreamReader sr = new StreamReader(stream);
                    stream.Position = 0;
                    outputData.SerializedReportSettings = sr.ReadToEnd();
                    if (!isInMemory)
                    {
                        String Path1 = Path.GetDirectoryName(OutputPath);
                        String Path2 = "ReportSettings.json";

                        // The fixed file name ignores OutputPath's base name, so every report
                        // written to the same folder replaces the same ReportSettings.json.
                        String filename1 = Path.Combine(Path1, Path2);
                        stream.Position = 0;

                        using (FileStream file = new FileStream(filename1, FileMode.Create))
                        {
                            file.Write(stream.ToArray(), 0, stream.ToArray().Count());
                        }
                    }
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    // UnitInfoDict is serialized with its declared dictionary type. Its JSON goes
                    // to SerializedUnitInformation and, for file runs, to UnitInformation.json
                    // next to the group-set files.
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(Dictionary<int, UnitInformation>));
                    ser.WriteObject(stream, outputData.UnitInfoDict);

                    StreamReader sr = new StreamReader(stream);
                    stream.Position = 0;
                    outputData.SerializedUnitInformation = sr.ReadToEnd();
                    if (!isInMemory)
                    {
                        stream.Position = 0;
                        String path1 = Path.GetDirectoryName(OutputPath);
                        String path2 = @"UnitInformation.json";
                        String filePath = Path.Combine(path1, path2);
                        using (FileStream file = new FileStream(filePath, FileMode.Create))
                        {
                            file.Write(stream.ToArray(), 0, stream.ToArray().Count());
                        }
                    }
                }
            }
            // Returns true on every path that does not throw; failures surface only as exceptions.
            return true;
        }
        #endregion

        #region Post-Processing Modules
        /// <summary>
        /// Generates unified output data to be dumped into serialized json string
        /// </summary>
        /// <param name="outputData"></param>
        /// <param name="reportSettings"></param>
        /// <returns></returns>
        public bool ProcessOutputDataForJson(DescriptorAppliedData outputData, ReportSettings reportSettings)
        {
            // A null outputData is skipped and still reports true, so the return value carries no
            // success information.
            if (outputData != null)
            {
                for (int i = 0; i < outputData.OutputGroupSetList.Count; i++)
                {
                    // When global display properties are present, chart size and legend shadow are
                    // copied onto each group set before its items are processed, so all group sets
                    // of one report share them.
                    if (outputData.GlobalExcelDisplayProperties != null)
                    {
                        outputData.OutputGroupSetList[i].ChartWidth = outputData.GlobalExcelDisplayProperties.ChartWidth;
                        outputData.OutputGroupSetList[i].ChartHeight = outputData.GlobalExcelDisplayProperties.ChartHeight;
                        outputData.OutputGroupSetList[i].EnableLegendShadow = outputData.GlobalExcelDisplayProperties.EnableLegendShadow;
                    }
                    for (int j = 0; j < outputData.OutputGroupSetList[i].OutputGroupList.Count; j++)
                    {
                        for (int k = 0; k < outputData.OutputGroupSetList[i].OutputGroupList[j].OutputDataList.Count; k++)
                        {
                            // Dispatch compares the exact runtime class name, not a type test. An
                            // instance of a class derived from one of these types under another
                            // name falls to the default branch, is only logged and gets no
                            // serialized series.
                            switch (outputData.OutputGroupSetList[i].OutputGroupList[j].OutputDataList[k].GetType().Name.ToString())
                            {
                                case "LinearData":
                                    RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.LinearData lineChart = outputData.OutputGroupSetList[i].OutputGroupList[j].OutputDataList[k] as RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.LinearData;
                                    ProcessLineChartDataForJson(lineChart,reportSettings);
                                    break;
                                case "HistogramData":
                                    RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.HistogramData histogramChart = outputData.OutputGroupSetList[i].OutputGroupList[j].OutputDataList[k] as RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.HistogramData;
                                    ProcessHistogramDataForJson(histogramChart,reportSettings);
                                    break;
                                case "ScatteredData":
                                    RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.ScatteredData scatteredData = outputData.OutputGroupSetList[i].OutputGroupList[j].OutputDataList[k] as RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.ScatteredData;
                                    ProcessScatterChartsForJson(scatteredData,reportSettings);
                                    break;
                                case "WideSummaryData":
                                    RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.WideSummaryData wideSummarydata = outputData.OutputGroupSetList[i].OutputGroupList[j].OutputDataList[k] as RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.WideSummaryData;
                                    ProcessWideCardSummaryForJson(wideSummarydata,reportSettings);
                                    break;
                                case "SummaryData":
                                    RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.SummaryData condensedSummarydata = outputData.OutputGroupSetList[i].OutputGroupList[j].OutputDataList[k] as RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.SummaryData;
                                    ProcessCondensedSummaryForJson(condensedSummarydata,reportSettings);
                                    break;
                                // Unknown types are logged once per item, and processing moves on
                                // to the next item instead of failing the report.
                                default:
                                    OnWriteLog("Chart type not supported", LogType.Error);
                                    break;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Processing Line Chart input data to generate output data with chart type/other attributes
        /// </summary>
        /// <param name="lineChart"></param>
        public void ProcessLineChartDataForJson(RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.LinearData lineChart, 
            ReportSettings reportSettings)
        {
            // Every call rebuilds ChartSeriesList and StatsChartSeriesList from scratch, so
            // processing the same object twice replaces the series rather than duplicating them.
            lineChart.ChartSeriesList = new List<ChartSeries>();
            lineChart.StatsChartSeriesList = new List<SerializedStatisticsSeries>();
            // The four axis auto-scale values are stored as strings under fixed key names, beside
            // the series lists.
            lineChart.SerializedYAxisAutoMinMax = new Dictionary<string, string>();
            lineChart.SerializedYAxisAutoMinMax.Add("AutoMaxSecYAxis", lineChart.AutoMaxSecYAxis.ToString());
            lineChart.SerializedYAxisAutoMinMax.Add("AutoMinSecYAxis", lineChart.AutoMinSecYAxis.ToString());
            lineChart.SerializedYAxisAutoMinMax.Add("AutoMinYAxis", lineChart.AutoMinYAxis.ToString());
            lineChart.SerializedYAxisAutoMinMax.Add("AutoMaxYAxis", lineChart.AutoMaxYAxis.ToString());
            
            //--- Lim_Hi and Lim_Lo are added only once to make the series header have only Lim_Hi and Lim_Lo with the unit of the measurement ----
            bool isMinLimitAlreadyAdded = false;
            // These flags are declared outside the series-group loop, so the once-only rule for
            // limit rows spans every group of the chart, not each group separately.
            bool isMaxLimitAlreadyAdded = false;
            // The marker shape index and the colour index both advance once per series group that
            // has a table, so all rows of one group share a shape and a colour. colorIndex feeds
            // SetMarker, while markerSelecctor wraps at eight shapes.
            int markerSelecctor = 0;
            int markerColorSelector = 0;
            int colorIndex = 0;
            
            if (lineChart.SeriesGroupList != null)
            {
                for (int z = 0; z < lineChart.SeriesGroupList.Count; z++)
                {
                    markerSelecctor = markerSelecctor % markerSelection.Count();
                    // SetMarker spreads group colours across the palette and also sets
                    // markerColors, which the Avg and Data branches below index with this result.
                    // With 3 groups the small palette is used, and groups 0, 1 and 2 get keys 0, 3
                    // and 6.
                    markerColorSelector = SetMarker(lineChart.SeriesGroupList.Count, colorIndex);

                    List<string> dataViolations = null;
                    // Each group gets one stats bundle, named chart:group : Stats, that collects
                    // the group's Avg, limit and statistics rows; the group's stats auto min and
                    // max are copied into it as strings.
                    SerializedStatisticsSeries statsSeries = new SerializedStatisticsSeries();
                    statsSeries.NameOfSeriesGroup = lineChart.Name + ":" + lineChart.SeriesGroupList[z].SeriesName + " : Stats";
                    statsSeries.AutoStatsMaxYAxis = lineChart.SeriesGroupList[z].AutoStatsMaxYAxis.ToString();
                    statsSeries.AutoStatsMinYAxis = lineChart.SeriesGroupList[z].AutoStatsMinYAxis.ToString();
                    List<ChartSeries> statsData = new List<ChartSeries>();
                    // The violation keys are copied into a list so each data point can be checked
                    // by key; they take the row__column form that is built for each point below.
                    if (lineChart.SeriesGroupList[z].DataViolationsDict != null && lineChart.SeriesGroupList[z].DataViolationsDict.Count > 0)
                    {
                        dataViolations = new List<string>();
                        lineChart.SeriesGroupList[z].DataViolationsDict.ForEach(keyVal =>
                        {
                            dataViolations.Add(keyVal.Key);
                        });
                    }
                    if (lineChart.SeriesGroupList[z].SeriesTbl != null)
                    {
                        // The X axis title is a colon-separated list of field names. It pairs by
                        // position with the colon-separated parts of each column name to build
                        // per-point metadata.
                        string[] xAxisTitleArray = lineChart.XAxisTitle.Split(':');

                        // Column 0 of each row holds its label and columns 1 onward hold one value
                        // per X position; each row becomes one ChartSeries.
                        for (int i = 0; i < lineChart.SeriesGroupList[z].SeriesTbl.Rows.Count; i++)
                        {
                            ChartSeries chartSeries = new ChartSeries();
                            chartSeries.ChartSeriesType = lineChart.SeriesGroupList[z].ChartSeriesType;
                            chartSeries.NumberFormat = lineChart.SeriesGroupList[z].NumberFormat;
                            chartSeries.SeriesName = lineChart.SeriesGroupList[z].SeriesTbl.Rows[i][0].ToString();
                            // SeriesType follows the group's IsSecondarySeries flag, so all rows
                            // of a group sit on the same axis.
                            chartSeries.SeriesType = lineChart.SeriesGroupList[z].IsSecondarySeries ? "Secondary" : "Primary";

                            
                            //-- Series representing Statistics data
                            if (i > lineChart.SeriesGroupList[z].StatisticsRowsStartIndex && i <= lineChart.SeriesGroupList[z].StatisticsRowsStopIndex)
                            {
                                // Rows after StatisticsRowsStartIndex, up to and including the
                                // stop index, are statistics, and the start row itself is the
                                // average: with start 5 and stop 9, row 5 is Avg and rows 6 to 9
                                // are Stats. The index checks come first, so a stats row named
                                // like a limit is still treated as Stats.
                                chartSeries.SeriesCategory = "Stats";
                            }
                            //-- Series representing Average data
                            else if (i == lineChart.SeriesGroupList[z].StatisticsRowsStartIndex)
                            {
                                chartSeries.SeriesCategory = "Avg";
                            }
                            else if (lineChart.SeriesGroupList[z].SeriesTbl.Rows[i][0].ToString() == "Min Lim" ||
                                lineChart.SeriesGroupList[z].SeriesTbl.Rows[i][0].ToString() == "Max Lim")
                            {
                                // The exact names Min Lim and Max Lim mark the standard limit
                                // rows, while names that merely contain Max Lim or Min Lim
                                // followed by a space mark custom limits. An exact name has no
                                // trailing space, so the two tests never both match.
                                chartSeries.SeriesCategory = "Limits";
                            }
                            //Processing Custom lim_Hi lim_Low
                            else if (lineChart.SeriesGroupList[z].SeriesTbl.Rows[i][0] != null && 
                                (lineChart.SeriesGroupList[z].SeriesTbl.Rows[i][0].ToString().Contains("Max Lim ") ||
                                lineChart.SeriesGroupList[z].SeriesTbl.Rows[i][0].ToString().Contains("Min Lim ")))
                            {
                                chartSeries.SeriesCategory = "CustomLimits";
                            }
                            else
                            {
                                // Unit rows are renamed to label, group name and row index joined
                                // by _ _, so identical unit labels from different groups or rows
                                // stay distinct: label U7 at row 2 of group Vout becomes U7_
                                // _Vout_ _2.
                                chartSeries.SeriesName = chartSeries.SeriesName + "_ _" + lineChart.SeriesGroupList[z].SeriesName + "_ _" + i.ToString();
                                chartSeries.SeriesCategory = "Data";
                            }

                            chartSeries.SeriesChartCategory = "LineChart";
                            chartSeries.DataPoints = new List<SeriesDataPoints>();
                            // Column j maps to XAxisValues[j - 1] because column 0 is the label
                            // column, so XAxisValues needs at least one entry per value column.
                            for (int j = 1; j < lineChart.SeriesGroupList[z].SeriesTbl.Columns.Count; j++)
                            {
                                string xAxis = lineChart.SeriesGroupList[z].SeriesTbl.Columns[j].ColumnName;
                                string[] xAxisFragments = xAxis.Split(':');
                                bool isDataPointViolated = false;
                                string violationType = null;
                                if (dataViolations!=null && dataViolations.Count > 0)
                                {
                                    // The lookup key is the row and the column joined by two
                                    // underscores, so row 3, column 2 is checked as 3__2 in the
                                    // group's DataViolationsDict.
                                    string key = new StringBuilder().Append(i.ToString()).Append("__").Append(j.ToString()).ToString();
                                    if (dataViolations.Contains(key))
                                    {
                                        isDataPointViolated = true;
                                        violationType = lineChart.SeriesGroupList[z].DataViolationsDict[key];
                                    }
                                }

                                // Metadata maps each X axis title field to the matching fragment
                                // of this column name: title Lot:Wafer with column L1:W3 gives
                                // Lot=L1 and Wafer=W3. A column with more fragments than title
                                // fields throws IndexOutOfRangeException, and a repeated title
                                // field throws on Add.
                                Dictionary<string, string> metadata = new Dictionary<string, string>();
                                for(int k = 0; k < xAxisFragments.Length; k++){
                                    metadata.Add(xAxisTitleArray[k], xAxisFragments[k]);
                                }
                                chartSeries.DataPoints.Add(new SeriesDataPoints
                                {
                                    XValue = lineChart.XAxisValues[j - 1],
                                    YValue = lineChart.SeriesGroupList[z].SeriesTbl.Rows[i][j].ToString(),
                                    ZValue = null,
                                    MetaData = metadata,
                                    IsDataViolated = isDataPointViolated,
                                    TypeOfDataViolation = violationType,
                                });

                            }
                            // Non-stats rows reach the visible chart by category and settings. A
                            // row whose category is suppressed, such as Avg with
                            // SuppressAverageSeries set or Data with SuppressUnitPoints set,
                            // matches none of the branches below and is dropped.
                            if (chartSeries.SeriesCategory != "Stats")
                            {
                                // The average row is the group's visible trend line: connected,
                                // shown in the legend and drawn in the group's palette colour.
                                if (chartSeries.SeriesCategory == "Avg" && !reportSettings.SuppressAverageSeries)
                                {
                                    chartSeries.IncludeInLegend = true;
                                    chartSeries.AreDataPointsConnected = true;
                                    lineChart.ChartSeriesList.Add(chartSeries);
                                    if (!reportSettings.SuppressStatisticsPlot)
                                    {
                                       statsData.Add(chartSeries);
                                    }
                                    // Marker and colour are set after the series is added; the
                                    // lists hold the same object, so the values still show up in
                                    // ChartSeriesList and in the stats bundle.
                                    chartSeries.MarkerShape = markerSelection[markerSelecctor];
                                    chartSeries.MarkerColor = markerColors[markerColorSelector];
                                    chartSeries.SeriesColor = markerColors[markerColorSelector];
                                }
                                else
                                {
                                    if (chartSeries.SeriesCategory == "Limits")
                                    {
                                        chartSeries.IncludeInLegend = true;
                                        chartSeries.AreDataPointsConnected = false;
                                        // Limit rows join the visible chart only when
                                        // ShowLimitUnits is set, and then only once per chart.
                                        // They are still added to every group's stats bundle
                                        // unless the statistics plot is suppressed.
                                        if (reportSettings.ShowLimitUnits)
                                        {
                                            if (chartSeries.SeriesName == "Min Lim" && !isMinLimitAlreadyAdded)
                                            {
                                                lineChart.ChartSeriesList.Add(chartSeries);

                                                isMinLimitAlreadyAdded = true;
                                                chartSeries.MarkerColor = "#ff0000";
                                                chartSeries.MarkerShape = markerSelection[5];
                                            }
                                            if (chartSeries.SeriesName == "Max Lim" && !isMaxLimitAlreadyAdded)
                                            {
                                                lineChart.ChartSeriesList.Add(chartSeries);
                                                isMaxLimitAlreadyAdded = true;
                                                chartSeries.MarkerColor = "#ff0000";
                                                chartSeries.MarkerShape = markerSelection[5];
                                            }
                                        }
                                        if (!reportSettings.SuppressStatisticsPlot)
                                        {
                                            statsData.Add(chartSeries);
                                        }
                                    }
                                    //MetaData will be used for extracting the custom limits dynamically
                                    else
                                    {
                                        // Custom limit rows appear when either ShowCustomLimits or
                                        // AutoLimitDescriptor is set; otherwise they match no
                                        // branch and are dropped.
                                        if (chartSeries.SeriesCategory == "CustomLimits" && (reportSettings.ShowCustomLimits || reportSettings.AutoLimitDescriptor))
                                        {
                                                if (reportSettings.ShowCustomLimits || reportSettings.AutoLimitDescriptor)
                                                {
                                                    List<LimitGroupType> limitList = reportSettings.CustomLimitTypes;
                                                    // The first custom limit type whose Name occurs
                                                    // anywhere in the series name decides the marker
                                                    // colour; with no match the colour stays unset. A
                                                    // short type name contained in a longer one can
                                                    // match first if it comes earlier in the list.
                                                    LimitGroupType thisLimitType = limitList.FirstOrDefault(limType => chartSeries.SeriesName.Contains(limType.Name));
                                                    if (thisLimitType != null)
                                                    {
                                                        chartSeries.MarkerColor = thisLimitType.Color;
                                                    }
                                                    if(!reportSettings.SupressCustomLimitLegend)
                                                    chartSeries.IncludeInLegend = true;
                                                    lineChart.ChartSeriesList.Add(chartSeries);
                                                    chartSeries.AreDataPointsConnected = false;
                                                    if (!reportSettings.SuppressStatisticsPlot)
                                                    {
                                                        statsData.Add(chartSeries);
                                                    }
                                                }
                                        }
                                        else
                                        {
                                            // All unit rows of one group share the group's marker
                                            // shape and colour. With DrawLinesForUnitDataPoints
                                            // the line colour is set too; otherwise the points
                                            // stay unconnected and SeriesColor is left unset.
                                            if (chartSeries.SeriesCategory == "Data" && !reportSettings.SuppressUnitPoints)
                                            {
                                                if (reportSettings.IncludeUnitsInLegend)
                                                {
                                                    chartSeries.IncludeInLegend = true;
                                                }
                                                else
                                                {
                                                    chartSeries.IncludeInLegend = false;
                                                }
                                                //check if "Draw Lines between unit datapoints is false"
                                                if (reportSettings.DrawLinesForUnitDataPoints)
                                                {
                                                    chartSeries.AreDataPointsConnected = true;
                                                    chartSeries.SeriesColor = markerColors[markerColorSelector];
                                                }
                                                else
                                                {
                                                    chartSeries.AreDataPointsConnected = false;
                                                }
                                                chartSeries.MarkerShape = markerSelection[markerSelecctor];
                                                chartSeries.MarkerColor = markerColors[markerColorSelector];
                                                lineChart.ChartSeriesList.Add(chartSeries);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Statistic rows with the names in this list are left out of the
                                // stats bundle entirely. Every other statistic row goes into it
                                // even when SuppressStatisticsPlot is set, because that setting is
                                // checked only for Avg and limit rows.
                                if (chartSeries.SeriesName.ToString() != "Cpk_Hi" &&
                                    chartSeries.SeriesName.ToString() != "Median" &&
                                    chartSeries.SeriesName.ToString() != "Yield(%)" &&
                                    chartSeries.SeriesName.ToString() != "StdDev" &&
                                    chartSeries.SeriesName.ToString() != "Samples" &&
                                    chartSeries.SeriesName.ToString() != "Cpk_Lo")
                                {
                                    chartSeries.IncludeInLegend = true;
                                    chartSeries.AreDataPointsConnected = false;
                                    // The two three-sigma bands are the only statistic rows drawn
                                    // as connected lines, and they are renamed from StDev to Sig
                                    // on the way out.
                                    if (chartSeries.SeriesName == "Avg+3StDev")
                                    {
                                        chartSeries.AreDataPointsConnected = true;
                                        chartSeries.SeriesName = "Avg+3Sig";
                                    }
                                    else if (chartSeries.SeriesName == "Avg-3StDev")
                                    {
                                        chartSeries.AreDataPointsConnected = true;
                                        chartSeries.SeriesName = "Avg-3Sig";
                                    }                                    
                                    statsData.Add(chartSeries);
                                }
                            }
                        }
                        // Colour and marker advance only for groups that have a table, so a group
                        // with a null SeriesTbl does not use up a colour or a shape.
                        colorIndex++;
                        markerSelecctor++;
                        if(statsData.Count>0){
                            statsSeries.StatsSeries = new List<ChartSeries>();
                            statsSeries.StatsSeries = statsData;
                        }
                    }
                    // The bundle is kept only if it collected at least one series, so a group
                    // without a table, or with every row suppressed, adds no empty stats entry.
                    if (statsData != null)
                    {
                        if(statsData.Any(series => series != null))
                            lineChart.StatsChartSeriesList.Add(statsSeries);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Processes Wide SummaryTables exposed in the MetaData
        /// </summary>
        /// <param name="reportSettings"></param>
        /// <param name="cardSummary"></param>
        public void ProcessWideCardSummaryForJson(RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.WideSummaryData cardSummary,
            ReportSettings reportSettings)
        {
            // Turns the row-major DataTbl into a column-major map from column name to that
            // column's cell strings: columns A and B over two rows give A=[a0,a1] and B=[b0,b1]. A
            // null item or table leaves SerializedDataTable untouched; otherwise the map is
            // rebuilt on every call.
            if (cardSummary != null)
            {
                if (cardSummary.DataTbl != null)
                {
                    cardSummary.SerializedDataTable = new Dictionary<string, string[]>();

                    for (int i = 0; i < cardSummary.DataTbl.Columns.Count; i++)
                    {
                        string[] serializedColTable = new string[cardSummary.DataTbl.Rows.Count];
                        // The key is added first with a null value and overwritten once its array
                        // is filled; DataTable column names are unique, so Add does not hit a
                        // duplicate key.
                        cardSummary.SerializedDataTable.Add(cardSummary.DataTbl.Columns[i].ColumnName, null);
                        for (int j = 0; j < cardSummary.DataTbl.Rows.Count; j++)
                        {
                            // Database nulls become empty strings through DBNull.ToString, so the
                            // arrays hold no null entries for them.
                            serializedColTable[j] = cardSummary.DataTbl.Rows[j][i].ToString();
                        }
                        cardSummary.SerializedDataTable[cardSummary.DataTbl.Columns[i].ColumnName] = serializedColTable;
                    }

                }
            }
        }

        /// <summary>
        /// Processes Condensed SummaryTables exposed in the MetaData
        /// </summary>
        /// <param name="reportSettings"></param>
        /// <param name="condensedSummary"></param>
        public void ProcessCondensedSummaryForJson(RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.SummaryData condensedSummary,
            ReportSettings reportSettings)
        {
            // Applies the same column-major conversion as ProcessWideCardSummaryForJson to
            // SummaryTbl, storing column name to cell strings in the item's own
            // SerializedDataTable.
            if (condensedSummary != null)
            {
                if (condensedSummary.SummaryTbl != null)
                {
                    condensedSummary.SerializedDataTable = new Dictionary<string, string[]>();

                    for (int i = 0; i < condensedSummary.SummaryTbl.Columns.Count; i++)
                    {
                        string[] serializedColTable = new string[condensedSummary.SummaryTbl.Rows.Count];
                        condensedSummary.SerializedDataTable.Add(condensedSummary.SummaryTbl.Columns[i].ColumnName, null);
                        for (int j = 0; j < condensedSummary.SummaryTbl.Rows.Count; j++)
                        {
                            serializedColTable[j] = condensedSummary.SummaryTbl.Rows[j][i].ToString();
                        }
                        condensedSummary.SerializedDataTable[condensedSummary.SummaryTbl.Columns[i].ColumnName] = serializedColTable;
                    }

                }
            }
        }

        /// <summary>
        /// Processing Scatter chart input data to generate output data with chart type/other attributes
        /// </summary>
        /// <param name="scatterChart"></param>
        public void ProcessScatterChartsForJson(ScatteredData scatterChart,
            ReportSettings reportSettings)
        {
            // ScatterChartSeries is rebuilt on every call. DataTbl is read through GetValue(row,
            // column): a non-empty row 0 marks an X column and gives its name, row 1 holds a
            // display property name, row 2 is used in display-property matching, and rows 3 onward
            // hold values.
            scatterChart.ScatterChartSeries = new List<ChartSeries>();

            // xValues is indexed by table row, so slots 0 to 2 stay unused and slot r holds row
            // r's X value from the most recent X column.
            string[] xValues = new string[scatterChart.DataTbl.RowCount];
            string seriesName = string.Empty;

            //initializing Min and Max to prevent same series conflicting
            bool isMinLimitAlreadyAdded = false;
            // Only the first column ending in _minLim and the first ending in _maxLim become
            // series; later limit columns of the same chart are discarded.
            bool isMaxLimitAlreadyAdded = false;
            
            //for Primary and secondary axis on the chart
            int xAxisCount = -1;
            // Both counters start at -1 and are incremented before use, so the first counted
            // column gets 0. yAxisCount counts every Y column, limits included, and picks the
            // marker shape; xAxisCount counts only data series and is the colour index for
            // cycling.
            int yAxisCount = -1;

            //For searching in results display list            
            string seriesNameInDisplayPropertiesList = string.Empty;

            //Load Scatter X ,Y axis Min Max 
            SeriesDisplayProperties seriesDisplayProperties = new SeriesDisplayProperties();
            // The axis scale bounds are stored as strings under fixed keys, reusing the
            // SerializedYAxisAutoMinMax map that line charts fill; here it holds the X, primary Y
            // and secondary Y bounds.
            if (scatterChart != null)
            {
                scatterChart.SerializedYAxisAutoMinMax = new Dictionary<string, string>();
                scatterChart.SerializedYAxisAutoMinMax.Add("XAxisMinScale", scatterChart.XAxisMinScale.ToString());
                scatterChart.SerializedYAxisAutoMinMax.Add("XAxisMaxScale", scatterChart.XAxisMaxScale.ToString());
                scatterChart.SerializedYAxisAutoMinMax.Add("YAxisMinScale", scatterChart.YAxisMinScale.ToString());
                scatterChart.SerializedYAxisAutoMinMax.Add("YAxisMaxScale", scatterChart.YAxisMaxScale.ToString());
                scatterChart.SerializedYAxisAutoMinMax.Add("SecYAxisMinScale", scatterChart.SecYAxisMinScale.ToString());
                scatterChart.SerializedYAxisAutoMinMax.Add("SecYAxisMaxScale", scatterChart.SecYAxisMaxScale.ToString());
            }

            int totalSeriesInChart = 0;
            //Get total series from result display properties list
            if (scatterChart.ResultDisplayList != null)
            {
                // This count of display-property entries is what FormatScatterSeries passes to
                // SetMarker as the series count when cycling colours.
                totalSeriesInChart = scatterChart.ResultDisplayList.Count;
            }
            // calculate series for each columns in the xml file
            //colcount is the current column number starting from 1 excluding the xvalue column 
            
            for (int colCount = 1; colCount < scatterChart.DataTbl.ColumnCount; colCount++)
            {
                // The loop skips column 0; every later column is either an X column, with a
                // non-empty row 0, or a Y column paired with the X values of the nearest X column
                // to its left. Columns X1, Y1, Y2, X2, Y3 plot Y1 and Y2 against X1 and Y3 against
                // X2.
                string displayPropertyName = scatterChart.DataTbl.GetValue(1, colCount);
                if (!string.IsNullOrEmpty(scatterChart.DataTbl.GetValue(0, colCount)))
                {
                    seriesName = scatterChart.DataTbl.GetValue(0, colCount);

                    // Rows 0 to 2 are header rows, so values start at row 3.
                    for (int pos = 3; pos < scatterChart.DataTbl.RowCount; pos++)
                    {
                        xValues[pos] = scatterChart.DataTbl.GetValue(pos, colCount);
                    }
                }
                else
                {
                    // Create a new series
                    ChartSeries scattterSeries = new ChartSeries();
                    scattterSeries.DataPoints = new List<SeriesDataPoints>();
                    scattterSeries.IncludeInLegend = true;
                    scattterSeries.AreDataPointsConnected = true;
                    scattterSeries.SeriesChartCategory = "Scattered";
                    
                    yAxisCount++; 

                    if (scatterChart.ResultDisplayList != null && scatterChart.ResultDisplayList.Count > 0)
                    {
                        // A display-property entry matches on this column's row 1 and the
                        // preceding column's row 2. Its marker, smoothing, weight, colour and axis
                        // are copied onto the series, and FormatScatterSeries may overwrite them
                        // later for data series.
                        Tuple<string, string, SeriesDisplayProperties> seriesDispProp = scatterChart.ResultDisplayList.Find(disp => disp.Item1==scatterChart.DataTbl.GetValue(1,colCount) && disp.Item2==scatterChart.DataTbl.GetValue(2,colCount-1));
                        
                        if (seriesDispProp != null)
                        {
                            seriesDisplayProperties = seriesDispProp.Item3;

                            scattterSeries.IsMarkerOn = seriesDisplayProperties.markerOn;
                            scattterSeries.IsSmoothLine = seriesDisplayProperties.smooth;
                            scattterSeries.LineThickness = (int)seriesDisplayProperties.weight;
                            scattterSeries.SeriesColor = seriesDisplayProperties.color;
                            scattterSeries.SeriesType = (seriesDisplayProperties.axisIndex == 1 ? "Primary" : "Secondary");
                        }
                    }
                    
                    string yValue=string.Empty;
                    for (int row = 3; row < scatterChart.DataTbl.RowCount; row++)
                    {
                        yValue = scatterChart.DataTbl.GetValue(row, colCount);
                        // A row is kept when either its X or its Y is non-empty, so a point can
                        // carry an empty X or an empty Y; rows where both are empty are skipped.
                        if (!string.IsNullOrEmpty(xValues[row]) || !string.IsNullOrEmpty(yValue))
                        {
                                SeriesDataPoints sdPts = new SeriesDataPoints
                                {
                                    XValue = xValues[row],
                                    YValue = scatterChart.DataTbl.GetValue(row, colCount),
                                    ZValue = null
                                };
                                scattterSeries.DataPoints.Add(sdPts);
                       }
                    }
                    // Limit columns are recognised by the suffix of their row 1 display property
                    // name, which also becomes their series name. They get a fixed colour and are
                    // set to the primary axis after being added, which still applies to the listed
                    // object.
                    if (displayPropertyName.EndsWith("_minLim"))
                    {
                        if (!isMinLimitAlreadyAdded)
                        {
                            isMinLimitAlreadyAdded = true;
                            scattterSeries.SeriesName = scatterChart.DataTbl.GetValue(1, colCount);
                            scattterSeries.SeriesCategory = "Min";
                            scattterSeries.SeriesColor = "#FF00FF";

                            scatterChart.ScatterChartSeries.Add(scattterSeries);
                            scattterSeries.SeriesType = "Primary";
                        }
                    }
                    else if (displayPropertyName.EndsWith("_maxLim"))
                    {
                        if (!isMaxLimitAlreadyAdded)
                        {
                            isMaxLimitAlreadyAdded = true;
                            scattterSeries.SeriesName = scatterChart.DataTbl.GetValue(1, colCount);
                            scattterSeries.SeriesCategory = "Max";
                            scattterSeries.SeriesColor = "#FF00FF";

                            scatterChart.ScatterChartSeries.Add(scattterSeries);
                            scattterSeries.SeriesType = "Primary";
                        }
                    }
                    else
                    {
                        // Data series take the name of their X column, so every Y column paired
                        // with the same X column gets the same series name.
                        scattterSeries.SeriesName = seriesName;
                        scattterSeries.SeriesCategory = "Data";
                        xAxisCount++;

                        // The display entry is chosen by prefix: the first Item1 and Item2 pair,
                        // joined by a space, that the series name starts with; First then takes
                        // the properties of the first entry with exactly that joined name. With a
                        // null ResultDisplayList both are null and FormatScatterSeries applies its
                        // defaults; with no prefix match, First throws InvalidOperationException.
                        seriesNameInDisplayPropertiesList = scatterChart.ResultDisplayList == null ? null : scatterChart.ResultDisplayList.Select(tp => tp.Item1 + " " + tp.Item2).ToList()
                            .Find(it1 => seriesName.StartsWith(it1));
                        
                        seriesDisplayProperties = scatterChart.ResultDisplayList == null ? null : scatterChart.ResultDisplayList.Where(sc1 => (sc1.Item1 + " " + sc1.Item2) == seriesNameInDisplayPropertiesList)
                            .Select(sc2 => sc2.Item3).First();

                        FormatScatterSeries(scattterSeries, seriesDisplayProperties, xAxisCount, totalSeriesInChart, yAxisCount, reportSettings.CycleColors);
                        
                        scatterChart.ScatterChartSeries.Add(scattterSeries);
                    }
                }
            }
        }
        #endregion
        
        #region HistogramData Chart combining normal distribution as secondary series
        /// <summary>
        /// Processing HistogramData chart input data to generate output data with
        /// chart type/other attributes
        /// </summary>
        /// <param name="histogramChart"></param>
        public void ProcessHistogramDataForJson(RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.HistogramData histogramChart,
            ReportSettings reportSettings)
        {
            #region Process IsUpperDataSeriesConnected and IsLowerDataSeriesConnected
            // A null histogram is skipped. Otherwise HistogramChartSeries and XAxisValues are
            // rebuilt from DistributionTbl, whose column 0 holds the bin X values and whose later
            // columns get their roles from the index ranges on the histogram item.
            if (histogramChart != null)
            {               
                
                histogramChart.HistogramChartSeries = new List<ChartSeries>();
               
                // XAxisValues is filled from column 0 of every row before any column is processed,
                // because every later column indexes it by row.
                histogramChart.XAxisValues = new List<string>();
                foreach (DataRow row in histogramChart.DistributionTbl.Rows)
                {
                    histogramChart.XAxisValues.Add(row[0].ToString());
                }

                // These selectors are shared by all columns and advance on every row of a column
                // in their range, so a column keeps the colour computed for its last row. With 4
                // histogram columns and 10 rows, the first column ends at counter 9, which wraps
                // to key 0, and the second ends at 19, which gives key 2.
                int markerSelector = 0;
                int normalDistSelector = 0;
                int histogramSelector = 0;
                for (int colCount = 1; colCount < histogramChart.DistributionTbl.Columns.Count; colCount++)
                {
                    // Every column from 1 on yields one series that is added at the end even if it
                    // falls in no range or its role is suppressed; such a series has no data
                    // points and no category.
                    ChartSeries chartSeries = new ChartSeries();
                    chartSeries.SeriesName = histogramChart.DistributionTbl.Columns[colCount].ColumnName;
                    chartSeries.AreDataPointsConnected = true;
                    chartSeries.IncludeInLegend = true;
                    chartSeries.DataPoints = new List<SeriesDataPoints>();
                    for (int rowCount = 0; rowCount < histogramChart.DistributionTbl.Rows.Count; rowCount++)
                    {
                        if (colCount == 0)
                        {
                            histogramChart.XAxisValues.Add(histogramChart.DistributionTbl.Rows[rowCount][colCount].ToString());
                        }
                        else if (colCount >= histogramChart.HistogramColumnStartIndex && colCount <= histogramChart.HistogramColumnStopIndex && !reportSettings.SuppressHistogramBins)
                        {
                            // The ranges are checked in the order histogram, normal distribution,
                            // limits, so a column in two ranges takes the first role. Each check
                            // also applies its suppress or show setting, so a suppressed histogram
                            // column can still match a later range.
                            markerSelector = SetMarker(histogramChart.HistogramColumnStopIndex - histogramChart.HistogramColumnStartIndex + 1, 
                                                        histogramSelector++);
                            chartSeries.SeriesChartCategory = "BarChart";
                            chartSeries.SeriesCategory = "Histogram";
                            chartSeries.SeriesType = "Primary";
                            chartSeries.IncludeInLegend = true;
                            chartSeries.MarkerColor = markerColors[markerSelector];
                            chartSeries.SeriesColor = markerColors[markerSelector];
                            chartSeries.DataPoints.Add(new SeriesDataPoints
                            {
                                XValue = histogramChart.XAxisValues[rowCount],
                                YValue = histogramChart.DistributionTbl.Rows[rowCount][colCount].ToString(),
                                ZValue = null
                            });

                        }
                        else if (colCount >= histogramChart.NormalDistColumnStartIndex && colCount <= histogramChart.NormalDistColumnStopIndex && !reportSettings.SuppressDistributionOverlays)
                        {
                            markerSelector = SetMarker(histogramChart.NormalDistColumnStopIndex - histogramChart.NormalDistColumnStartIndex + 1,
                                                        normalDistSelector++);
                            chartSeries.SeriesChartCategory = "LineChart";
                            chartSeries.SeriesCategory = "NormalDistribution";
                            chartSeries.SeriesType = "Secondary";
                            chartSeries.AreDataPointsConnected = true;
                            chartSeries.IncludeInLegend = false;
                            chartSeries.MarkerColor = markerColors[markerSelector];
                            chartSeries.SeriesColor = markerColors[markerSelector];

                            // X values are parsed from the bin labels; a label that does not parse
                            // becomes 0, because TryParse sets its out value to 0 on failure.
                            double xValue = double.NaN;
                            double.TryParse(histogramChart.XAxisValues[rowCount], out xValue);
                            
                            double xPrevValue=double.NaN;
                            
                            // The metric key drops the last five characters of the column name, so
                            // a column named Gain_Norm looks up Gain in StatisticsDict; a name
                            // shorter than five characters throws.
                            string metricName = histogramChart.DistributionTbl.Columns[colCount].ColumnName.Substring(0,
                                                                  histogramChart.DistributionTbl.Columns[colCount].ColumnName.Length - 5);
                            double normalizedXValue, normalizedPrevXValue;
                            double stdDev = double.NaN;
                            double mean = double.NaN;
                            string distributionData = string.Empty;
                            // Without a statistics entry, mean and stdDev stay NaN, so every
                            // normalized value and every Y value of this column comes out as NaN.
                            if (histogramChart.StatisticsDict != null && histogramChart.StatisticsDict.ContainsKey(metricName))
                            {
                                HistogramStatsData stats = histogramChart.StatisticsDict[metricName];
                                stdDev = stats.StdDev;
                                mean = stats.Mean;
                            }
                            // A Chart instance is created, one per row, only to reach
                            // DataManipulator.Statistics.NormalDistribution, which returns the
                            // standard normal cumulative probability for a z value.
                            Chart chart = new Chart();
                            normalizedXValue = (xValue - mean) / stdDev;
                            // The first bin gets the cumulative probability up to its X value, and
                            // each later bin gets the difference from the previous bin, the
                            // probability mass between two bin labels. With mean 10 and stdDev 2,
                            // X values 8 and 10 give about 0.1587, then 0.5 - 0.1587 = 0.3413.
                            if (rowCount == 0)
                            {
                                double res = chart.DataManipulator.Statistics.NormalDistribution(normalizedXValue);
                                distributionData = res.ToString();
                            }
                            else
                            {
                                double.TryParse(histogramChart.XAxisValues[rowCount - 1], out xPrevValue);
                                normalizedPrevXValue = (xPrevValue - mean) / stdDev;
                                distributionData = (chart.DataManipulator.Statistics.NormalDistribution(normalizedXValue) - chart.DataManipulator.Statistics.NormalDistribution(normalizedPrevXValue)).ToString();
                            }

                            chartSeries.DataPoints.Add(new SeriesDataPoints
                            {
                                XValue = histogramChart.XAxisValues[rowCount],
                                YValue = distributionData,
                                ZValue = null
                            });
                        }
                        else if (colCount >= histogramChart.LimitColumnStartIndex && colCount <= histogramChart.LimitColumnStopIndex && reportSettings.ShowLimitUnits)
                        {
                            // Limit columns are shown only when ShowLimitUnits is set. They are
                            // drawn as bars on the secondary axis in a fixed colour and are kept
                            // out of the legend.
                            chartSeries.SeriesChartCategory = "BarChart";
                            chartSeries.SeriesCategory = "Limits";
                            chartSeries.SeriesType = "Secondary";
                            chartSeries.IncludeInLegend = false;
                            chartSeries.SeriesColor = "#ff0000";
                            chartSeries.MarkerColor = "#ff0000";

                            chartSeries.DataPoints.Add(new SeriesDataPoints
                            {
                                XValue = histogramChart.XAxisValues[rowCount],
                                YValue = histogramChart.DistributionTbl.Rows[rowCount][colCount].ToString(),
                                ZValue = null
                            });
                        }
                    }
                    if (colCount != 0)
                    {
                        histogramChart.HistogramChartSeries.Add(chartSeries);
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Approximates the cumulative normal distribution at the given value
        /// </summary>
        /// <param name="xVal"></param>
        /// <returns></returns>
        private double NormalDistribution(double xVal, double stdDev, double mean)
        {
            // Computes the normal cumulative probability of xVal for the given mean and stdDev.
            // The z-score is made positive, scaled by 1/sqrt(2) and put through a five-term
            // polynomial in t = 1/(1 + p1 z) times exp(-z squared) to approximate the error
            // function; the sign is restored at the end. For xVal equal to mean, z is 0, t is 1,
            // the coefficients sum to 1, so y is 0 and the result is 0.5.
            double z = (xVal - mean) / stdDev; // Calculate z-score
            double p = 0;

            
            double b1 = 0.254829592;
            double b2 = -0.284496736;
            double b3 = 1.421413741;
            double b4 = -1.453152027;
            double b5 = 1.061405429;
            double p1 = 0.3275911;

            // A&S formula 7.1.26
            int sign=1;
            // The sign is taken before z is made positive, so the result for a value below the
            // mean is 1 minus the result for its mirror above the mean.
            if (z < 0) sign=-1;
            z = Math.Abs(z) / Math.Sqrt(2.0);
            double t = 1.0 / (1.0 + p1 * z);
            double y = 1.0 - (((((b5 * t + b4) * t) + b3) * t + b2) * t + b1) * t * Math.Exp(-z * z);
            p = 0.5 * (1.0 + sign * y);
            return p;
        }
        #endregion

        #region Utilities
        /// <summary>
        /// To generate a distinct color for every series, generate a spread of index
        /// compactable to the chosen (big/small) color palete
        /// </summary>
        /// <param name="seriesCount"></param>
        /// <param name="clrIndex"></param>
        /// <returns></returns>
        private int SetMarker(int seriesCount, int clrIndex)
        {
            // Picks a colour key for series clrIndex out of seriesCount, spread evenly over a
            // palette: up to nine series use the small palette, more use the big one. increment is
            // the palette size over the series count capped at that size, and the result rounds
            // clrIndex times increment, modulo the palette size. With 3 series the keys are 0, 3
            // and 6; with 20 series increment is 1 and index 12 wraps to key 1.
            int totalCS = 0;
            double increment = 0;
            int divisor = 0;
            int colorSelectionCount = colorSelectionBig.Count();
            int colorSelectionSmallCount = colorSelectionSmall.Count();
            if (seriesCount > colorSelectionSmallCount)
            {
                totalCS = seriesCount < colorSelectionCount ? seriesCount : colorSelectionCount;
                increment = (double)colorSelectionCount / totalCS;
                divisor = colorSelectionCount;
                // Switching markerColors is a side effect every caller depends on: a returned key
                // is only valid for the palette chosen by the latest call.
                markerColors = colorSelectionBig;
            }
            else
            {
                totalCS = seriesCount < colorSelectionSmallCount ? seriesCount : colorSelectionSmallCount;
                increment = (double)colorSelectionSmallCount / totalCS;
                divisor = colorSelectionSmallCount;
                markerColors = colorSelectionSmall;
            }
            // clrIndex is wrapped first, so indexes past the palette size reuse earlier keys.
            clrIndex = clrIndex % divisor;
            return (int)((clrIndex) * increment + .5) % divisor;
        }

        /// <summary>
        ///Formats statistics series
        /// </summary>
        /// <param name="statsSeries"></param>
        /// <param name="seriesName"></param>
        private void FormatStatsSeries(ChartSeries statsSeries, string seriesName, ReportSettings reportSettings)
        {
            // Maps fixed statistic names to a marker shape and a series colour. Names containing
            // Min Lim or Max Lim with a trailing space go to FormatCustomLimitSeries. Any other
            // name takes shape key 2 and key 4 of markerColors, which depends on the palette
            // SetMarker chose last and throws if SetMarker has never run.
            switch (seriesName)
            {
                case "Avg+3Sig":
                    statsSeries.MarkerShape = "None";
                    statsSeries.SeriesColor = colorSelectionSmall[7];
                    break;
                case "Avg-3Sig":
                    statsSeries.MarkerShape = "None";
                    statsSeries.SeriesColor = "#3366FF";
                    break;
                case "Min":
                    statsSeries.MarkerShape = markerSelection[1];
                    statsSeries.SeriesColor = "#99CC00";
                    break;
                case "Max":
                    statsSeries.MarkerShape = markerSelection[2];
                    statsSeries.SeriesColor = "#99CC00";
                    break;
                case "Average":
                    statsSeries.MarkerShape = markerSelection[2];
                    statsSeries.SeriesColor = "#000080";
                    break;
                case "Lim_High":
                    statsSeries.MarkerShape = markerSelection[5];
                    statsSeries.SeriesColor = "#FF0000";
                    break;
                case "Lim_Low":
                    statsSeries.MarkerShape = markerSelection[5];
                    statsSeries.SeriesColor = "#FF0000";
                    break;
                default:
                    if (seriesName.Contains("Min Lim ") || seriesName.Contains("Max Lim "))
                    {
                        FormatCustomLimitSeries(statsSeries, seriesName, reportSettings);
                    }
                    else
                    {
                        statsSeries.MarkerShape = markerSelection[2];
                        statsSeries.SeriesColor = markerColors[4];
                    }
                    break;
            }
        }

        /// <summary>
        ///Format scatterchart series
        /// </summary>
        /// <param name="scattterSeries"></param>
        /// <param name="seriesDisplayProperties"></param>
        /// <param name="axisIndex"></param>
        /// <param name="totalSeriesInChart"></param>
        /// <param name="markerIndx"></param>
        private void FormatScatterSeries(ChartSeries scattterSeries, 
            SeriesDisplayProperties seriesDisplayProperties,
            int axisIndex, int totalSeriesInChart, int markerIndx, bool IsglobalCycleColorsOn)
        {
            // The marker shape cycles with markerIndx modulo eight, so the ninth Y column reuses
            // the first shape.
            int markerCounter = markerIndx % markerSelection.Count();
            
            string color = "#800080";//which is purple

            if (seriesDisplayProperties != null)
            {
                if (!string.IsNullOrEmpty(seriesDisplayProperties.color))
                {
                    // The configured colour keeps only the text after its first x and gains a
                    // leading #, so 0xFF8800 becomes #FF8800. A value with no x is kept whole
                    // because IndexOf returns -1, so FF8800 also becomes #FF8800.
                    color = "#" + seriesDisplayProperties.color.Substring(seriesDisplayProperties.color.IndexOf('x') + 1);
                }

                // Per-series or global colour cycling replaces the configured colour with a
                // palette colour that SetMarker spreads over totalSeriesInChart. With 4 entries
                // and axisIndex 1 the small palette is used, increment is 2.25 and key 2 is
                // chosen.
                if (seriesDisplayProperties.cycleColors||IsglobalCycleColorsOn)
                {
                    int colorCounter = SetMarker(totalSeriesInChart, axisIndex);
                    color = markerColors[colorCounter];
                }

                if (seriesDisplayProperties.markerOn)
                {
                    scattterSeries.MarkerShape = markerSelection[markerCounter];
                    scattterSeries.MarkerColor = color;
                }
                else
                {
                    scattterSeries.MarkerShape =string.Empty;
                    scattterSeries.MarkerColor = string.Empty;
                }

                // A weight of 0 sets LineThickness to -1 and leaves SeriesColor as the caller set
                // it; any other weight applies the chosen colour and the weight as an integer
                // thickness.
                if (seriesDisplayProperties.weight == 0)
                {
                    scattterSeries.LineThickness = -1;
                }
                else
                {
                    scattterSeries.SeriesColor = color;
                    scattterSeries.LineThickness = (int)seriesDisplayProperties.weight;
                }
                scattterSeries.IsMarkerOn = seriesDisplayProperties.markerOn;
                scattterSeries.IsSmoothLine = seriesDisplayProperties.smooth;
                scattterSeries.SeriesType = (seriesDisplayProperties.axisIndex == 1 ? "Primary" : "Secondary");
            }
            else //Default values
            {
                // Without display properties the series gets no marker, zero line thickness and
                // the default colour, and SeriesType stays as the caller set it.
                scattterSeries.MarkerShape = string.Empty;
                scattterSeries.MarkerColor = string.Empty;
                scattterSeries.SeriesColor = color;
                scattterSeries.LineThickness = 0;
                scattterSeries.IsSmoothLine = false;
            }
        }


        /// <summary>
        /// for formatting parsed custom lim_Hi lim_Low values 
        /// after parsing line chart
        /// to maintain marker color for custom series
        /// </summary>
        /// <param name="customLimitSeries"></param>
        /// <param name="seriesName"></param>
        private void FormatCustomLimitSeries(ChartSeries customLimitSeries, string seriesName, ReportSettings reportSettings) {
            // Custom limit series take the colour of the first configured custom limit type whose
            // Name occurs in the series name, or the default colour when there is none or no types
            // are configured. Min limits take shape key 1, and every other name takes shape key 2.
            string color = "#FF0000";
            if (reportSettings != null && reportSettings.CustomLimitTypes != null && reportSettings.CustomLimitTypes.Count > 0)
            {
                List<LimitGroupType> limitList = reportSettings.CustomLimitTypes;
                LimitGroupType thisLimitType = limitList.Find(limType => seriesName.Contains(limType.Name));
                if (thisLimitType != null)
                {
                    color = thisLimitType.Color;
                }
            }
            
            if (seriesName.Contains("Min Lim "))
            {
                customLimitSeries.MarkerShape = markerSelection[1];
                customLimitSeries.MarkerColor = color;
            }
            else
            {
                customLimitSeries.MarkerShape = markerSelection[2];
                customLimitSeries.MarkerColor = color;
            }
        }
        #endregion        
        
    }
}
