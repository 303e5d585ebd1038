/*
 * Writes the plot content of a chart that mixes bar and line series, streaming elements through an
 * OpenXmlWriter. ConstructChartPart splits the combo object's series by runtime type and hands the
 * bar series to a temporary OXBarChart. It writes the line-chart groups itself, then writes the
 * shared category axis and the left value axis. When any series is marked Secondary, it also
 * writes a right value axis and a second category axis. Axis ids are hard-coded in pairs, 1 and 2
 * for primary and 11 and 22 for secondary, and must agree between the groups and the value axes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    public class OXComboChart : OXChart
    {
        /// <summary>
        /// One instance is shared by the bar group, the line groups and both category-axis writes.
        /// ConstructChartPart sets IsNoMajorGridLineTrue on it when bar series exist, and that
        /// change stays on the object afterwards.
        /// </summary>
        public OXCategoryAxis ChartXAxis { get;  set; }
        /// <summary>
        /// Read whenever ConstructChartPart runs with a non-null ChartSeriesList. That call
        /// overwrites its AxisId, AxisCrossesAtId, AxisPosition and CrossBetween.
        /// </summary>
        public OXValueAxis PrimaryYAxis { get; set; }
        /// <summary>
        /// Only read when a bar or line series has SeriesType Secondary. Its id, crossing id,
        /// position and cross mode are then overwritten.
        /// </summary>
        public OXValueAxis SecondaryYAxis { get; set; }
        public List<OXChartSeries> ChartSeriesList { get; set; }
        /// <summary>
        /// Holds the series handed to each group, in write order: primary bars, secondary bars,
        /// primary lines, then secondary lines. Within each kind, series keep their ChartSeriesList
        /// order.
        /// </summary>
        public List<OXChartSeries> InsertedChartSeriesList { get; set; }

        /// <summary>
        /// Sets only the title. Unlike the other constructors, it does not assign ChartLegend or
        /// LineChartPosition.
        /// </summary>
        public OXComboChart(string chartTitle)
            : base()
        {
            this.ChartTitle = chartTitle;
        }

        /// <summary>
        /// Creates a fresh default OXLegend but does not assign ChartTitle.
        /// </summary>
        public OXComboChart(OXChartPosition position)
            : base()
        {
            this.LineChartPosition = position;
            this.ChartLegend = new OXLegend();
        }

        public OXComboChart(OXChartPosition position, string chartTitle)
            : base()
        {
            this.ChartTitle = chartTitle;
            this.LineChartPosition = position;
            this.ChartLegend = new OXLegend();
        }

        /// <summary>
        /// Stores every argument as given, without null checks. The series list is kept by
        /// reference, so later changes the caller makes to that list show up when the chart is
        /// written.
        /// </summary>
        public OXComboChart(string chartTitle, OXChartPosition position, OXCategoryAxis chartXAxis, OXValueAxis primaryYAxis, OXValueAxis secondaryYAxis, List<OXChartSeries> ChartSeriesList, OXLegend legend)
        {
            this.ChartTitle = chartTitle;
            this.LineChartPosition = position;
            this.ChartLegend = legend;
            this.ChartSeriesList = ChartSeriesList;
            this.ChartXAxis = chartXAxis;
            this.PrimaryYAxis = primaryYAxis;
            this.SecondaryYAxis = secondaryYAxis;
        }

        /// <summary>
        /// Writes nothing unless chartObj is an OXComboChart with a non-null ChartSeriesList.
        /// Series and axes are read from chartObj, while InsertedChartSeriesList is set on this
        /// instance.
        /// </summary>
        internal override void ConstructChartPart(OpenXmlWriter ow, OXChart chartObj, bool isSecondary=false)
        {
            var pieObj = chartObj as OXComboChart;
            if (pieObj != null && pieObj.ChartSeriesList != null)
            {
                //get line and bar groups
                IEnumerable<OXChartSeries> lines = pieObj.ChartSeriesList.Where(
                            delegate(OXChartSeries grp) { return grp.GetType().Name == "OXLineChartSeries"; });

                // Both filters compare the exact runtime type name, so a subclass of either series
                // type falls into neither group and is not written here. The queries are lazy and
                // re-run on every Count, loop or ToList.
                IEnumerable<OXChartSeries> bars = pieObj.ChartSeriesList.Where(
                            delegate(OXChartSeries grp) { return grp.GetType().Name == "OXBarChartSeries"; });

                // Replaced with a new list on every call, so series recorded by an earlier call
                // are dropped.
                this.InsertedChartSeriesList = new List<OXChartSeries>();
                if (bars != null && bars.Count() > 0)
                {
                    // The temporary bar chart reuses OXBarChart's writer; only its series list,
                    // axis and style are set before it writes.
                    OXBarChart barChartObj = new OXBarChart("");
                    barChartObj.ChartSeriesList = new List<OXBarChartSeries>();
                    foreach (var bar in bars)
                    {
                        barChartObj.ChartSeriesList.Add(bar as OXBarChartSeries);
                    }
                    //bottom axis
                    pieObj.ChartXAxis.IsNoMajorGridLineTrue = true;
                    // Because the line groups and both category-axis writes below use the same
                    // instance, the IsNoMajorGridLineTrue setting carries into them too.
                    barChartObj.ChartXAxis = pieObj.ChartXAxis;
                    string styleString = OXBarChartStyles.ClusteredColumn.ToString();
                    if (barChartObj.ChartSeriesList != null)
                    {
                        IEnumerable<OXBarChartSeries> brs = barChartObj.ChartSeriesList.Where(brChrt => brChrt.ChartSeriesType != null);
                        if (brs != null)
                        {
                            OXBarChartSeries br = brs.FirstOrDefault();
                            if (br != null)
                            {
                                // A ChartSeriesType that is not an OXBarChartStyles member name
                                // makes the Enum.Parse below throw an ArgumentException.
                                styleString = br.ChartSeriesType;
                            }

                        }
                    }
                    // With no bar series carrying a ChartSeriesType, styleString keeps the
                    // ClusteredColumn default. The first bar series with a type sets the style for
                    // every bar series.
                    barChartObj.BarChartStyle = (OXBarChartStyles)Enum.Parse(typeof(OXBarChartStyles), styleString);
                    barChartObj.ConstructChartPart(ow, barChartObj, false);
                    //keep track of the inserted series
                    this.InsertedChartSeriesList.AddRange(barChartObj.ChartSeriesList.FindAll(series => series.SeriesType == OXSeriesTypes.Primary));


                    // The bar part is written a second time, with isSecondary true, only when a
                    // secondary bar series exists. A bar list that is all primary therefore yields
                    // a single bar pass.
                    if (barChartObj.ChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary))
                    {
                        barChartObj.BarChartStyle = (OXBarChartStyles)Enum.Parse(typeof(OXBarChartStyles), styleString);
                        barChartObj.ConstructChartPart(ow, barChartObj, true);
                        //keep track of the inserted series
                        this.InsertedChartSeriesList.AddRange(barChartObj.ChartSeriesList.FindAll(series => series.SeriesType == OXSeriesTypes.Secondary));
                    }
                   
                }

                if (lines != null && lines.Count() > 0)
                {
                    OXLineChart lineChartObj = new OXLineChart("");
                    lineChartObj.ChartSeriesList = new List<OXLineChartSeries>();
                    foreach (var line in lines)
                    {
                        lineChartObj.ChartSeriesList.Add(line as OXLineChartSeries);
                    }
                    // Only lineChartObj's series list and axis are used. Its own
                    // ConstructChartPart is not called; the lineChart group is written inline
                    // below.
                    lineChartObj.ChartXAxis = pieObj.ChartXAxis;

                    //construct partial-chart for series
                    int line2 = 1;
                    // line2 and line1 become the primary group's two AxisId values, 1 then 2.
                    // These match the PrimaryYAxis id of 2 and its crossing id of 1 set further
                    // down.
                    int line1 = 2;
                    List<OpenXmlAttribute> attList = new List<OpenXmlAttribute>();
                    ow.WriteStartElement(new LineChart());
                    {
                        // 12 Grouping
                        attList = new List<OpenXmlAttribute>();
                        attList.Add(new OpenXmlAttribute("val", null, "standard"));
                        ow.WriteStartElement(new Grouping(), attList);
                        ow.WriteEndElement();

                        //13 ser
                        OXLineChartSeries primarySeries = new OXLineChartSeries();
                        //construct all line-chart primary series
                        int iCtr =0;
                        // The counter starts after the bars, so line series continue the
                        // numbering. For example, with 2 bars and lines ordered P, S, P, the
                        // primary pass passes 2 and 3 and the secondary pass passes 4. iCtr and
                        // iCtr2 each restart at 0 per group.
                        int dataIdx = bars.Count();
                        for (int i = 0; i < lineChartObj.ChartSeriesList.Count; i++)
                        {
                            if (lineChartObj.ChartSeriesList[i].SeriesType == OXSeriesTypes.Primary)
                            {
                                // The last argument is the count of category values, so
                                // ChartXAxis.xaxisValues must be non-null once any primary line
                                // exists.
                                primarySeries.ConstructChartSeries(lineChartObj.ChartSeriesList[i], lineChartObj.ChartXAxis.CategoryAxisDataSource, dataIdx++, iCtr++, lineChartObj.ChartXAxis.xaxisValues.Count, ow);
                            }
                        }
                        
                        //keep track of the inserted series
                        this.InsertedChartSeriesList.AddRange(lineChartObj.ChartSeriesList.FindAll(series => series.SeriesType == OXSeriesTypes.Primary));

                        //05 DataLabels
                        ow.WriteStartElement(new DataLabels());
                        {
                            // All six show flags are written as 0, so group-level data labels are
                            // turned off for the lines in this group.
                            attList = new List<OpenXmlAttribute>();
                            attList.Add(new OpenXmlAttribute("val", null, "0"));
                            ow.WriteStartElement(new ShowLegendKey(), attList);
                            ow.WriteEndElement();

                            attList = new List<OpenXmlAttribute>();
                            attList.Add(new OpenXmlAttribute("val", null, "0"));
                            ow.WriteStartElement(new ShowValue(), attList);
                            ow.WriteEndElement();

                            attList = new List<OpenXmlAttribute>();
                            attList.Add(new OpenXmlAttribute("val", null, "0"));
                            ow.WriteStartElement(new ShowCategoryName(), attList);
                            ow.WriteEndElement();

                            attList = new List<OpenXmlAttribute>();
                            attList.Add(new OpenXmlAttribute("val", null, "0"));
                            ow.WriteStartElement(new ShowSeriesName(), attList);
                            ow.WriteEndElement();

                            attList = new List<OpenXmlAttribute>();
                            attList.Add(new OpenXmlAttribute("val", null, "0"));
                            ow.WriteStartElement(new ShowPercent(), attList);
                            ow.WriteEndElement();

                            attList = new List<OpenXmlAttribute>();
                            attList.Add(new OpenXmlAttribute("val", null, "0"));
                            ow.WriteStartElement(new ShowBubbleSize(), attList);
                            ow.WriteEndElement();
                        }
                        ow.WriteEndElement(); //datalabels

                        //07 axisid primary
                        attList = new List<OpenXmlAttribute>();
                        attList.Add(new OpenXmlAttribute("val", null, line2.ToString()));
                        ow.WriteStartElement(new AxisId(), attList);
                        ow.WriteEndElement();

                        //07 axisid primary
                        attList = new List<OpenXmlAttribute>();
                        attList.Add(new OpenXmlAttribute("val", null, line1.ToString()));
                        ow.WriteStartElement(new AxisId(), attList);
                        ow.WriteEndElement();

                        // The primary lineChart element closes before the secondary one opens, so
                        // the two groups are sibling elements in the output.
                        ow.WriteEndElement(); //lineChart

                        // A second lineChart group is written only when some line series is
                        // Secondary. Its series are recorded before they are written, whereas the
                        // primary pass records them afterwards.
                        if (lineChartObj.ChartSeriesList.Exists(c => c.SeriesType == OXSeriesTypes.Secondary))
                        {
                            //keep track of the inserted series
                            this.InsertedChartSeriesList.AddRange(lineChartObj.ChartSeriesList.FindAll(series => series.SeriesType == OXSeriesTypes.Secondary));

                            ow.WriteStartElement(new LineChart());
                            attList = new List<OpenXmlAttribute>();
                            attList.Add(new OpenXmlAttribute("val", null, "standard"));
                            ow.WriteStartElement(new Grouping(), attList);
                            ow.WriteEndElement();

                            //13 ser
                            OXLineChartSeries secondarySeries = new OXLineChartSeries();
                            //construct all line-chart secondary series
                            int iCtr2 = 0;
                            for (int i = 0; i < lineChartObj.ChartSeriesList.Count; i++)
                            {
                                if (lineChartObj.ChartSeriesList[i].SeriesType == OXSeriesTypes.Secondary)
                                {
                                    secondarySeries.ConstructChartSeries(lineChartObj.ChartSeriesList[i], lineChartObj.ChartXAxis.CategoryAxisDataSource, dataIdx++, iCtr2++, lineChartObj.ChartXAxis.xaxisValues.Count, ow);
                                }
                            }

                            //DataLabels
                            ow.WriteStartElement(new DataLabels());
                            {
                                attList = new List<OpenXmlAttribute>();
                                attList.Add(new OpenXmlAttribute("val", null, "0"));
                                ow.WriteStartElement(new ShowLegendKey(), attList);
                                ow.WriteEndElement();

                                attList = new List<OpenXmlAttribute>();
                                attList.Add(new OpenXmlAttribute("val", null, "0"));
                                ow.WriteStartElement(new ShowValue(), attList);
                                ow.WriteEndElement();

                                attList = new List<OpenXmlAttribute>();
                                attList.Add(new OpenXmlAttribute("val", null, "0"));
                                ow.WriteStartElement(new ShowCategoryName(), attList);
                                ow.WriteEndElement();

                                attList = new List<OpenXmlAttribute>();
                                attList.Add(new OpenXmlAttribute("val", null, "0"));
                                ow.WriteStartElement(new ShowSeriesName(), attList);
                                ow.WriteEndElement();

                                attList = new List<OpenXmlAttribute>();
                                attList.Add(new OpenXmlAttribute("val", null, "0"));
                                ow.WriteStartElement(new ShowPercent(), attList);
                                ow.WriteEndElement();

                                attList = new List<OpenXmlAttribute>();
                                attList.Add(new OpenXmlAttribute("val", null, "0"));
                                ow.WriteStartElement(new ShowBubbleSize(), attList);
                                ow.WriteEndElement();
                            }
                            ow.WriteEndElement(); //datalabels


                            //07 axisid secondary
                            attList = new List<OpenXmlAttribute>();
                            // 11 and 22 pair this group with the secondary value axis written
                            // below, whose AxisId is set to 22 and AxisCrossesAtId to 11.
                            attList.Add(new OpenXmlAttribute("val", null, "11"));
                            ow.WriteStartElement(new AxisId(), attList);
                            ow.WriteEndElement();

                            //07 axisid secondary
                            attList = new List<OpenXmlAttribute>();
                            attList.Add(new OpenXmlAttribute("val", null, "22"));
                            ow.WriteStartElement(new AxisId(), attList);
                            ow.WriteEndElement();
                            ow.WriteEndElement(); //lineChart
                        }
                    }
                }

                // When no series was recorded, for example a list holding only series of other
                // types, an empty standard line group is still written, so at least one chart
                // group comes before the axes.
                if (this.InsertedChartSeriesList.Count == 0)
                {
                    OXLineChart lineChartObj = new OXLineChart("");
                    lineChartObj.LineChartStyle = OXLineChartStyles.StandardLine;
                    lineChartObj.ChartSeriesList = new List<OXLineChartSeries>();
                    lineChartObj.ChartXAxis = pieObj.ChartXAxis;
                    lineChartObj.ConstructChartPart(ow, lineChartObj, false);
                }

                // One category-axis writer and one value-axis writer each serve both the primary
                // and the secondary calls. The axis settings come from pieObj, not from these new
                // instances.
                OXCategoryAxis catAxis = new OXCategoryAxis();
                OXValueAxis valAxis = new OXValueAxis();
                catAxis.ConstructXaxis(ow, pieObj.ChartXAxis, false);
                // These values overwrite whatever the caller set: id 2 crossing axis 1, placed on
                // the left, with CrossBetween set to "between".
                pieObj.PrimaryYAxis.AxisId = 2;
                pieObj.PrimaryYAxis.AxisCrossesAtId = 1;
                pieObj.PrimaryYAxis.AxisPosition = "l";
                pieObj.PrimaryYAxis.CrossBetween = "between";

                valAxis.ConstructYAxis(ow, pieObj.PrimaryYAxis, false);

                // Converting the lazy queries to lists re-runs both type filters. A Secondary
                // series of either kind triggers the right-hand value axis and a second
                // category-axis write.
                if (bars.ToList().Exists(c => c.SeriesType == OXSeriesTypes.Secondary) || lines.ToList().Exists(c => c.SeriesType == OXSeriesTypes.Secondary))
                {
                    pieObj.SecondaryYAxis.AxisId = 22;
                    pieObj.SecondaryYAxis.AxisCrossesAtId = 11;
                    pieObj.SecondaryYAxis.AxisPosition = "r";
                    pieObj.SecondaryYAxis.CrossBetween = "between";

                    // Here the value axis is written before the category axis, the reverse of the
                    // primary order above.
                    valAxis.ConstructYAxis(ow, pieObj.SecondaryYAxis, true); 
                    
                    catAxis.ConstructXaxis(ow, pieObj.ChartXAxis, true);
                    
                    
                }
            }
        }
    }
}
