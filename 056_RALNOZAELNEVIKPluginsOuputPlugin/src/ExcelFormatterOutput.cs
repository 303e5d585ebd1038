/*
 * Exported as an output plugin, the class writes descriptor-applied report data into an .xlsx
 * workbook through the ExcelWorkBook wrapper. A report arrives either through GenerateReport,
 * which first checks that the OpenXml assembly can be found, or through MessageToPlugin with a
 * "GenerateExcel" action and a temp path; both reach GenerateExcelReport. That method settles
 * OutputPath, writes the run-info sheet and the format descriptor, then gives each output group
 * set its own worksheet in WriteChartsAndData before saving. Per worksheet, a first pass writes
 * title rows and sizes the stats area, and a second pass sends each output data item to a
 * type-specific writer; those writers share row counters by ref and collect charts whose positions
 * and hyperlinks are set last. Instance fields such as OutputPath and enableLegendShadow persist
 * between reports on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using System.ComponentModel.Composition;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using System.Diagnostics;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using OutputDataStructures = RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using FormatDescriptorStructures = RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using System.Xml.XPath;
using System.IO;
using System.IO.Compression;
using System.Drawing;
using System.Data;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    [Export(typeof(OutputPlugin))]
    public partial class ExcelFormatterOutput : OutputPlugin
    {
        /// <summary>
        /// Cleared at the start of every worksheet in WriteChartsAndData, so whatever it holds
        /// describes only the sheet currently being written.
        /// </summary>
        Dictionary<int, int> statsLineChartList = new Dictionary<int, int>();

        /// <summary>
        /// Defaults to true and is overwritten only when the descriptor carries
        /// GlobalExcelDisplayProperties; otherwise the value left by an earlier report on this
        /// instance stays in force.
        /// </summary>
        bool enableLegendShadow = true;       

        /// <summary>
        /// Keys run from 0 to 7 without gaps, so a lookup through the indexer succeeds only for an
        /// index in that range and throws KeyNotFoundException outside it.
        /// </summary>
        Dictionary<int, OXMarkerTypes> markerSelection = new Dictionary<int, OXMarkerTypes> 
            { 
                {0,OXMarkerTypes.Circle},
                {1,OXMarkerTypes.Star},
                {2,OXMarkerTypes.Diamond},
                {3,OXMarkerTypes.Triangle},
                {4,OXMarkerTypes.Square},
                {5,OXMarkerTypes.Dash},
                {6,OXMarkerTypes.Dot},
                {7,OXMarkerTypes.Plus},
            };
        /// <summary>
        /// Starts empty, unlike the marker and palette tables beside it, which are filled at
        /// construction.
        /// </summary>
        Dictionary<int, Color> markerColors = new Dictionary<int, Color>();

        /// <summary>
        /// Nine colours keyed 0 to 8, each parsed once per instance from an HTML hex string by
        /// ColorTranslator.FromHtml.
        /// </summary>
        Dictionary<int, Color> colorSelectionSmall = new Dictionary<int, Color>
            { 
                {0,ColorTranslator.FromHtml("#800080")},
                {1,ColorTranslator.FromHtml("#333399")},
                {2,ColorTranslator.FromHtml("#0000FF")},
                {3,ColorTranslator.FromHtml("#99CCFF")},
                {4,ColorTranslator.FromHtml("#008000")},
                {5,ColorTranslator.FromHtml("#99CC00")},
                {6,ColorTranslator.FromHtml("#FFCC00")},
                {7,ColorTranslator.FromHtml("#FF6600")},
                {8,ColorTranslator.FromHtml("#FF0000")},
                
            };

        /// <summary>
        /// Eleven colours keyed 0 to 10. It holds every colour of the small palette in the same
        /// relative order, with two extra entries at keys 0 and 5, so the same key yields a
        /// different colour in the two tables.
        /// </summary>
        Dictionary<int, Color> colorSelectionBig = new Dictionary<int, Color>
            { 
                {0,ColorTranslator.FromHtml("#666699")},
                {1,ColorTranslator.FromHtml("#800080")},
                {2,ColorTranslator.FromHtml("#333399")},
                {3,ColorTranslator.FromHtml("#0000FF")},
                {4,ColorTranslator.FromHtml("#99CCFF")},
                {5,ColorTranslator.FromHtml("#003300")},
                {6,ColorTranslator.FromHtml("#008000")},
                {7,ColorTranslator.FromHtml("#99CC00")},
                {8,ColorTranslator.FromHtml("#FFCC00")},
                {9,ColorTranslator.FromHtml("#FF6600")},
                {10,ColorTranslator.FromHtml("#FF0000")},                
            };


        /// <summary>
        /// Replaced with a fresh list for each worksheet just before the second pass, so counts
        /// never carry over from one sheet to the next.
        /// </summary>
        List<int> statsChartRowCount;
        int badworksheetNameCounter = 0;        

        public ExcelFormatterOutput()
        {
            // The name under which the host identifies this plugin.
            PluginName = "ExcelFormatter";            
        }       

        /// <summary>
        /// Acts only when the message carries data, its ExecuteAction argument equals
        /// "GenerateExcel" exactly (ordinal, case-sensitive) and a TempExcelPath argument is
        /// present; any other message is ignored without logging. Unlike GenerateReport, this route
        /// does not check for the OpenXml assembly first.
        /// </summary>
        public override void MessageToPlugin(PluginMessage msg)
        {
            if (msg.IsDataNull() == false && msg.Arguments.ContainsKey("ExecuteAction") && msg.Arguments["ExecuteAction"].ToString() == "GenerateExcel")
            {
                if (msg.Arguments.ContainsKey("TempExcelPath"))
                {
                    // The payload must be a tuple of the applied descriptor data and the report
                    // settings, in that order, because Item1 and Item2 are passed straight on.
                    var obj = msg.GetDataInType<Tuple<DescriptorAppliedData, ReportSettings>>();
                    // Setting OutputPath before generation makes GenerateExcelReport use the
                    // caller's path instead of a temp one; it still appends ".xlsx" if the path
                    // has no extension.
                    OutputPath = msg.Arguments["TempExcelPath"].ToString();
                    GenerateExcelReport(obj.Item1, obj.Item2);
                }
                
            }
        }



        /// <summary>
        /// Called from main to generate the report based on the descriptor file and the data file structure
        /// </summary>
        /// <param name="descriptorData">Descriptor applied data to be formatted to Excel</param>
        /// <param name="reportSettings">Global report settings for the formatter</param>
        public override void GenerateReport(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
            // A missing OpenXml assembly is reported as an error log entry rather than an
            // exception, so the caller gets no workbook and no thrown error.
            if (IsOpenXmlSdkInstalled() == true)
                GenerateExcelReport(descriptorData, reportSettings);
            else
                OnWriteLog("To generate reports you need to install OpenXml SDK from Microsoft website. \n Please go to the following URL to download OpenXml SDK : https://www.microsoft.com/en-us/download/details.aspx?id=30425", LogType.Error);

        }

        /// <summary>
        /// Checking whether DocumentFormat.OpenXml.dll exists in the application directory or in the GAC
        /// </summary>
        /// <returns>Return true/false based on dll file existence</returns>
        private bool IsOpenXmlSdkInstalled()
        {
            // GetEntryAssembly is the host executable, not this plugin's assembly, so the first
            // check looks in the application's own directory.
            string AssemblyPath = System.Reflection.Assembly.GetEntryAssembly().Location;
            string OpenXMLSDKPath = Path.Combine(Path.GetDirectoryName(AssemblyPath), "DocumentFormat.OpenXml.dll");
            if (File.Exists(OpenXMLSDKPath) == true)
                return true;
            // The fallback checks only this one strong-named folder, so the result depends on that
            // exact version being present there.
            string OpenXMSDKGACPath = @"C:\Windows\Microsoft.NET\assembly\GAC_MSIL\DocumentFormat.OpenXml\v4.0_2.5.5631.0__31bf3856ad364e35\DocumentFormat.OpenXml.dll";
            if (File.Exists(OpenXMSDKGACPath) == true)
                return true;
            return false;
        }
        
        /// <summary>
        /// No actions in data processing plugin
        /// </summary>
        public override void GenerateOutputDataAfterPluginProcessing(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
            this.OnWriteLog("No dataprocessing for excel output plugin", LogType.Diagnostics);
        }

        /// <summary>
        /// Main function to create the excel with different data structures.
        /// </summary>
        /// <param name="descriptorData">Descriptor applied data containing the format descriptor and the output data</param>
        /// <param name="reportSettings">Global settings for the reporting</param>
        private void GenerateExcelReport(DescriptorAppliedData descriptorData, ReportSettings reportSettings)
        {
            // Times the whole export, from path resolution to save; the elapsed time is logged
            // once the workbook is written.
            Stopwatch ElnevikStopwatch = new Stopwatch();
            ElnevikStopwatch.Start();
            
            // Examples: an empty OutputPath becomes the temp output path plus ".xlsx";
            // "C:\out\report" becomes "C:\out\report.xlsx"; "C:\out\report.csv" is kept unchanged
            // because Path.GetExtension already returns ".csv".
            if (string.IsNullOrEmpty(OutputPath))
            {
                OutputPath = CommonFunctions.GetTempOutputDirectoryPath() + ".xlsx";
            }
            else
            {
                if (string.IsNullOrEmpty(Path.GetExtension(OutputPath)))
                {
                    OutputPath = OutputPath + ".xlsx";
                }
            }
            // Read before any chart is built, so every chart in this report sees the same legend
            // shadow setting.
            if (descriptorData.GlobalExcelDisplayProperties != null)
                enableLegendShadow = descriptorData.GlobalExcelDisplayProperties.EnableLegendShadow;

                       

            // Creating the workbook with the test information as the first sheet
            ExcelWorkBook openXMLwriter = new ExcelWorkBook(OutputPath, "TestRunInfo");


            // Unit information and the format descriptor are written before any data worksheet is
            // created.
            WriteUnitInformation(openXMLwriter, descriptorData.UnitInfoDict);
            // Writing the format descriptor content
            WriteFormatDescriptor(openXMLwriter, descriptorData.FormatDescriptorContent, descriptorData.Version, descriptorData.ReportEnviornment,descriptorData.HiddenReportCommandForReprocessing);

            List<string> workSheetNamesList;



            // With no group sets, the saved workbook holds only the information written above.
            if (descriptorData.OutputGroupSetList != null && descriptorData.OutputGroupSetList.Count > 0)
            {
                workSheetNamesList = descriptorData.OutputGroupSetList.Select(c => c.Name).ToList();
                // The same list is then indexed by worksheet position in WriteChartsAndData, so it
                // must still hold one name per group set, in the same order, after FixSheetNames
                // has run on it.
                FixSheetNames(workSheetNamesList);
                WriteChartsAndData(openXMLwriter, descriptorData, reportSettings, workSheetNamesList);
            }            

            // Saving happens once, after every worksheet, chart and hyperlink has been added.
            openXMLwriter.SaveExcelWorkBook();
            ElnevikStopwatch.Stop();
            OnWriteLog("Excel Export: " + ElnevikStopwatch.Elapsed.ToString(), LogType.Information);
            OnWriteLog("Excel report generated at : " + OutputPath, LogType.Information);
                        
            if (reportSettings.OpenOutputFiles == true)
            {
                OnWriteLog("Opening file : " + OutputPath,LogType.Information);
                // Process.Start with a file path hands the workbook to whatever program the shell
                // associates with .xlsx.
                Process.Start(OutputPath);
            }
        }

        /// <summary>
        /// Builds one worksheet per output group set. Each sheet gets a title, a first pass that
        /// writes one linked title row per item and estimates the rows needed for statistics, and a
        /// second pass where typed writers emit data and charts while advancing shared row
        /// counters. Chart placement and the column A hyperlinks are then computed from the
        /// collected charts before both are inserted.
        /// </summary>
        private void WriteChartsAndData(ExcelWorkBook openXMLwriter, DescriptorAppliedData descriptorData, ReportSettings reportSettings, List<string> workSheetNamesList)
        {
            string workingSheetName = string.Empty;
            // These defaults act as minimums: a configured size replaces them only when larger.
            // For example, ChartHeight 18 keeps 25, while 30.7 becomes 30 after the int cast.
            int chartHeight = 25;
            int chartWidth = 10;


            if (descriptorData.GlobalExcelDisplayProperties != null)
            {
                if (descriptorData.GlobalExcelDisplayProperties.ChartHeight > chartHeight)
                    chartHeight = (int)descriptorData.GlobalExcelDisplayProperties.ChartHeight;
                if (descriptorData.GlobalExcelDisplayProperties.ChartWidth > chartWidth)
                    chartWidth = (int)descriptorData.GlobalExcelDisplayProperties.ChartWidth;
            }


            // Bold 8-point black Arial, used for the sheet title in row 1.
            OXDisplayStyleProperties displayStyle = new OXDisplayStyleProperties
            {
                OXObjectFont = new OXFont()
                {
                    IsBold = true,
                    FontName = "Arial",
                    FontSize = 8,
                    FontColor = Color.Black
                },
            };
            // Hyperlink-styled font for the item and statistics title rows listed under the sheet
            // title.
            OXDisplayStyleProperties RowTitleDisplayStyle = new OXDisplayStyleProperties
            {
                OXObjectFont = new OXFont()
                {
                    IsHyperLink = true
                }
            };

            //for each worksheet
            for (int worksheetCount = 0; worksheetCount < descriptorData.OutputGroupSetList.Count; worksheetCount++)
            {
                // All counters below restart for every worksheet, so row positions are local to
                // the sheet being written.
                int chartNumberDisplayOnThisWorksheet = 0;
                var LocalWorksheetBasedChartList = new List<OXChart>();
                List<OXHyperlink> CellHyperLinks = new List<OXHyperlink>();
                // Rows are 1-based. The sheet title takes row 1, and the post-increment leaves the
                // next title row at 2.
                int lineChartWriteRow = 1;
                int statsChartWriteRow = 1;
                int statsDataRow = 1;
                int statsChartDataLength = 0;
                int worksheetLength;

                statsLineChartList.Clear();

                workingSheetName = workSheetNamesList[worksheetCount];

                openXMLwriter.CreateWorkSheet(workingSheetName);

                openXMLwriter.WriteToCell(workingSheetName, descriptorData.OutputGroupSetList[worksheetCount].Name, lineChartWriteRow++, 1, displayStyle, true);
                // First pass: this pass writes only titles and sums statsChartDataLength, the
                // estimated number of rows the data blocks will need below the title list.
                for(int curOutputGrp = 0; curOutputGrp < descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList.Count; curOutputGrp++)
                {
                    for(int curOutputData = 0; curOutputData < descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList.Count; curOutputData++)
                    {
                        string dataType = descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData].GetType().Name.ToString();
                        switch (dataType)
                        {
                            case "LinearData":
                                LinearData data = descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData] as LinearData;
                                // The item title row appears only when unit-detail plots are not
                                // suppressed, yet the series loop below still counts each series
                                // toward the stats length.
                                if (reportSettings.SuppressUnitDetailsPlot == false)
                                {
                                    openXMLwriter.WriteToCell(workingSheetName, descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData].Name, lineChartWriteRow, 1, RowTitleDisplayStyle, true);
                                    lineChartWriteRow++;
                                }
                                foreach(LinearSeriesGroup outData in data.SeriesGroupList)
                                {
                                    // Each series adds its table rows plus three. For example,
                                    // series of 10 and 20 rows add 13 and 23.
                                    statsChartDataLength = statsChartDataLength + outData.SeriesTbl.Rows.Count + 3;
                                    if(reportSettings.SuppressStatisticsPlot == false)
                                    {
                                        openXMLwriter.WriteToCell(workingSheetName, descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData].Name + ":" + outData.SeriesName + ":Stats", lineChartWriteRow, 1, RowTitleDisplayStyle, true);
                                        lineChartWriteRow++;
                                    }
                                }
                                break;
                            case "HistogramData":
                                HistogramData HistData = descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData] as HistogramData;
                                // A histogram needs room for both its data and distribution tables
                                // plus ten extra rows.
                                statsChartDataLength = statsChartDataLength + HistData.DataTbl.Rows.Count + HistData.DistributionTbl.Rows.Count + 10;
                                openXMLwriter.WriteToCell(workingSheetName, descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData].Name, lineChartWriteRow, 1, RowTitleDisplayStyle, true);
                                lineChartWriteRow++;
                                break;
                            case "ScatteredData":
                                ScatteredData ScatData = descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData] as ScatteredData;
                                statsChartDataLength = statsChartDataLength + ScatData.DataTbl.RowCount + 3;
                                openXMLwriter.WriteToCell(workingSheetName, descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData].Name, lineChartWriteRow, 1, RowTitleDisplayStyle, true);
                                lineChartWriteRow++;
                                break;
                            default:
                                // Other data types get no title row or length estimate here; only
                                // the sheet's column width and row height are set.
                                openXMLwriter.SetColumnWidthRowHeight(workingSheetName, "11.25", "12");
                                break;
                        }
                    }
                }

                           
                // Three spare rows separate the title list from the data area, and statsDataRow
                // starts there. Example: one linear item with two series and nothing suppressed
                // puts titles in rows 1 to 4, leaving the counter at 5, which becomes 8.
                lineChartWriteRow = lineChartWriteRow + 3; 
                statsDataRow = lineChartWriteRow;

                // Continuing the example with series of 10 and 20 rows: 13 + 23 + 8 gives a
                // worksheetLength of 44. It is captured before the second pass moves the counters.
                statsChartDataLength = statsChartDataLength + lineChartWriteRow;
                worksheetLength = statsChartDataLength;
                statsChartRowCount = new List<int>();
                for (int curOutputGrp = 0; curOutputGrp < descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList.Count; curOutputGrp++)
                {
                    for (int curOutputData = 0; curOutputData < descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList.Count; curOutputData++)
                    {
                        // The second pass switches on GetChartType for linear data, so linear
                        // data with a non-"Default" series goes to the combo-chart writer
                        // instead. Histogram and scattered data keep their own writers, since
                        // the combo-chart writer takes only LinearData.
                        OutputData outputData = descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData];
                        switch(outputData is LinearData ? GetChartType(outputData) : outputData.GetType().Name)
                        {
                            case "LinearData":
                                var linearPlotData = (LinearData)descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData];
                                OXHyperlink linearChartHyperLinks = new OXHyperlink();
                                // The row counters and hyperlink list are passed by ref, so each
                                // writer leaves them where the next writer must continue. The
                                // chart number goes by value and is incremented here afterwards.
                                WriteLineChartsAndData(linearPlotData, workingSheetName, ref lineChartWriteRow, ref statsChartWriteRow, ref statsDataRow, openXMLwriter, LocalWorksheetBasedChartList, reportSettings, ref CellHyperLinks, descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].DisplayProp, chartNumberDisplayOnThisWorksheet);
                                chartNumberDisplayOnThisWorksheet++;
                                break;
                            case "SummaryData":
                                var summaryData = (SummaryData)descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData];
                                WriteSummaryData(summaryData, ref statsChartWriteRow, ref lineChartWriteRow, workingSheetName, openXMLwriter, reportSettings.SkipStatsColumns,reportSettings);
                                break;
                            case "HistogramData":
                                var histogramData = (HistogramData)descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData];
                                // Histogram and scatter writers also receive the group's
                                // DisplayProp, so display settings apply per output group and not
                                // per item.
                                WriteHistogramChartsAndData(histogramData, ref statsChartWriteRow, ref lineChartWriteRow, workingSheetName, openXMLwriter, LocalWorksheetBasedChartList, reportSettings, descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].DisplayProp,ref CellHyperLinks);
                                chartNumberDisplayOnThisWorksheet++;
                                break;
                            case "ScatteredData":
                                var scateredData = (OutputDataStructures.ScatteredData)descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData];
                                WriteScatteredChartsAndData(scateredData, ref statsChartWriteRow, ref lineChartWriteRow, workingSheetName, openXMLwriter, LocalWorksheetBasedChartList, reportSettings, descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].DisplayProp, ref statsDataRow);
                                chartNumberDisplayOnThisWorksheet++;
                                break;
                            case "WideSummaryData":
                                var widesummaryData = (WideSummaryData)descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData];
                                WriteWideCardSummaryData(widesummaryData, ref statsChartWriteRow, ref lineChartWriteRow, workingSheetName, openXMLwriter,reportSettings);
                                chartNumberDisplayOnThisWorksheet++;
                                break;
                            case "MultiDimensionData":
                                var multiData = (MultiDimensionData)descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData];
                                WriteMultiDimensionData(multiData, ref statsChartWriteRow, ref lineChartWriteRow, workingSheetName, openXMLwriter);
                                chartNumberDisplayOnThisWorksheet++;
                                break;
                            case "ComboChartData":
                                var linearCombPlotData = (LinearData)descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].OutputDataList[curOutputData];
                                OXHyperlink linearComboChartHyperLinks = new OXHyperlink();
                                WriteLinearDataForComboCharts(linearCombPlotData, workingSheetName, ref lineChartWriteRow, ref statsChartWriteRow, ref statsDataRow, openXMLwriter, LocalWorksheetBasedChartList, reportSettings, ref CellHyperLinks, descriptorData.OutputGroupSetList[worksheetCount].OutputGroupList[curOutputGrp].DisplayProp, chartNumberDisplayOnThisWorksheet);
                                chartNumberDisplayOnThisWorksheet++;
                                break;
                        }
                    }
                }
                

                // Positions can be set only now, once every chart for the sheet has been
                // collected. They depend on the group set width, the minimum chart size, the
                // estimated worksheetLength and both suppression flags.
                CalculateChartPosition(LocalWorksheetBasedChartList, descriptorData.OutputGroupSetList[worksheetCount].Width, chartHeight, chartWidth, worksheetLength, reportSettings.SuppressStatisticsPlot, reportSettings.SuppressUnitDetailsPlot);
                if (LocalWorksheetBasedChartList != null && LocalWorksheetBasedChartList.Count > 0)
                {
                    for (int hlCnt = 0; hlCnt < LocalWorksheetBasedChartList.Count; hlCnt++)
                    {
                        // One link per chart, starting at A2 and following chart order. The target
                        // is the chart's end cell, with the sheet name in single quotes so names
                        // containing spaces still resolve. For example, chart 0 on sheet "Run 1"
                        // links from A2 to 'Run 1'! plus ConvertAlpha(colEndPos) plus rowEndPos.
                        CellHyperLinks.Add(new OXHyperlink() { CellRef = "A" + (2 + hlCnt), DisplayText = LocalWorksheetBasedChartList[hlCnt].ChartTitle, Location = "'" + workingSheetName + "'!" + ConvertAlpha(LocalWorksheetBasedChartList[hlCnt].LineChartPosition.colEndPos) + LocalWorksheetBasedChartList[hlCnt].LineChartPosition.rowEndPos });
                    }
                }
                                
                // Hyperlinks and charts are added last, after positions are fixed, so the link
                // targets match where the charts are placed.
                openXMLwriter.AddHyperlinks(CellHyperLinks);
                openXMLwriter.InsertAllChartsToWorksheets(LocalWorksheetBasedChartList, workingSheetName);


            }

            
        }


        /// <summary>
        /// Gets the chart type of an output data. Linear, histogram or scattered data having any series
        /// with a non default chart series type is treated as combo chart data.
        /// </summary>
        /// <param name="outputData"></param>
        /// <returns></returns>
        string GetChartType(OutputData outputData)
        {
            string chartType = outputData.GetType().Name.ToString();
            switch (chartType)
            {
                case "LinearData":
                    LinearData ld = outputData as LinearData;
                    if (ld != null && ld.SeriesGroupList != null)
                    {
                        if (ld.SeriesGroupList.Any(series => series.ChartSeriesType != "Default"))
                        {
                            chartType = "ComboChartData";
                        }
                    }
                    break;
                case "HistogramData":
                    HistogramData hd = outputData as HistogramData;
                    if (hd != null && hd.HistogramChartSeries != null)
                    {
                        if (hd.HistogramChartSeries.Any(series => series.ChartSeriesType != "Default"))
                        {
                            chartType = "ComboChartData";
                        }
                    }
                    break;
                case "ScatteredData":
                    ScatteredData sd = outputData as ScatteredData;
                    if (sd != null && sd.ScatterChartSeries != null)
                    {
                        if (sd.ScatterChartSeries.Any(series => series.ChartSeriesType != "Default"))
                        {
                            chartType = "ComboChartData";
                        }
                    }
                    break;
            }
            return chartType;
        }
    }
}
