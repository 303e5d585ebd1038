using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// This class is used to create a line chart.
    /// </summary>
    public class OXLineChart : OXChart
    {
        #region Properties

        /// <summary>
        /// Gets or sets the category axis options for the line chart.
        /// </summary>
        public OXCategoryAxis ChartXAxis { get; set; }

        /// <summary>
        /// Gets or sets the primary value axis options for the line chart.
        /// </summary>
        public OXValueAxis PrimaryYAxis { get; set; }

        /// <summary>
        /// Gets or sets the secondary value axis options for the line chart.
        /// </summary>
        public OXValueAxis SecondaryYAxis { get; set; }

        /// <summary>
        /// Gets or sets the actual chart data.
        /// </summary>
        public List<OXLineChartSeries> ChartSeriesList { get; set; }

        /// <summary>
        /// Gets or sets the chart layout style.
        /// </summary>
        public OXLineChartStyles LineChartStyle { get; set; }

        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="chartTitle">Title of the chart</param>
        public OXLineChart(string chartTitle)
        {
            this.ChartTitle = chartTitle;
        }
        #endregion

        #region "Functions"
        /// <summary>
        /// Creates the line chart.
        /// </summary>
        /// <param name="cType">Type of the chart.</param>
        /// <param name="position">The line chart position.</param>
        /// <param name="chart">The chart.</param>
        public void CreateLineChart(OXLineChartStyles cType, OXChartPosition position, OXLineChart chart)
        {
            // Any chart created here is only a local copy. The caller never sees it, so a null
            // argument leaves nothing configured.
            if (chart == null)
            {
                chart = new OXLineChart(this.ChartTitle);
            }
            chart.LineChartStyle = cType;
            chart.LineChartPosition = position;
            // A new legend with default settings always replaces any legend the chart already had.
            chart.ChartLegend = new OXLegend();
        }

        /// <summary>
        /// Creates the line chart.
        /// </summary>
        /// <param name="cType">Type of the chart.</param>
        /// <param name="chartTitle">The chart title.</param>
        /// <param name="position">The chart position.</param>
        /// <param name="chartXAxis">The chart x axix.</param>
        /// <param name="primaryYAxis">The primary y axis.</param>
        /// <param name="secondaryYAxis">The secondary y axis.</param>
        /// <param name="ChartSeriesList">The chart series list.</param>
        /// <param name="legend">The legend.</param>
        /// <returns>The line chart</returns>
        public OXLineChart CreateLineChart(OXLineChartStyles cType, string chartTitle, OXChartPosition position, OXCategoryAxis chartXAxis, OXValueAxis primaryYAxis, OXValueAxis secondaryYAxis, List<OXLineChartSeries> ChartSeriesList, OXLegend legend)
        {
            // The created chart keeps the caller's list and axis objects by reference. The chart
            // this method is called on is not changed.
            OXLineChart chart = new OXLineChart(chartTitle)
            {
                LineChartStyle = cType,
                LineChartPosition = position,
                ChartLegend = legend,
                ChartSeriesList = ChartSeriesList,
                ChartXAxis = chartXAxis,
                PrimaryYAxis = primaryYAxis,
                SecondaryYAxis = secondaryYAxis
            };
            return chart;
        }

        /// <summary>
        /// Constructs the line chart part.
        /// </summary>
        /// <param name="ow">Open XML Writer</param>
        /// <param name="chartObj">Base chart object, needs to be cast to required chart type.</param>
        /// <param name="isSecondary">The is secondary.</param>
        internal override void ConstructChartPart(OpenXmlWriter ow, OXChart chartObj, bool isSecondary = false)
        {
            // The cast yields null for any chart that is not an OXLineChart, and the first member
            // access below would then throw.
            OXLineChart lineChart = chartObj as OXLineChart;
            int axisID1 = 1;
            int axisID2 = 2;
            List<OpenXmlAttribute> oxal = new List<OpenXmlAttribute>();
            ow.WriteStartElement(new LineChart());
            oxal = new List<OpenXmlAttribute>();
            // Styles with no matching case fall back to "standard" grouping.
            switch (lineChart.LineChartStyle)
            {
                case OXLineChartStyles.StandardLine:
                    oxal.Add(new OpenXmlAttribute("val", null, "standard"));
                    break;
                case OXLineChartStyles.StackedLine:
                    oxal.Add(new OpenXmlAttribute("val", null, "stacked"));
                    break;
                case OXLineChartStyles.PercentStackedLine:
                    oxal.Add(new OpenXmlAttribute("val", null, "percentStacked"));
                    break;
                default:
                    oxal.Add(new OpenXmlAttribute("val", null, "standard"));
                    break;
            }
            ow.WriteStartElement(new Grouping(), oxal);
            ow.WriteEndElement(); //closing element of Grouping
            // VaryColors is set to 0, so one series keeps a single colour rather than one colour
            // per point.
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new VaryColors(), oxal);
            ow.WriteEndElement(); //closing element of the VaryColors
            OXLineChartSeries oxls = new OXLineChartSeries();
            int oxCount = 0;
            // Each series is written only by the pass that matches its SeriesType, so calling this
            // once with isSecondary false and once with true splits the list across two plots. The
            // list index i is passed unchanged while oxCount counts only the series written in
            // this pass; with series [Primary, Secondary, Primary] the primary pass passes (0,0)
            // and (2,1).
            for (int i = 0; i < lineChart.ChartSeriesList.Count; i++)
            {
                if (!isSecondary)
                {
                    if (lineChart.ChartSeriesList[i].SeriesType == OXSeriesTypes.Primary)
                    {
                        // ChartXAxis and its xaxisValues must be set, because every primary series
                        // passes the category source and the category count.
                        oxls.ConstructChartSeries(lineChart.ChartSeriesList[i], lineChart.ChartXAxis.CategoryAxisDataSource, i, oxCount++, lineChart.ChartXAxis.xaxisValues.Count, ow);
                    }
                }
                else 
                {
                    if (lineChart.ChartSeriesList[i].SeriesType == OXSeriesTypes.Secondary)
                    {
                        oxls.ConstructChartSeries(lineChart.ChartSeriesList[i], lineChart.ChartXAxis.CategoryAxisDataSource, i, oxCount++, lineChart.ChartXAxis.xaxisValues.Count, ow);
                    }
                }
            }

            // All six data-label flags are written as 0, so this element turns labels off for the
            // whole plot and takes no per-chart setting.
            ow.WriteStartElement(new DataLabels());
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowLegendKey(), oxal);
            ow.WriteEndElement();
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowValue(), oxal);
            ow.WriteEndElement();
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowCategoryName(), oxal);
            ow.WriteEndElement();
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowSeriesName(), oxal);
            ow.WriteEndElement();
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowPercent(), oxal);
            ow.WriteEndElement();
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowBubbleSize(), oxal);
            ow.WriteEndElement();
            ow.WriteEndElement();

            if (isSecondary)
            {
                // A secondary plot gets axis IDs 11 and 22 so they stay distinct from the primary
                // plot's 1 and 2 in the same chart; the axis elements written elsewhere must use
                // the same pairs.
                axisID1 = 11;
                axisID2 = 22;
            }
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, axisID1.ToString()));
            ow.WriteStartElement(new AxisId(), oxal);
            ow.WriteEndElement();

            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, axisID2.ToString()));
            ow.WriteStartElement(new AxisId(), oxal);
            ow.WriteEndElement();
            // This closes the LineChart element opened at the top of the method; the element count
            // here must match the start calls above.
            ow.WriteEndElement();
        }
        #endregion 
    }
}
