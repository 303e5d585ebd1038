/*
 * Builds and incrementally updates Windows Forms chart tabs from the output data of a
 * descriptor-applied result. VisualizeData walks each output group set, creating or reusing a tab
 * that holds a table of fixed-size charts. Each linear output becomes one chart keyed by name, and
 * its series and points are merged into what is already shown. Repeated calls therefore add
 * series, points or extra Y values to existing charts rather than rebuilding them. The live mode
 * flag stored by VisualizeData governs axis bounds and series colouring in the helpers it calls,
 * and Clear drops all tabs so the next call starts over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;

namespace RALNOZA.QsprWebReportViewer
{
    internal class DMReportControl
    {
        /// <summary>
        /// Tab control supplied by the caller; pages are added to it, and Clear removes all of
        /// them.
        /// </summary>
        private TabControl tabControl;
        /// <summary>
        /// Tabs already shown, keyed by group set name with case-sensitive ordinal matching; only
        /// tabs that got at least one chart are stored here.
        /// </summary>
        private Dictionary<string, DMTab> reportTabsDictionary = new Dictionary<string, DMTab>(StringComparer.Ordinal);
        /// <summary>
        /// Set on each VisualizeData call and read by the helpers during that call. When true,
        /// automatic axis limits are not forced, so the chart control scales axes itself, and most
        /// series colours are left to the control.
        /// </summary>
        private bool _IsInLiveChatMode;

        internal DMReportControl(TabControl tabControl)
        {
            this.tabControl = tabControl;
        }

        /// <summary>
        /// Can be called repeatedly with new data for the same report, since a group set name seen
        /// before reuses its tab and charts. A group set whose tab ended with no charts is neither
        /// shown nor stored, so a later call builds it again from scratch.
        /// </summary>
        internal void VisualizeData(DescriptorAppliedData descData, bool inLiveChartMode = false)
        {
            _IsInLiveChatMode = inLiveChartMode;
            foreach (OutputGroupSet outputGroupSet in descData.OutputGroupSetList)
            {
                if (!this.reportTabsDictionary.ContainsKey(outputGroupSet.Name))
                {
                    DMTab dmTab = new DMTab();
                    VisualizeReportTab(dmTab, outputGroupSet, outputGroupSet.Width);

                    //only add the Tab page if there are charts to be shown. 
                    //This is applicable if the charts come from predicted.ttds and the Pred Status != Success.
                    if (dmTab.ChartList.Count > 0)
                    {
                        tabControl.TabPages.Add(dmTab.TabCtrlPage);
                        this.reportTabsDictionary.Add(outputGroupSet.Name, dmTab);
                    }
                }
                else
                {
                    DMTab dmTab = this.reportTabsDictionary[outputGroupSet.Name];
                    VisualizeReportTab(dmTab, outputGroupSet, outputGroupSet.Width);
                }
            }
        }

        /// <summary>
        /// The first visit builds the page and its layout table, and every visit then adds or
        /// merges the charts of each output group, so the width only matters on the first visit.
        /// </summary>
        private void VisualizeReportTab(DMTab dmTab, OutputGroupSet outputGroupSet, uint width)
        {
            if (dmTab.TabCtrlPage == null)
            {
                TabPage tabPageReport = new TabPage(outputGroupSet.Name);
                TableLayoutPanel mainTablePanel = new TableLayoutPanel();
                dmTab.TabCtrlPage = tabPageReport;
                dmTab.TablePanel = mainTablePanel;
                mainTablePanel.Dock = DockStyle.Fill;
                // A width of 0 still yields one column; width 3 gives three columns, and charts
                // fill a row left to right, then wrap into new rows because GrowStyle is AddRows.
                mainTablePanel.ColumnCount = (int)((width == 0) ? 1 : width);
                mainTablePanel.RowCount = 1;
                mainTablePanel.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
                mainTablePanel.AutoScroll = true;

                tabPageReport.Controls.Add(mainTablePanel);

                for (int c = 0; c < mainTablePanel.ColumnCount; c++)
                {
                    // Cells of 700 by 600 match the fixed size given to each new chart in
                    // AddOrUpdateCharts.
                    mainTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 700f));
                }
                mainTablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 600f));
            }

            foreach (OutputGroup outputGroup in outputGroupSet.OutputGroupList)
            {
                AddOrUpdateCharts(outputGroup, dmTab);
            }
        }

        /// <summary>
        /// Only LinearData outputs produce charts; other output kinds are skipped. A chart is keyed
        /// by output name within the tab, so a new name creates and configures a chart, while a
        /// known name only merges its series; display properties are applied just once, at
        /// creation.
        /// </summary>
        private void AddOrUpdateCharts(OutputGroup outputGroup, DMTab dmTab)
        {
            Chart lineChart;
            foreach (OutputData outputData in outputGroup.OutputDataList)
            {
                if (outputData is LinearData)
                {
                    if (!dmTab.ChartList.ContainsKey(outputData.Name))
                    {
                        lineChart = new Chart { Width = 700, Height = 600 };
                        // The chart is added to the table before it is configured, so it takes the
                        // next free cell.
                        dmTab.TablePanel.Controls.Add(lineChart);
                        dmTab.ChartList.Add(outputData.Name, lineChart);
                        AddLineChartToTabPage(lineChart, (LinearData)outputData, outputGroup.DisplayProp);
                    }
                    else
                    {
                        lineChart = dmTab.ChartList[outputData.Name];
                        AddOrUpdateSeries(lineChart, (LinearData)outputData);
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the title, one chart area with zoomable, scrollable axes and drag selection, and
        /// a legend, then loads the series.
        /// </summary>
        private void AddLineChartToTabPage(Chart lineChart, LinearData linearData, OuputGraphDisplayProperties displayProp)
        {
            //Add Title
            lineChart.Titles.Add(linearData.Name);

            //Add Chart Area
            ChartArea lineChartArea = new ChartArea();
            lineChart.ChartAreas.Add(lineChartArea);
            lineChartArea.AxisX.Title = linearData.XAxisTitle;
            lineChartArea.AxisY.Title = linearData.PrimaryYAxisTitle;
            lineChartArea.AxisY2.Title = linearData.SecondaryYAxisTitle;
            lineChartArea.AxisX.ScaleView.Zoomable = true;
            lineChartArea.AxisX.ScrollBar.IsPositionedInside = true;
            lineChartArea.AxisY.ScaleView.Zoomable = true;
            lineChartArea.AxisY.ScrollBar.IsPositionedInside = true;
            lineChartArea.AxisY2.ScaleView.Zoomable = true;
            lineChartArea.AxisY2.ScrollBar.IsPositionedInside = true;
            lineChartArea.CursorX.IsUserSelectionEnabled = true;
            lineChartArea.CursorY.IsUserSelectionEnabled = true;
            lineChartArea.AxisX.MajorGrid.LineColor = Color.LightGray;
            lineChartArea.AxisY.MajorGrid.LineColor = Color.LightGray;

            //Add Legend
            Legend legend = new Legend();
            legend.Name = "Default";
            legend.Title = "Legend";
            legend.BorderColor = Color.Black;
            legend.BorderWidth = 1;
            lineChart.Legends.Add(legend);
            legend.Alignment = StringAlignment.Center;
            //currently the properties structure returned is mostly to allow creation of charts inside visualize tools.
            //It is only partially populated compared with the format. Only Legend and Axis max/min are parsed out.
            if (displayProp != null)
            {
                // Positions 1 to 4 dock the legend right, bottom, left and top; any other value
                // removes the legend entirely.
                switch (displayProp.legendPosition)
                {
                    case 1:
                        legend.Docking = Docking.Right;
                        break;
                    case 2:
                        legend.Docking = Docking.Bottom;
                        break;
                    case 3:
                        legend.Docking = Docking.Left;
                        break;
                    case 4:
                        legend.Docking = Docking.Top;
                        break;
                    default:
                        lineChart.Legends.Clear();
                        break;
                }
                Tuple<double, double> minMaxValues = null;
                // Entry 0 configures the primary Y axis and entry 1 the secondary; further entries
                // are ignored. A NaN bound from GetMinAndMaxValues leaves that bound to the chart
                // control.
                if (displayProp.YAxis != null && displayProp.YAxis.Count > 0)
                {
                    for (int i = 0; i < displayProp.YAxis.Count; i++)
                    {
                        if (i == 0)
                        {
                            minMaxValues = GetMinAndMaxValues(displayProp.YAxis[i], linearData.AutoMinYAxis, linearData.AutoMaxYAxis);
                            if (!double.IsNaN(minMaxValues.Item1))
                            {
                                lineChartArea.AxisY.Minimum = minMaxValues.Item1;
                            }
                            if (!double.IsNaN(minMaxValues.Item2))
                            {
                                lineChartArea.AxisY.Maximum = minMaxValues.Item2;
                            }
                        }
                        else if (i == 1)
                        {
                            minMaxValues = GetMinAndMaxValues(displayProp.YAxis[i], linearData.AutoMinSecYAxis, linearData.AutoMaxSecYAxis);
                            if (!double.IsNaN(minMaxValues.Item1))
                            {
                                lineChartArea.AxisY2.Minimum = minMaxValues.Item1;
                            }
                            if (!double.IsNaN(minMaxValues.Item2))
                            {
                                lineChartArea.AxisY2.Maximum = minMaxValues.Item2;
                            }
                        }
                    }
                }
                else if(!_IsInLiveChatMode)
                {
                    // With no axis settings, the automatic limits carried in the data fix both Y
                    // axes outside live mode; in live mode they stay automatic so they can follow
                    // incoming points.
                    lineChartArea.AxisY.Minimum = linearData.AutoMinYAxis;
                    lineChartArea.AxisY.Maximum = linearData.AutoMaxYAxis;
                    lineChartArea.AxisY2.Minimum = linearData.AutoMinSecYAxis;
                    lineChartArea.AxisY2.Maximum = linearData.AutoMaxSecYAxis;
                }
            }
            else
            {
                // Without display properties the legend sits at the top.
                legend.Docking = Docking.Top;
                if(!_IsInLiveChatMode)
                {
                    lineChartArea.AxisY.Minimum = linearData.AutoMinYAxis;
                    lineChartArea.AxisY.Maximum = linearData.AutoMaxYAxis;
                    lineChartArea.AxisY2.Minimum = linearData.AutoMinSecYAxis;
                    lineChartArea.AxisY2.Maximum = linearData.AutoMaxSecYAxis;
                }
            }
            AddOrUpdateSeries(lineChart, linearData);
        }

        /// <summary>
        /// Creates any series not yet on the chart, then merges the points of every series, new or
        /// old, so a repeated call updates existing lines instead of duplicating them.
        /// </summary>
        private void AddOrUpdateSeries(Chart lineChart, LinearData linearData)
        {
            foreach (var chartSeries in linearData.ChartSeriesList)
            {
                if(lineChart.Series.FindByName(chartSeries.SeriesName) == null)
                { 
                    //Series doesn't exist so create it
                    AddSeries(lineChart, chartSeries);
                }
                //Add or merge data point
                AddDataPointToSeries(lineChart, chartSeries);
            }
        }

        /// <summary>
        /// Points are matched by their X text used as the axis label, not by a numeric X, and Y
        /// values that do not parse as double are skipped. A new X adds a point, while a known X
        /// gets the Y appended unless that exact value is already there. For a point holding {2.0},
        /// adding 3.0 gives {2.0, 3.0}, while adding 2.0 again changes nothing.
        /// </summary>
        private void AddDataPointToSeries(Chart lineChart, ChartSeries chartSeries)
        {
            double yValue = double.NaN;
            DataPoint dataPointExists, dataPoint;
            foreach (var dataminerDataPoint in chartSeries.DataPoints)
            {
                if (double.TryParse(dataminerDataPoint.YValue, out yValue))
                {

                    var graphDataPoints = lineChart.Series[chartSeries.SeriesName].Points;
                    dataPointExists = graphDataPoints.FirstOrDefault(dp => dp.AxisLabel == dataminerDataPoint.XValue);
                    //Series point doesn't exist so create it
                    if (dataPointExists == null)
                    {
                        dataPoint = new DataPoint();
                        dataPoint.AxisLabel = dataminerDataPoint.XValue; // we want to see a nice X value in the axis label
                        dataPoint.YValues = new double[] { yValue };
                        lineChart.Series[chartSeries.SeriesName].Points.Add(dataPoint);
                    }
                    else
                    {
                        //See if the value exists already
                        var yValues = new List<double>(dataPointExists.YValues);
                        if (!yValues.Contains(yValue))
                        {
                            yValues.Add(yValue);
                            dataPointExists.YValues = yValues.ToArray();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Configures a newly added series once; later calls only add points to it, so style
        /// changes in the data for an existing series are not applied.
        /// </summary>
        private void AddSeries(Chart lineChart, ChartSeries chartSeries)
        {
            lineChart.Series.Add(chartSeries.SeriesName);
            //see if the Data Points should be connected
            if (!chartSeries.AreDataPointsConnected)
            {
                lineChart.Series[chartSeries.SeriesName].ChartType = SeriesChartType.Point;
            }
            else
            {
                lineChart.Series[chartSeries.SeriesName].ChartType = SeriesChartType.Line;
            }

            //see if colour is set
            if (!_IsInLiveChatMode || chartSeries.SeriesName.Contains("Min") || chartSeries.SeriesName.Contains("Max"))
            {
                // In live mode, colours from the data are applied only to series whose names
                // contain "Min" or "Max" (case-sensitive), and other series take the chart's
                // default palette. Outside live mode any given colours are used.
                if (!string.IsNullOrEmpty(chartSeries.SeriesColor))
                {
                    // FromHtml accepts HTML colour notation such as "#FF0000" or a named colour.
                    lineChart.Series[chartSeries.SeriesName].Color = System.Drawing.ColorTranslator.FromHtml(chartSeries.SeriesColor);
                }

                //see if the Marker has a color
                if (!string.IsNullOrEmpty(chartSeries.MarkerColor))
                {
                    lineChart.Series[chartSeries.SeriesName].MarkerColor = System.Drawing.ColorTranslator.FromHtml(chartSeries.MarkerColor);
                }
            }

            //put series on secondary axis if it exists
            if (chartSeries.SeriesType == "Secondary")
            {
                // Only the exact text "Secondary" moves the series to the secondary Y axis, which
                // uses the AxisY2 limits set earlier.
                lineChart.Series[chartSeries.SeriesName].YAxisType = AxisType.Secondary;
            }

            lineChart.Series[chartSeries.SeriesName].MarkerSize = 10;
            // The chart control replaces these keywords with the series name, the point's axis
            // label and its Y value when the tooltip is shown.
            lineChart.Series[chartSeries.SeriesName].ToolTip = "#SERIESNAME -> (#AXISLABEL, #VALY)";

            MarkerStyle markerStyle = ConvertDMMarkerStyleToChartControlMarkerStyle(chartSeries.MarkerShape);
            lineChart.Series[chartSeries.SeriesName].MarkerStyle = markerStyle;
            lineChart.Series[chartSeries.SeriesName].IsVisibleInLegend = chartSeries.IncludeInLegend;
        }

        /// <summary>
        /// Returns (min, max) for one axis, where NaN means the bound is left automatic. Each
        /// configured bound is parsed from text, and a missing or unparseable value falls back to
        /// the automatic value, or to NaN in live mode. For example, min "5", max "" and autoMax
        /// 100 give (5, 100), or (5, NaN) in live mode. A null axis gives the automatic pair, or
        /// (NaN, NaN) in live mode.
        /// </summary>
        private Tuple<double, double> GetMinAndMaxValues(RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure.Axis dispAxis, double autoMin, double autoMax)
        {
            double min = double.NaN;
            double max = double.NaN;
            if (dispAxis != null)
            {
                //If the number value does not exist, we should use the automatic value. 
                if (!double.TryParse(dispAxis.min, out min))
                {
                    min = _IsInLiveChatMode ? double.NaN : autoMin;
                }
                if (!double.TryParse(dispAxis.max, out max))
                {
                    max = _IsInLiveChatMode ? double.NaN : autoMax;
                }
            }
            else if(!_IsInLiveChatMode)
            {
                min = autoMin;
                max = autoMax;
            }
            return new Tuple<double, double>(min, max);

        }

        /// <summary>
        /// Matching is exact and case-sensitive: an unrecognised non-empty name becomes Star10, and
        /// a null or empty one shows no marker.
        /// </summary>
        private MarkerStyle ConvertDMMarkerStyleToChartControlMarkerStyle(string markerStyle)
        {
            //"Circle", "Diamond", "Star", "Triangle", "X" or "Square";
            if (!string.IsNullOrEmpty(markerStyle))
            {
                if (markerStyle == "Circle")
                    return MarkerStyle.Circle;
                else if(markerStyle == "Diamond")
                    return MarkerStyle.Diamond;
                else if(markerStyle == "Triangle")
                    return MarkerStyle.Triangle;
                else if(markerStyle == "X")
                    return MarkerStyle.Cross;
                else if(markerStyle == "Star")
                    return MarkerStyle.Star6;
                else if(markerStyle == "Square")
                    return MarkerStyle.Square;                
                return MarkerStyle.Star10; //Default
            }
            else
                return MarkerStyle.None;
        }

        /// <summary>
        /// After this, the next VisualizeData call rebuilds every tab and chart.
        /// </summary>
        internal void Clear()
        {
            this.reportTabsDictionary.Clear();
            this.tabControl.TabPages.Clear();
        }
    }
}
