using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// Class OXScatteredChart to implement a scattered chart
    /// </summary>
    public class OXScatteredChart : OXChart
    {
        #region Properties
        /// <summary>
        /// Gets or sets the chart X axis.
        /// </summary>
        /// <value>The chart X axis.</value>
        public OXCategoryAxis ChartXAxis { get; set; }

        /// <summary>
        /// Gets or sets the primary Y axis.
        /// </summary>
        /// <value>The primary Y axis.</value>
        public OXValueAxis PrimaryYAxis { get; set; }

        /// <summary>
        /// Gets or sets the secondary Y axis.
        /// </summary>
        /// <value>The secondary Y axis.</value>
        public OXValueAxis SecondaryYAxis { get; set; }

        /// <summary>
        /// Gets or sets the chart series list.
        /// </summary>
        /// <value>The chart series list.</value>
        public List<OXScatteredChartSeries> ChartSeriesList { get; set; }

        /// <summary>
        /// Gets or sets the chart layout style.
        /// </summary>
        public OXScatterChartStyles ScatterChartStyle { get; set; }

        #endregion 

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="chartTitle">Title of the chart</param>
        public OXScatteredChart(string chartTitle)
        {
            this.ChartTitle = chartTitle;
        } 
        #endregion

        #region Methods
        /// <summary>
        /// Creates the scattered chart.
        /// </summary>
        /// <param name="cType">Type of the chart.</param>
        /// <param name="position">The scattered chart position.</param>
        /// <param name="chart">The chart.</param>
        public void CreateScatteredChart(OXScatterChartStyles cType, OXChartPosition position, OXScatteredChart chart)
        {
            // A chart created here is only a local copy, so a null argument leaves nothing
            // configured for the caller.
            if (chart == null)
            {
                chart = new OXScatteredChart(this.ChartTitle);
            }
            chart.ScatterChartStyle = cType;
            chart.LineChartPosition = position;
            // A new legend with default settings always replaces any existing legend.
            chart.ChartLegend = new OXLegend();
        }

        /// <summary>
        /// Creates the scattered chart.
        /// </summary>
        /// <param name="cType">Type of the chart.</param>
        /// <param name="chartTitle">The chart title.</param>
        /// <param name="position">The chart position.</param>
        /// <param name="chartXAxis">The chart x axix.</param>
        /// <param name="primaryYAxis">The primary y axis.</param>
        /// <param name="secondaryYAxis">The secondary y axis.</param>
        /// <param name="ChartSeriesList">The chart series list.</param>
        /// <param name="legend">The legend.</param>
        /// <returns>The scattered chart</returns>
        public OXScatteredChart CreateScatteredChart(OXScatterChartStyles cType, string chartTitle, OXChartPosition position, OXCategoryAxis chartXAxis, OXValueAxis primaryYAxis, OXValueAxis secondaryYAxis, List<OXScatteredChartSeries> ChartSeriesList, OXLegend legend)
        {
            // The created chart keeps the caller's list and axis objects by reference. The chart
            // this method is called on is not changed.
            OXScatteredChart chart = new OXScatteredChart(chartTitle)
            {
                ScatterChartStyle = cType,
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
        /// Constructs the chart part.
        /// </summary>
        /// <param name="ow">Open XML Writer</param>
        /// <param name="chartObj">Prebuilt Chart Object</param>
        /// <param name="isSecondary">if set to <c>true</c> [is secondary].</param>
        internal override void ConstructChartPart(OpenXmlWriter ow, OXChart chartObj, bool isSecondary = false)
        {
            // The cast yields null for any chart that is not an OXScatteredChart, and the first
            // member access below would then throw.
            OXScatteredChart sChart = chartObj as OXScatteredChart;
            int axisID1 = 1;
            int axisID2 = 2;
            List<OpenXmlAttribute> oxal = new List<OpenXmlAttribute>();
            ow.WriteStartElement(new ScatterChart());     
            oxal = new List<OpenXmlAttribute>();
            // Styles with no matching case fall back to "smoothMarker", which differs from the
            // line chart's fallback.
            switch (sChart.ScatterChartStyle)
            {
                case OXScatterChartStyles.Line:
                    oxal.Add(new OpenXmlAttribute("val", null, "line"));
					break;
                case OXScatterChartStyles.LineMarker:
                    oxal.Add(new OpenXmlAttribute("val", null, "lineMarker"));
                    break;
                case OXScatterChartStyles.Marker:
                    oxal.Add(new OpenXmlAttribute("val", null, "marker"));
                    break;
                case OXScatterChartStyles.Smooth:
                    oxal.Add(new OpenXmlAttribute("val", null, "smooth"));
                    break;
                case OXScatterChartStyles.SmoothMarker:
                    oxal.Add(new OpenXmlAttribute("val", null, "smoothMarker"));
                    break;
                default:
                    oxal.Add(new OpenXmlAttribute("val", null, "smoothMarker"));
                    break;             
            }
            ow.WriteStartElement(new ScatterStyle(), oxal);
            ow.WriteEndElement(); //Closed element ScatterStyle

            // VaryColors is set to 0, so one series keeps a single colour rather than one colour
            // per point.
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new VaryColors(), oxal);
            ow.WriteEndElement(); //Closed element VaryColors

            OXScatteredChartSeries oxls = new OXScatteredChartSeries();
            int oxCount = 0;
            // Only series whose SeriesType matches this pass are written. A secondary pass writes
            // the Secondary series and a primary pass writes the Primary ones, and oxCount numbers
            // only the series written in this pass.
            for (int i = 0; i < sChart.ChartSeriesList.Count; i++)
            {
                if (isSecondary)
                {
                    if (sChart.ChartSeriesList[i].SeriesType == OXSeriesTypes.Secondary)
                    {
                        // The category count is passed as 0 here, while the line chart passes the
                        // size of xaxisValues. ChartXAxis must still be set, because its data
                        // source is read.
                        oxls.ConstructChartSeries(sChart.ChartSeriesList[i], sChart.ChartXAxis.CategoryAxisDataSource, i, oxCount++, 0, ow);
                    }
                }
                else
                {
                    if (sChart.ChartSeriesList[i].SeriesType == OXSeriesTypes.Primary)
                    {
                        oxls.ConstructChartSeries(sChart.ChartSeriesList[i], sChart.ChartXAxis.CategoryAxisDataSource, i, oxCount++, 0, ow);
                    }
                }
            }

            // All data-label flags are written as 0, so labels are off for the whole plot.
            ow.WriteStartElement(new DataLabels());
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowLegendKey(), oxal);
            ow.WriteEndElement(); //Closed element ShowLegendKey
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowValue(), oxal);
            ow.WriteEndElement(); //Closed element ShowValue
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowCategoryName(), oxal);
            ow.WriteEndElement(); //Closed element ShowCategoryName
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowSeriesName(), oxal);
            ow.WriteEndElement(); //Closed element ShowSeriesName
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowPercent(), oxal);
            ow.WriteEndElement(); //Closed element ShowPercent
            oxal = new List<OpenXmlAttribute>();
            oxal.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new ShowBubbleSize(), oxal);
            ow.WriteEndElement(); //Closed element ShowBubbleSize
            ow.WriteEndElement(); //closing element Data Labels

            if (isSecondary)
            {
                // The secondary plot uses axis IDs 11 and 22 to stay distinct from the primary
                // plot's 1 and 2; the axis elements must reference the same pairs.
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
            // This closes the ScatterChart element opened at the top of the method.
            ow.WriteEndElement();
        } 
        #endregion
    }
}
