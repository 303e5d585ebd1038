/*
 * Exports a CSV output plugin through MEF that writes the tables held in a descriptor's output
 * data to separate delimited files in the plugin's output folder. GenerateReport first makes sure
 * the folder exists, using a temp directory when none is set, and then hands the data to
 * WriteDescriptorDataToCsv. That method walks group sets, groups and output data items with three
 * nested CommonFunctions.RunLoop calls, passing the report's sequential-mode flag to each one.
 * Each item is dispatched on its runtime type name to a handler that builds a file name from the
 * group set name and the item's indexes and writes one table, or one table per series for line
 * data. Progress, errors and elapsed time are reported through OnWriteLog.
 */
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace RALNOZA.ELNEVIK.Plugins.CSVFormatter
{
    /// <summary>
    /// Export plugin
    /// </summary>
    [Export(typeof(OutputPlugin))]
    public class CsvFormatterOutput : OutputPlugin
    {
        #region Constructor
        /// <summary>
        /// Plugin constructor
        /// </summary>
        public CsvFormatterOutput()
        {
            // The base class exposes this name as the plugin's identity.
            base.PluginName = "CSVFormatter";
        }
        #endregion

        /// <summary>
        /// Plugin method to generate custom reports
        /// </summary>
        /// <param name="descriptorData"></param>
        /// <param name="reportSettings"></param>
        public override void GenerateReport(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
            // The timer starts before the try block so that the finally block can log the elapsed
            // time on success and on failure alike.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            OnWriteLog("Started Processing using custom output formatter plugin", LogType.Information);
            try
            {
                // A null or empty OutputPath is replaced by a temp directory, and the value is
                // written back to the base property, so GetFilePath and later calls on this
                // instance use the same folder.
                if (string.IsNullOrEmpty(base.OutputPath))
                {
                    base.OutputPath = CommonFunctions.GetTempOutputDirectoryPath();
                }

                // Creating files and folders on OutputPath. 
                if (!Directory.Exists(base.OutputPath))
                {
                    Directory.CreateDirectory(base.OutputPath);
                }

                // Once the folder exists, all files are written here, and any exception from a
                // handler ends the whole report.
                WriteDescriptorDataToCsv(descriptorData, reportSettings);

                OnWriteLog("Output files generated at : " + base.OutputPath, LogType.Information);

                // Open output file in explorer
                if (reportSettings.OpenOutputFiles)
                {
                    OnWriteLog("Opening directory: " + base.OutputPath, LogType.Information);
                    // Passing a directory path to Process.Start asks the shell to open that
                    // folder, so the user sees the generated files.
                    System.Diagnostics.Process.Start(base.OutputPath);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged at error level and the exception is rethrown to the
                // caller, after the finally block has logged the timing.
                OnWriteLog("Error Processing in custom output formatter plugin", LogType.Error);
                throw ex;
            }
            finally
            {
                stopWatch.Stop();
                OnWriteLog("Time taken to generate output files: " + stopWatch.Elapsed.ToString(), LogType.Information);
            }
        }

        /// <summary>
        /// Write Custom formatted output data to CSV 
        /// </summary>
        /// <param name="descriptorData"></param>
        /// <param name="reportSettings"></param>
        private void WriteDescriptorDataToCsv(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
            // A null descriptor produces no files and no error; GenerateReport still logs the
            // output folder.
            if (descriptorData != null)
            {
                bool runInSequentialMode = reportSettings.RunInSequentialMode;
                int fromGrpSetIndexPosition = 0;
                // The outer loop runs over group set positions from 0 up to the number of group
                // sets.
                int toGrpSetIndexPosition = descriptorData.OutputGroupSetList.Count;

                // The nested loops read reportSettings.RunInSequentialMode directly, which is the
                // same value held in runInSequentialMode, so all three levels run in the same
                // mode.
                Action<int> loopGroupSetIndex = new Action<int>(delegate(int grpSetIndex)
                {
                    CommonFunctions.RunLoop(reportSettings.RunInSequentialMode, 0, descriptorData.OutputGroupSetList[grpSetIndex].OutputGroupList.Count, delegate(int grpIndex)
                    {
                        CommonFunctions.RunLoop(reportSettings.RunInSequentialMode, 0, descriptorData.OutputGroupSetList[grpSetIndex].OutputGroupList[grpIndex].OutputDataList.Count, delegate(int outputDataIndex)
                        {
                            // The switch matches the simple type name only, without namespace or
                            // base types, so a subclass with a different name, or any other output
                            // type, is skipped without writing a file.
                            switch (descriptorData.OutputGroupSetList[grpSetIndex].OutputGroupList[grpIndex].OutputDataList[outputDataIndex].GetType().Name.ToString())
                            {
                                case "LinearData":
                                    // The as cast gives null if a same-named type from another
                                    // namespace reaches this case, and each handler checks for
                                    // null before writing.
                                    LinearData linearData = descriptorData.OutputGroupSetList[grpSetIndex].OutputGroupList[grpIndex].OutputDataList[outputDataIndex] as LinearData;
                                    ProcessLineChartData(linearData, reportSettings, descriptorData.OutputGroupSetList[grpSetIndex].Name, grpSetIndex, grpIndex, outputDataIndex);
                                    break;
                                case "HistogramData":
                                    HistogramData histogramData = descriptorData.OutputGroupSetList[grpSetIndex].OutputGroupList[grpIndex].OutputDataList[outputDataIndex] as HistogramData;
                                    ProcessHistogramChartData(histogramData, reportSettings, descriptorData.OutputGroupSetList[grpSetIndex].Name, grpSetIndex, grpIndex, outputDataIndex);
                                    break;
                                case "ScatteredData":
                                    ScatteredData scatteredData = descriptorData.OutputGroupSetList[grpSetIndex].OutputGroupList[grpIndex].OutputDataList[outputDataIndex] as ScatteredData;
                                    ProcessScatteredChartData(scatteredData, reportSettings, descriptorData.OutputGroupSetList[grpSetIndex].Name, grpSetIndex, grpIndex, outputDataIndex);
                                    break;
                                case "WideSummaryData":
                                    WideSummaryData wideSummaryData = descriptorData.OutputGroupSetList[grpSetIndex].OutputGroupList[grpIndex].OutputDataList[outputDataIndex] as WideSummaryData;
                                    ProcessWideSummaryData(wideSummaryData, reportSettings, descriptorData.OutputGroupSetList[grpSetIndex].Name, grpSetIndex, grpIndex, outputDataIndex);
                                    break;
                                case "SummaryData":
                                    SummaryData summaryData = descriptorData.OutputGroupSetList[grpSetIndex].OutputGroupList[grpIndex].OutputDataList[outputDataIndex] as SummaryData;
                                    ProcessCondensedSummaryData(summaryData, reportSettings, descriptorData.OutputGroupSetList[grpSetIndex].Name, grpSetIndex, grpIndex, outputDataIndex);
                                    break;
                            }
                        });
                    });
                });
                // Only this call starts processing; the delegates above just define the per-index
                // work.
                CommonFunctions.RunLoop(runInSequentialMode, fromGrpSetIndexPosition, toGrpSetIndexPosition, loopGroupSetIndex);
            }
        }

        /// <summary>
        /// It will return the file path of csv output data stored in csv file.
        /// </summary>
        /// <param name="grpSetName"></param>
        /// <param name="outGrpIndex"></param>
        /// <returns></returns>
        private string GetFilePath(string grpSetName, string outGrpIndex)
        {
            // If OutputPath itself ends in an extension, such as a folder named reports.txt, that
            // extension is reused for every file; otherwise files get .csv.
            string outputExtension = string.Empty;
            if (Path.HasExtension(base.OutputPath))
            {
                outputExtension = Path.GetExtension(base.OutputPath);
            }
            else
            {
                outputExtension = ".csv";
            }

            // Invalid path characters are stripped from the combined name only, and then the
            // extension is appended; for example, group set "Sales" with index text "0_1_2" gives
            // OutputPath\Sales_0_1_2.csv.
            return Path.Combine(base.OutputPath, CommonFunctions.RemoveInvalidPathCharactersFromFileName(grpSetName + "_" + outGrpIndex) + outputExtension);
        }

        /// <summary>
        /// Process Condensed summary plot data
        /// </summary>
        /// <param name="summaryData"></param>
        private void ProcessCondensedSummaryData(SummaryData summaryData, ReportSettings reportSettings, string grpSetName, int grpSetIndex, int grpIndex, int outputDataIndex)
        {
            // A missing item or table is skipped without logging, so some items may produce no
            // file.
            if (summaryData != null && summaryData.SummaryTbl != null)
            {
                // The group set, group and item indexes together give each item its own file name,
                // so items from the same group set never share a file, even when the loops run
                // concurrently.
                string filePath = GetFilePath(grpSetName, grpSetIndex.ToString() + "_" + grpIndex.ToString() + "_" + outputDataIndex.ToString());
                // A null or empty delimiter setting falls back to a comma; the same rule is
                // repeated in every handler.
                if (!string.IsNullOrEmpty(reportSettings.Delimiter))
                {
                    summaryData.SummaryTbl.WriteToCSV(filePath, true, reportSettings.Delimiter);
                }
                else
                {
                    summaryData.SummaryTbl.WriteToCSV(filePath, true, ",");
                }
            }
        }

        /// <summary>
        /// Process Wide summary Data
        /// </summary>
        /// <param name="wideSummaryData"></param>
        private void ProcessWideSummaryData(WideSummaryData wideSummaryData, ReportSettings reportSettings, string grpSetName, int grpSetIndex, int grpIndex, int outputDataIndex)
        {
            // Wide summary data is written from its DataTbl and follows the same skip, naming and
            // delimiter rules as the condensed summary.
            if (wideSummaryData != null && wideSummaryData.DataTbl != null)
            {
                string filePath = GetFilePath(grpSetName, grpSetIndex.ToString() + "_" + grpIndex.ToString() + "_" + outputDataIndex.ToString());
                if (!string.IsNullOrEmpty(reportSettings.Delimiter))
                {
                    wideSummaryData.DataTbl.WriteToCSV(filePath, true, reportSettings.Delimiter);
                }
                else
                {
                    wideSummaryData.DataTbl.WriteToCSV(filePath, true, ",");
                }
            }
        }

        /// <summary>
        /// Process Scatter chart data
        /// </summary>
        /// <param name="scatteredData"></param>
        private void ProcessScatteredChartData(ScatteredData scatteredData, ReportSettings reportSettings, string grpSetName, int grpSetIndex, int grpIndex, int outputDataIndex)
        {
            // Scatter data also uses DataTbl, and its file name has the same three-index pattern.
            if (scatteredData != null && scatteredData.DataTbl != null)
            {
                string filePath = GetFilePath(grpSetName, grpSetIndex.ToString() + "_" + grpIndex.ToString() + "_" + outputDataIndex.ToString());
                if (!string.IsNullOrEmpty(reportSettings.Delimiter))
                {
                    scatteredData.DataTbl.WriteToCSV(filePath, true, reportSettings.Delimiter);
                }
                else
                {
                    scatteredData.DataTbl.WriteToCSV(filePath, true, ",");
                }
            }
        }

        /// <summary>
        /// Process Histogram chart data
        /// </summary>
        /// <param name="histogramData"></param>
        private void ProcessHistogramChartData(HistogramData histogramData, ReportSettings reportSettings, string grpSetName, int grpSetIndex, int grpIndex, int outputDataIndex)
        {
            // Histogram output writes DistributionTbl, not a DataTbl, and is skipped when that
            // table is null.
            if (histogramData != null && histogramData.DistributionTbl != null)
            {
                string filePath = GetFilePath(grpSetName, grpSetIndex.ToString() + "_" + grpIndex.ToString() + "_" + outputDataIndex.ToString());
                if (!string.IsNullOrEmpty(reportSettings.Delimiter))
                {
                    histogramData.DistributionTbl.WriteToCSV(filePath, true, reportSettings.Delimiter);
                }
                else
                {
                    histogramData.DistributionTbl.WriteToCSV(filePath, true, ",");
                }
            }
        }

        /// <summary>
        /// Process Line Chart data
        /// </summary>
        /// <param name="linearData"></param>
        private void ProcessLineChartData(LinearData linearData, ReportSettings reportSettings, string grpSetName, int grpSetIndex, int grpIndex, int outputDataIndex)
        {
            // Line data with no series, or a null series list, produces no files.
            if (linearData != null && linearData.SeriesGroupList != null && linearData.SeriesGroupList.Count > 0)
            {
                for (int i = 0; i < linearData.SeriesGroupList.Count; i++)
                {
                    // Each series gets its own file, marked by a "_series_" suffix and the series
                    // position; for example, series 3 of item Sales 0_1_2 becomes
                    // Sales_0_1_2_series_3.csv.
                    string filePath = GetFilePath(grpSetName, grpSetIndex.ToString() + "_" + grpIndex.ToString() + "_" + outputDataIndex.ToString() + "_series_" + i);
                    if (!string.IsNullOrEmpty(reportSettings.Delimiter))
                    {
                        // The series are written one after another within this item, even when the
                        // surrounding loops run in the other mode.
                        linearData.SeriesGroupList[i].SeriesTbl.WriteToCSV(filePath, true, reportSettings.Delimiter);
                    }
                    else
                    {
                        linearData.SeriesGroupList[i].SeriesTbl.WriteToCSV(filePath, true, ",");
                    }
                }
            }
        }


        /// <summary>
        /// No further processing is done after plugin processing
        /// </summary>
        /// <param name="descriptorData"></param>
        /// <param name="reportSettings"></param>
		public override void GenerateOutputDataAfterPluginProcessing(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
            // No files are produced here; the call only leaves a diagnostics-level log entry.
            OnWriteLog("No dataprocessing for csv output plugin", LogType.Diagnostics);
        }
    }
}
