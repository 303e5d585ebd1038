/*
 * Writes each series group of a linear data set onto a worksheet as a styled table, and builds the
 * Excel chart objects that plot those rows. A first pass over ld.SeriesGroupList counts average
 * rows. The main pass then, for each group, writes a banner row and the table, records hyperlinks
 * and violation fills, and turns every row into zero, one or two chart series according to its row
 * type. Data, average and limit series go into one combo chart for the whole data set, while each
 * group's statistics series go into a separate line chart. Chart series point at sheet cells
 * through row numbers derived from startGraphRowPos, so that counter must match the table layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Drawing;
using System.Linq;

using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;
using RALNOZA.ELNEVIK.DM.SharedLibrary;



namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    public partial class ExcelFormatterOutput : OutputPlugin
    {


        #region Methods





        /// <summary>
        /// Appends a combo chart (unless unit details are suppressed) and zero or more stats line
        /// charts to chartList, and adds first-column hyperlinks to lstcellHyperlink. It leaves
        /// rowPosition and startGraphRowPos pointing past the last table. On entry startGraphRowPos
        /// must equal rowPosition, because row i of a group's table is addressed as
        /// startGraphRowPos + 1 + i. colPos is reset to 1 for every group. ld.SeriesGroupList needs
        /// at least one group; otherwise the shared x axis stays null and setting its title later
        /// throws.
        /// </summary>
        private void WriteLinearDataForComboCharts(RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure.LinearData ld, String workSheetName,
       ref int rowPosition, ref int colPos, ref int startGraphRowPos,
        RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.ExcelWorkBook openXMLwriter, List<OXChart> chartList,
         ReportSettings reportSettings, ref List<OXHyperlink> lstcellHyperlink, OuputGraphDisplayProperties dispProp, int totalChartIndex)
        {
            string primaryAxisTitle = String.Empty, xAxisTitle = String.Empty;

            List<OXChartSeries> chartSeriesList = new List<OXChartSeries>();
            // isXScaleSet makes the category axis come from the first group only.
            // minMaxSeriesCreated and customLimitsAdded are never reset, so at most one MinSeries
            // and one MaxSeries limit series reach the combo chart across all groups.
            bool isXScaleSet = false, minMaxSeriesCreated = false, customLimitsAdded = false;

            // One category axis object, shared by the combo chart and every stats chart.
            OXCategoryAxis CommmonXAxisForCharts = null;
            String strSeriesType = string.Empty;

            // The data, average, min/max and custom-limit lists collect combo-chart series by role
            // and are concatenated in that order at the end.
            List<OXChartSeries> OXDataSeriesList = new List<OXChartSeries>();
            List<OXChartSeries> OXAverageSeriesList = new List<OXChartSeries>();
            List<OXChartSeries> OXMinMaxSeriesList = new List<OXChartSeries>();
            // OXStatsLineChartList and statsGroupList grow together, one entry each per group that
            // gets a stats chart, so one index later pairs a chart with its group.
            List<OXLineChart> OXStatsLineChartList = new List<OXLineChart>();
            List<LinearSeriesGroup> statsGroupList = new List<LinearSeriesGroup>();
            List<OXChartSeries> lstCustomLimitSeries = new List<OXChartSeries>();
            // serNum picks the group's colour slot and wraps at markerSelection.Count().
            // markerCounter counts groups for SetMarker.
            int serNum = 0;
            int markerSelIndex = 0;
            // lineChartSeriesCount counts series placed in the combo chart across all groups and
            // caps them near 254. lineMarkersCount counts average rows within the current group.
            int markerCounter = 0, lineMarkersCount = 0, lineChartSeriesCount = 0;
            String averageChartType = String.Empty, pVal = String.Empty, seriesName = String.Empty;
            // Number of average rows over all groups. It is counted before anything is written so
            // that data series can leave room for the averages under the series cap.
            int AvgValue = 0;

            // Maps a cell key of the current group to a fill colour in HTML form; an empty value
            // means plain red. It is cleared only for groups that have violations.
            Dictionary<String, String> ViolationsList = new Dictionary<String, String>();
            // Gray solid-fill style used for the banner row, as the table default, and for
            // MinSeries, MaxSeries and Custom Limits rows.
            OXDisplayStyleProperties disProp = new OXDisplayStyleProperties
            {
                OXObjectFont = new OXFont { FontColor = Color.Black, FontSize = 8, FontName = "Arial" },
                OXObjectFill = new OXFill { PatternFillType = OXPatternFillValues.SolidFill, FillColor = ColorTranslator.FromHtml("#C0C0C0") }
            };
            // Black Arial 8 font with no fill, for data rows and any row type not matched below.
            OXDisplayStyleProperties disPropGrayColorNoBck = new OXDisplayStyleProperties
            {
                OXObjectFont = new OXFont { FontColor = Color.Black, FontSize = 8, FontName = "Arial" },

            };
            // Style for the first cell of a data row, which carries the hyperlink; number format
            // "0".
            OXDisplayStyleProperties defaultCellFont = new OXDisplayStyleProperties
            {
                OXObjectFont = new OXFont { IsHyperLink = true },
                CellFormatType = "0"
            };

            OXDisplayStyleProperties failFill = new OXDisplayStyleProperties
            {
                OXObjectFont = new OXFont { FontColor = Color.Black, FontSize = 8, FontName = "Arial" },
                OXObjectFill = new OXFill { PatternFillType = OXPatternFillValues.SolidFill, FillColor = Color.Red }
            };

            // Unfilled style shared by all non-violating data cells of every group. Its number
            // format is overwritten with the current group's NumberFormat each time it is used.
            OXDisplayStyleProperties priorFailFill = new OXDisplayStyleProperties
            {
                OXObjectFont = new OXFont { FontColor = Color.Black, FontSize = 8, FontName = "Arial" },

            };

            // Counts AverageSeries rows in every group with the same GetSeriesType call the main
            // pass uses, so the data-series cap reserves one slot per average row. Example: 3
            // average rows make data series stop once 251 series are counted.
            foreach (var sg in ld.SeriesGroupList)
            {
                for (int i = 0; i < sg.SeriesTbl.Rows.Count; i++)
                {
                    strSeriesType = GetSeriesType(sg.SeriesTbl.Rows[i][0].ToString(), i, sg.StatisticsRowsStartIndex);
                    if (strSeriesType == "AverageSeries")
                        AvgValue++;
                }
            }

            foreach (var sg in ld.SeriesGroupList)
            {

                // Stats series of this group. If the list is non-empty after the row loop, it
                // becomes this group's own line chart.
                List<OXLineChartSeries> lstLineChartSeries = new List<OXLineChartSeries>();

                // rowStyle is keyed by 1-based table row number, and cellStyle by a
                // column-plus-row key. Both are passed to WriteDataTableToWorkSheet together with
                // the table.
                Dictionary<int, OXDisplayStyleProperties> rowStyle = new Dictionary<int, OXDisplayStyleProperties>();
                Dictionary<string, OXDisplayStyleProperties> cellStyle = new Dictionary<string, OXDisplayStyleProperties>();
                int serIndex = 1;
                // colStartIndex walks the sheet rows, so row i of the table gets key row
                // colStartIndex + 1 = rowPosition + 1 + i, one below the row at rowPosition.
                int colStartIndex = rowPosition;
                String rowKey = string.Empty;
                String param = string.Empty;
                colPos = 1;
                if (sg.DataViolationsDict.Count > 0)
                {
                    ViolationsList.Clear();
                    for (int i = 0; i < sg.DataViolationsDict.Count; i++)
                    {
                        // Each key is read twice: the text before the first "__" is the data-row
                        // index c, and the text after the last "_" is the column index p. Example:
                        // key "3__x_5" gives c 3 and p 5. A key without "__" makes Substring
                        // throw.
                        seriesName = System.Linq.Enumerable.ElementAt(sg.DataViolationsDict.Keys, i);
                        pVal = System.Linq.Enumerable.ElementAt(sg.DataViolationsDict.Keys, i);
                        seriesName = seriesName.Substring(0, seriesName.IndexOf("__"));
                        pVal = pVal.Substring(pVal.LastIndexOf("_") + 1);
                        // Keys whose two parts are not both integers are skipped. The stored key
                        // uses column p + 1 and row c + rowPosition + 1, the same form the styling
                        // loop builds from j + 1 and colStartIndex + 1. So p is the zero-based
                        // table column and c is the zero-based data row.
                        if (int.TryParse(pVal, out int p) && int.TryParse(seriesName, out int c))
                        {

                            // When two keys map to the same cell, the first colour is kept.
                            if (!ViolationsList.ContainsKey(ConvertAlpha(p + 1) + (c + rowPosition + 1)))
                            {
                                ViolationsList.Add(ConvertAlpha(p + 1) + (c + rowPosition + 1), System.Linq.Enumerable.ElementAt(sg.DataViolationsDict.Values, i));
                            }

                        }

                    }

                }
                // Writes the banner row just above the table, at rowPosition - 1: "Result :" in
                // the first column, the group name in the second, and gray empty cells across the
                // rest of the table width.
                for (int i = 0; i < sg.SeriesTbl.Columns.Count; i++)
                {
                    if (i == 0)
                    {
                        openXMLwriter.WriteToCell(workSheetName, "Result :", rowPosition - 1, colPos + i, disProp, true);
                    }
                    else if (i == 1)
                    {
                        openXMLwriter.WriteToCell(workSheetName, sg.SeriesName, rowPosition - 1, colPos + i, disProp, true);
                    }
                    else
                    {
                        openXMLwriter.WriteToCell(workSheetName, null, rowPosition - 1, colPos + i, disProp, true);
                    }
                }
                // Each branch below adds exactly one rowStyle entry, so serIndex stays equal to i
                // + 1 and cellStyle keys stay unique.
                for (int i = 0; i < sg.SeriesTbl.Rows.Count; i++)
                {
                    rowKey = GetSeriesType(sg.SeriesTbl.Rows[i][0].ToString(), i, sg.StatisticsRowsStartIndex);



                    // Limit rows get the gray fill on the whole row and on the name cell.
                    if (rowKey == "MinSeries" || rowKey == "MaxSeries")
                    {

                        rowStyle.Add(serIndex++, disProp);
                        cellStyle.Add("A" + (colStartIndex + 1), disProp);
                    }
                    else if (rowKey == "DataSeries")
                    {
                        rowStyle.Add(serIndex++, disPropGrayColorNoBck);
                        cellStyle.Add("A" + (colStartIndex + 1), defaultCellFont);
                        // For a data row, every cell after the first gets its own cellStyle entry:
                        // a new filled style if ViolationsList has the cell's key, otherwise the
                        // shared priorFailFill.
                        for (int j = 0; j < sg.SeriesTbl.Columns.Count; j++)
                        {
                            if (j > 0)
                            {
                                if (ViolationsList.ContainsKey(ConvertAlpha(j + 1) + (colStartIndex + 1)))
                                {
                                    string fillColor = ColorTranslator.ToHtml(Color.Red);
                                    // An empty colour stored for the violation falls back to red.
                                    if (!string.IsNullOrEmpty(ViolationsList[ConvertAlpha(j + 1) + (colStartIndex + 1)]))
                                    {
                                        fillColor = ViolationsList[ConvertAlpha(j + 1) + (colStartIndex + 1)];
                                    }
                                    failFill.CellFormatType = sg.NumberFormat;

                                    // Each violation cell gets a new style object, so cells with
                                    // different colours never share one; no number format is set
                                    // on it.
                                    cellStyle.Add(ConvertAlpha(j + 1) + (colStartIndex + 1), new OXDisplayStyleProperties
                                    {
                                        OXObjectFont = new OXFont { FontColor = Color.Black, FontSize = 8, FontName = "Arial" },
                                        OXObjectFill = new OXFill { PatternFillType = OXPatternFillValues.SolidFill, FillColor = ColorTranslator.FromHtml(fillColor) }
                                    });
                                }
                                else
                                {
                                    priorFailFill.CellFormatType = sg.NumberFormat;
                                    cellStyle.Add(ConvertAlpha(j + 1) + (colStartIndex + 1), priorFailFill);
                                }
                            }
                        }
                        // Links the row's first cell to column A of the TestRunInfo sheet at row n
                        // + 2, where n is the row name read as a number. Without serial numbers
                        // the whole name must convert to an integer, or Convert.ToInt32 throws.
                        // Example: name "7" links to A9.
                        if (!reportSettings.ShowSerialNumberInChartData)
                        {
                            lstcellHyperlink.Add(new OXHyperlink()

                            {
                                DisplayText = sg.SeriesTbl.Rows[i][0].ToString(),
                                CellRef = "A" + (colStartIndex + 1),
                                Location = "'" + "TestRunInfo" + "'!A" + (Convert.ToInt32(sg.SeriesTbl.Rows[i][0]) + 2)

                            });
                        }
                        else
                        {
                            // With serial numbers shown, only the text after the last "_" is
                            // converted. Example: "SN_12" links to A14.
                            string serialno = sg.SeriesTbl.Rows[i][0].ToString();
                            lstcellHyperlink.Add(new OXHyperlink()
                            {
                                DisplayText = sg.SeriesTbl.Rows[i][0].ToString(),
                                CellRef = "A" + (colStartIndex + 1),
                                Location = "'" + "TestRunInfo" + "'!A" + (Convert.ToInt32(serialno.Substring(serialno.LastIndexOf("_") + 1)) + 2)
                            });
                        }
                    }
                    else if (rowKey == "Custom Limits")
                    {
                        rowStyle.Add(serIndex++, disProp);
                        cellStyle.Add("A" + (colStartIndex + 1), disProp);
                    }
                    else
                    {
                        // Stats rows and any other row type get the unfilled style.
                        rowStyle.Add(serIndex++, disPropGrayColorNoBck);
                        cellStyle.Add("A" + (colStartIndex + 1), disPropGrayColorNoBck);
                    }

                    colStartIndex++;
                }
                // Writes the table with its top row at rowPosition and its first column at colPos
                // (1), applying rowStyle, cellStyle and disProp as the default style.
                openXMLwriter.WriteDataTableToWorkSheet(workSheetName, sg.SeriesTbl, rowPosition, colPos, rowStyle, disProp, cellStyle);

                // Moves past the table rows plus three more: the row at rowPosition above the
                // data, one blank row, and the next group's banner at rowPosition - 1. Example:
                // rowPosition 5 with 10 rows becomes 18.
                rowPosition += sg.SeriesTbl.Rows.Count + 3;

                // The category axis is built once, from the first group. It takes row
                // startGraphRowPos (the row above the data) from column colPos + 1 to the table's
                // last column, leaving out the name column.
                if (!isXScaleSet)
                {
                    CommmonXAxisForCharts = new OXCategoryAxis();
                    CommmonXAxisForCharts.CategoryAxisDataSource = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                        ConvertAlpha(colPos + 1) + "$" + startGraphRowPos,
                                                                        ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + startGraphRowPos);
                    CommmonXAxisForCharts.xaxisValues = ld.XAxisValues;
                    isXScaleSet = true;
                }
                // Wraps serNum into the range of markerSelection, so groups reuse colour slots
                // cyclically. SetMarker picks the marker from the group count and the group
                // counter.
                serNum = serNum % markerSelection.Count();
                markerSelIndex = SetMarker(ld.SeriesGroupList.Count, markerCounter);
                // Reset per group, so only the first average row of each group adds an "Average"
                // line to that group's stats chart.
                lineMarkersCount = 0;
                for (int i = 0; i < sg.SeriesTbl.Rows.Count; i++)
                {
                    // Row i is addressed as sheet row startGraphRowPos + 1 + i, with values from
                    // column colPos + 1 to the last table column. A continue here just moves to
                    // the next row, since nothing follows the switch.
                    averageChartType = GetSeriesType(sg.SeriesTbl.Rows[i][0].ToString(), i, sg.StatisticsRowsStartIndex);

                    switch (averageChartType)
                    {

                        case "DataSeries":
                            // A data row is dropped when unit points are suppressed, or once the
                            // combo count reaches 254 minus all average rows, which keeps slots
                            // free for the averages.
                            if (reportSettings.SuppressUnitPoints || lineChartSeriesCount >= 254 - AvgValue)
                                continue;

                            OXChartSeries chartSeries;
                            // "Default" groups plot as lines; any other ChartSeriesType plots as
                            // bars.
                            if (sg.ChartSeriesType == "Default")
                            {
                                chartSeries = new OXLineChartSeries();
                            }
                            else
                            {
                                chartSeries = new OXBarChartSeries();
                            }


                            chartSeries.ChartSeriesType = sg.ChartSeriesType;
                            // Secondary groups put their series on the secondary y axis; the combo
                            // chart adds that axis when any series asks for it.
                            chartSeries.SeriesType = sg.IsSecondarySeries ? OXSeriesTypes.Secondary : OXSeriesTypes.Primary;
                            chartSeries.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i));
                            chartSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                    ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                    ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));


                            FormatDataSeries(chartSeries, reportSettings.DrawLinesForUnitDataPoints, serNum, markerSelIndex, reportSettings.CycleColors);
                            chartSeries.SeriesDataType = averageChartType;
                            OXDataSeriesList.Add(chartSeries);

                            lineChartSeriesCount++;
                            break;

                        case "AverageSeries":
                            // Averages are held only to the fixed cap of 254, not to the reduced
                            // data cap. lineMarkersCount advances whether or not the average joins
                            // the combo chart.
                            if (!reportSettings.SuppressAverageSeries && lineChartSeriesCount < 254)
                            {
                                if (sg.ChartSeriesType == "Default")
                                {
                                    chartSeries = new OXLineChartSeries();
                                }
                                else
                                {
                                    chartSeries = new OXBarChartSeries();
                                }

                                chartSeries.ChartSeriesType = sg.ChartSeriesType;
                                chartSeries.SeriesType = sg.IsSecondarySeries ? OXSeriesTypes.Secondary : OXSeriesTypes.Primary;
                                chartSeries.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i));
                                chartSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));
                                FormatAverageSeries(chartSeries, serNum, markerSelIndex, reportSettings.CycleColors);
                                OXAverageSeriesList.Add(chartSeries);

                                chartSeries.SeriesDataType = averageChartType;
                                lineChartSeriesCount++;
                            }

                            lineMarkersCount++;
                            // The first average row of a group also goes into the group's stats
                            // chart, labelled "Average" and always on the primary axis, unless
                            // statistics plots are suppressed.
                            if (lineMarkersCount == 1 && !reportSettings.SuppressStatisticsPlot)
                            {
                                OXLineChartSeries TestLimitAvgSeries = new OXLineChartSeries();
                                TestLimitAvgSeries.SeriesType = OXSeriesTypes.Primary;
                                TestLimitAvgSeries.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i));
                                TestLimitAvgSeries.SeriesTextValue = "Average";
                                TestLimitAvgSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                        ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                        ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));
                                TestLimitAvgSeries.SeriesDataType = averageChartType;
                                lstLineChartSeries.Add(TestLimitAvgSeries);
                            }
                            break;

                        case "MinSeries":
                            // With limit units shown, only one MinSeries line is added for the
                            // whole data set. Later groups' MinSeries rows still reach their own
                            // stats charts as "Lim_Low".
                            if (reportSettings.ShowLimitUnits && !minMaxSeriesCreated && lineChartSeriesCount < 254)
                            {


                                OXLineChartSeries limitSeries = new OXLineChartSeries();
                                limitSeries.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i));
                                limitSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                        ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                        ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));
                                FormatMinMaxSeries(limitSeries);
                                OXMinMaxSeriesList.Add(limitSeries);
                                minMaxSeriesCreated = true;
                                lineChartSeriesCount++;
                                limitSeries.SeriesDataType = averageChartType;
                            }


                            if (reportSettings.SuppressStatisticsPlot)
                                continue;
                            OXLineChartSeries minMaxAverageSeries = new OXLineChartSeries();
                            minMaxAverageSeries.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i));
                            minMaxAverageSeries.SeriesTextValue = "Lim_Low";
                            minMaxAverageSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                    ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                    ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));
                            minMaxAverageSeries.SeriesDataType = averageChartType;
                            lstLineChartSeries.Add(minMaxAverageSeries);
                            break;

                        case "MaxSeries":
                            // Same as MinSeries, with customLimitsAdded as the once-only flag for
                            // MaxSeries. Each stats chart gets its row as "Lim_High".
                            if (reportSettings.ShowLimitUnits && !customLimitsAdded && lineChartSeriesCount < 254)
                            {
                                OXLineChartSeries limitSeries = new OXLineChartSeries();
                                limitSeries.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i));
                                limitSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                        ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                        ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));
                                FormatMinMaxSeries(limitSeries);
                                OXMinMaxSeriesList.Add(limitSeries);
                                customLimitsAdded = true;
                                lineChartSeriesCount++;
                                limitSeries.SeriesDataType = averageChartType;

                            }
                            if (reportSettings.SuppressStatisticsPlot)
                                continue;
                            OXLineChartSeries minMaxSeries = new OXLineChartSeries();
                            minMaxSeries.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i));
                            minMaxSeries.SeriesTextValue = "Lim_High";
                            minMaxSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                    ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                    ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));
                            minMaxSeries.SeriesDataType = averageChartType;
                            lstLineChartSeries.Add(minMaxSeries);
                            break;

                        case "Custom Limits":
                            // Unlike Min and Max, every Custom Limits row joins the combo chart
                            // while the cap allows, formatted by its row name. Unless statistics
                            // plots are suppressed, it also goes to the stats chart under that
                            // name.
                            if (reportSettings.ShowLimitUnits && lineChartSeriesCount < 254)
                            {
                                OXLineChartSeries limitSeries = new OXLineChartSeries();
                                limitSeries.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i));
                                limitSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                        ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                        ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));
                                FormatCustomLimitSeries(limitSeries, sg.SeriesTbl.Rows[i][0].ToString(), reportSettings);
                                limitSeries.SeriesDataType = averageChartType;
                                lstCustomLimitSeries.Add(limitSeries);
                                lineChartSeriesCount++;
                            }

                            if (reportSettings.SuppressStatisticsPlot)
                                continue;
                            OXLineChartSeries otherLimitSeries = new OXLineChartSeries();
                            otherLimitSeries.SeriesTextReference = String.Format("'{0}'!${1}", workSheetName, "A$" + (startGraphRowPos + 1 + i));
                            otherLimitSeries.SeriesTextValue = sg.SeriesTbl.Rows[i][0].ToString();
                            otherLimitSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                    ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                    ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));
                            otherLimitSeries.SeriesDataType = averageChartType;
                            lstLineChartSeries.Add(otherLimitSeries);
                            break;

                        case "StatsSeries":
                            // Statistics rows named Cpk_Hi, Median, Yield(%), StdDev, Samples or
                            // Cpk_Lo are never plotted. The remaining statistics rows go only to
                            // the stats chart, and only when statistics plots are not suppressed.
                            if (sg.SeriesTbl.Rows[i][0].ToString().Contains("Cpk_Hi"))
                                continue;
                            if (sg.SeriesTbl.Rows[i][0].ToString() == "Median")
                                continue;
                            if (sg.SeriesTbl.Rows[i][0].ToString() == "Yield(%)")
                                continue;
                            if (sg.SeriesTbl.Rows[i][0].ToString() == "StdDev")
                                continue;
                            if (sg.SeriesTbl.Rows[i][0].ToString() == "Samples")
                                continue;
                            if (reportSettings.SuppressStatisticsPlot)
                                continue;
                            if (sg.SeriesTbl.Rows[i][0].ToString().Contains("Cpk_Lo"))
                                continue;
                            OXLineChartSeries otherStateSeries = new OXLineChartSeries();

                            // The plus and minus 3 standard deviation rows are relabelled
                            // "Avg+3Sig" and "Avg-3Sig", while Min and Max keep their names. Only
                            // SeriesTextValue is set here; no text reference is set.
                            if (sg.SeriesTbl.Rows[i][0].ToString() == "Avg+3StDev")
                                otherStateSeries.SeriesTextValue = "Avg+3Sig";
                            else if (sg.SeriesTbl.Rows[i][0].ToString() == "Avg-3StDev")
                                otherStateSeries.SeriesTextValue = "Avg-3Sig";
                            else if (sg.SeriesTbl.Rows[i][0].ToString() == "Min")
                                otherStateSeries.SeriesTextValue = "Min";
                            else if (sg.SeriesTbl.Rows[i][0].ToString() == "Max")
                                otherStateSeries.SeriesTextValue = "Max";


                            otherStateSeries.ValueAxisReference = String.Format("'{0}'!${1}:${2}", workSheetName,
                                                                    ConvertAlpha(colPos + 1) + "$" + (startGraphRowPos + 1 + i),
                                                                    ConvertAlpha(sg.SeriesTbl.Columns.Count) + "$" + (startGraphRowPos + 1 + i));
                            otherStateSeries.SeriesDataType = averageChartType;
                            lstLineChartSeries.Add(otherStateSeries);
                            break;
                        default:
                            break;
                    }
                }



                // Advances the per-group counters and moves startGraphRowPos to the next table's
                // top row, keeping it equal to rowPosition for the next group's references.
                markerCounter++;
                serNum++;
                startGraphRowPos = rowPosition;
                if (lstLineChartSeries.Count > 0)
                {
                    // One stats chart per group that has any plotted stats series; statsGroupList
                    // records the group of each chart, in order.
                    OXLineChart testLimitValLineChart = new OXLineChart(ld.Name + ":" + sg.SeriesName + ":Stats") { ChartTitle = ld.Name + ":" + sg.SeriesName + ":Stats" };
                    // FormatStatsSeries styles each series by the label given to it above.
                    for (int cr = 0; cr < lstLineChartSeries.Count; cr++)
                    {
                        FormatStatsSeries(lstLineChartSeries[cr], lstLineChartSeries[cr].SeriesTextValue.ToString(), reportSettings);
                    }
                    testLimitValLineChart.ChartSeriesList = lstLineChartSeries;
                    // The secondary axis added here only marks the group. The chart loop below
                    // uses it to choose the scaling settings and then removes it.
                    if (sg.IsSecondarySeries)
                        testLimitValLineChart.SecondaryYAxis = new OXValueAxis();

                    OXStatsLineChartList.Add(testLimitValLineChart);
                    statsGroupList.Add(sg);
                }

            }
            {
                // Builds the single combo chart for the whole data set, on the first group's
                // category axis.
                OXComboChart combinedChart = new OXComboChart(new OXChartPosition { rowStartPos = 0, rowEndPos = 0, colStartPos = 0, colEndPos = 0 }, ld.Name);

                primaryAxisTitle = ld.PrimaryYAxisTitle;
                xAxisTitle = ld.XAxisTitle;
                combinedChart.ChartTitle = ld.Name;
                combinedChart.ChartXAxis = CommmonXAxisForCharts;
                {

                    // The legend option comes from the display properties. "0" or SuppressLegends
                    // turns the legend off, and "1" to "4" give Top, Right, Bottom and Left. With
                    // no display properties it defaults to "1" (Top).
                    String strLegeOption = "1";
                    OXLegendPositionValues legPosVal = OXLegendPositionValues.Left;
                    if (!(dispProp is null))
                    {
                        strLegeOption = dispProp.legendPosition.ToString();
                    };
                    // legPosVal carries the same choice to the stats charts. For an unlisted value
                    // the combo legend goes Left while the stats charts get Top.
                    if ((strLegeOption == "0") || (reportSettings.SuppressLegends))
                    {
                        combinedChart.ChartLegend.LegendPosition = OXLegendPositionValues.off;
                        legPosVal = OXLegendPositionValues.off;
                    }
                    else if (strLegeOption == "1")
                    {
                        combinedChart.ChartLegend.LegendPosition = OXLegendPositionValues.Top;
                        legPosVal = OXLegendPositionValues.Top;
                    }
                    else if (strLegeOption == "2")
                    {
                        combinedChart.ChartLegend.LegendPosition = OXLegendPositionValues.Right;
                        legPosVal = OXLegendPositionValues.Right;
                    }
                    else if (strLegeOption == "3")
                    {
                        combinedChart.ChartLegend.LegendPosition = OXLegendPositionValues.Bottom;
                        legPosVal = OXLegendPositionValues.Bottom;
                    }
                    else if (strLegeOption == "4")
                    {
                        combinedChart.ChartLegend.LegendPosition = OXLegendPositionValues.Left;
                        legPosVal = OXLegendPositionValues.Left;
                    }
                    else
                    {
                        combinedChart.ChartLegend.LegendPosition = OXLegendPositionValues.Left;
                        legPosVal = OXLegendPositionValues.Top;
                    }
                    // IncludeUnitsInLegend decides whether every legend entry is shown on the
                    // combo chart; the stats charts below always show all entries.
                    combinedChart.ChartLegend.ShowAllLegenedEntries = reportSettings.IncludeUnitsInLegend;
                    combinedChart.ChartLegend.LegendStyle = new OXDisplayStyleProperties();
                    combinedChart.ChartLegend.LegendStyle.OXObjectFont = new OXFont { FontSize = 9 };


                    // enableLegendShadow adds a border object to the legend style; the stats
                    // charts below do the same.
                    if (enableLegendShadow)
                    {
                        combinedChart.ChartLegend.LegendStyle.OXChartBorder = new OXChartBorder();
                    }



                    // When any custom limit series exist, the Min/Max limit series are emptied
                    // out, so only custom limits are drawn as limits in the combo chart.
                    if (lstCustomLimitSeries != null && lstCustomLimitSeries.Count > 0 && OXMinMaxSeriesList != null && OXMinMaxSeriesList.Count > 0)
                    {
                        OXMinMaxSeriesList.RemoveAll(ser => ser != null);
                    }
                    // Series order in the combo chart is data, then averages, then Min/Max limits,
                    // then custom limits.
                    combinedChart.ChartSeriesList = chartSeriesList.Concat(OXDataSeriesList)
                                                                   .Concat(OXAverageSeriesList)
                                                                   .Concat(OXMinMaxSeriesList)
                                                                   .Concat(lstCustomLimitSeries).ToList();



                    var seriesGroups = combinedChart.ChartSeriesList.GroupBy(series => series.GetType());
                    List<OXChartSeries> series = new List<OXChartSeries>();
                    if (seriesGroups != null)
                    {
                        foreach (var group in seriesGroups)
                        {
                            series.AddRange(group.OrderBy(grp => grp.SeriesType).ToList());
                        }
                    }



                    // The primary y axis is always created; the secondary one only when some
                    // series was marked Secondary.
                    combinedChart.PrimaryYAxis = new OXValueAxis { PrimaryYAxisTitle = primaryAxisTitle };
                    if (combinedChart.ChartSeriesList != null && combinedChart.ChartSeriesList.Count > 0)
                    {
                        if (combinedChart.ChartSeriesList.Exists(chrt => chrt.SeriesType == OXSeriesTypes.Secondary))
                            combinedChart.SecondaryYAxis = new OXValueAxis { SecondaryYAxisTitle = ld.SecondaryYAxisTitle };
                    }

                    // Sets the title on the shared x axis object, so the stats charts see it too.
                    combinedChart.ChartXAxis.PrimaryXAxisTitle = xAxisTitle;

                    {
                        Axis prim = new Axis();
                        Axis secondary = new Axis();
                        Axis category = new Axis();
                        // Axis settings come from the display properties: the "Primary" y entry,
                        // the "Secondary" y entry (only if the combo chart has a secondary axis),
                        // and the "Primary" x entry. FirstOrDefault yields null when no entry
                        // matches, which replaces the empty Axis.
                        if (!(dispProp is null))
                        {
                            if (!(dispProp.YAxis is null))
                            {
                                prim = dispProp.YAxis.FirstOrDefault(dsp => dsp.AxisType == "Primary");
                            }

                            if (!(combinedChart.SecondaryYAxis is null) && !(dispProp.YAxis is null))
                            {
                                secondary = dispProp.YAxis.FirstOrDefault(dsp => dsp.AxisType == "Secondary");
                            }
                            if (!(dispProp.XAxis is null))
                            {
                                if (dispProp.XAxis.Count > 0)
                                {
                                    category = dispProp.XAxis.FirstOrDefault(dsp => dsp.AxisType == "Primary");
                                    //If value is given, like for batch combined reports, try to scale it.
                                    SetXAxisScaling(combinedChart.ChartXAxis, category);
                                }
                            }

                        }


                        // Scales the secondary (index 1) and primary (index 0) y axes from the
                        // display settings and the data set's auto minimum and maximum. The
                        // secondary call gets a null axis when no secondary axis was created.
                        SetYAxisScaling(combinedChart.SecondaryYAxis, secondary, ld.AutoMaxSecYAxis, ld.AutoMinSecYAxis, 1);
                        SetYAxisScaling(combinedChart.PrimaryYAxis, prim, ld.AutoMaxYAxis, ld.AutoMinYAxis, 0);
                        // SuppressUnitDetailsPlot omits only the combo chart; the stats charts are
                        // still added.
                        if (!reportSettings.SuppressUnitDetailsPlot)
                        {
                            chartList.Add(combinedChart);
                        }

                        for (int ac = 0; ac < OXStatsLineChartList.Count; ac++)
                        {
                            // Each stats chart is set up by passing itself to CreateLineChart,
                            // with a zero position.
                            OXStatsLineChartList[ac].CreateLineChart(OXLineChartStyles.StandardLine, new OXChartPosition { rowStartPos = 0, rowEndPos = 0, colStartPos = 0, colEndPos = 0 }, OXStatsLineChartList[ac]);

                            // Every stats chart gets the same category axis instance as the combo
                            // chart.
                            OXStatsLineChartList[ac].ChartXAxis = CommmonXAxisForCharts;
                            OXStatsLineChartList[ac].ChartXAxis.PrimaryXAxisTitle = xAxisTitle;
                            // ac indexes both lists; statsGroupList holds the group of each stats
                            // chart, as noted where the stats chart is built.
                            OXStatsLineChartList[ac].PrimaryYAxis = new OXValueAxis { PrimaryYAxisTitle = statsGroupList[ac].ParameterName };
                            //Scale primary y axis as done for combinedchart's secondary axis
                            //If secondary y axis for combined stats chart is available, use it to scale the primary y axis
                            if (!(OXStatsLineChartList[ac].SecondaryYAxis is null))
                            {
                                // When the combo chart had no secondary axis, secondary is still
                                // the empty Axis created above. The group's own stats auto limits
                                // are used either way.
                                SetYAxisScaling(OXStatsLineChartList[ac].PrimaryYAxis, secondary, statsGroupList[ac].AutoStatsMaxYAxis, statsGroupList[ac].AutoStatsMinYAxis, 0);
                                // Removing the marker axis leaves the stats chart with only a
                                // primary y axis.
                                OXStatsLineChartList[ac].SecondaryYAxis = null;
                            }
                            else
                                SetYAxisScaling(OXStatsLineChartList[ac].PrimaryYAxis, prim, statsGroupList[ac].AutoStatsMaxYAxis, statsGroupList[ac].AutoStatsMinYAxis, 0);
                            OXStatsLineChartList[ac].ChartLegend.LegendStyle = new OXDisplayStyleProperties();
                            OXStatsLineChartList[ac].ChartLegend.LegendStyle.OXObjectFont = new OXFont { FontSize = 9 };

                            if (enableLegendShadow)
                            {
                                OXStatsLineChartList[ac].ChartLegend.LegendStyle.OXChartBorder = new OXChartBorder();
                            }
                            // Stats legends follow SuppressLegends and the position chosen for the
                            // combo chart.
                            OXStatsLineChartList[ac].ChartLegend.SuppressLegend = reportSettings.SuppressLegends;
                            OXStatsLineChartList[ac].ChartLegend.LegendPosition = legPosVal;
                            OXStatsLineChartList[ac].ChartLegend.ShowAllLegenedEntries = true;
                            // A stats chart with more than 255 series keeps only the last 255,
                            // removing from the front, and logs it. Example: 260 series drops the
                            // first 5.
                            if (OXStatsLineChartList[ac].ChartSeriesList.Count > 255)
                            {
                                OXStatsLineChartList[ac].ChartSeriesList.RemoveRange(0, OXStatsLineChartList[ac].ChartSeriesList.Count - 255);

                                OnWriteLog?.Invoke("Number of line chart series exceeded maximum excel limit, not all series are printed in Worksheet " + workSheetName + " for chart " + ld.Name, LogType.Information);
                            };
                        }
                        // Stats charts follow the combo chart in chartList, in group order.
                        if (OXStatsLineChartList != null && OXStatsLineChartList.Count > 0)

                        {
                            OXStatsLineChartList.ForEach(s =>
                            {
                                chartList.Add(s);
                            });
                            List<OXChart> tempChart = new List<OXChart>();
                            OXStatsLineChartList.ForEach(s =>
                            {
                                tempChart.Add(s);
                            });

                            // Records, under totalChartIndex, how many stats charts this call
                            // appended.
                            statsLineChartList.Add(totalChartIndex, OXStatsLineChartList.Count);
                        }


                    }
                }
            }



        }
        #endregion
    }
}
