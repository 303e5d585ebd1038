/*
 * Describes a bar or column chart and writes its c:barChart element through an OpenXmlWriter. A
 * caller fills the object through a CreateBarChart overload with a category axis, value axes and a
 * series list. ConstructChartPart then writes one axis group: the series marked Primary when
 * isSecondary is false, or those marked Secondary when it is true. For each group it writes the
 * direction and grouping derived from BarChartStyle, hands each matching series to
 * OXBarChartSeries.ConstructChartSeries, and then writes fixed data-label flags, the gap width and
 * two axis id references that pair with the ids OXCategoryAxis.ConstructXaxis writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using System.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Spreadsheet;
using Drawing = DocumentFormat.OpenXml.Drawing;
using Color = DocumentFormat.OpenXml.Wordprocessing.Color;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// OXBarChart is a class that defines all bar chart attributes.
    /// 
    /// A Bar chart consists of a Category Axis (ChartXAxis locator value).
    /// A Value Axis must also be defined as a primary or secondary axis.
    ///  
    /// A collection of series:
    /// List<OXBarChartSeries> ChartSeriesList
    ///
    /// List<OXBarChartSeries> are a collection of bar chart series of OXBarChartSeries type.
    /// </summary>
    internal class OXBarChart : OXChart
    {
        /// <summary>
        /// A category axis.  Values in this axis are the labels
        /// </summary>
        public OXCategoryAxis ChartXAxis { get; set; }

        /// <summary>
        /// A primary value axis
        /// </summary>
       
        public OXValueAxis PrimaryYAxis { get; set; }

        /// <summary>
        /// Optional properties:
        /// A secondary value axis is optional.
        /// </summary>
        public OXValueAxis SecondaryYAxis { get; set; }

        /// <summary>
        /// A collection list of all series in a bar chart
        /// </summary>
        public List<OXBarChartSeries> ChartSeriesList { get; set; }

        /// <summary>
        /// The enum member name drives both the barDir value and the grouping written by
        /// ConstructChartPart, so new members must follow the existing Bar/Column naming to map
        /// correctly.
        /// </summary>
        public OXBarChartStyles BarChartStyle { get; set; }

        /// <summary>
        /// Only the title is set here; axes, series list and style stay unset until a
        /// CreateBarChart overload or the caller fills them, and ConstructChartPart needs
        /// ChartSeriesList and ChartXAxis to be non-null.
        /// </summary>
        public OXBarChart(string chartTitle)
        {
            ChartTitle = chartTitle;
        }
        /// <summary>
        /// Sets the style, the position and a new empty OXLegend on the chart passed in, replacing
        /// any legend that chart already had.
        /// </summary>
        public void CreateBarChart(OXBarChartStyles barChartStyle, OXChartPosition position, OXBarChart chart)
        {
            if (chart == null)
            {
                chart = new OXBarChart(ChartTitle);
            }

            chart.BarChartStyle = barChartStyle;
            chart.LineChartPosition = position;
            chart.ChartLegend = new OXLegend();

        }

        /// <summary>
        /// Create a bar chart.
        /// 
        /// </summary>
        /// <param name="barChartStyle"></param>
        /// <param name="chartTitle"></param>
        /// <param name="position"></param>
        /// <param name="chartXAxis"></param>
        /// <param name="primaryYAxis"></param>
        /// <param name="secondaryYAxis"></param>
        /// <param name="ChartSeriesList"></param>
        /// <param name="legend"></param>
        /// <returns></returns>
        public OXBarChart CreateBarChart(OXBarChartStyles barChartStyle, string chartTitle, OXChartPosition position, OXCategoryAxis chartXAxis, OXValueAxis primaryYAxis, OXValueAxis secondaryYAxis, List<OXBarChartSeries> ChartSeriesList, OXLegend legend)
        {
            
            // Builds a separate instance from the arguments alone, so nothing set on the current
            // object carries over; the arguments are stored as given, without checks, and the
            // returned object is the one to use.
            OXBarChart OXChart = new OXBarChart(chartTitle) {
                                BarChartStyle = barChartStyle,
                                LineChartPosition = position,
                                ChartLegend = legend,
                                ChartSeriesList = ChartSeriesList,
                                ChartXAxis = chartXAxis,
                                PrimaryYAxis = primaryYAxis,
                                SecondaryYAxis = secondaryYAxis };
            return OXChart;
        }

        /// <summary>
        /// OpenXmlWriter emits elements in call order, so the write order below follows the bar
        /// chart schema sequence: barDir, grouping, the series, dLbls, gapWidth, then the two axId
        /// entries. Every WriteStartElement needs a matching WriteEndElement before the final close
        /// of barChart.
        /// </summary>
        internal override void ConstructChartPart(OpenXmlWriter ow, OXChart chartObj, bool isSecondary = false)
        {
            OXBarChart barChartObj = chartObj as OXBarChart;
            // The primary group uses ids 1 and 2, which match the axId and crossAx values
            // ConstructXaxis writes for a primary category axis.
            int chartXAxisId = 1;
            int chartyAxisId = 2;
            List<OpenXmlAttribute> attributes = new List<OpenXmlAttribute>();

            // barDir
            ow.WriteStartElement(new BarChart());

            attributes = new List<OpenXmlAttribute>();

            // Example: StackedBar ends with "Bar" and gives horizontal bars ("bar"), while
            // StackedColumn gives vertical columns ("col").
            if (barChartObj.BarChartStyle.ToString().EndsWith("Bar"))
            {
                attributes.Add(new OpenXmlAttribute("val", null, "bar"));
            }
            else
            {
                attributes.Add(new OpenXmlAttribute("val", null, "col"));
            }

            ow.WriteStartElement(new BarDirection(), attributes);
            ow.WriteEndElement();


            // grouping
            attributes = new List<OpenXmlAttribute>();

            // Each grouping pairs the Column and Bar members of the same style, so the direction
            // and the stacking are chosen independently.
            if (barChartObj.BarChartStyle == OXBarChartStyles.StandardColumn || barChartObj.BarChartStyle == OXBarChartStyles.StandardBar)
            {
                attributes.Add(new OpenXmlAttribute("val", null, "standard"));
            }
            else if (barChartObj.BarChartStyle == OXBarChartStyles.StackedColumn || barChartObj.BarChartStyle == OXBarChartStyles.StackedBar)
            {
                attributes.Add(new OpenXmlAttribute("val", null, "stacked"));
            }
            else if (barChartObj.BarChartStyle == OXBarChartStyles.PercentStackedColumn || barChartObj.BarChartStyle == OXBarChartStyles.PercentStackedBar)
            {
                attributes.Add(new OpenXmlAttribute("val", null, "percentStacked"));
            }
            else if (barChartObj.BarChartStyle == OXBarChartStyles.PercentStackedColumn || barChartObj.BarChartStyle == OXBarChartStyles.PercentStackedBar)
            {
                attributes.Add(new OpenXmlAttribute("val", null, "clustered"));
            }
            else
            {
                // Any style not matched above, including clustered styles, falls back to
                // "clustered".
                attributes.Add(new OpenXmlAttribute("val", null, "clustered"));
            }

            ow.WriteStartElement(new Grouping(), attributes);
            ow.WriteEndElement();

            // The series objects from the list are passed in as arguments, so this instance only
            // supplies the writing method.
            OXBarChartSeries chAx = new OXBarChartSeries();
            int seriesCount = 0;

            // idx gets the position in the full list, while seriesCount counts only the series
            // written in this group. Example: with series types Primary, Secondary, Primary and
            // isSecondary false, the calls get (idx 0, count 0) and (idx 2, count 1).
            for (int i = 0; i < barChartObj.ChartSeriesList.Count; i++)
            {
                if (isSecondary)
                {
                    if (barChartObj.ChartSeriesList[i].SeriesType == OXSeriesTypes.Secondary)
                    {
                        // Every series gets the category axis length as its point count, whatever
                        // its own data length.
                        chAx.ConstructChartSeries(barChartObj.ChartSeriesList[i], barChartObj.ChartXAxis.CategoryAxisDataSource, i, seriesCount++, barChartObj.ChartXAxis.xaxisValues.Count, ow);
                    }
                }
                else
                {
                    if (barChartObj.ChartSeriesList[i].SeriesType == OXSeriesTypes.Primary)
                    {
                        chAx.ConstructChartSeries(barChartObj.ChartSeriesList[i], barChartObj.ChartXAxis.CategoryAxisDataSource, i, seriesCount++, barChartObj.ChartXAxis.xaxisValues.Count, ow);
                    }
                }
            }


            // Data labels
            ow.WriteStartElement(new DataLabels());

            // All six data-label flags are written as "0", so no labels appear on the bars.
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

            ow.WriteEndElement();
            // End: Data Labels



            if (isSecondary)
            {
                // The secondary group switches to ids 11 and 22 so its axis references do not
                // collide with the primary pair.
                chartXAxisId = 11;
                chartyAxisId = 22;
            }

            attributes = new List<OpenXmlAttribute>();
            // The gap between bar clusters is fixed at 150.
            attributes.Add(new OpenXmlAttribute("val", null, "150"));
            ow.WriteStartElement(new GapWidth(), attributes);
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();
            // The first axId refers to the category axis and the second to the value axis it
            // crosses.
            attributes.Add(new OpenXmlAttribute("val", null, chartXAxisId.ToString()));
            ow.WriteStartElement(new Drawing.Charts.AxisId(), attributes);
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, chartyAxisId.ToString()));
            ow.WriteStartElement(new Drawing.Charts.AxisId(), attributes);
            ow.WriteEndElement();


            // Closes the barChart element opened at the start of this method.
            ow.WriteEndElement();
        }


    }
}
