/*
 * Styles scatter chart series and lays charts out on a worksheet grid. FormatScatterSeries turns a
 * series' display properties into marker and line settings, taking the color from the series, a
 * shared cycle palette or a fixed default. CalculateChartPosition gives each chart a row and
 * column span, either stacking every chart in one column or filling rows of chartWidth charts,
 * with each main chart's ":Stats" charts stacked beneath it. It reads statsLineChartList and
 * rebuilds the shared statsChartRowCount list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.PluginDataStructure;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;

namespace RALNOZA.ELNEVIK.Plugins.OuputPlugins
{
    public partial class ExcelFormatterOutput : OutputPlugin
    {
        #region Private Methods
        private void FormatScatterSeries(OXScatteredChartSeries scattterSeries, SeriesDisplayProperties ser, int axisIndex, int totalSeriesInChart, int markerIndx, bool IsglobalCycleColorsOn)
        {
            // Wraps the caller's marker counter so that extra series reuse the marker shapes; for
            // example, counter 7 with 5 shapes gives shape 2.
            int markerIndex = markerIndx % markerSelection.Count();
            string markerColor = "#800080";
            // Keeps only the text after the first 'x', so "0xFF0000" becomes "#FF0000"; with no
            // 'x', IndexOf gives -1 and the whole string is used.
            if (ser != null && !String.IsNullOrEmpty(ser.color))
                markerColor = "#" + ser.color.Substring(ser.color.IndexOf('x') + 1);

            // A cycled color overrides any series color, and the palette index comes from
            // SetMarker using the series total and the axis.
            if ((ser != null && ser.cycleColors) || IsglobalCycleColorsOn)
            {
                Int32 index = SetMarker(totalSeriesInChart, axisIndex);
                markerColor = ColorTranslator.ToHtml(markerColors[index]);
            }


            scattterSeries.MarkerOptions = new OXMarker();
            scattterSeries.DataSeries = new OXChartBorder();
            if (ser != null)
            {
                if (ser.markerOn)
                {
                    scattterSeries.MarkerOptions.MarkerSize = 5;
                    scattterSeries.MarkerOptions.MarkerType = markerSelection[markerIndex];
                    scattterSeries.MarkerOptions.MarkerFill = new OXFill { FillColor = ColorTranslator.FromHtml(markerColor) };
                    scattterSeries.MarkerOptions.MarkerLine = new OXChartBorder { BorderStyle = OXChartBorderColorType.Solid, BorderSolidColor = ColorTranslator.FromHtml(markerColor) };
                }
                else
                {
                    scattterSeries.MarkerOptions.MarkerType = OXMarkerTypes.None;
                }
                // A weight of zero hides the connecting line so that only markers show; otherwise
                // the width is the weight times 10000, so a weight of 2 gives 20000.
                if (ser.weight == 0)
                {
                    scattterSeries.DataSeries.BorderStyle = OXChartBorderColorType.NoLine;
                }
                else
                {
                    scattterSeries.DataSeries.BorderStyle = OXChartBorderColorType.Solid;
                    scattterSeries.DataSeries.BorderSolidColor = ColorTranslator.FromHtml(markerColor);
                    scattterSeries.DataSeries.BorderSize = ser.weight * 10000;
                    scattterSeries.DataSeries.Smoothed = ser.smooth;
                }
            }
            else
            {
                // Without display properties, the series is a thin solid line in the chosen color
                // with no markers.
                scattterSeries.MarkerOptions.MarkerType = OXMarkerTypes.None;
                scattterSeries.DataSeries.BorderStyle = OXChartBorderColorType.Solid;
                scattterSeries.DataSeries.BorderSolidColor = ColorTranslator.FromHtml(markerColor);
                scattterSeries.DataSeries.BorderSize = 3175;
                scattterSeries.DataSeries.Smoothed = false;
            }

        }

        private void CalculateChartPosition(List<OXChart> chartList, UInt32 chartWidth, int rowHeight, int columnWidth, int rowPos, bool suppressStatsChart, bool suppressUnitDetailPlot)
        {
            int colPos = 1;
            int count = 0;
            int statsLineChart = 0;
            // Zero charts per row is treated as one, which also keeps the later modulo on count
            // from dividing by zero.
            if (chartWidth == 0)
            {
                chartWidth = 1;
            }

            // Cleared on each call so that stats rows recorded by an earlier layout cannot push
            // this layout's rows down.
            statsChartRowCount.Clear();
            if (chartWidth == 1)
            {
                // In a single column, every chart, stats charts included, sits in column 1 with a
                // one-row gap below it.
                foreach (var s in chartList)
                {
                    s.LineChartPosition =
                                new OXChartPosition()
                                {
                                    rowStartPos = rowPos,
                                    rowEndPos = rowPos + rowHeight,
                                    colStartPos = colPos,
                                    colEndPos = colPos + columnWidth
                                };

                    rowPos = rowPos + rowHeight + 1;
                }
            }
            else
            {
                int _rowPos = 0;
                int _colPos = 0;
                bool firstRowProcessed = false;
                for (int cht = 0; cht < chartList.Count; cht++)
                {
                    // Main charts, or every chart when unit detail plots are suppressed, take the
                    // next grid cell; count numbers only these charts and is the key into
                    // statsLineChartList that gives how many stats charts follow.
                    if (!chartList[cht].ChartTitle.EndsWith(":Stats") || suppressUnitDetailPlot)
                    {
                        firstRowProcessed = false;
                        if (statsLineChartList.ContainsKey(count))
                        {
                            statsLineChart = statsLineChartList[count];
                        }
                        else
                        {
                            statsLineChart = 0;
                        }

                        chartList[cht].LineChartPosition =
                                                    new OXChartPosition()
                                                    {
                                                        rowStartPos = rowPos,
                                                        rowEndPos = rowPos + rowHeight,
                                                        colStartPos = colPos,
                                                        colEndPos = colPos + columnWidth
                                                    };
                        if (chartWidth == 0)
                        {
                            chartWidth = 1;
                        }

                        if (chartWidth > 1)
                        {
                            // Marks the cell just below this chart, where its stats charts will be
                            // stacked.
                            _rowPos = rowPos + rowHeight + 1;
                            _colPos = colPos;
                            // The last chart in a row sends the next row below both this chart's
                            // own stats stack and the lowest stats stack recorded so far.
                            if ((count + 1) % chartWidth == 0)
                            {
                                if (!suppressStatsChart && (statsChartRowCount.Count > 0 || statsLineChart > 0))
                                {
                                    // For rowPos 1, rowHeight 15 and two stats charts, the stack's
                                    // last chart starts at 1 + 2*16 = 33, so rowPos becomes 33 and
                                    // then 49.
                                    rowPos = Math.Max(statsChartRowCount.DefaultIfEmpty(0).Max(), (_rowPos - (rowHeight + 1)) + (statsLineChart * (rowHeight + 1)));
                                    rowPos = rowPos + rowHeight + 1;
                                }
                                else
                                {
                                    rowPos = rowPos + rowHeight + 1;
                                }
                                colPos = 1;
                            }
                            else
                            {
                                colPos = colPos + columnWidth + 1;
                            }
                        }
                        else
                        {
                            rowPos = rowPos + rowHeight + 1;
                            _rowPos = rowPos;
                            _colPos = colPos;
                        }
                        count++;
                    }
                    else if (!firstRowProcessed)
                    {
                        // The first stats chart after a main chart places the whole run of
                        // statsLineChart charts from this index under that chart, and the later
                        // charts in the run then skip this branch; chartList must hold that many
                        // charts from here.
                        for (int i = cht; i < cht + statsLineChart; i++)
                        {
                            chartList[i].LineChartPosition =
                                                    new OXChartPosition()
                                                    {
                                                        rowStartPos = _rowPos,
                                                        rowEndPos = _rowPos + rowHeight,
                                                        colStartPos = _colPos,
                                                        colEndPos = _colPos + columnWidth
                                                    };
                            _rowPos = _rowPos + rowHeight + 1;
                        }
                        // Records where the last stats chart starts, which the row-break step
                        // compares against.
                        statsChartRowCount.Add(_rowPos - (rowHeight + 1));
                        firstRowProcessed = true;
                    }
                }
            }
        }

        #endregion
    }
}
