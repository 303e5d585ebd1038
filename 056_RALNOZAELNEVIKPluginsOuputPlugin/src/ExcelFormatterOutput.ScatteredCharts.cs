/*
 * Writes a scatter chart's source table into a worksheet and builds a line-and-marker scatter
 * chart whose series point back at that table's cells, then appends the chart to the caller's
 * list. The table is written first, with its first three rows in header style, and the shared row
 * cursor is moved past it. The chart's cell ranges are computed from the row where the table
 * began. A column with a header in row 0 becomes a data series, paired with the next column for
 * its values, and columns labelled "_minLim" or "_maxLim" in row 1 become limit lines. Legend
 * position, axis titles and axis scaling then come from the display properties and report
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.Plugins.OuputPlugins;
using System.Data;
using System.ComponentModel.Composition;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using System.Drawing;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures;

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    public partial class ExcelFormatterOutput : OutputPlugin
    {
        /// <summary>
        /// Runs only when the table has rows and columns; in that case it resets colPos to 1 and
        /// advances rowPosition past the written table. The chart is still built and added even for
        /// an empty table.
        /// </summary>
        private void WriteScatteredChartsAndData(ScatteredData scd, ref int colPos, ref int rowPosition, string workSheetName, ExcelWorkBook openXMLwriter, List<OXChart> chartList, ReportSettings reportSEttings, OuputGraphDisplayProperties disProps, ref int rowstartPos)
        {
            // Captured before rowPosition moves, so the series ranges below point at where the
            // table was actually written.
            int rowBeginOfChart = rowPosition;
            OXDisplayStyleProperties tHeaderFormat = new OXDisplayStyleProperties { OXObjectFont = new OXFont { FontColor = Color.Black, FontSize = 8, FontName = "Arial" }, OXObjectFill = new OXFill { PatternFillType = OXPatternFillValues.SolidFill, FillColor = ColorTranslator.FromHtml("#C0C0C0") } };
            OXDisplayStyleProperties tBodyFormat = new OXDisplayStyleProperties { OXObjectFont = new OXFont { FontColor = Color.Black, FontSize = 8, FontName = "Arial" } };
            if ((scd.DataTbl.ColumnCount > 0) && (scd.DataTbl.RowCount > 0))
            {
                colPos = 1;
                var stylingDict = new Dictionary<int, OXDisplayStyleProperties>();
                // Style keys are 1-based row numbers. For example, with RowCount 5, keys 1–3 get
                // the grey header format and keys 4–5 the body format.
                int borderIndex = 3;
                for (int k = 0; k < scd.DataTbl.RowCount; k++)
                {
                    if (k < borderIndex)
                    {
                        stylingDict.Add((k + 1), tHeaderFormat);
                    }
                    else
                    {
                        stylingDict.Add((k + 1), tBodyFormat);
                    }
                }
                openXMLwriter.WriteCustomTableToWorkSheet<string>(workSheetName, scd.DataTbl, rowPosition, colPos, stylingDict, tHeaderFormat, null, false);
                // For example, a 10-row table written at row 5 moves the cursor to row 18, leaving
                // a gap before the next block.
                rowPosition = rowPosition + scd.DataTbl.RowCount + 3;
            }

            var lineChart = new OXScatteredChart(scd.Name);
            lineChart.CreateScatteredChart(OXScatterChartStyles.LineMarker, new OXChartPosition { rowStartPos = 0, rowEndPos = 0, colStartPos = 0, colEndPos = 0 }, lineChart);
            lineChart.ChartTitle = scd.Name;
            lineChart.ChartXAxis = new OXCategoryAxis();
            lineChart.ChartSeriesList = new List<OXScatteredChartSeries>();
            var valueRef = string.Empty;
            var catRef = string.Empty;
            // Ranges run from rowBeginOfChart+4 to rowBeginOfChart+RowCount. For example, with a
            // start of 5 and 10 rows, column B gives "$B$9:$B$15".
            int seriesStartPos = 4;
            int totalSeriescount = 0;
            var plotting = string.Empty;
            var sprop = new SeriesDisplayProperties();
            // Starts at -1 so that the first distinct matched result gets index 0; it only rises
            // when the matched result changes between consecutive series.
            int seriesNo = -1;
            string lastRes = string.Empty;
            string lastPlotBy = string.Empty;
            bool addedMin = false;
            bool addedMax = false;
            // Counts every header column processed while a display list exists, so the first such
            // series is 0.
            int currentvalueInDisplay = -1;
            for (int i = 0; i < scd.DataTbl.ColumnCount; i++)
            {
                // Columns from index 255 on are not charted, and a warning is logged once for each
                // such column.
                if (i < 255)
                {
                    // Column 0 and columns with no header in row 0 go to the limit-line branch
                    // instead.
                    if (scd.DataTbl.GetValue(0, i) != null && i > 0)
                    {
                        var series = new OXScatteredChartSeries { SeriesTextValue = scd.DataTbl.GetValue(0, i) };
                        if (scd.ResultDisplayList != null)
                        {
                            currentvalueInDisplay = currentvalueInDisplay + 1;
                            // Matching is by prefix. The series header must start with "Item1
                            // Item2", and the first entry in list order wins.
                            var allSeries = scd.ResultDisplayList.Select(tp => tp.Item1 + " " + tp.Item2).ToList();
                            var res = allSeries.Find(it1 => series.SeriesTextValue.StartsWith(it1));
                            var allPloting = scd.ResultDisplayList.Select(tp => tp.Item1).ToList();
                            plotting = allPloting.Find(it1 => series.SeriesTextValue.StartsWith(it1));
                            totalSeriescount = scd.ResultDisplayList.Count;
                            // If no display entry matches the header, First throws an
                            // InvalidOperationException.
                            sprop = (from sc in scd.ResultDisplayList where sc.Item1 + " " + sc.Item2 == res select sc.Item3).First();
                            if (lastRes != res) { seriesNo++; }
                            // The min/max flags are reset whenever the plotted name (Item1)
                            // changes, so each plotted group can get its own pair of limit lines.
                            if (lastPlotBy != plotting)
                            {
                                addedMin = false;
                                addedMax = false;
                            }
                            lastRes = res;
                            lastPlotBy = plotting;
                            // An axisIndex of 1 selects the primary axis and any other value the
                            // secondary axis. Without a display list, SeriesType is left unset and
                            // sprop keeps its default instance.
                            series.SeriesType = sprop.axisIndex == 1 ? OXSeriesTypes.Primary : OXSeriesTypes.Secondary;
                        }
                        // X values come from this column (ConvertAlpha is given the 1-based column
                        // number) and Y values from the column to its right. catRef is kept so
                        // that later limit lines share these X values.
                        series.CategoryAxisReference = "'" + workSheetName + "'!$" + ConvertAlpha(i + 1) + "$" + (rowBeginOfChart + seriesStartPos) + ":$" + ConvertAlpha(i + 1) + "$" + (rowBeginOfChart + scd.DataTbl.RowCount);
                        catRef = series.CategoryAxisReference;
                        series.ValueAxisReference = "'" + workSheetName + "'!$" + ConvertAlpha(i + 2) + "$" + (rowBeginOfChart + seriesStartPos) + ":$" + ConvertAlpha(i + 2) + "$" + (rowBeginOfChart + scd.DataTbl.RowCount);
                        FormatScatterSeries(series, sprop, seriesNo, totalSeriescount, currentvalueInDisplay, reportSEttings.CycleColors);
                        lineChart.ChartSeriesList.Add(series);
                    }
                    else
                    {
                        // Row 1 holds the limit label. A limit line takes the most recent data
                        // series' X range and its own column as Y values.
                        var upOrDownLabel = scd.DataTbl.GetValue(1, i);

                        // Only the first "_minLim" column per plotted group is drawn, and later
                        // ones are skipped until the group changes.
                        if (upOrDownLabel.EndsWith("_minLim") && !addedMin)
                        {
                            var series = new OXScatteredChartSeries { SeriesTextValue = scd.DataTbl.GetValue(1, i) };
                            series.CategoryAxisReference = catRef;
                            series.ValueAxisReference = "'" + workSheetName + "'!$" + ConvertAlpha(i + 1) + "$" + (rowBeginOfChart + seriesStartPos) + ":$" + ConvertAlpha(i + 1) + "$" + (rowBeginOfChart + scd.DataTbl.RowCount);
                            series.MarkerOptions = new OXMarker { MarkerType = OXMarkerTypes.None };
                            // The line is drawn in magenta with no markers. Its width of 25400 EMU
                            // equals 2 points.
                            series.DataSeries = new OXChartBorder { BorderStyle = OXChartBorderColorType.Solid, BorderSolidColor = ColorTranslator.FromHtml("#FF00FF"), BorderSize = 25400, Smoothed = false };
                            lineChart.ChartSeriesList.Add(series);
                            addedMin = true;
                        }
                        else
                            if (upOrDownLabel.EndsWith("_maxLim") && !addedMax)
                            {
                                var series = new OXScatteredChartSeries { SeriesTextValue = scd.DataTbl.GetValue(1, i) };
                                series.CategoryAxisReference = catRef;
                                series.ValueAxisReference = "'" + workSheetName + "'!$" + ConvertAlpha(i + 1) + "$" + (rowBeginOfChart + seriesStartPos) + ":$" + ConvertAlpha(i + 1) + "$" + (rowBeginOfChart + scd.DataTbl.RowCount);
                                series.MarkerOptions = new OXMarker { MarkerType = OXMarkerTypes.None };
                                series.DataSeries = new OXChartBorder { BorderStyle = OXChartBorderColorType.Solid, BorderSolidColor = ColorTranslator.FromHtml("#FF00FF"), BorderSize = 25400, Smoothed = false };
                                lineChart.ChartSeriesList.Add(series);
                                addedMax = true;
                            }
                    }
                }
                else
                {
                    OnWriteLog("Number of line chart series exceeded maximum excel limit, not all series are printed in Worksheet " + workSheetName + " for chart " + scd.Name, LogType.Warning);
                }
            }

            // Defaults to "1", which means right. Mapping: "0" is off, "1" right, "2" top, "3"
            // bottom, and "4" or any other value left. SuppressLegends forces the legend off
            // whatever the setting.
            var legendPos = "1";
            if (disProps != null)
            {
                legendPos = Convert.ToString(disProps.legendPosition);
            }
            if (legendPos == "0" || reportSEttings.SuppressLegends)
            {
                lineChart.ChartLegend.LegendPosition = OXLegendPositionValues.off;
            }
            else if (legendPos == "1")
            {
                lineChart.ChartLegend.LegendPosition = OXLegendPositionValues.Right;
            }
            else if (legendPos == "2")
            {
                lineChart.ChartLegend.LegendPosition = OXLegendPositionValues.Top;
            }
            else if (legendPos == "3")
            {
                lineChart.ChartLegend.LegendPosition = OXLegendPositionValues.Bottom;
            }
            else if (legendPos == "4")
            {
                lineChart.ChartLegend.LegendPosition = OXLegendPositionValues.Left;
            }
            else
            {
                lineChart.ChartLegend.LegendPosition = OXLegendPositionValues.Left;
            }
            lineChart.ChartLegend.LegendStyle = new OXDisplayStyleProperties { OXObjectFont = new OXFont() };
            // Replaces any primary axis set up by CreateScatteredChart with one carrying the Y
            // title.
            lineChart.PrimaryYAxis = new OXValueAxis { PrimaryYAxisTitle = scd.YAxisTitle };
            lineChart.ChartXAxis.PrimaryXAxisTitle = scd.XAxisTitle;
            lineChart.ChartXAxis.IsNoMajorGridLineTrue = true;
            if (lineChart.ChartSeriesList != null && lineChart.ChartSeriesList.Count > 0)
            {
                // The secondary axis is created only if at least one series was assigned
                // Secondary, which requires a display list.
                if (lineChart.ChartSeriesList.Exists(chrt => chrt.SeriesType == OXSeriesTypes.Secondary))
                {
                    lineChart.SecondaryYAxis = new OXValueAxis { SecondaryYAxisTitle = scd.SecYAxisTitle };
                }
            }
            Axis pAxis = null; Axis sAxis = null; Axis xAxis = new Axis();
            if (disProps != null)
            {
                if (disProps.YAxis != null && disProps.YAxis.Count > 0)
                {
                    pAxis = disProps.YAxis.FirstOrDefault(dsp => dsp.AxisType == "Primary");
                    // The secondary axis settings are looked up only when a secondary axis exists;
                    // otherwise sAxis stays null.
                    if (lineChart.SecondaryYAxis != null)
                    {
                        sAxis = disProps.YAxis.FirstOrDefault(dsp => dsp.AxisType == "Secondary");
                    }
                }
                if (disProps.XAxis != null && disProps.XAxis.Count > 0)
                {
                    // FirstOrDefault yields null when no entry is typed "Primary", and that null
                    // is what SetXAxisScaling receives.
                    xAxis = disProps.XAxis.FirstOrDefault(dsp => dsp.AxisType == "Primary");
                    SetXAxisScaling(lineChart.ChartXAxis, xAxis);
                }
            }
            // Called for both axes even when no display settings were found, passing the data's
            // own min/max scale values along with 0 for primary and 1 for secondary.
            SetYAxisScaling(lineChart.PrimaryYAxis, pAxis, scd.YAxisMaxScale, scd.YAxisMinScale, 0);
            SetYAxisScaling(lineChart.SecondaryYAxis, sAxis, scd.SecYAxisMaxScale, scd.SecYAxisMinScale, 1);

            // The chart carries an all-zero position here; the list belongs to the caller.
            chartList.Add(lineChart);
        }
    }
}
