/*
 * Writes one line series element to an OpenXmlWriter stream. The series has an index and order, a
 * name, an optional outline style, a marker, category data, a value reference with cached format
 * and point count, and an optional smooth flag. Index, category and point count values come from
 * the caller, so the histogram chart numbers the series and decides which series carries category
 * data. Child elements follow the order of the chart schema's line series sequence.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;
using A = DocumentFormat.OpenXml.Drawing;


namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    public class OXLineChartSeries : OXChartSeries
    {
        /// <summary>
        /// internalChartSeries must be an OXLineChartSeries, because the "as" cast yields null
        /// otherwise and its members are read without checks.
        /// </summary>
        internal override void ConstructChartSeries(OXChartSeries internalChartSeries, String categoryAxisData, int idx, int seriesTypeCount, int pointCount, OpenXmlWriter ow)
        {
            OXLineChartSeries chartSeries = internalChartSeries as OXLineChartSeries;
            List<OpenXmlAttribute> attributes = null;


            ow.WriteStartElement(new LineChartSeries());

            attributes = new List<OpenXmlAttribute>();
            // The same idx is written as both Index and Order, so series draw in index order.
            attributes.Add(new OpenXmlAttribute("val", null, idx.ToString()));
            ow.WriteStartElement(new Index(), attributes);
            ow.WriteEndElement();

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, idx.ToString()));
            ow.WriteStartElement(new Order(), attributes);
            ow.WriteEndElement();


            ow.WriteStartElement(new SeriesText());

            // Without literal text, the name comes from a cell reference formula; otherwise the
            // literal is written as a plain value.
            if (string.IsNullOrEmpty(chartSeries.SeriesTextValue))
            {
                ow.WriteStartElement(new StringReference());
                ow.WriteElement(new Formula(chartSeries.SeriesTextReference));
                ow.WriteEndElement();
            }
            else
            {
                ow.WriteElement(new NumericValue(chartSeries.SeriesTextValue));
            }
            ow.WriteEndElement();


            /////////////////////////////////////////////////////
            /////// Display Style
            if (chartSeries.DataSeries != null)
            {
                ow.WriteStartElement(new ChartShapeProperties());

                if (chartSeries.DataSeries.BorderStyle == OXChartBorderColorType.NoLine)
                {
                    attributes = new List<OpenXmlAttribute>();
                    // NoLine writes an outline of fixed width with no fill, so the line is drawn
                    // invisibly.
                    attributes.Add(new OpenXmlAttribute("w", null, "28575"));
                    ow.WriteStartElement(new A.Outline(), attributes);
                    ow.WriteStartElement(new A.NoFill());
                    ow.WriteEndElement();
                }
                else if (chartSeries.DataSeries.BorderStyle == OXChartBorderColorType.Solid)
                {
                    attributes = new List<OpenXmlAttribute>();
                    // BorderSize is written unchanged as the outline width, so it must already be
                    // in EMUs, the unit this attribute uses.
                    attributes.Add(new OpenXmlAttribute("w", null, chartSeries.DataSeries.BorderSize.ToString()));
                    ow.WriteStartElement(new A.Outline(), attributes);
                    if (chartSeries.DataSeries.BorderSolidColor != null)
                    {
                        Color cl = chartSeries.DataSeries.BorderSolidColor;
                        // Color.Empty prints as "Color [Empty]", so an unset colour writes no fill
                        // element and the outline keeps no explicit colour.
                        if (cl.ToString() != "Color [Empty]")
                        {
                            ow.WriteStartElement(new A.SolidFill());
                            attributes = new List<OpenXmlAttribute>();
                            // ToArgb hex is padded to 8 digits, e.g. FFFF0000, and Substring(2, 6)
                            // strips the alpha to give FF0000, also for colours with a low alpha.
                            attributes.Add(new OpenXmlAttribute("val", null, chartSeries.DataSeries.BorderSolidColor.ToArgb().ToString("X8").Substring(2, 6)));
                            ow.WriteStartElement(new A.RgbColorModelHex(), attributes);
                            ow.WriteEndElement();
                            ow.WriteEndElement();
                        }
                    }
                    attributes = new List<OpenXmlAttribute>();
                    attributes.Add(new OpenXmlAttribute("val", null, "solid"));
                    // The Solid style always writes a solid dash pattern.
                    ow.WriteStartElement(new A.PresetDash(), attributes);
                    ow.WriteEndElement();
                }
                // Closes the outline and then the shape properties. Any other border style leaves
                // no outline open, so only the shape properties are closed.
                if (chartSeries.DataSeries.BorderStyle == OXChartBorderColorType.NoLine || chartSeries.DataSeries.BorderStyle == OXChartBorderColorType.Solid)
                    ow.WriteEndElement();

                ow.WriteEndElement();
            }

            //Set Marker Object

            OXMarker mOXMarker = new OXMarker();
            // The marker goes after the shape properties and before the category and value data,
            // as the line series sequence requires.
            mOXMarker.ConstructMarker(ow, chartSeries.MarkerOptions);


            // The caller passes 0 only for the first series it writes, so the later series carry
            // no category element.
            if (seriesTypeCount == 0)
            {
                ow.WriteStartElement(new CategoryAxisData());
                ow.WriteStartElement(new NumberReference());
                ow.WriteElement(new Formula(categoryAxisData));
                ow.WriteEndElement();
                ow.WriteEndElement();
            }

            attributes = new List<OpenXmlAttribute>();
            attributes.Add(new OpenXmlAttribute("val", null, "0"));
            ow.WriteStartElement(new Values());
            ow.WriteStartElement(new NumberReference());
            // The values come from the ValueAxisReference formula; the cache holds only a format
            // code and a point count, with no points.
            ow.WriteElement(new Formula(chartSeries.ValueAxisReference));
            ow.WriteStartElement(new NumberingCache());
            ow.WriteElement(new FormatCode("Number"));

            attributes = new List<OpenXmlAttribute>();
            // pointCount is supplied by the caller as the number of x-axis values.
            attributes.Add(new OpenXmlAttribute("val", null, pointCount.ToString()));
            ow.WriteStartElement(new PointCount(), attributes);
            ow.WriteEndElement();
            ow.WriteEndElement();
            ow.WriteEndElement();
            ow.WriteEndElement();




            if (chartSeries.DataSeries != null)
            {
                attributes = new List<OpenXmlAttribute>();
                // Smoothing is written only when DataSeries is set, and is written as 1 or 0 from
                // its Smoothed flag.
                attributes.Add(new OpenXmlAttribute("val", null, chartSeries.DataSeries.Smoothed ? "1" : "0"));
                ow.WriteStartElement(new Smooth(), attributes);
                ow.WriteEndElement();

            }
            // Closes the LineChartSeries element opened at the start.
            ow.WriteEndElement();



        }
    }
}
