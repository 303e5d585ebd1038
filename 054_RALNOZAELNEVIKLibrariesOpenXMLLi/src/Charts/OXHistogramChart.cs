/*
 * Writes the plot-area content of a combined bar-and-line chart into an OpenXmlWriter stream. Bar
 * series go first through a temporary OXBarChart, with a second pass when any bar series is
 * secondary. A line chart element may follow, holding the line series, data labels set to hide,
 * and two axis ids. The category axis and primary value axis come next, then a secondary value and
 * category axis when any series is secondary. Axis ids are fixed: the primary pair is 1 and 2, the
 * secondary pair 11 and 22. The axis objects passed in are changed in place while writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using A = DocumentFormat.OpenXml.Drawing;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    public class OxHistogramChart : OXChart
    {
        public OXCategoryAxis ChartXAxis { get; set; }
        public OXValueAxis PrimaryYAxis { get; set; }
        public OXValueAxis SecondaryYAxis { get; set; }
        public List<OXLineChartSeries> LineChartSeriesList { get; set; }
        public List<OXBarChartSeries> BarChartSeriesList { get; set; }
        public bool IsNormalDistibutionOn { get; set; }
        public bool IsBarPlotOn { get; set; }
        public OXHistogramChartStyles HistogramChartStyle { get; set; }


        public OxHistogramChart(string chartTitle)
        {
            ChartTitle = chartTitle;
        }



        /// <summary>
        /// Sets the style, position and a new default legend on the given chart, replacing any
        /// legend it held.
        /// </summary>
        public void CreateHistogramChart(OXHistogramChartStyles cType, OXChartPosition position, OxHistogramChart chart)
        {
            if (chart == null)
            {
                chart = new OxHistogramChart(ChartTitle);
            }

            chart.HistogramChartStyle = cType;
            chart.LineChartPosition = position;
            chart.ChartLegend = new OXLegend();

        }


        /// <summary>
        /// The new chart takes the title passed in.
        /// </summary>
        public OxHistogramChart CreateHistogramChart(OXHistogramChartStyles cType, string chartTitle, OXChartPosition position, OXCategoryAxis chartXAxis, OXValueAxis primaryYAxis, OXValueAxis secondaryYAxis, List<OXLineChartSeries> lineChartSeriesList, List<OXBarChartSeries> barChartSeriesList, OXLegend legend)
        {
            // The new chart holds the passed lists and axis objects themselves, so the ids and
            // gridline flag that ConstructChartPart later sets on these axes are visible to the
            // caller.
            return new OxHistogramChart(chartTitle)
            {
                HistogramChartStyle = cType,
                LineChartPosition = position,
                ChartLegend = legend,
                LineChartSeriesList = lineChartSeriesList,
                BarChartSeriesList = barChartSeriesList,
                ChartXAxis = chartXAxis,
                PrimaryYAxis = primaryYAxis,
                SecondaryYAxis = secondaryYAxis
            };
        }

        /// <summary>
        /// chartObj must be an OxHistogramChart with ChartXAxis, PrimaryYAxis and
        /// BarChartSeriesList set, because the "as" cast yields null for any other type and these
        /// members are used without checks.
        /// </summary>
        internal override void ConstructChartPart(OpenXmlWriter ow, OXChart chartObj, bool isSecondary = false)
        {
            var iChartObj = chartObj as OxHistogramChart;
            var imBarChart = new OXBarChart("");
            imBarChart.ChartSeriesList = iChartObj.BarChartSeriesList;
            // Set on the caller's shared axis object before the bar chart writes it, so the flag
            // stays set after this call.
            iChartObj.ChartXAxis.IsNoMajorGridLineTrue = true;
            imBarChart.ChartXAxis = iChartObj.ChartXAxis;
            // The first pass writes with the secondary flag off; the second pass repeats the call
            // with it on, only when some bar series is secondary.
            imBarChart.ConstructChartPart(ow, imBarChart, false);
            var isecondarySeriesBar = iChartObj.BarChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary);
            if (isecondarySeriesBar)
            {
                imBarChart.ConstructChartPart(ow, imBarChart, true);
            }

            //Create a new x axis object
            var imXaxis = new OXCategoryAxis();

            if (iChartObj.LineChartSeriesList != null && iChartObj.LineChartSeriesList.Count > 0)
            {
                var imLineChart = new OXLineChart("");
                imLineChart.ChartSeriesList = LineChartSeriesList;
                imLineChart.ChartXAxis = iChartObj.ChartXAxis;
                
                // With any line series on the secondary axis, the line chart takes the secondary
                // pair (22 crossing 11, set below); otherwise the primary pair 1 and 2.
                var isecondarySeriesLine = imLineChart.ChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary);
                // Example: with line series [Primary, Secondary], isecondarySeriesLine is true, so
                // ids 11 and 22 are written, matching the secondary value axis set further down.
                uint iBarChartAxisId = isecondarySeriesLine ? 11u : 1u;
                uint iLineChartAxisId = isecondarySeriesLine ? 22u : 2u;

                var attributes = new List<OpenXmlAttribute>();
                // Insert the LineChart
                ow.WriteStartElement(new LineChart());

                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("val", null, "standard"));
                ow.WriteStartElement(new Grouping(), attributes);
                ow.WriteEndElement();



                OXLineChartSeries iSeriesType = new OXLineChartSeries();
                int seriesTypeCountFirst = 0;
                // Line series indices continue after the bar series so index and order values
                // don't collide. With 3 bar series, the first line series written gets idx 3 and
                // the next gets idx 4.
                var alreadyDrawnBarseries = imBarChart.ChartSeriesList.Count;
                for (int i = 0; i < imLineChart.ChartSeriesList.Count; i++)
                {
                    // Only the line series on the axis pair chosen above are written; with both
                    // kinds in the list, the primary ones never reach the output.
                    if (imLineChart.ChartSeriesList[i].SeriesType == (isecondarySeriesLine ? OXSeriesTypes.Secondary : OXSeriesTypes.Primary))
                    {
                        // seriesTypeCountFirst is 0 only for the first series written, so only
                        // that one emits category data; the point count is the number of x-axis
                        // values.
                        iSeriesType.ConstructChartSeries(imLineChart.ChartSeriesList[i], imLineChart.ChartXAxis.CategoryAxisDataSource, alreadyDrawnBarseries++, seriesTypeCountFirst++, imLineChart.ChartXAxis.xaxisValues.Count, ow);
                    }
                }

                // Insert a DataLabels to Remove Lable Displaying....

                ow.WriteStartElement(new DataLabels());


                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("val", null, "0"));
                ow.WriteStartElement(new ShowLegendKey(), attributes);
                ow.WriteEndElement();

                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("val", null, "0"));
                ow.WriteStartElement(new ShowValue(), attributes);
                ow.WriteEndElement();

                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("val", null, "0"));
                ow.WriteStartElement(new ShowCategoryName(), attributes);
                ow.WriteEndElement();

                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("val", null, "0"));
                ow.WriteStartElement(new ShowSeriesName(), attributes);
                ow.WriteEndElement();

                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("val", null, "0"));
                ow.WriteStartElement(new ShowPercent(), attributes);
                ow.WriteEndElement();

                attributes = new List<OpenXmlAttribute>();
                attributes.Add(new OpenXmlAttribute("val", null, "0"));
                ow.WriteStartElement(new ShowBubbleSize(), attributes);
                ow.WriteEndElement();
                // The second end closes the DataLabels element, so the axis ids below sit directly
                // inside the line chart.
                ow.WriteEndElement();



                attributes = new List<OpenXmlAttribute>();

                // These two ids bind the line chart to an axis pair and must equal the ids given
                // to the value axes below: 1 and 2 for primary, 11 and 22 for secondary.
                attributes.Add(new OpenXmlAttribute("val", null, iBarChartAxisId.ToString()));
                ow.WriteStartElement(new AxisId(), attributes);
                ow.WriteEndElement();

                attributes = new List<OpenXmlAttribute>();

                attributes.Add(new OpenXmlAttribute("val", null, iLineChartAxisId.ToString()));
                ow.WriteStartElement(new AxisId(), attributes);
                ow.WriteEndElement();

                // Closes the LineChart element.
                ow.WriteEndElement();
            }

            //construct XAxis
            imXaxis.ConstructXaxis(ow, iChartObj.ChartXAxis, false);

            var imYAxis = new OXValueAxis();
            var iPrimaryYAxis = iChartObj.PrimaryYAxis;
            // Fixed values overwrite whatever the caller set: id 2 crossing axis 1, on the left.
            iPrimaryYAxis.AxisId = 2;
            iPrimaryYAxis.AxisCrossesAtId = 1;
            iPrimaryYAxis.AxisPosition = "l";
            iPrimaryYAxis.CrossBetween = "between";
            imYAxis.ConstructYAxis(ow, iPrimaryYAxis, false);

            // True when any bar or line series is secondary; SecondaryYAxis must then be non-null,
            // as it is used without a check.
            var isecondarySeries = iChartObj.BarChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary) || (iChartObj.LineChartSeriesList != null && iChartObj.LineChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary));
            if (isecondarySeries)
            {
           
                var iSecondaryYAxis = iChartObj.SecondaryYAxis;
                iSecondaryYAxis.AxisId = 22;
                iSecondaryYAxis.AxisCrossesAtId = 11;
                iSecondaryYAxis.AxisPosition = "r";
                iSecondaryYAxis.CrossBetween = "between";
                imYAxis.ConstructYAxis(ow, iSecondaryYAxis, true);
                // A second category axis is written with the secondary flag so the secondary value
                // axis has an axis to cross.
                imXaxis.ConstructXaxis(ow, iChartObj.ChartXAxis, true);
            }





        }



    }
}
